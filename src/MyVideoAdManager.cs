using UnityEngine;

public class MyVideoAdManager : MonoBehaviour
{
    //Flurry is the only video ad network in this project: when it fails, no other network is left
    public void ShowVideo_TryAnother(string failedNetwork)
    {
        Debug.Log("MyVideoAdManager. ShowVideo_TryAnother. No video ad network left after " + failedNetwork);
    }

    public void giveCoinsForPlayingVideo()
    {
        MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_WATCH_VIDEO);
        Debug.Log("MyVideoAdManager. giveCoinsForPlayingVideo. Coins: " + MyPlayerPrefsManager.loadCoin());
    }
}
