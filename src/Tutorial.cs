/// <summary>
/// Set while the tutorial round is played.
/// </summary>
public class Tutorial
{
    public static bool isInTutorial = false;
}
