using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the start images with a colour of the bank.
/// </summary>
public class ColorManager : MonoBehaviour
{
    public static ColorManager Instance;
    public Image[] startImages;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// The index wraps around the palette, so 7 gives colour 2.
    /// </summary>
    public void SetStartColor(int colorIndex)
    {
        Color color = ColorBank.Instance.colors[colorIndex % ColorBank.Instance.colors.Length];
        for (int i = 0; i < startImages.Length; i++)
        {
            startImages[i].color = color;
        }
    }
}
