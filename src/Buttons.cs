/*
 * Holds the button handlers for the menus and game screens, wired to UI events. Most play a click
 * through ButtonSound, which also stops the background track, then hand off to Navigation,
 * SoundManager, the store, ad or social services. Two static methods block and restore all UI
 * input by toggling the current EventSystem, and DisableAllInputs must run before EnableAllInputs
 * can do anything. ResetAll and GodMod flip the ClickListner.dontDie flag that ButtonController
 * reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.ralvetro.services.Analytics;
using UnityEngine.EventSystems;

public class Buttons : MonoBehaviour
{

    #region VARIABLES
    static Action<bool> si;
    /// <summary>
    /// Remembers the EventSystem that DisableAllInputs turned off, so EnableAllInputs can find it
    /// again.
    /// </summary>
    static EventSystem eventSystem;
    #endregion

    #region BUILT_IN

    #endregion

    #region CUSTOM_METHODS

    /// <summary>
    /// These turn the current EventSystem off and the same one back on (once off it is no longer
    /// current), so all UI input is blocked or restored together.
    /// </summary>
    public static void EnableAllInputs()
    {
	    // Before any DisableAllInputs call, this does nothing.
	    if (eventSystem != null)
		    eventSystem.enabled = true;
    }

    public static void DisableAllInputs()
    {
	    // A second disable keeps the remembered one, because no EventSystem is current then; on
	    // the very first call some EventSystem must be current or the next line throws.
	    eventSystem = EventSystem.current ?? eventSystem;
	    eventSystem.enabled = false;
    }
    //Achievement Button
    public void Achievement()
    {
        Debug.Log("Achievement");
        SocialService.instance.ShowAchievementsUI();
    }

    //Back Button
    public void Back()
    {
        ButtonSound();
        Navigation.Instance.Back();
    }

    //BUTTON SOUND EXPERIMENT 
    public void ButtonSound()
    {
        // Every handler that calls this stops bgSound.
        SoundManager.Instance.bgSound.Stop();
        SoundManager.Instance.PlaySound(SoundManager.Instance.button[3]);
    }

    //Connect to Facebook Button
    public void ConnectFB()
    {
        ButtonSound();
        FBActionHandler.Instance.FBLogin();
    }

    //Cancel Tutorial Button
    public void CancelTutorial()
    {
        ButtonSound();
        GlobalData.isInGamePlay = false;
        // Both the tutorial flag and the gameplay flag are cleared, so both are false when the
        // home scene loads.
        Tutorial.isInTutorial = false;
        Navigation.Instance.LoadLevel(Navigation.LEVEL.HOME);
    }

    //Give Button
    public void FortuneWheel()
    {
        // Grants 100 of "vc" through IStore on every tap, before the wheel scene loads.
        IStore.Give("vc", 100);
        Navigation.Instance.LoadLevel(Navigation.LEVEL.FORTUNEWHEEL);
    }
    public void FreeGift()
    {
    }


	//Facebook Button
    public void Facebook()
    {
    	ButtonSound();
        // Flips fbOption between active and inactive.
        IncentiveService.Instance.fbOption.SetActive(IncentiveService.Instance.fbOption.activeSelf ? false : true);
    }

    //Help Button
    public void Help()
    {
        ButtonSound();
        // Tutorial.isInTutorial and GlobalData.isInTutorial are separate flags, and both are set.
        Tutorial.isInTutorial = true;
        GlobalData.isInTutorial = true;
        Navigation.Instance.LoadLevel(Navigation.LEVEL.GAMEPLAY);
    }

    //Invite Button
    public void Invite()
    {
        ButtonSound();
    }

    //Language Button
    public void Language()
    {
        ButtonSound();
        Navigation.Instance.LoadLevel(Navigation.LEVEL.LANGUAGE);
    }

    //Leaderboard Button
    public void Leaderboard()
    {
        SocialService.instance.ShowLeaderboardUI();
    }

    //Like Button
    public void Like()
    {
        ButtonSound();
    }

    //More Games Button
    public void MoreGames()
    {
        ButtonSound();
        Navigation.Instance.LoadLevel(Navigation.LEVEL.MORE);
    }

    // More Menu Button
    public void MoreMenuItemsShow()
    {
        ButtonSound();
        if (MoreMenuSlider.instance != null && !MoreMenuSlider.isMoreMenuOpen)
        {
            MoreMenuSlider.instance.ShowMoreMenu();
        }
    }

    // More Menu Button
    public void MoreMenuItemsHide()
    {
        ButtonSound();
        if (MoreMenuSlider.instance != null && MoreMenuSlider.isMoreMenuOpen)
        {
            MoreMenuSlider.instance.HideMoreMenu();
        }
    }

    //Purchase Page Button
    public void PurchasePage()
    {
        ButtonSound();
        Navigation.Instance.LoadLevel(Navigation.LEVEL.PURCHASE);
    }

    //Play Button
    public void Play()
    {
        ButtonSound();

        // First-time players go through Help, which plays the click a second time and loads
        // gameplay in tutorial mode.
        if (Stat.IsFirstTime())
        {
            Help();
            return;
        }
        Navigation.Instance.LoadLevel(Navigation.LEVEL.GAMEPLAY);
    }

    //Play Sound
    public void PlaySound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.button[0]);
    }

    //Rate Button
    public void Rate()
    {
        RateApp.Rate();
    }

    //IAP Remove Ads
    public void RemoveAd()
    {
        ButtonSound();
        // The event is reported on the tap itself, whether or not the purchase completes.
        AnalyticsService.Report("Ad_Remove_Purchased");
        IStore.Buy(".removead");
    }

    //IAP Restore Purchase
    public void RestorePurchase()
    {
        ButtonSound();
        IStore.Restore();
    }

    //Share Button
    public void Share()
    {
        Debug.Log("share");
        Permission.Instance.AskWritePermission();
    }

    //ShareFBOnFacebook
    public void ShareOnFacebook()
    {
        // Shares the stored high score, not the score of the current run.
        FBActionHandler.Instance.ShareScoreOnFB(ScoreManager.highScore);
    }

    //Statistics Button
    public void Statistics()
    {
        ButtonSound();
        Navigation.Instance.LoadLevel(Navigation.LEVEL.STAT);
    }

    //ToggleSound
    public void ToggleSound()
    {
        // The callback receives the new sound state: when on, it plays a click and shows the on
        // sprite; when off, it shows the off sprite.
        SoundManager.Instance.ToggleSound(isSound =>
        {
            if (isSound)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.button[0]);
                ContextMenu.Instance.UISound.sprite = SoundManager.Instance.soundOnSprite;
            }
            else
                ContextMenu.Instance.UISound.sprite = SoundManager.Instance.soundOffSprite;
        });
        ButtonSound();
    }

    //Unlock Character Button
    public void UnloackCharacter()
    {
        ButtonSound();
        IncentiveService.Instance.UnlockCharacter();
    }

    public void WatchAd()
    {
        ButtonSound();
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("Drumheads-- ShowInterstitialAd " + AdExpert.instance.IsInterstitialAvailable());
        // Each ad method shows an ad only when AdExpert reports one available; otherwise it only
        // logs.
        if (AdExpert.instance.IsInterstitialAvailable())
            AdExpert.instance.ShowInterstitialAd();
    }

    public void Video()
    {
        Debug.Log("Drumheads-- ShowRevivalAd " + AdExpert.instance.IsVideoAvailable());
        if (AdExpert.instance.IsVideoAvailable())
            AdExpert.instance.ShowVideoAd(VideoType.REVIVAL_OFFER);
    }

    public void ShowIncentiveAd()
    {
        Debug.Log("Drumheads-- ShowIncentiveAd");
    }

    public void ResetAll()
    {
        // Deletes every PlayerPrefs key and turns cheat mode off.
        PlayerPrefs.DeleteAll();
        ClickListner.dontDie = false;
    }

    public void GodMod()
    {
        // With dontDie set, ButtonController scores every non-bonus tap.
        ClickListner.dontDie = true;
    }

    public void Test()
    {
        Debug.Log("Clicked");
    }
    #endregion

}
