using UnityEngine;

/// <summary>
/// The store's rating page, and when to ask for a review.
/// </summary>
public class RateApp
{
    const string KEY_RATED = "rated";
    const int GAMES_BETWEEN_REVIEWS = 5;

    public static void Rate()
    {
        PlayerPrefs.SetInt(KEY_RATED, 1);
        Application.OpenURL(CONSTANT.RATE_URL);
    }

    /// <summary>
    /// Not rated yet, and the games played reach a multiple of GAMES_BETWEEN_REVIEWS.
    /// </summary>
    public static bool IsReviewTime()
    {
        int games = PlayerPrefs.GetInt(Stat.KEY_GAMEPLAY_COUNTS, 0);
        return !PlayerPrefs.HasKey(KEY_RATED) && games > 0 && games % GAMES_BETWEEN_REVIEWS == 0;
    }

    public static void CheckForReviewApp()
    {
        Application.OpenURL(CONSTANT.RATE_URL);
    }
}
