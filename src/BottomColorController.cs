/*
 * Holds the bottom color and animates changes to it. ChangeBottomColor is fed by border objects
 * crossing colorChangePosition. It shows the new color in nextColorImg and repeats
 * BottomController every 0.02 seconds to grow controllerImg's fill. When the fill is full,
 * bottomImg takes the color and the fill resets. On game over, the bottom and side sprites blink
 * three times while TilesManager.target's parent is hidden and shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BottomColorController : MonoBehaviour
{
    public static BottomColorController Instance;
    public static float colorChangePosition = -1.42f;
    public Image bottomImg;
    int currentColorIndex;

    public SpriteRenderer left;
    public SpriteRenderer right;

    public Image controllerImg;
    public Image nextColorImg;
    bool blink;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        // The sides start at color 0 and currentColorIndex also starts at 0, so a first request
        // for color 0 is ignored.
        right.color = left.color = ColorBank.Instance.colors[0];

        blink = false;
    }

    void Update()
    {
        if (GlobalData.isInGameOver && !blink)
        {
            blink = true;
            // Stops any fill still stepping, so it cannot recolor bottomImg during the blink.
            CancelInvoke();
            StartCoroutine(BlipBlip());
        }
    }

    public void ChangeBottomColor(int targetColor, GameObject obj)
    {
        if (currentColorIndex != targetColor)
        {
            currentColorIndex = targetColor;
            nextColorImg.color = ColorBank.Instance.colors[targetColor];
            InvokeRepeating("BottomController", 0.0f, 0.02f);
        }
    }

    public void BottomController()
    {
        controllerImg.fillAmount += 0.2f;
        // Image clamps fillAmount to 0..1, so after about five steps of 0.2 (0.2, 0.4, 0.6, 0.8,
        // 1.0) the value is exactly 1 and this test passes.
        if (controllerImg.fillAmount == 1)
        {
            bottomImg.color = ColorBank.Instance.colors[currentColorIndex];
            controllerImg.fillAmount = 0;
            CancelInvoke();
        }
    }

    IEnumerator BlipBlip()
    {
        for (int i = 0; i < 3; i++)
        {
            bottomImg.color = ColorBank.Instance.blipColors[currentColorIndex];
            right.color = left.color = ColorBank.Instance.blipColors[currentColorIndex];
            // Each cycle ends on SetActive(true) and the base colors, so the target row is visible
            // again after the blink.
            TilesManager.target.transform.parent.gameObject.SetActive(false);
            yield return PV.p1;

            bottomImg.color = ColorBank.Instance.colors[currentColorIndex];
            right.color = left.color = ColorBank.Instance.colors[currentColorIndex];
            TilesManager.target.transform.parent.gameObject.SetActive(true);
            yield return PV.p1;
        }
        yield return null;
    }
}
