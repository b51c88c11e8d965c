/*
 * Each time the screen is enabled, it clears the ad grid and, if the device is reachable, posts
 * the platform and language to IN_APP_AD_URL. It then builds one button per record from the reply.
 * A failed request or no network shows the verify-internet label instead. Resuming from a pause
 * stops pending loads and repeats the whole OnEnable sequence.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdManager : MonoBehaviour
{
    public GameObject LblAdOrder_Prefab;
    public GameObject lbl_verifyInternet;
    public GameObject lbl_loading;

    public GameObject BackButton;

    void Awake()
    {
        if (BackButton != null)
        {
            UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
        }
    }

    void OnEnable()
    {
        // Cleared first so re-entering the screen never stacks a second set of buttons.
        DestroyInAppAdButtons();

        if (IsThereInternetConnection())
        {
            lbl_verifyInternet.SetActive(false);
            lbl_loading.SetActive(true);

            StartCoroutine(loadAdsNew());
        }
        else
        {
            lbl_verifyInternet.SetActive(true);
            lbl_loading.SetActive(false);
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            StopAllCoroutines();
            // Stopping first keeps a request from before the pause from adding buttons on top of
            // the fresh load. Icon loads run on the button objects and are not stopped here.
            OnEnable();
        }
    }

    void DestroyInAppAdButtons()
    {
        GameObject grid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
        // Loops on childCount and always takes child 0, because each pass removes that child from
        // the grid.
        while (grid.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
        }

        grid.GetComponent<UIGrid>().Reposition();
    }

    void BackButtonOnClick(GameObject receivedObj)
    {
        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
    }

    IEnumerator loadAdsNew()
    {
        WWWForm form = new WWWForm();
        form.AddField("platform", MyGameConstants.IN_APP_AD_PLATFORM);
        form.AddField("language", Localization.language);
        WWW InAppAdData = new WWW(MyGameConstants.IN_APP_AD_URL, form);
        yield return InAppAdData;

        // The loading label is hidden on both success and error.
        lbl_loading.SetActive(false);

        if (InAppAdData.error != null)
        {
            Debug.Log(InAppAdData.error);
            lbl_verifyInternet.SetActive(true);
        }
        else
        {
            // show app button
            showAd(InAppAdData.text);
        }
    }

    void showAd(string adString)
    {
        GameObject grid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");

        string[] line = adString.Split('|');
        // Each app uses four fields: name, description, icon and URL. Integer division drops a
        // trailing partial record, so 9 fields give 2 buttons. An empty reply splits into one
        // field and gives none.
        int total = line.Length / 4;

        for (int i = 0; i < total; i++)
        {
            GameObject box = NGUITools.AddChild(grid, LblAdOrder_Prefab);
            box.name = (MyGameConstants.PREFIX_IN_APP_AD_ID + i).ToString();

            MyInAppAdButtonManager adButtonManager = box.GetComponent<MyInAppAdButtonManager>();
            adButtonManager.appOrder = (i + 1).ToString();
            adButtonManager.appName = line[4 * i];
            // The server marks line breaks as "<br>", which become newlines for the label.
            adButtonManager.appDescription = line[4 * i + 1].Replace("<br>", "\n");
            adButtonManager.appIcon = line[4 * i + 2];
            // Setting appIcon starts the icon download, so it runs once per button as the grid is
            // filled.
            adButtonManager.appURL = line[4 * i + 3];

            UIEventListener.Get(box).onClick = AdButtonOnClick;
        }

        grid.GetComponent<UIGrid>().Reposition();
        GameObject scrollview = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview");
        // Resets the scroll bar value to 0 after the new buttons are laid out.
        scrollview.GetComponent<UIScrollBar>().value = 0;
    }

    void AdButtonOnClick(GameObject ReceivedGO)
    {
        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        Application.OpenURL(ReceivedGO.GetComponent<MyInAppAdButtonManager>().appURL);
    }

    private bool IsThereInternetConnection()
    {
        // Reachability only shows that a network route exists. A server that does not answer is
        // handled by the error branch in loadAdsNew.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }

        return false;
    }
}
