// The host's scene: the objects that the scripts look up, with their public fields wired before they wake.
// Main, the tests and any other caller build it here alike.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Static so that it outlives each Scene: it holds the roots this class made, which the next
    /// constructor destroys; children are reached through them.
    /// </summary>
    static List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// The Camera object under UI Root; every screen is a direct child of it, which Screen and
    /// Print rely on.
    /// </summary>
    GameObject camera;

    public Scene(string dataPath, bool offline)
    {
        foreach (GameObject root in roots)
        {
            UnityEngine.Object.Destroy(root);
        }
        // Destroy leaves this list alone, so it is emptied here before new roots are added.
        roots.Clear();
        Directory.CreateDirectory(dataPath);
        // PlayerPrefs keeps its file in this folder, so this must be set before the roots are
        // activated below; each data folder thus has its own saved values.
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        Application.streamingAssetsPath = "file://" + Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        GameObject gameManager = Add("GameManager", null);
        // No MyScreensLoader is added by name; the GetComponent below finds one only because
        // adding MyGameManager puts it on this object, as nothing has woken yet.
        gameManager.AddComponent<MyGameManager>();
        GameObject soundManager = Add("SoundManager", null);
        soundManager.AddComponent<MySoundManager>().SoundClick = Add<AudioSource>("Click", soundManager);
        MyFlurryManager flurry = Add<MyFlurryManager>("FlurryManager", null);
        flurry.AdNetworkSelectManager = Add<MyAdNetworkSelectManager>("AdNetworkSelectManager", null).gameObject;
        flurry.VideoAdManager = Add<MyVideoAdManager>("VideoAdManager", null);

        camera = Add("Camera", Add("UI Root", null));
        // The start screen, opened first by StartInterface and never closed by GoBack.
        gameManager.GetComponent<MyScreensLoader>().StartScreen = AddScreen("MainScreen");

        GameObject hint = AddScreen("HintDialogBox");
        MyHintDialogBoxManager dialog = hint.AddComponent<MyHintDialogBoxManager>();
        dialog.SolveHintIcon = Add<UISprite>("SolveHintIcon", hint);
        dialog.ShowLetterHintIcon = Add<UISprite>("ShowLetterHintIcon", hint);
        dialog.RemoveLetterHintIcon = Add<UISprite>("RemoveLetterHintIcon", hint);
        dialog.UILabelTitle = Add<UILabel>("Title", hint);
        dialog.UILabelMessage = Add<UILabel>("Message", hint);
        dialog.OkButton = Add("OkButton", hint);
        dialog.CancelButton = Add("CancelButton", hint);

        GameObject inAppAd = AddScreen("InAppAdScreen");
        MyInAppAdManager ads = inAppAd.AddComponent<MyInAppAdManager>();
        Add<UIGrid>("Grid", Add<UIScrollBar>("Scrollview", inAppAd).gameObject);
        UILabel verifyInternet = Add<UILabel>("lbl_verifyInternet", inAppAd);
        verifyInternet.text = "Please verify your internet connection";
        ads.lbl_verifyInternet = verifyInternet.gameObject;
        UILabel loading = Add<UILabel>("lbl_loading", inAppAd);
        loading.text = "Loading...";
        ads.lbl_loading = loading.gameObject;
        ads.BackButton = Add("BackButton", inAppAd);

        //Prefabs are kept out of the scene: their holder is never activated
        GameObject prefabs = Add("Prefabs", null);
        // The button prefab: its labels Order, Name and Description are children in that order,
        // which is the order GetComponentsInChildren returns them on each copy.
        GameObject button = Add<MyInAppAdButtonManager>("LblAdOrder", prefabs).gameObject;
        Add<UILabel>("Order", button);
        Add<UILabel>("Name", button);
        Add<UILabel>("Description", button);
        Add<UITexture>("Icon", button);
        ads.LblAdOrder_Prefab = button;

        // Roots wake in the order they were added, GameManager first; screens made by AddScreen
        // stay asleep until opened.
        foreach (GameObject root in roots.Where(root => root != prefabs))
        {
            root.SetActive(true);
        }
        // Start reaches the woken behaviours only after every root has had Awake and OnEnable.
        MonoBehaviour.RunFrame();
    }

    //Roots are made inactive, so that nothing wakes before the scene is wired
    static GameObject Add(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            // The constructor already put the object among the engine's roots; this list keeps it
            // too, for the next Scene to destroy.
            roots.Add(go);
        }
        else
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component
    {
        // Every call comes before the roots are activated, so the added component does not wake
        // here.
        return Add(name, parent).AddComponent<T>();
    }

    GameObject AddScreen(string name)
    {
        GameObject screen = Add(name, camera);
        screen.SetActive(false);
        return screen;
    }

    public GameObject Screen(string name)
    {
        // Walks the camera's children, inactive ones too, which GameObject.Find would skip; an
        // unknown name gives null.
        for (int i = 0; i < camera.transform.childCount; i++)
        {
            if (camera.transform.GetChild(i).gameObject.name == name) return camera.transform.GetChild(i).gameObject;
        }
        return null;
    }

    //Stands for the game's menus, which are not in this project
    public void Open(string name)
    {
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().ShowScreen(Screen(name));
    }

    public void Tap(string name)
    {
        // Find sees only active objects, so only what shows can be tapped.
        GameObject go = GameObject.Find(name);
        UIEventListener listener = go == null ? null : go.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null)
        {
            Console.WriteLine("Nothing to tap: " + name);
            return;
        }
        listener.onClick(go);
    }

    //What shows: the open screens, and in each its labels, enabled sprites, textures and buttons
    public void Print()
    {
        // Inactive objects are left out, so closed screens and everything under them print
        // nothing; the camera itself comes first.
        foreach (Transform t in camera.GetComponentsInChildren<Transform>())
        {
            GameObject go = t.gameObject;
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            UITexture texture = go.GetComponent<UITexture>();
            if (t.parent == camera.transform) Console.WriteLine("screen " + go.name);
            if (label != null) Console.WriteLine("  label " + go.name + ": " + label.text);
            if (sprite != null && sprite.enabled) Console.WriteLine("  sprite " + go.name);
            if (texture != null && texture.mainTexture != null) Console.WriteLine("  texture " + go.name + ": " + texture.mainTexture.name);
            if (go.GetComponent<UIEventListener>() != null) Console.WriteLine("  button " + go.name);
        }
    }
}
