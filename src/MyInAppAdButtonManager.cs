/*
 * Represents one entry in the in-app ad list. Setting appOrder, appName or appDescription writes
 * to child labels 0, 1 and 2, in the order returned by GetComponentsInChildren. Setting appIcon
 * starts a coroutine that loads the icon from a cache in persistentDataPath, or downloads it and
 * caches it. appURL is only stored, and MyInAppAdManager reads it when the button is clicked.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MyInAppAdButtonManager : MonoBehaviour
{
    private string _order;
    public string appOrder
    {
        get
        {
            return _order;
        }
        set
        {
            _order = value;
            // The prefab must hold at least three labels in this order, or the index throws.
            gameObject.GetComponentsInChildren<UILabel>()[0].text = _order;
        }
    }

    private string _icon;
    public string appIcon
    {
        get
        {
            return _icon;
        }
        set
        {
            _icon = value;
            // Each assignment starts a new load. The coroutine reads _icon synchronously, before
            // its first yield.
            StartCoroutine(ChangeIcon());
        }
    }

    private string _name;
    public string appName
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
            gameObject.GetComponentsInChildren<UILabel>()[1].text = _name;
        }
    }

    private string _description;
    public string appDescription
    {
        get
        {
            return _description;
        }
        set
        {
            _description = value;
            gameObject.GetComponentsInChildren<UILabel>()[2].text = _description;
        }
    }

    private string _url;
    public string appURL
    {
        get
        {
            return _url;
        }
        set
        {
            _url = value;
        }
    }

    IEnumerator ChangeIcon()
    {
        string localFilePath = Application.persistentDataPath + "/" + _icon;
        if (File.Exists(localFilePath))
        {
            // Reads the cached icon through WWW as a file URL so the same texture path serves both
            // branches.
            WWW www = new WWW("file:///" + Application.persistentDataPath + "/" + _icon);
            yield return www;

            UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
            texture_icon.mainTexture = www.texture;
        }
        else
        {
            string iconURL = "http://dratavan.example/icons/" + _icon;
            WWW www = new WWW(iconURL);
            yield return www;

            UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
            // The texture is assigned even when the download failed. Bytes are cached only on
            // success, so a failed icon is fetched again next time.
            texture_icon.mainTexture = www.texture;

            if (www.error == null)
            {
                File.WriteAllBytes(localFilePath, www.bytes);
            }
        }

        yield return null;
    }
}
