/*
 * Static game-state flags read and written by many scripts across scenes.
 */
using UnityEngine;

public class GlobalData
{
    public static bool isInGamePlay = false;
    public static bool isInGameOver = false;
    public static bool isInPause = false;
    public static bool isInTutorial = false;
}
