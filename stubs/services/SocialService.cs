// Stand-in of the game services (leaderboard and achievements): no game service here; each call
// is written to the log.
using UnityEngine;

public class SocialService
{
    public static SocialService instance = new SocialService();

    public void ShowLeaderboardUI()
    {
        Debug.Log("SocialService: leaderboard shown");
    }

    public void ShowAchievementsUI()
    {
        Debug.Log("SocialService: achievements shown");
    }
}

public class LeaderboardService
{
    public static void ReportScore()
    {
        Debug.Log("LeaderboardService: score " + ScoreManager.score + " reported to " + CONSTANT.LEADERBOARD_ID);
    }
}
