using UnityEngine;

/// <summary>
/// Bridges Flurry ad callbacks to the fallback chain. Each callback's adSpace is compared with the
/// three space constants to decide what happens next.
/// </summary>
public class MyFlurryManager : MonoBehaviour
{

    public GameObject AdNetworkSelectManager;
    public MyVideoAdManager VideoAdManager;
    private bool isBannerVisible;
    private bool isInterstitialVisible;

    /// <summary>
    /// The Flurry events are static. Every handler added here must be removed in OnDisable, or a
    /// disabled or destroyed instance keeps receiving callbacks.
    /// </summary>
    void OnEnable()
    {
        // Listen to all impression-related events
        FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
        FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
        FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
        FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
    }


    /// <summary>
    /// Mirrors OnEnable one for one. Keep both lists in step.
    /// </summary>
    void OnDisable()
    {
        // Remove all event handlers
        FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
        FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
        FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
        FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
    }



    /// <summary>
    /// Unity runs OnEnable before Start, so the handlers are attached before the session starts.
    /// </summary>
    void Start()
    {
        //The first parameter of the very first method called must be the API key for the application.
        FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
	}



    public void ShowBanner(MyBannerSizeEnum selectedBannerSize)
    {
        // Empty means no banner is wanted, so nothing is fetched and the visibility flag is left
        // unchanged.
        if (selectedBannerSize == MyBannerSizeEnum.Empty)
        {
            return;
        }

        // Reset before fetching so that the next receive event for the banner space displays it.
        // While the flag is true, further receive events are ignored.
        isBannerVisible = false;
        FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.AD_BANNER_BOTTOM);
    }




    public void ShowInterstitial()
    {
        // Same reset rule as the banner: only the first receive event after this call displays the
        // interstitial.
        isInterstitialVisible = false;
        FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.AD_INTERSTITIAL);
    }



    /// <summary>
    /// Video has no visibility flag, so every receive event for the video space displays it again.
    /// </summary>
    public void PlayVideo()
    {
        FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.AD_INTERSTITIAL);
    }




    public void DestroyBanner()
    {
        Debug.Log("My Flurry DestroyBanner");
        FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
    }



    // Called when an ad has been received for a given adSpace
    private void adAvailableForSpaceEvent(string adSpace)
    {
        Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
    }

    // Called when an ad has been unable to be fetched for a given adSpace
    private void adNotAvailableForSpaceEvent(string adSpace)
    {
        Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);

        // adSpace must not be null because Equals is called on it. A space matching none of the
        // three constants is only logged.
        if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
        {
            // The banner space is not removed before falling back, unlike the interstitial and
            // video spaces.
            AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
            isBannerVisible = false;
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
        {
            FlurryAndroid.removeAd(adSpace);
            AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
            isInterstitialVisible = false;
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
        {
            FlurryAndroid.removeAd(adSpace);
            VideoAdManager.ShowVideo_TryAnother("flurry");
        }
    }




    // Event that is called when a space fails to receive an ad.
    // The ad is then requested from another network
    private void spaceDidFailToReceiveAdEvent(string adSpace)
    {
        Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);

        // Same handling as adNotAvailableForSpaceEvent. Change both together.
        if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
        {
            AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
            isBannerVisible = false;
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
        {
            FlurryAndroid.removeAd(adSpace);
            AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
            isInterstitialVisible = false;
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
        {
            FlurryAndroid.removeAd(adSpace);
            VideoAdManager.ShowVideo_TryAnother("flurry");
        }
    }



    // Event that is called after adFetch really gets an ad available
    private void spaceDidReceiveAdEvent(string adSpace)
    {
        Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
        
        // The flag makes repeated receive events for one fetch a no-op until ShowBanner resets it.
        if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
        {
            if (!isBannerVisible)
            {
                FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.AD_BANNER_BOTTOM, 1000);
                isBannerVisible = true;
            }
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
        {
            if (!isInterstitialVisible)
            {
                FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.AD_INTERSTITIAL, 1000);
                isInterstitialVisible = true;
            }
        }
        else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
        {
            FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.AD_INTERSTITIAL, 1000);
        }
    }



    // When video ended, give coins to user
    private void onVideoCompletedEvent(string adSpace)
    {
        // Coins are granted once for each completion event received. Nothing here limits how many
        // are granted.
        FlurryAndroid.removeAd(adSpace);
        Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
        VideoAdManager.giveCoinsForPlayingVideo();
    }





    // Ad on a space closed event
    private void onAdClosedEvent(string adSpace)
    {
        Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
        // Closing removes the space but leaves the visibility flags set. Only the next Show call
        // clears them.
        FlurryAndroid.removeAd(adSpace);
    }

    // Called when an app is exited to display an ad.  Typically this happens when an ad is clicked and
    // control is relinquished from the app.
    private void onApplicationExitEvent(string adSpace)
    {
        Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
    }

    // Called when an ad fails to render.
    private void onRenderFailedEvent(string adSpace)
    {
        Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
    }

    // Called when a user clicks on an ad unit that will open a secondary internal or external browser.
    // Generally, when onAdClicked is called, the user is leaving the current application.
    private void onAdClickedEvent(string adSpace)
    {
        Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
    }

    // Called when a UI element was opened over the current app.
    private void onAdOpenedEvent(string adSpace)
    {
        Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
    }
}
