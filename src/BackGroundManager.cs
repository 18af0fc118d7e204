/*
 * Scrolls a UI RectTransform down each frame at the static speed, which eases from 580 to 420
 * units per second at 3 per second, taking about 53 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackGroundManager : MonoBehaviour
{
    public static BackGroundManager Instance;
    RectTransform rect;

    public static float speed = 580f;
    Vector2 pos;

    void Start()
    {
        // The static speed keeps its value across scene loads, so Start resets it.
        speed = 580f;
        if (Instance == null)
        {
            Instance = this;
        }

        rect = GetComponent<RectTransform>();
    }

    void Update()
    {
        Debug.Log(rect.anchoredPosition.y);
        if (speed > 420f && speed > 0)
        {
            speed -= 3.0f * Time.deltaTime;
        }

        pos.y = rect.anchoredPosition.y - (speed * Time.deltaTime);
        // pos.x is never set, so the x anchor is held at 0.
        rect.anchoredPosition = pos;
    }
}
