using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Loads the scenes by level and remembers where it was, for Back.
/// </summary>
public class Navigation : MonoBehaviour
{
    public static Navigation Instance;

    /// <summary>
    /// The build indices of the scenes.
    /// </summary>
    public enum LEVEL { HOME, GAMEPLAY, FORTUNEWHEEL, LANGUAGE, MORE, PURCHASE, STAT }

    Stack<LEVEL> history = new Stack<LEVEL>();

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void LoadLevel(LEVEL level)
    {
        history.Push((LEVEL)SceneManager.GetActiveScene().buildIndex);
        SceneManager.LoadScene((int)level);
    }

    public void Back()
    {
        SceneManager.LoadScene((int)(history.Count > 0 ? history.Pop() : LEVEL.HOME));
    }
}
