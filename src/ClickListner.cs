using UnityEngine;

/// <summary>
/// Data of one tile button: its cell (row number, kind) and the colour it shows.
/// </summary>
public class ClickListner : MonoBehaviour
{
    public Vector2 cell;
    public int targetColor;

    // cheat mode
    public static bool dontDie = false;
    public static bool invalidClick = false;
    public static Vector2 targetCell;
}
