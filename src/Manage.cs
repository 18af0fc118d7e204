/*
 * Drives a game session by setting GlobalData flags and calling score, ad, store and navigation
 * services. Start plays background sound and resets the round. Game over saves and reports the
 * score, then picks one follow-up: the great-score popup or review prompt followed by home, a
 * full-screen ad, or home.
 */
using UnityEngine;
using System.Collections.Generic;
using com.ralvetro.services.Analytics;

public class Manage : MonoBehaviour
{
    public static Manage Instance;

    public GameObject rubyEffectsParent, rubyEffectParticle;
    public List<GameObject> rubyParticleList = new List<GameObject>();

    public static bool isToShowRevivalOffer = false;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        SoundManager.Instance.StartBgSound();
        DoReset();
    }

    public void DoTutorial()
    {
        GlobalData.isInTutorial = true;

        // Gameplay is flagged only once the callback reports the menu is hidden.
        ContextMenu.Instance.HideMenu(delegate(bool isHidden)
        {
            if (isHidden)
            {
                GlobalData.isInGamePlay = true;
            }
        });
    }

    public void DoGameOver()
    {
        Stat.SetScore();
        Stat.Instance.StopCountingSeconds();

        GlobalData.isInGameOver = true;
        GlobalData.isInGamePlay = false;
        ScoreManager.SaveLastScore();

        LeaderboardService.ReportScore();
        FBActionHandler.Instance.SendScore(ScoreManager.score);

        if (GreatScoreShare.IsToShowGreatScorePopUp())
        {
            // If an expert revival would be offered and ".removead" is not purchased, it is made
            // periodic, since this branch goes home without the ad step.
            if (AdExpert.instance.WillOfferExpertRevival() && IStore.IsPurchased(".removead") == false)
             {
                 AdExpert.instance.ConvertExpertRevivalToPeriodic();
             }
            Navigation.Instance.LoadLevel(Navigation.LEVEL.HOME);
        }
        else if (RateApp.IsReviewTime())
        {
            if (AdExpert.instance.WillOfferExpertRevival() && IStore.IsPurchased(".removead") == false)
            {
                AdExpert.instance.ConvertExpertRevivalToPeriodic();
            }
            RateApp.CheckForReviewApp();
            Navigation.Instance.LoadLevel(Navigation.LEVEL.HOME);
        }
        else if (GlobalData.isInGameOver && IStore.IsPurchased(".removead") == false)// show ad for no revival 
        {
            AdExpert.instance.ShowFullScreenAdIfAppropriate();
        }
        else
        {
            Navigation.Instance.LoadLevel(Navigation.LEVEL.HOME);
        }
    }
    public void DoReset()
    {
        ScoreManager.SaveLastScore();

        if (!Tutorial.isInTutorial)
        {
            Stat.Instance.CountSeconds();
        }
        if (!AdExpert.alreadyInRevival && !Tutorial.isInTutorial)
        {
            Stat.SetGamePlayCounts();
        }

        GlobalData.isInGameOver = false;
        GlobalData.isInGamePlay = true;
        GlobalData.isInTutorial = false;
    }

    public void DoPause()
    {
        Notification.Notify.OpenPopUp(Localize.Instance.GetTextValue (Localize.GetMemberName<string>(() => Messages.paused)),
		                              Localize.Instance.GetTextValue (Localize.GetMemberName<string>(() => Messages.resume_game)), 
		                              Notification.TYPE.PAUSE);
        GlobalData.isInPause = true;
        // Freezing Time.timeScale stops scaled time while the pause popup is open; DoResume sets
        // it back to 1.
        Time.timeScale = 0;
    }

    public void DoResume()
    {
        Time.timeScale = 1;
    }

    public void DoRevive()
    {
    }

    public void RevivalByVideo()
    {
		if (AdExpert.debug) 
		{
			Debug.Log ("Drumheads - Revival by Video Taken");
		}
        AdExpert.alreadyInRevival = true;
        AdExpert.isVideoAdPending = true;
        // The score saved at game over is restored before gameplay reloads, and alreadyInRevival
        // set above keeps the next DoReset from counting another play.
        ScoreManager.score = ScoreManager.GetLastScore();
		Navigation.Instance.LoadLevel (Navigation.LEVEL.GAMEPLAY);
    }
}
