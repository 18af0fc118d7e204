/*
 * Flashes a sprite's alpha between 1 and 0.5 every 0.1 seconds, starting 2 seconds after
 * DoBlipBlip; StopBlipBlip halts it and leaves whichever alpha was last set.
 */
using UnityEngine;

public class BonusIndicator : MonoBehaviour
{

    float a = 1.0f;
    float b = 0.5f;
    float c;
    public bool hasBonus = false;
    bool indicator = false;
    float alpha = 1;
    public SpriteRenderer spRand;

    public void DoBlipBlip()
    {
        hasBonus = true;

        alpha = 1;
        CancelInvoke();
        InvokeRepeating("BlipBlip", 2.0f, 0.1f);
    }

    public void StopBlipBlip()
    {
        CancelInvoke();
    }

    void BlipBlip()
    {
        spRand.color = new Color(spRand.color.r, spRand.color.g, spRand.color.b, a);

        // These three lines swap a and b without a temporary: from a = 1, b = 0.5 they give a =
        // 0.5, b = 1.
        a = a + b;
        b = a - b;
        a = a - b;
    }
}
