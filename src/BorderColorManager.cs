/*
 * Colors a pair of border sprites and reports their color once to BottomColorController when the
 * object falls past a fixed height. ChangeColor sets the color and rearms the report, and on game
 * over the sprites blink once. No report is sent during game over or after blinking has started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BorderColorManager : MonoBehaviour
{
    public SpriteRenderer spLeft;
    public SpriteRenderer spRight;
    public bool alreadySend;
    public int targetColor;
    bool blink;

    void Start()
    {
        blink = false;
        alreadySend = false;
    }

    void Update()
    {
        if (GlobalData.isInGameOver && !blink)
        {
            blink = true;
            StopAllCoroutines();
            StartCoroutine(BlipBlip());
        }

        // colorChangePosition is static and shared with BottomColorController; alreadySend makes
        // this fire only once per ChangeColor.
        if (gameObject.transform.position.y < BottomColorController.colorChangePosition && !alreadySend && !blink && !GlobalData.isInGameOver)
        {
            alreadySend = true;
            BottomColorController.Instance.ChangeBottomColor(targetColor, gameObject);
        }


    }

    public void ChangeColor(int c)
    {
        targetColor = c;
        alreadySend = false;
        blink = false;
        spLeft.color = ColorBank.Instance.colors[c];
        spRight.color = ColorBank.Instance.colors[c];
    }

    IEnumerator BlipBlip()
    {
        // Three cycles of 0.1 seconds each way take 0.6 seconds and end on the blip color.
        for (int i = 0; i < 3; i++)
        {
            spLeft.color = ColorBank.Instance.colors[targetColor];
            spRight.color = ColorBank.Instance.colors[targetColor];
            yield return PV.p1;

            spLeft.color = ColorBank.Instance.blipColors[targetColor];
            spRight.color = ColorBank.Instance.blipColors[targetColor];
            yield return PV.p1;
        }
        yield return null;
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; child 0 must be the
    /// left sprite and child 1 the right.
    /// </summary>
    void Reset()
    {
        spLeft = transform.GetChild(0).GetComponent<SpriteRenderer>();
        spRight = transform.GetChild(1).GetComponent<SpriteRenderer>();
    }
}
