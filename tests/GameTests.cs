/*
 * Drives the game's jobs end to end through Scene and asserts on saved prefs, files in the data
 * folder, the scene tree and captured console output. Each test builds a fresh Scene, which
 * destroys the previous one's roots, mostly in a new temporary folder. The UI culture set before a
 * Scene is what Application.systemLanguage reports to it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

// The jobs, each through the example's scene. One class: the engine stand-in is static, so they run in turn.
public class GameTests
{
    /// <summary>
    /// A new empty folder each call, so PlayerPrefs.txt is absent and the scene takes its
    /// first-start path.
    /// </summary>
    static string NewFolder()
    {
        return Directory.CreateTempSubdirectory().FullName;
    }

    static StringWriter CaptureConsole()
    {
        StringWriter output = new StringWriter();
        // Console.Out stays redirected after the test; Debug.Log writes to it, so engine and game
        // logs land here.
        Console.SetOut(output);
        return output;
    }

    static int Count(StringWriter output, string text)
    {
        // Pieces after splitting, less one, is the number of occurrences: "a x a" split on "a"
        // gives three pieces, so 2.
        return output.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void StartUpSavesCoinsAndLanguageOnceAndCopiesTheDatabases()
    {
        string data = NewFolder();
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        new Scene(data, false);
        Assert.Equal("Spanish", Localization.language);
        Assert.Equal(1000, MyPlayerPrefsManager.loadCoin());
        Assert.NotNull(GameObject.Find("/UI Root/Camera/MainScreen"));
        Assert.Equal("URI=file:" + data + "/libhint_v1.dll", MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
        Assert.True(File.Exists(Path.Combine(data, "libhint_v1.dll")));

        MyPlayerPrefsManager.saveCoin(400);
        // Same folder again with seeded files: the restart is expected to overwrite libquest.dll
        // with the bundled copy, read here as empty, and leave libgamestate.dll alone.
        File.WriteAllText(Path.Combine(data, "libquest.dll"), "old");
        File.WriteAllText(Path.Combine(data, "libgamestate.dll"), "mine");
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        new Scene(data, false);
        // The culture changed to en-US, yet the language saved at first start is kept.
        Assert.Equal("Spanish", Localization.language);
        Assert.Equal(400, MyPlayerPrefsManager.loadCoin());
        Assert.Equal("", File.ReadAllText(Path.Combine(data, "libquest.dll")));
        Assert.Equal("mine", File.ReadAllText(Path.Combine(data, "libgamestate.dll")));
    }

    [Fact]
    public void CategoryNamesAreInTheLanguageChosenAtFirstStart()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        new Scene(NewFolder(), false);
        Assert.Equal("Aperitivos", MyGameConstants.GetCategoryName(2));
        Assert.Equal("Platos", MyGameConstants.GetCategoryName(4));

        //A system language that the game lacks gives the default language
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        new Scene(NewFolder(), false);
        Assert.Equal("Snacks", MyGameConstants.GetCategoryName(2));
        Assert.Equal("All", MyGameConstants.GetCategoryName(1));
    }

    [Fact]
    public void HintDialogBoxShowsItsHintAndAnswersOnce()
    {
        Scene scene = new Scene(NewFolder(), false);
        MyHintDialogBoxManager dialog = scene.Screen("HintDialogBox").GetComponent<MyHintDialogBoxManager>();
        // For each hint value, exactly the matching icon is expected enabled, and none for a value
        // outside the three.
        foreach (MyHintEnum hint in Enum.GetValues<MyHintEnum>())
        {
            dialog.HintType = hint;
            Assert.Equal(new[] { hint == MyHintEnum.HINT_SOLVE_QUESTION, hint == MyHintEnum.HINT_SHOW_LETTER, hint == MyHintEnum.HINT_REMOVE_LETTER },
                new[] { dialog.SolveHintIcon.enabled, dialog.ShowLetterHintIcon.enabled, dialog.RemoveLetterHintIcon.enabled });
        }
        dialog.TitleText = "Hint";
        dialog.MessageText = "Show a letter?";
        Assert.Equal("Hint", dialog.UILabelTitle.text);
        Assert.Equal("Show a letter?", dialog.UILabelMessage.text);

        StringWriter output = CaptureConsole();
        System.Collections.Generic.List<bool> answers = new System.Collections.Generic.List<bool>();
        dialog.dialogBoxDelegate = answers.Add;
        scene.Open("HintDialogBox");
        UIEventListener ok = UIEventListener.Get(dialog.OkButton);
        ok.onClick(dialog.OkButton);
        // A second click on the same OK is expected to add no answer: the list ends as one true
        // from OK and one false from Cancel.
        ok.onClick(dialog.OkButton);
        Assert.Null(GameObject.Find("HintDialogBox"));
        scene.Open("HintDialogBox");
        scene.Tap("CancelButton");
        Assert.Equal(new[] { true, false }, answers);

        dialog.dialogBoxDelegate = null;
        scene.Open("HintDialogBox");
        scene.Tap("OkButton");
        Assert.Null(GameObject.Find("HintDialogBox"));
        Assert.NotNull(GameObject.Find("MainScreen"));
        // Four clicks were made since the capture began, and three click sounds are expected.
        Assert.Equal(3, Count(output, "AudioSource. Play Click"));
    }

    [Fact]
    public async Task MoreAppsScreenShowsTheServersAppsAndOpensThem()
    {
        string apps = Path.Combine(NewFolder(), "apps.txt");
        File.WriteAllLines(apps, new[] { "Quiz One|First<br>app|blank.png|market://one", "Quiz Two|Second app|blank.png|market://two", "Quiz Three|No icon|missing.png|market://three" });
        // Port 0 lets the system pick a free port; Urls gives the real address once started.
        WebApplication server = AdServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--apps", apps });
        server.Start();
        HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
        string data = NewFolder();
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        Scene scene = new Scene(data, false);
        StringWriter output = CaptureConsole();
        scene.Open("InAppAdScreen");
        Assert.Contains("platform 1, language Spanish", output.ToString());
        Transform grid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid").transform;
        Assert.Equal(new[] { "7000", "7001" }, new[] { grid.GetChild(0).gameObject.name, grid.GetChild(1).gameObject.name });
        // Labels come in hierarchy order, Order, Name, Description, and the description's <br> is
        // expected as a newline.
        Assert.Equal(new[] { "1", "Quiz One", "First\napp" }, grid.GetChild(0).gameObject.GetComponentsInChildren<UILabel>().Select(label => label.text));
        Assert.Equal(new[] { "2", "Quiz Two", "Second app" }, grid.GetChild(1).gameObject.GetComponentsInChildren<UILabel>().Select(label => label.text));
        //The first button downloads the icon and saves it; the second reads it from the data folder
        byte[] icon = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "icons", "blank.png"));
        Assert.Equal(icon, File.ReadAllBytes(Path.Combine(data, "blank.png")));
        Assert.Equal(icon, ((Texture2D)grid.GetChild(1).gameObject.GetComponentInChildren<UITexture>().mainTexture).data);
        Assert.False(File.Exists(Path.Combine(data, "missing.png")));
        Assert.Null(GameObject.Find("lbl_loading"));
        scene.Tap("7001");
        Assert.Contains("OpenURL market://two", output.ToString());

        //Coming back with the server down loads again, and fails
        await server.StopAsync();
        // Resuming is expected to reload the list; with the server stopped the grid is emptied and
        // the verify label shown.
        MonoBehaviour.SendApplicationPause(false);
        Assert.Equal(0, grid.childCount);
        Assert.NotNull(GameObject.Find("lbl_verifyInternet"));
        Assert.Null(GameObject.Find("lbl_loading"));
        scene.Tap("BackButton");
        Assert.Null(GameObject.Find("InAppAdScreen"));

        new Scene(NewFolder(), true).Open("InAppAdScreen");
        Assert.NotNull(GameObject.Find("lbl_verifyInternet"));
        Assert.Null(GameObject.Find("lbl_loading"));
    }

    [Fact]
    public void FlurryShowsTheAdsItReceivesAndHandsOverTheOthers()
    {
        new Scene(NewFolder(), false);
        MyFlurryManager flurry = GameObject.Find("FlurryManager").GetComponent<MyFlurryManager>();
        // The set is static, so ads left by another test are cleared.
        FlurryAndroid.spacesWithAds.Clear();
        StringWriter output = CaptureConsole();
        flurry.ShowBanner(MyBannerSizeEnum.Empty);
        Assert.Equal("", output.ToString());

        flurry.ShowBanner(MyBannerSizeEnum.Banner);
        // With no ad in the space the fetch fails at once, and the banner is handed on to
        // MyAdNetworkSelectManager without a displayAd.
        Assert.Equal(1, Count(output, "ShowBanner_TryAnother"));
        Assert.Equal(0, Count(output, "displayAd"));
        FlurryAndroid.spacesWithAds.Add(MyGameConstants.FLURRY_ID_BANNER);
        flurry.ShowBanner(MyBannerSizeEnum.Banner);
        // Two receive events reach the manager, the fetch's own and this one, and one displayAd is
        // expected.
        FlurryAndroidManager.spaceDidReceiveAd(MyGameConstants.FLURRY_ID_BANNER);
        Assert.Equal(1, Count(output, "displayAd " + MyGameConstants.FLURRY_ID_BANNER));

        flurry.ShowInterstitial();
        Assert.Equal(1, Count(output, "removeAd " + MyGameConstants.FLURRY_ID_INTERSTITIAL));
        Assert.Equal(1, Count(output, "ShowInterstitial_TryAnother"));
        flurry.PlayVideo();
        Assert.Equal(1, Count(output, "ShowVideo_TryAnother"));

        int coins = MyPlayerPrefsManager.loadCoin();
        FlurryAndroid.spacesWithAds.Add(MyGameConstants.FLURRY_ID_VIDEO);
        flurry.PlayVideo();
        // The completion event is expected to add COIN_WATCH_VIDEO coins to the saved count.
        FlurryAndroidManager.onVideoCompleted(MyGameConstants.FLURRY_ID_VIDEO);
        Assert.Equal(coins + MyGameConstants.COIN_WATCH_VIDEO, MyPlayerPrefsManager.loadCoin());
        Assert.Equal(1, Count(output, "displayAd " + MyGameConstants.FLURRY_ID_VIDEO));
    }
}
