/*
 * Counts the score of the running game, raises the in-memory best with it, and writes both to the
 * three texts after every change. Only the last score is saved here, and only when SaveLastScore
 * is called. Start reloads the best from the key that Stat.SetScore saves.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Score of the running game and the best score, shown in the gameplay texts.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Instance;
    public static int score;
    public static int highScore;
    public static event Action OnScoreIncreased;

    public Text UIScore;
    public Text UIGameOverScore;
    public Text UIGameOverHighScore;

    const string KEY_LAST_SCORE = "lastScore";

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// The best shown at start is the saved one, so a game only raises the saved best once
    /// Stat.SetScore runs.
    /// </summary>
    void Start()
    {
        // A revived game keeps the score that RevivalByVideo restored.
        if (!AdExpert.alreadyInRevival)
            score = 0;
        highScore = PlayerPrefs.GetInt(CONSTANT.KEY_HS, 0);
        ShowScore();
    }

    public void IncreaseScore()
    {
        score++;
        // e.g. with saved best 10, the eleventh point makes highScore 11 in memory only.
        if (score > highScore)
            highScore = score;
        ShowScore();
        // Listeners run after the texts already show the new score.
        if (OnScoreIncreased != null)
            OnScoreIncreased();
    }

    void ShowScore()
    {
        UIScore.text = score.ToString();
        UIGameOverScore.text = score.ToString();
        UIGameOverHighScore.text = highScore.ToString();
    }

    public static void SaveLastScore()
    {
        PlayerPrefs.SetInt(KEY_LAST_SCORE, score);
    }

    public static int GetLastScore()
    {
        return PlayerPrefs.GetInt(KEY_LAST_SCORE, 0);
    }
}
