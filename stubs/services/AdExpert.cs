// Stand-in of the ad service (interstitial and rewarded video ads): no ad network here, an ad
// counts as shown and watched at once, and each call is written to the log.
using UnityEngine;
using UnityEngine.SceneManagement;

public enum VideoType { REVIVAL_OFFER }

public class AdExpert : MonoBehaviour
{
    public static AdExpert instance;
    public static bool debug = true;
    public static bool alreadyInRevival = false;
    public static bool isVideoAdPending = false;

    /// <summary>
    /// Seconds a full-screen ad stays up before it closes.
    /// </summary>
    public float adSeconds = 1f;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    /// <summary>
    /// A game started without a pending revival video is a new game: it may be revived again.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level != (int)Navigation.LEVEL.GAMEPLAY)
            return;
        if (!isVideoAdPending)
            alreadyInRevival = false;
        isVideoAdPending = false;
    }

    public bool IsInterstitialAvailable()
    {
        return true;
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("AdExpert: interstitial ad shown");
    }

    /// <summary>
    /// A game is revived once.
    /// </summary>
    public bool IsVideoAvailable()
    {
        return !alreadyInRevival;
    }

    public void ShowVideoAd(VideoType type)
    {
        Debug.Log("AdExpert: video ad watched for " + type);
        // The video takes the place of a full-screen ad that is still up.
        CancelInvoke("CloseFullScreenAd");
        if (type == VideoType.REVIVAL_OFFER)
            Manage.Instance.RevivalByVideo();
    }

    public bool WillOfferExpertRevival()
    {
        return false;
    }

    public void ConvertExpertRevivalToPeriodic()
    {
        Debug.Log("AdExpert: expert revival made periodic");
    }

    public void ShowFullScreenAdIfAppropriate()
    {
        Debug.Log("AdExpert: full-screen ad shown");
        Invoke("CloseFullScreenAd", adSeconds);
    }

    void CloseFullScreenAd()
    {
        Debug.Log("AdExpert: full-screen ad closed");
        Navigation.Instance.LoadLevel(Navigation.LEVEL.HOME);
    }
}
