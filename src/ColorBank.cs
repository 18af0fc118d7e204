using UnityEngine;

/// <summary>
/// The five tile colours and their blink shades, in the order the colours follow each other.
/// </summary>
public class ColorBank : MonoBehaviour
{
    public static ColorBank Instance;

    public Color[] colors =
    {
        new Color(0.93f, 0.26f, 0.32f),
        new Color(0.99f, 0.75f, 0.18f),
        new Color(0.22f, 0.78f, 0.45f),
        new Color(0.20f, 0.58f, 0.95f),
        new Color(0.62f, 0.35f, 0.86f)
    };

    public Color[] blipColors =
    {
        new Color(0.98f, 0.62f, 0.65f),
        new Color(1.00f, 0.89f, 0.60f),
        new Color(0.62f, 0.92f, 0.74f),
        new Color(0.62f, 0.80f, 0.99f),
        new Color(0.84f, 0.70f, 0.95f)
    };

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }
}
