/*
 * Runs the game headless through Play commands and checks static game state, component values and
 * the log. Each command is one of: a wait in seconds, a tap on the target, a tap elsewhere, a tap
 * at screen coordinates, or a click on a named method. GameplayTests plays whole games: scoring,
 * game over, the bonus tile, colour changes, the progress bar, cheat mode, the tutorial, and the
 * background, storm text and camera shake. PartsTests builds objects by hand and calls helper
 * classes directly. Every test begins with Play.Start, with or without a scene index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Finds the RowManager three parents above a tile button. The tests use it to tell which row
    /// holds a tile, such as whether the target moved to another row.
    /// </summary>
    static RowManager RowOf(GameObject button)
    {
        return button.transform.parent.parent.parent.GetComponent<RowManager>();
    }

    [Fact]
    public void TappingTheTargetScoresAndReusesTheRow()
    {
        // After one tap the score is 1 and the speed is above 150. A drum one-shot and a "hit"
        // trigger are logged, some HitEffect is active, and the target is on a different row.
        Play.Start(1);
        Play.Do("wait 0.5");
        RowManager row = RowOf(TilesManager.target);
        Play.Do("tap target");
        Assert.Equal(1, ScoreManager.score);
        Assert.True(TilesManager.speed > 150);
        Assert.Contains("play one shot drum", Play.Log());
        Assert.Contains("trigger hit", Play.Log());
        Assert.Contains(Object.FindObjectsOfType(typeof(HitEffect)), h => ((HitEffect)h).gameObject.activeSelf);
        Assert.NotEqual(row, RowOf(TilesManager.target));
        // After two more taps the first row is still active and no row is higher. So a passed row
        // is moved back to the top and reused rather than dropped.
        Play.Do("wait 1", "tap target", "tap target");
        Assert.Equal(3, ScoreManager.score);
        Assert.True(row.gameObject.activeSelf);
        Assert.Equal(row.transform.position.y, ReferenceHolder.Instance.rowScript.Max(r => r.transform.position.y));
    }

    /// <summary>
    /// A game over is reached in two ways: a tap off the target, or six seconds with no tap while
    /// the rows run out.
    /// </summary>
    [Theory]
    [InlineData("tap other")]
    [InlineData("wait 6")]
    public void AWrongTapOrAMissedRowEndsTheGame(string miss)
    {
        Play.Start();
        // A best of 10 is saved before the game scene loads, so this 2-point game is not a new
        // best.
        PlayerPrefs.SetInt(CONSTANT.KEY_HS, 10);
        SceneManager.LoadScene(1);
        Play.Do("wait 0.5", "tap target", "tap target");
        RowManager row = RowOf(TilesManager.target);
        Play.Do(miss);
        // The miss stops the tiles at once: the speed is 0 and the last row is still above y -4.5.
        // The background music is stopped and the camera is off the origin in x and y; the cast to
        // Vector2 drops z.
        Assert.Equal(0, TilesManager.speed);
        Assert.True(row.transform.position.y > -4.5f);
        Assert.Contains("AudioSource stop background", Play.Log());
        Assert.NotEqual(Vector3.zero, (Vector3)(Vector2)Camera.main.transform.position);
        // Within 0.6 s the game-over state is set. The best of 10 is kept, one game is counted,
        // the last score of 2 is saved, and 2 is reported to the leaderboard log.
        Play.Do("wait 0.6");
        Assert.True(GlobalData.isInGameOver);
        Assert.Equal("10", Stat.GetBestScore());
        Assert.Equal(1, PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS));
        Assert.Equal(2, ScoreManager.GetLastScore());
        Assert.Contains("LeaderboardService: score 2", Play.Log());
        BottomColorController bottom = BottomColorController.Instance;
        // The bottom image and both side images share one colour. That colour is the first blip
        // colour only after a wrong tap.
        Assert.Equal(new[] { bottom.bottomImg.color, bottom.bottomImg.color }, new[] { bottom.left.color, bottom.right.color });
        Assert.Equal(miss == "tap other", bottom.bottomImg.color == ColorBank.Instance.blipColors[0]);
        // A tap after game over scores nothing. After another second the scene is Menu, because
        // the stub ad closes after adSeconds and loads the home level.
        Play.Do("tap target");
        Assert.Equal(2, ScoreManager.score);
        Play.Do("wait 1");
        Assert.Equal("Menu", Play.Scene());
    }

    /// <summary>
    /// Plays as a player: taps each target once it is below the middle of the screen.
    /// </summary>
    static void PlayUntil(System.Func<bool> done)
    {
        // At most 600 steps of a tap or a 0.05 s wait, so no more than 30 s of waiting. If the
        // condition never becomes true, the loop just ends and the caller's later assertions fail.
        for (int i = 0; i < 600 && !done(); i++)
            Play.Do(TilesManager.target.transform.position.y < 0 ? "tap target" : "wait 0.05");
    }

    [Fact]
    public void ABonusTileClearsTheScreen()
    {
        Play.Start(1);
        Play.Do("wait 0.5", "tap target", "tap target", "tap target", "wait 0.3");
        // Taps the target's screen x at a fixed screen y of 1275 rather than the target's own y.
        // The score still rises to 4.
        Vector3 peek = Camera.main.WorldToScreenPoint(TilesManager.target.transform.position);
        Play.Do("tap " + peek.x + " 1275");
        Assert.Equal(4, ScoreManager.score);
        ClickListner bonus = null;
        // The lambda both tests and stores the tile. It waits for a tile whose cell.y is the bonus
        // identifier, that is below y 3 on an unchecked row, and that is that row cache's first
        // ClickListner.
        PlayUntil(() => (bonus = Object.FindObjectsOfType(typeof(ClickListner)).Cast<ClickListner>().FirstOrDefault(
            c => c.cell.y == TilesManager.bonusTilesIdentifier && c.transform.position.y < 3 && !RowOf(c.gameObject).rowChecked
            && RowOf(c.gameObject).rowCache.GetClickListner(0) == c)) != null);
        SpriteRenderer shadow = bonus.transform.parent.GetChild(0).GetComponent<SpriteRenderer>();
        // Samples the shadow alpha three times, 0.1 s apart; one of the samples must be exactly
        // 0.5.
        Assert.Contains(0.5f, Enumerable.Range(0, 3).Select(i => { Play.Do("wait 0.1"); return shadow.color.a; }));
        // Tapping the bonus scores one per active row on screen and clears them all. For example,
        // a score of 10 with 5 active rows gives 15, and both the count and the list end empty.
        int score = ScoreManager.score + ScreenManager.Instance.totalActiveRowInScreen;
        Vector3 point = Camera.main.WorldToScreenPoint(bonus.transform.position);
        Play.Do("tap " + point.x + " " + point.y);
        Assert.Equal(score, ScoreManager.score);
        Assert.Equal(0, ScreenManager.Instance.totalActiveRowInScreen);
        Assert.Empty(ScreenManager.Instance.onScreenRows);
        // 18 frames of about 1/60 s, roughly 0.3 s. The first bonus image must pass through a
        // partial alpha, the two scales must still be above 0.1, and the second image alpha must
        // be below 10/255.
        float[] alphas = Enumerable.Range(0, 18).Select(i => { Play.Do("wait 0.0167"); return BonusManager.Instance.img[0].color.a; }).ToArray();
        Assert.Contains(alphas, a => a > 0 && a < 1);
        Assert.True(BonusManager.Instance.transform.localScale.x > 0.1f);
        Assert.True(BonusManager.Instance.bonus2.transform.localScale.x > 0.1f);
        Assert.True(BonusManager.Instance.img[1].color.a < 10 / 255f);
        // Half a second later the bonus row is active again and placed above y 5, so it has been
        // sent back to the top.
        Play.Do("wait 0.5");
        RowManager row = RowOf(bonus.gameObject);
        Assert.True(row.gameObject.activeSelf);
        Assert.True(row.transform.position.y > 5, "row " + row.transform.position.y);
    }

    [Fact]
    public void ABorderPassingTheBottomLineChangesTheColour()
    {
        Play.Start(1);
        // The bottom starts on the first bank colour. Row 6 is the row whose border carries the
        // change to the second colour.
        Assert.Equal(ColorBank.Instance.colors[0], BottomColorController.Instance.bottomImg.color);
        Play.Do("wait 0.5");
        Color next = ColorBank.Instance.colors[1];
        BorderColorManager border = ReferenceHolder.Instance.rowScript[6].borderColorManager;
        Assert.True(border.gameObject.activeSelf);
        PlayUntil(() => RowOf(TilesManager.target) == ReferenceHolder.Instance.rowScript[6]);
        // Steps until row 6's border is below colorChangePosition, then one more step. The bottom
        // then shows the next colour with a fill between 0.1 and 0.9, which means the change is
        // midway. After 0.2 s more, the bottom itself holds colors[1].
        while (border.transform.position.y >= BottomColorController.colorChangePosition)
            Play.Do("wait 0.05");
        Play.Do("wait 0.05");
        Assert.Equal(next, BottomColorController.Instance.nextColorImg.color);
        Assert.InRange(BottomColorController.Instance.controllerImg.fillAmount, 0.1f, 0.9f);
        Play.Do("wait 0.2");
        Assert.Equal(next, BottomColorController.Instance.bottomImg.color);
        // Once the score passes 6, the next-colour preview's left image already shows the third
        // bank colour.
        PlayUntil(() => ScoreManager.score > 6);
        Assert.Equal(ColorBank.Instance.colors[2], NextColorController.Instance.left.color);
        RowManager high = ReferenceHolder.Instance.rowScript[12];
        PlayUntil(() => RowOf(TilesManager.target) == high);
        // After row 12's target is tapped and 0.6 s pass, the bottom holds the third colour.
        Play.Do("tap target", "wait 0.6");
        Assert.Equal(ColorBank.Instance.colors[2], BottomColorController.Instance.bottomImg.color);
    }

    [Theory]
    [InlineData(3, false, true, "33%")]
    [InlineData(2, false, false, "")]
    [InlineData(3, true, false, "33%")]
    public void TheProgressBarRunsAgainstTheBest(int best, bool tutorial, bool shown, string percent)
    {
        // The best is saved and the tutorial flag set before the scene loads, then one point is
        // scored. Best 3 without the tutorial: the bar is shown with "33%" and a fill of 1/3. Best
        // 3 in the tutorial: the text is "33%" but the bar is hidden. Best 2: the bar is hidden,
        // the text is empty and the fill is 0.
        Play.Start();
        PlayerPrefs.SetInt(CONSTANT.KEY_HS, best);
        Tutorial.isInTutorial = tutorial;
        SceneManager.LoadScene(1);
        Play.Do("wait 0.5", "tap target", "wait 1");
        ScoreProgresser progresser = Play.Find<ScoreProgresser>();
        Assert.Equal(shown, progresser.progressbarUI.activeSelf);
        Assert.Equal(percent, progresser.popupText.text);
        Assert.Equal(best >= 3 ? 1f / 3 : 0, progresser.progressImage.fillAmount, 2);
    }

    [Fact]
    public void CheatModeScoresAnyTileAndResetAllEndsIt()
    {
        Play.Start(1);
        // With GodMod on, a tap off the target still scores 1. Ten seconds of waiting then bring
        // the score above 4 with no game over, and the target stays between y -4.5 and 5.
        Play.Do("wait 0.5", "click Buttons.GodMod", "tap other");
        Assert.Equal(1, ScoreManager.score);
        Play.Do("wait 10");
        Assert.True(ScoreManager.score > 4);
        Assert.False(GlobalData.isInGameOver);
        Assert.InRange(TilesManager.target.transform.position.y, -4.5f, 5f);
        // ResetAll turns the cheat flag off and deletes the saved play count.
        Play.Do("click Buttons.ResetAll");
        Assert.False(ClickListner.dontDie);
        Assert.False(PlayerPrefs.HasKey(Stat.KEY_GAMEPLAY_COUNTS));
    }

    [Fact]
    public void TheTutorialCountsOnlyTheTarget()
    {
        Play.Start();
        // In the tutorial a wrong tap neither stops the tiles nor scores. A target tap scores 1
        // but adds no play to the count.
        Play.Do("click Buttons.Help", "wait 0.5", "tap other");
        Assert.True(Tutorial.isInTutorial);
        Assert.NotEqual(0, TilesManager.speed);
        Play.Do("tap target");
        Assert.Equal(1, ScoreManager.score);
        Assert.Equal(0, PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS));
        // isInGamePlay is cleared first, so the check shows DoTutorial sets it again only after a
        // 0.5 s delay. isInTutorial is set at once, and the game-over score stays hidden.
        GlobalData.isInGamePlay = false;
        Play.Do("click Manage.DoTutorial");
        Assert.True(GlobalData.isInTutorial);
        Assert.False(GlobalData.isInGamePlay);
        Play.Do("wait 0.5");
        Assert.True(GlobalData.isInGamePlay);
        Assert.False(ScoreManager.Instance.UIGameOverScore.gameObject.activeSelf);
        Play.Do("click Buttons.CancelTutorial");
        Assert.Equal("Menu", Play.Scene());
        Assert.False(Tutorial.isInTutorial);
    }

    [Fact]
    public void TheBackgroundSlowsTheStormTextFollowsTheTilesAndTheCameraShakes()
    {
        Play.Start(1);
        RectTransform background = (RectTransform)Play.Find<BackGroundManager>().transform;
        RectTransform storm = (RectTransform)StormText.Instance.transform;
        Play.Do("wait 1");
        // The background moves 574 to 577 units down in one second, and the storm text exactly 150
        // down, at 0 decimals.
        float y = background.anchoredPosition.y, stormY = storm.anchoredPosition.y;
        Play.Do("wait 1");
        Assert.InRange(background.anchoredPosition.y - y, -577, -574);
        Assert.Equal(-150, storm.anchoredPosition.y - stormY, 0);
        // A speed just above 420 reads 420 to one decimal after 0.5 s. The storm text placed at y
        // -1199 is switched off in that time.
        BackGroundManager.speed = 420.01f;
        storm.anchoredPosition = new Vector2(0, -1199);
        Play.Do("wait 0.5");
        Assert.Equal(420, BackGroundManager.speed, 1);
        Assert.False(storm.gameObject.activeSelf);
        storm.parent.localScale = new Vector3(0.01f, 0.01f, 1); // a camera canvas, 100 units a world unit
        storm.gameObject.SetActive(true);
        // With the canvas at 0.01 scale, SetPosition on the target puts the storm text's world x
        // on the target's x within 3 decimals after one frame.
        StormText.Instance.SetPosition(TilesManager.target, 0);
        Play.Do("wait 0.0167");
        Assert.Equal(TilesManager.target.transform.position.x, storm.position.x, 3);

        Transform cam = Camera.main.transform;
        Vector3 rest = cam.localPosition;
        // One shake with these arguments moves the camera from rest within 0.05 s and returns it
        // exactly to rest by 0.35 s.
        CameraShake.Instance.ShakeCamera(0.5f, 0.2f, 0.01f);
        Play.Do("wait 0.05");
        Assert.NotEqual(rest, cam.localPosition);
        Play.Do("wait 0.3");
        Assert.Equal(rest, cam.localPosition);
        // A second shake 0.05 s into the first keeps every offset over the next 30 frames within
        // 0.7. The camera is back exactly at rest 0.1 s after that.
        CameraShake.Instance.ShakeCamera(0.7f, 0.5f, 0.1f);
        Play.Do("wait 0.05");
        CameraShake.Instance.ShakeCamera(0.7f, 0.5f, 0.1f);
        Assert.All(Enumerable.Range(0, 30).Select(i => { Play.Do("wait 0.0167"); return (cam.localPosition - rest).magnitude; }), d => Assert.InRange(d, 0, 0.7f));
        Play.Do("wait 0.1");
        Assert.Equal(rest, cam.localPosition);
    }
}

public class PartsTests
{
    /// <summary>
    /// Builds a sprite with an unscaled transform, so its bounds are exactly the given size around
    /// the given point.
    /// </summary>
    static SpriteRenderer Sprite(float x, float y, float width, float height)
    {
        SpriteRenderer sprite = new GameObject("sprite").AddComponent<SpriteRenderer>();
        sprite.transform.position = new Vector2(x, y);
        sprite.size = new Vector2(width, height);
        return sprite;
    }

    [Fact]
    public void ObjectRecyclerReusesFreeObjectsAndGrows()
    {
        Play.Start();
        GameObject parent = new GameObject("parent");
        // The recycler creates its two objects under the parent at once, and Get hands out an
        // inactive one.
        ObjectRecycler recycler = new ObjectRecycler(parent, new GameObject("prefab"), 2);
        Assert.Equal(2, parent.transform.childCount);
        GameObject first = recycler.Get;
        Assert.False(first.activeSelf);
        first.SetActive(true);
        recycler.Get.SetActive(true);
        // With both objects active, Get grows the pool to 3 and returns an object that is already
        // active. Once the first object is inactive again, Get returns that same object.
        GameObject grown = recycler.Get;
        Assert.True(grown.activeSelf);
        Assert.Equal(3, recycler.Count);
        first.SetActive(false);
        Assert.Same(first, recycler.Get);
    }

    [Fact]
    public void SpriteColliderChecks()
    {
        Play.Start();
        // Two 2×2 boxes 2 apart touch at x 1 and count as collided; 2.1 apart they do not. Against
        // the 2×2 box at the origin, a 4×4 box at x 0.9 (spanning -1.1 to 2.9) counts as
        // containing, while a 1×1 box at x 1.1 (0.6 to 1.6) does not.
        Assert.True(SpriteCollider.IsCollided(Sprite(0, 0, 2, 2), Sprite(2, 0, 2, 2)));
        Assert.False(SpriteCollider.IsCollided(Sprite(0, 0, 2, 2), Sprite(2.1f, 0, 2, 2)));
        Assert.True(SpriteCollider.IsContains(Sprite(0, 0, 2, 2), Sprite(0.9f, 0, 4, 4)));
        Assert.False(SpriteCollider.IsContains(Sprite(0, 0, 2, 2), Sprite(1.1f, 0, 1, 1)));
        // Taking half the width as the radius: radius 1 at distance 1 from the centre of radius 2
        // reaches 2, so it is fully inside. At (0.8, 0.8), the distance of about 1.13 plus 1
        // exceeds 2.
        Assert.True(SpriteCollider.IsCircleOverlappedFully(Sprite(0, 0, 4, 4), Sprite(1, 0, 2, 2)));
        Assert.False(SpriteCollider.IsCircleOverlappedFully(Sprite(0, 0, 4, 4), Sprite(0.8f, 0.8f, 2, 2)));
        // Unlike IsCollided, touching does not count here. Circles of radius 1 two apart do not
        // collide, while at about 1.70 apart they do. Boxes that touch do not collide, while boxes
        // overlapping by 0.1 do.
        Assert.False(SpriteCollider.IsCircleInCollision(Sprite(0, 0, 2, 2), Sprite(2, 0, 2, 2)));
        Assert.True(SpriteCollider.IsCircleInCollision(Sprite(0, 0, 2, 2), Sprite(1.2f, 1.2f, 2, 2)));
        Assert.False(SpriteCollider.IsBoxInCollision(Sprite(0, 0, 2, 2), Sprite(2, 0, 2, 2)));
        Assert.True(SpriteCollider.IsBoxInCollision(Sprite(0, 0, 2, 2), Sprite(1.9f, 1.9f, 2, 2)));
    }

    [Fact]
    public void ReferenceHolderHandsRowsRoundAndHoldsTheirParts()
    {
        Play.Start(1);
        ReferenceHolder holder = ReferenceHolder.Instance;
        // Holds 20 rows. Button 1 of a row is child 1 of its child 1, and shadow 0 is child 0 of
        // its child 0.
        holder.HoldRefference();
        Assert.Equal(20, holder.rows.Count);
        Transform first = holder.GetRow();
        Assert.Same(first.GetChild(1).GetChild(1).gameObject, holder.GetButtonObject(1));
        Assert.Same(first.GetChild(0).GetChild(0).gameObject, holder.GetShadowObject(0));
        // After 19 more calls, the 21st GetRow returns the first row again, so rows are handed out
        // in a cycle.
        for (int i = 1; i < 20; i++)
            holder.GetRow();
        Assert.Same(first, holder.GetRow());
    }

    [Fact]
    public void ResetManagerRestoresEveryRowOfTheView()
    {
        Play.Start();
        GameObject view = new GameObject("view");
        // 20 inactive rows. Only the odd ones get three columns at zero scale, each holding two
        // images.
        for (int i = 0; i < 20; i++)
        {
            GameObject row = new GameObject("row" + i);
            row.transform.SetParent(view.transform);
            for (int c = 0; i % 2 == 1 && c < 3; c++)
            {
                GameObject column = new GameObject("column");
                column.transform.SetParent(row.transform);
                column.transform.localScale = Vector3.zero;
                for (int k = 0; k < 2; k++)
                    new GameObject("image", typeof(RectTransform), typeof(UnityEngine.UI.Image)).transform.SetParent(column.transform);
            }
            row.SetActive(false);
        }
        // After Reset, row 19 is active, its third column is back at unit scale, and its first
        // image has the alpha shown. Row 18, which has no columns, stays inactive.
        ResetManager.Reset(view);
        Transform last = view.transform.GetChild(19);
        Assert.True(last.gameObject.activeSelf);
        Assert.Equal(Vector3.one, last.GetChild(2).localScale);
        Assert.Equal(0.5764706f, last.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.False(view.transform.GetChild(18).gameObject.activeSelf);
    }

    [Fact]
    public void StatKeepsFirstTimeBestScoreAndPlays()
    {
        Play.Start();
        // IsFirstTime is true only on its first call, and the best starts as "0".
        Assert.True(Stat.IsFirstTime());
        Assert.False(Stat.IsFirstTime());
        Assert.Equal("0", Stat.GetBestScore());
        // SetScore keeps the higher score: 5 and then 3 leave "5". Two SetGamePlayCounts calls
        // give a count of 2.
        ScoreManager.score = 5;
        Stat.SetScore();
        ScoreManager.score = 3;
        Stat.SetScore();
        Assert.Equal("5", Stat.GetBestScore());
        Stat.SetGamePlayCounts();
        Stat.SetGamePlayCounts();
        Assert.Equal(2, PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS));
    }
}
