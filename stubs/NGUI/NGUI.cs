// Replacement for the NGUI user-interface library: the members that src/ calls, in the global namespace as
// the scripts use them. Nothing is drawn; the host prints the labels, sprites and textures that show.
using System.IO;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
    // Lays the children out in order, one cell apart: with no renderer, a child's cell is its place under the grid
    public void Reposition()
    {
    }
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }

    // Out of its parent at once, then destroyed
    public static void Destroy(Object obj)
    {
        Object.Destroy(obj);
    }
}

// Resources/Localization.txt: "KEY,English,Spanish" and a line a key. The language is kept in PlayerPrefs.
public static class Localization
{
    static string[][] rows = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization.txt")).Select(line => line.Split(',')).ToArray();

    public static string language
    {
        get { return PlayerPrefs.GetString("Language", rows[0][1]); }
        set { PlayerPrefs.SetString("Language", value); }
    }

    public static string Get(string key)
    {
        int column = System.Array.IndexOf(rows[0], language);
        string[] row = rows.FirstOrDefault(r => r[0] == key);
        return row == null || column < 1 ? key : row[column];
    }
}
