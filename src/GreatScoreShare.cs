/// <summary>
/// Decides the great-score popup at game over.
/// </summary>
public class GreatScoreShare
{
    /// <summary>
    /// True when the game just ended above zero and at the best score.
    /// </summary>
    public static bool IsToShowGreatScorePopUp()
    {
        return ScoreManager.score > 0 && ScoreManager.score >= int.Parse(Stat.GetBestScore());
    }
}
