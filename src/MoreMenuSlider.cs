/*
 * Moves the panel between two anchored positions over 0.25 seconds. The static isMoreMenuOpen is
 * reset in every Awake, because a static keeps its value across scene loads.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Slides the more-menu panel in and out.
/// </summary>
public class MoreMenuSlider : MonoBehaviour
{
    public static MoreMenuSlider instance;
    public static bool isMoreMenuOpen;

    public RectTransform panel;
    public Vector2 shownPosition;
    public Vector2 hiddenPosition;

    void Awake()
    {
        if (instance == null)
            instance = this;
        isMoreMenuOpen = false;
    }

    public void ShowMoreMenu()
    {
        isMoreMenuOpen = true;
        // Stops a slide still under way, so the new slide starts from wherever the panel is now.
        StopAllCoroutines();
        StartCoroutine(Slide(shownPosition));
    }

    public void HideMoreMenu()
    {
        isMoreMenuOpen = false;
        StopAllCoroutines();
        StartCoroutine(Slide(hiddenPosition));
    }

    IEnumerator Slide(Vector2 to)
    {
        Vector2 from = panel.anchoredPosition;
        for (float t = 0; t < 0.25f; t += Time.deltaTime)
        {
            panel.anchoredPosition = Vector2.Lerp(from, to, t / 0.25f);
            yield return null;
        }
        // The loop stops before t reaches 0.25, so the panel is snapped onto the end position.
        panel.anchoredPosition = to;
    }
}
