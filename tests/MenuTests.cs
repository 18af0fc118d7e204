/*
 * Drives the menu scenes and parts of the game through Play commands, then checks the loaded scene
 * name, saved PlayerPrefs values, static flags and the log. It covers the tutorial on a first
 * play, the play button animation, scene buttons and the back history, the fortune wheel, pause,
 * sound, the more-menu slider, rating and ad routing after a game over, input blocking, layout by
 * aspect and swipes. Two tests build their own input or scene through Host instead of Play
 * commands.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheFirstPlayStartsTheTutorialALaterOneTheGame()
    {
        Play.Start();
        // The first Play opens the game in the tutorial. After CancelTutorial, a second Play opens
        // it without the tutorial.
        Play.Do("click Buttons.Play");
        Assert.Equal("GamePlay", Play.Scene());
        Assert.True(Tutorial.isInTutorial);
        Play.Do("click Buttons.CancelTutorial", "click Buttons.Play");
        Assert.Equal("GamePlay", Play.Scene());
        Assert.False(Tutorial.isInTutorial);
    }

    [Fact]
    public void PlayButtonAnimShrinksAndFadesThenLoadsGamePlay()
    {
        Play.Start();
        PlayButtonAnim anim = Play.Find<PlayButtonAnim>();
        Image image = anim.btnPlay.GetComponent<Image>();
        // After 0.2 s the button is below half scale. Another 0.1 s lowers its alpha by at least
        // 0.1, but not below 0.01. The scene is still Menu at 0.4 s and GamePlay by 0.6 s.
        Play.Do("click PlayButtonAnim.Play", "wait 0.2");
        Assert.True(anim.btnPlay.transform.localScale.x < 0.5f);
        float alpha = image.color.a;
        Play.Do("wait 0.1");
        Assert.InRange(image.color.a, 0.01f, alpha - 0.1f);
        Play.Do("wait 0.1");
        Assert.Equal("Menu", Play.Scene());
        Play.Do("wait 0.2");
        Assert.Equal("GamePlay", Play.Scene());
    }

    [Theory]
    [InlineData("Language", "Language")]
    [InlineData("MoreGames", "More")]
    [InlineData("PurchasePage", "Purchase")]
    [InlineData("Statistics", "Stat")]
    [InlineData("FortuneWheel", "FortuneWheel")]
    public void MenuButtonsLoadTheirSceneAndBackReturns(string button, string scene)
    {
        Play.Start();
        Play.Do("click Buttons." + button);
        Assert.Equal(scene, Play.Scene());
        Play.Do("click Buttons.Back");
        Assert.Equal("Menu", Play.Scene());
    }

    [Fact]
    public void BackWalksTheHistoryThenGoesHome()
    {
        // Starts in the STAT level. Back then undoes visits in reverse order, MoreGames to
        // Language to Stat, and finally goes to Menu.
        Play.Start((int)Navigation.LEVEL.STAT);
        Play.Do("click Buttons.Language", "click Buttons.MoreGames", "click Buttons.Back");
        Assert.Equal("Language", Play.Scene());
        Play.Do("click Buttons.Back");
        Assert.Equal("Stat", Play.Scene());
        Play.Do("click Buttons.Back");
        Assert.Equal("Menu", Play.Scene());
    }

    [Fact]
    public void FortuneWheelGives100OnEachPress()
    {
        Play.Start();
        // Two visits to the wheel leave 200 in "vc", so 100 is given on each visit.
        Play.Do("click Buttons.FortuneWheel", "click Buttons.Back", "click Buttons.FortuneWheel");
        Assert.Equal(200, PlayerPrefs.GetInt("vc"));
    }

    [Fact]
    public void PauseBlocksTapsUntilThePopupCloses()
    {
        Play.Start(1);
        // While paused, the time scale is 0 and a tap on the target scores nothing. Closing the
        // popup restores a scale of 1, and the next tap scores.
        Play.Do("wait 0.5", "click Manage.DoPause");
        Assert.True(Notification.Notify.isOpened);
        Assert.Equal("Paused", Notification.Notify.title.text);
        Assert.Equal(0, Time.timeScale);
        Play.Do("tap target");
        Assert.Equal(0, ScoreManager.score);
        Play.Do("click Notification.ClosePopUp");
        Assert.Equal(1, Time.timeScale);
        Play.Do("tap target");
        Assert.Equal(1, ScoreManager.score);
    }

    [Fact]
    public void ToggleSoundTurnsSoundOffThenOn()
    {
        Play.Start();
        Play.Do("click Buttons.ToggleSound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(SoundManager.Instance.soundOffSprite, ContextMenu.Instance.UISound.sprite);
        // With sound off, moving to Language and back adds no one-shot entries. Turning sound on
        // logs at least one more.
        int played = Play.Count("play one shot");
        Play.Do("click Buttons.Language", "click Buttons.Back");
        Assert.Equal(played, Play.Count("play one shot"));
        Play.Do("click Buttons.ToggleSound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(SoundManager.Instance.soundOnSprite, ContextMenu.Instance.UISound.sprite);
        Assert.True(Play.Count("play one shot") > played);
    }

    [Fact]
    public void TheSavedSoundSettingIsAppliedWhenTheMenuStarts()
    {
        Play.Start();
        // The setting is saved before the menu reloads. The off sprite and a muted background
        // source show that it is read when the menu starts.
        PlayerPrefs.SetInt("sound", 0);
        SceneManager.LoadScene(0);
        Play.Do("wait 0.1");
        Assert.Equal(SoundManager.Instance.soundOffSprite, ContextMenu.Instance.UISound.sprite);
        Assert.True(SoundManager.Instance.bgSound.mute);
    }

    [Fact]
    public void MoreMenuSlidesInAndOut()
    {
        Play.Start();
        MoreMenuSlider slider = Play.Find<MoreMenuSlider>();
        Play.Do("click Buttons.MoreMenuItemsShow", "wait 0.3");
        Assert.True(MoreMenuSlider.isMoreMenuOpen);
        Assert.Equal(slider.shownPosition, slider.panel.anchoredPosition);
        Play.Do("click Buttons.MoreMenuItemsHide", "wait 0.3");
        Assert.False(MoreMenuSlider.isMoreMenuOpen);
        Assert.Equal(slider.hiddenPosition, slider.panel.anchoredPosition);
    }

    [Fact]
    public void ASecondShowWhileOpenDoesNothing()
    {
        Play.Start();
        MoreMenuSlider slider = Play.Find<MoreMenuSlider>();
        Play.Do("click Buttons.MoreMenuItemsShow", "wait 0.3");
        // The panel is moved by hand while the menu is open. A second Show leaves it at (5, 5), so
        // nothing is animated again.
        slider.panel.anchoredPosition = new Vector2(5, 5);
        Play.Do("click Buttons.MoreMenuItemsShow", "wait 0.3");
        Assert.Equal(new Vector2(5, 5), slider.panel.anchoredPosition);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AGameOverAtReviewTimeOpensTheRatingPageUnlessRated(bool rated)
    {
        Play.Start();
        // In the rated case, the Rate click is the one opening of the rating page.
        if (rated)
            Play.Do("click Buttons.Rate");
        // Four past games and a best of 10 are saved, so the lost game is the fifth and not a new
        // best. The rating URL is logged exactly once in both cases. Unrated, the game goes to
        // Menu within 0.6 s. Rated, it stays in GamePlay, waiting for the stub ad, which closes
        // after 1 s.
        PlayerPrefs.SetInt(Stat.KEY_GAMEPLAY_COUNTS, 4);
        PlayerPrefs.SetInt(CONSTANT.KEY_HS, 10);
        SceneManager.LoadScene(1);
        Play.Do("wait 0.5", "tap other", "wait 0.6");
        Assert.Equal(1, Play.Count("OpenURL " + CONSTANT.RATE_URL));
        Assert.Equal(rated ? "GamePlay" : "Menu", Play.Scene());
    }

    [Theory]
    [InlineData(1, "Menu")]
    [InlineData(0, "GamePlay")]
    public void OnlyANewBestAboveZeroGoesHomeAtOnceWithoutAnAd(int taps, string scene)
    {
        Play.Start(1);
        Play.Do("wait 0.5");
        for (int i = 0; i < taps; i++)
            Play.Do("tap target");
        // Scoring 1 and then missing is a new best above zero, so Menu comes within 0.6 s with no
        // ad. Missing with 0 shows a full-screen ad, and the scene is still GamePlay at 0.6 s.
        Play.Do("tap other", "wait 0.6");
        Assert.Equal(scene, Play.Scene());
        Assert.Equal(taps == 0, Play.Log().Contains("AdExpert: full-screen ad"));
    }

    [Fact]
    public void DisabledInputsIgnoreClicksUntilEnabled()
    {
        Play.Start();
        // The Language click is ignored while inputs are off. After EnableAllInputs is called
        // directly, the same click loads Language.
        Play.Do("click Buttons.DisableAllInputs", "click Buttons.Language");
        Assert.Equal("Menu", Play.Scene());
        Buttons.EnableAllInputs();
        Play.Do("click Buttons.Language");
        Assert.Equal("Language", Play.Scene());
    }

    [Theory]
    [InlineData(0.5625f, 2)]
    [InlineData(0.75f, 3)]
    [InlineData(0.6667f, 4)]
    [InlineData(1f, 1)]
    public void ForceResizePicksTheLayoutByAspect(float aspect, float scale)
    {
        Play.Start();
        Transform ui = null;
        // Registers scene 99, which the lambda builds when loaded. Scale and ancor share one value
        // per layout, so both localScale and localPosition show which layout was chosen. Aspect
        // 0.5625 picks the IPhone5 fields, 0.75 the IPad ones and 0.6667 the IPhone4 ones. Aspect
        // 1 matches none, leaving scale 1 and position 0.
        Host.AddScene(99, "Resize", () =>
        {
            new GameObject("Camera").AddComponent<Camera>().aspect = aspect;
            ForceResizeGameObject resize = new GameObject("Resize").AddComponent<ForceResizeGameObject>();
            resize.ui = ui = new GameObject("UI").transform;
            resize.scaleIPhone5 = resize.ancorIPhone5 = Vector3.one * 2;
            resize.scaleIPad = resize.ancorIPad = Vector3.one * 3;
            resize.scaleIPhone4 = resize.ancorIPhone4 = Vector3.one * 4;
        });
        Host.LoadScene(99);
        Assert.Equal(Vector3.one * scale, ui.localScale);
        Assert.Equal(Vector3.one * (scale == 1 ? 0 : scale), ui.localPosition);
    }

    [Theory]
    [InlineData(100, 600, 400, 600, 0.1f, "right")]
    [InlineData(400, 600, 100, 600, 0.1f, "left")]
    [InlineData(360, 300, 360, 700, 0.1f, "up")]
    [InlineData(360, 700, 360, 300, 0.1f, "down")]
    [InlineData(360, 600, 375, 600, 0.02f, "")]
    [InlineData(100, 600, 400, 600, 1f, "")]
    public void SwipeGestureRaisesTheDirectionOfFastLongDrags(int x1, int y1, int x2, int y2, float seconds, string direction)
    {
        Play.Start();
        string got = "";
        // The handler is removed in finally, so a failing run does not leave it attached to the
        // static event.
        SwipeGesture.Swipe handler = (d, rotation, playerRotation) => got += d;
        SwipeGesture.OnSwipe += handler;
        try
        {
            // The 0.1 s cases use the swipe command. A 300 px horizontal drag gives right or left,
            // and a 400 px vertical drag gives up or down, with screen y growing upward. The other
            // cases press, hold for the given time and release by hand. A 15 px drag in 0.02 s and
            // a 300 px drag over 1 s raise nothing.
            if (seconds == 0.1f)
                Play.Do($"swipe {x1} {y1} {x2} {y2}");
            else
            {
                Host.SetMouse(new Vector2(x1, y1), true);
                Host.Run(seconds);
                Host.SetMouse(new Vector2(x2, y2), false);
                Host.Frame();
            }
        }
        finally
        {
            SwipeGesture.OnSwipe -= handler;
        }
        Assert.Equal(direction, got);
        // A direction must be raised once and logged once; no swipe must log nothing.
        Assert.Equal(direction == "" ? 0 : 1, Play.Count("swipe " + direction));
    }
}
