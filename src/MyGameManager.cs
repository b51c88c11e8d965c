/*
 * Runs the startup sequence once from Start. It grants the starting coins on first launch, builds
 * the database connection strings, and copies the bundled data files from StreamingAssets into
 * persistentDataPath. It then picks and saves an interface language if none is stored, and hands
 * control to MyScreensLoader.StartInterface. Everything before that call is synchronous, so the
 * connection strings and files are in place before any screen starts.
 */
using UnityEngine;
using System.IO;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        //Save the starting coins for the first time. Otherwise won't save. CRUCIAL
        if (MyPlayerPrefsManager.loadZeroIfFirstTime() == 0)
        {
            // The first-time flag reads 0 until saveZeroIfFirstTime(1) runs, so this grant happens
            // once per install.
            MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
            MyPlayerPrefsManager.saveZeroIfFirstTime(1);
        }

        MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_QUESTION_NAME;
        MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_GAMESTATE_NAME;
        MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_HINT_NAME;

        // The question file is replaced on every launch. The gamestate and hint files keep any
        // existing copy.
        CopyFile(MyGameConstants.FILE_QUESTION_NAME);
        CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
        CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);




        // A language is only chosen when none has been saved, so a stored choice overrides the
        // device language on later launches.
        if (MyPlayerPrefsManager.loadLanguage().Equals(string.Empty))
        {
            //Set Localization. If system language matches the optional language then use it. Otherwise use default language
            string deviceLanguage = Application.systemLanguage.ToString();
            Debug.Log(deviceLanguage);
            int languageId = 0;
            for (languageId = 0; languageId < MyGameConstants.AVAILABLE_LANGUAGES.Length; languageId++)
            {
                // SystemLanguage enum names are compared with a case-sensitive Equals, so entries
                // in AVAILABLE_LANGUAGES must use the same spelling, such as "Spanish".
                if (deviceLanguage.Equals(MyGameConstants.AVAILABLE_LANGUAGES[languageId]))
                {
                    Localization.language = MyGameConstants.AVAILABLE_LANGUAGES[languageId];
                    MyPlayerPrefsManager.saveLanguage(MyGameConstants.AVAILABLE_LANGUAGES[languageId]);
                    break;
                }
            }
            // languageId equals the array length only when the loop ran out without a break. With
            // two languages and a device set to "French", it ends at 2, and this branch applies
            // the default.
            if (languageId >= MyGameConstants.AVAILABLE_LANGUAGES.Length)
            {
                Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
                MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
            }
        }

        Debug.Log("MyGameManager. End SetLanguage. Time:" + Time.realtimeSinceStartup);

        Debug.Log("MyGameManager. Start StartInterface. Time:" + Time.realtimeSinceStartup);
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();
        Debug.Log("MyGameManager. End StartInterface. Time:" + Time.realtimeSinceStartup);
    }

    //Only copies files if there is no instance of it on the data path
    public void CopyFileIfNoFile(string filename)
    {
        string path = Application.persistentDataPath + "/" + filename;
        if (!File.Exists(path))
        {
            // Loaded through WWW because on Android the streaming assets path lies inside the app
            // package. The empty loop blocks Start until the read finishes, so the file exists
            // before the next step.
            WWW load = new WWW(Application.streamingAssetsPath + "/" + filename);
            while (!load.isDone) { }
            File.WriteAllBytes(path, load.bytes);
        }
    }

    /// Copies files. If there is already another file, just overwrites it
    public void CopyFile(string filename)
    {
        // Unlike CopyFileIfNoFile, this writes without checking for an existing file, so any
        // earlier copy at this path is replaced.
        string path = Application.persistentDataPath + "/" + filename;

        WWW load = new WWW(Application.streamingAssetsPath + "/" + filename);
        while (!load.isDone) { }
        File.WriteAllBytes(path, load.bytes);
    }
}
