using UnityEngine;

public class MyAdNetworkSelectManager : MonoBehaviour
{
    //Flurry is the only ad network in this project: when it fails, no other network is left to show the ad
    public void ShowBanner_TryAnother(string failedNetwork)
    {
        Debug.Log("MyAdNetworkSelectManager. ShowBanner_TryAnother. No ad network left after " + failedNetwork);
    }

    public void ShowInterstitial_TryAnother(string failedNetwork)
    {
        Debug.Log("MyAdNetworkSelectManager. ShowInterstitial_TryAnother. No ad network left after " + failedNetwork);
    }
}
