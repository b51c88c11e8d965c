// Stand-in for the Flurry ad plug-in for Android: no ad service here. Its calls print what they are asked;
// a fetch answers at once from the spaces that its caller says have ads (none until then).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FlurryAdPlacement
{
    AD_BANNER_BOTTOM, AD_INTERSTITIAL
}

public static class FlurryAndroid
{
    public static HashSet<string> spacesWithAds = new HashSet<string>();

    public static void onStartSession(string apiKey, bool enableLogging, bool enableTestAds)
    {
        Debug.Log("FlurryAndroid. onStartSession " + apiKey);
    }

    public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement placement)
    {
        Debug.Log("FlurryAndroid. fetchAdsForSpace " + adSpace + " " + placement);
        if (spacesWithAds.Contains(adSpace)) FlurryAndroidManager.spaceDidReceiveAd(adSpace);
        else FlurryAndroidManager.spaceDidFailToReceiveAd(adSpace);
    }

    public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout)
    {
        Debug.Log("FlurryAndroid. displayAd " + adSpace + " " + placement);
        FlurryAndroidManager.onAdOpened(adSpace);
    }

    public static void removeAd(string adSpace)
    {
        Debug.Log("FlurryAndroid. removeAd " + adSpace);
    }
}

// The plug-in's events, and the methods that its native side calls to raise them
public static class FlurryAndroidManager
{
    public static event Action<string> adAvailableForSpaceEvent;
    public static event Action<string> adNotAvailableForSpaceEvent;
    public static event Action<string> onAdClosedEvent;
    public static event Action<string> onApplicationExitEvent;
    public static event Action<string> onRenderFailedEvent;
    public static event Action<string> spaceDidFailToReceiveAdEvent;
    public static event Action<string> spaceDidReceiveAdEvent;
    public static event Action<string> onAdClickedEvent;
    public static event Action<string> onAdOpenedEvent;
    public static event Action<string> onVideoCompletedEvent;

    public static void adAvailableForSpace(string adSpace) { if (adAvailableForSpaceEvent != null) adAvailableForSpaceEvent(adSpace); }
    public static void adNotAvailableForSpace(string adSpace) { if (adNotAvailableForSpaceEvent != null) adNotAvailableForSpaceEvent(adSpace); }
    public static void onAdClosed(string adSpace) { if (onAdClosedEvent != null) onAdClosedEvent(adSpace); }
    public static void onApplicationExit(string adSpace) { if (onApplicationExitEvent != null) onApplicationExitEvent(adSpace); }
    public static void onRenderFailed(string adSpace) { if (onRenderFailedEvent != null) onRenderFailedEvent(adSpace); }
    public static void spaceDidFailToReceiveAd(string adSpace) { if (spaceDidFailToReceiveAdEvent != null) spaceDidFailToReceiveAdEvent(adSpace); }
    public static void spaceDidReceiveAd(string adSpace) { if (spaceDidReceiveAdEvent != null) spaceDidReceiveAdEvent(adSpace); }
    public static void onAdClicked(string adSpace) { if (onAdClickedEvent != null) onAdClickedEvent(adSpace); }
    public static void onAdOpened(string adSpace) { if (onAdOpenedEvent != null) onAdOpenedEvent(adSpace); }
    public static void onVideoCompleted(string adSpace) { if (onVideoCompletedEvent != null) onVideoCompletedEvent(adSpace); }
}
