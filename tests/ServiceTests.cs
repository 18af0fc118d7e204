/*
 * Drives the game through Play and checks the results. Each test first calls Play.Start to reset
 * static state and reload a scene, then plays scripted taps, waits and clicks, and finally reads
 * the active scene, the score, PlayerPrefs and the captured error log. The tests share static game
 * state, so they rely on Play.cs disabling parallel test runs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void AVideoRevivesTheGameOnceWithItsScore()
    {
        Play.Start();
        PlayerPrefs.SetInt(CONSTANT.KEY_HS, 10);
        // not the first Play: no tutorial
        Stat.IsFirstTime();
        SceneManager.LoadScene(1);
        // Two target taps score 2, and the tap on other loses the game. The 0.6 second wait lets
        // the game-over screen appear before the video button is clicked.
        Play.Do("wait 0.5", "tap target", "tap target", "tap other", "wait 0.6", "click Buttons.Video", "wait 1");
        Assert.Equal("GamePlay", Play.Scene());
        // Reviving keeps the score at 2 rather than resetting it, and the revive counts as the
        // same run, so the gameplay count is still 1.
        Assert.Equal(2, ScoreManager.score);
        Assert.Equal(1, PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS));
        // A second loss in the same run finds no video offered, and the log still holds only one
        // watched video.
        Play.Do("tap other", "wait 0.6", "click Buttons.Video");
        Assert.False(AdExpert.instance.IsVideoAvailable());
        Assert.Equal(1, Play.Count("video ad watched"));
        Play.Do("wait 1", "click Buttons.Play", "wait 0.5");
        // Pressing Play starts a new run, so the score is cleared and the gameplay count rises to
        // 2.
        Assert.Equal(0, ScoreManager.score);
        Assert.Equal(2, PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS));
    }

    [Fact]
    public void FacebookLoginHidesTheButtonGives20OnceAndShowsFriendsInMenu()
    {
        Play.Start();
        Component button = (Component)Array.Find(UnityEngine.Object.FindObjectsOfType(typeof(Image)), i => i.name == "Facebook");
        GameObject friends = FBActionHandler.Instance.friendList;
        Play.Do("click Buttons.ConnectFB");
        Assert.False(button.gameObject.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("vc"));
        Assert.True(friends.activeSelf);
        Play.Do("click Buttons.MoreGames");
        Assert.False(friends.activeSelf);
        // Reconnecting shows the friend list again but leaves the balance at 20, so the reward is
        // paid once.
        Play.Do("click Buttons.Back", "click Buttons.ConnectFB");
        Assert.True(friends.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("vc"));
    }

    [Fact]
    public void FacebookButtonTogglesItsOptions()
    {
        Play.Start();
        Play.Do("click Buttons.Facebook");
        Assert.True(IncentiveService.Instance.fbOption.activeSelf);
        Play.Do("click Buttons.Facebook");
        Assert.False(IncentiveService.Instance.fbOption.activeSelf);
    }

    [Fact]
    public void RemoveAdAndRestoreBuyNothing()
    {
        Play.Start();
        Play.Do("click Buttons.RemoveAd", "click Buttons.RestorePurchase");
        Assert.Contains("AnalyticsService: Ad_Remove_Purchased", Play.Log());
        Assert.Contains("IStore: no store here, .removead not paid", Play.Log());
        Assert.Contains("IStore: nothing to restore", Play.Log());
        Assert.False(IStore.IsPurchased(".removead"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AGameOverShowsTheAdUnlessAdsAreRemoved(bool removed)
    {
        Play.Start();
        // This is set after Play.Start, because Start resets the flag to false.
        IStore.MarkPurchasedForTest(".removead", removed);
        PlayerPrefs.SetInt(CONSTANT.KEY_HS, 10);
        SceneManager.LoadScene(1);
        Play.Do("wait 0.5", "tap other", "wait 0.6");
        // With ads removed, the game over returns to Menu within 0.6 seconds. Otherwise the game
        // waits in GamePlay while the ad shows, and it reaches Menu one second later.
        Assert.Equal(removed ? "Menu" : "GamePlay", Play.Scene());
        Assert.Equal(removed ? 0 : 1, Play.Count("AdExpert: full-screen ad shown"));
        Play.Do("wait 1");
        Assert.Equal("Menu", Play.Scene());
    }

    [Fact]
    public void ServiceButtonsAndTheGameOverReachTheirServices()
    {
        // The test starts directly in scene 1, so one target tap gives the score 1 that the
        // services log.
        Play.Start(1);
        Play.Do("wait 0.5", "tap target", "tap other", "wait 0.6");
        Play.Do("click Buttons.Leaderboard", "click Buttons.Achievement", "click Buttons.Share",
            "click Buttons.UnloackCharacter", "click Buttons.ShowInterstitialAd", "click Buttons.ShareOnFacebook");
        foreach (string line in new[] { "LeaderboardService: score 1 reported", "FBActionHandler: score sent 1",
            "SocialService: leaderboard shown", "SocialService: achievements shown", "Permission: write permission asked",
            "IncentiveService: unlock character offered", "AdExpert: interstitial ad shown", "FBActionHandler: score shared 1" })
            Assert.Contains(line, Play.Log());
    }

    [Fact]
    public void MoreGamesListsTheHouseAdsAndOpensTheirAddress()
    {
        Play.Start();
        Play.Do("click Buttons.MoreGames");
        UnityEngine.Object[] items = UnityEngine.Object.FindObjectsOfType(typeof(MoreGameUiItem));
        Assert.Equal(2, items.Length);
        Play.Do("click MoreGameUiItem 1");
        Assert.Contains("OpenURL " + HouseAd.GetPreloadedPerfectHouseAd(1).GetPlatformBasedUrl(), Play.Log());
        ((MoreGameUiItem)items[0]).SetInfo(null, "");
        Play.Do("click MoreGameUiItem 0");
        Assert.Equal(1, Play.Count("OpenURL"));
    }
}
