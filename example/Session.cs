using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the player's commands, runs the frames and tells the state after each command.
/// </summary>
public static class Session
{
    /// <summary>
    /// Registers the scenes and loads the first one, "Menu".
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        Host.LoadScene(0);
    }

    /// <summary>
    /// Runs one command line; returns the state line, or null for a blank line or a comment.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return null;
        switch (words[0])
        {
            case "wait":
                Host.Run(Number(words[1]));
                break;
            case "tap":
                Vector2 point = words[1] == "target" || words[1] == "other" ? TilePoint(words[1] == "target") : new Vector2(Number(words[1]), Number(words[2]));
                Press(point, point, 1);
                break;
            case "swipe":
                Press(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])), 6);
                break;
            case "click":
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0);
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
        return State();
    }

    public static string State()
    {
        return string.Format(CultureInfo.InvariantCulture,
            "{0} score={1} best={2} speed={3:0} play={4} over={5} pause={6} tutorial={7} timeScale={8} popup={9}",
            SceneManager.GetActiveScene().name, ScoreManager.score, Stat.GetBestScore(), TilesManager.speed,
            GlobalData.isInGamePlay, GlobalData.isInGameOver, GlobalData.isInPause, Tutorial.isInTutorial,
            Time.timeScale, Notification.Notify != null && Notification.Notify.isOpened);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Where a player who sees the screen taps: the target button, or the other tile of its row.
    /// </summary>
    static Vector2 TilePoint(bool target)
    {
        Transform button = TilesManager.target.transform;
        if (!target)
        {
            RowCache row = button.parent.parent.parent.GetComponent<RowCache>();
            button = row.GetButton(row.GetButton(0) == button.gameObject ? 1 : 0).transform;
        }
        return Camera.main.WorldToScreenPoint(button.position);
    }

    /// <summary>
    /// Presses at from, moves to to over the given frames, and releases there.
    /// </summary>
    static void Press(Vector2 from, Vector2 to, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.SetMouse(Vector2.Lerp(from, to, (float)i / frames), true);
            Host.Frame();
        }
        Host.SetMouse(to, false);
        Host.Frame();
    }

    /// <summary>
    /// A UI button's onClick (Component.Method), or a pointer click on the index-th MoreGameUiItem;
    /// only while the EventSystem takes input.
    /// </summary>
    static void Click(string target, int index)
    {
        if (EventSystem.current == null || !EventSystem.current.enabled)
        {
            Host.Frame();
            return;
        }
        string[] parts = target.Split('.');
        Type type = typeof(Buttons).Assembly.GetType(parts[0]);
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type);
        if (found.Length == 0)
            throw new ArgumentException("no " + parts[0] + " in the scene");
        if (parts.Length == 1)
            Host.Frame(() => ((IPointerClickHandler)found[index]).OnPointerClick(new PointerEventData(EventSystem.current)));
        else
            Host.Frame(() => type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(found[0], null));
    }
}
