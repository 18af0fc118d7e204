using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, as a new run of the program would, and reads its log.
/// </summary>
static class Play
{
    static bool registered;
    static StringWriter log;

    /// <summary>
    /// Clears the engine and the game's static state, then loads the scene (Menu by default).
    /// </summary>
    public static void Start(int scene = 0)
    {
        if (!registered)
        {
            Scenes.Register();
            registered = true;
        }
        Host.Clear();
        GlobalData.isInGamePlay = GlobalData.isInGameOver = GlobalData.isInPause = GlobalData.isInTutorial = false;
        Tutorial.isInTutorial = ClickListner.dontDie = ClickListner.invalidClick = false;
        AdExpert.alreadyInRevival = AdExpert.isVideoAdPending = false;
        ScoreManager.score = ScoreManager.highScore = 0;
        IStore.MarkPurchasedForTest(".removead", false);
        log = new StringWriter();
        Console.SetError(log);
        Host.LoadScene(scene);
    }

    /// <summary>
    /// Runs the example's commands, one a line.
    /// </summary>
    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Session.Do(line);
    }

    public static string Log()
    {
        return log.ToString();
    }

    public static int Count(string line)
    {
        return log.ToString().Split(line).Length - 1;
    }

    public static string Scene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
