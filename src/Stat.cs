/*
 * Keeps player statistics in PlayerPrefs through static helpers, plus one timer kept per instance.
 * CountSeconds and StopCountingSeconds must be called as a pair: the stop call adds the whole
 * seconds since the start, and the guard on counting stops a second stop call from adding twice.
 */
using UnityEngine;

/// <summary>
/// Saved statistics: first start, best score, games played and seconds played.
/// </summary>
public class Stat : MonoBehaviour
{
    public static Stat Instance;

    public const string KEY_GAMEPLAY_COUNTS = "gamePlayCounts";
    const string KEY_FIRST_TIME = "firstTime";
    const string KEY_SECONDS = "secondsPlayed";

    float startTime;
    bool counting;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// True only on the first ask for the saved data.
    /// </summary>
    public static bool IsFirstTime()
    {
        // Asking writes the key, so only the very first call returns true.
        if (PlayerPrefs.HasKey(KEY_FIRST_TIME))
            return false;
        PlayerPrefs.SetInt(KEY_FIRST_TIME, 1);
        return true;
    }

    public static void SetScore()
    {
        // The saved best only rises: score 8 over saved 10 leaves 10.
        if (ScoreManager.score > PlayerPrefs.GetInt(CONSTANT.KEY_HS, 0))
            PlayerPrefs.SetInt(CONSTANT.KEY_HS, ScoreManager.score);
    }

    public static string GetBestScore()
    {
        // Returned as a string; GreatScoreShare parses it back into a number.
        return PlayerPrefs.GetInt(CONSTANT.KEY_HS, 0).ToString();
    }

    public static void SetGamePlayCounts()
    {
        PlayerPrefs.SetInt(KEY_GAMEPLAY_COUNTS, PlayerPrefs.GetInt(KEY_GAMEPLAY_COUNTS, 0) + 1);
    }

    public void CountSeconds()
    {
        startTime = Time.time;
        counting = true;
    }

    public void StopCountingSeconds()
    {
        if (!counting)
            return;
        counting = false;
        // The cast cuts off the fraction, so 12.9 seconds adds 12.
        PlayerPrefs.SetInt(KEY_SECONDS, PlayerPrefs.GetInt(KEY_SECONDS, 0) + (int)(Time.time - startTime));
    }
}
