/// <summary>
/// English texts, one field a key.
/// </summary>
public class Messages
{
    public static string paused = "Paused";
    public static string resume_game = "Tap to resume the game";
}
