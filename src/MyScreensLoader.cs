using UnityEngine;
using System.Collections.Generic;

public class MyScreensLoader : MonoBehaviour
{
    public GameObject StartScreen;

    //The open screens, the top one last
    List<GameObject> openScreens = new List<GameObject>();

    public void StartInterface()
    {
        ShowScreen(StartScreen);
    }

    public void ShowScreen(GameObject screen)
    {
        openScreens.Add(screen);
        screen.SetActive(true);
    }

    //Closes the top screen. The start screen stays open
    public void GoBack()
    {
        if (openScreens.Count > 1)
        {
            GameObject top = openScreens[openScreens.Count - 1];
            openScreens.RemoveAt(openScreens.Count - 1);
            top.SetActive(false);
        }
    }
}
