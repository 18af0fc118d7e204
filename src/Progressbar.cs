/*
 * Eases a UI image's fill toward a target amount each frame. Progress sets the target and clears
 * isCompleted. Update then moves fillAmount by a share of the remaining gap, raising
 * OnFillAmountChanged on each step, and snaps to the target once within 0.005.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Progressbar : MonoBehaviour 
{
    /// <summary>
    /// Starts as an empty delegate, so invoking it needs no null check.
    /// </summary>
    public static Action OnFillAmountChanged = delegate { };

	public static Progressbar instance;

	[SerializeField]
	private Image progressImage;

	private float time;

	public float amount;
    public float currentAmount;
    private static Action sk;

    private bool isCompleted = true;
	void Awake()
	{
		// Keeps the first instance that wakes.
		instance = (instance == null) ? this : instance;
	}

    public void Progress(float amount, float speed = 12)
    {
        this.amount = amount;
        isCompleted = false;
    }

	void Run()
	{
        if (!isCompleted)
        {
            if (Mathf.Abs(progressImage.fillAmount - amount) > 0.005f)
            {
                // Each frame covers Time.deltaTime * 12 of the remaining gap. At 60 fps that is
                // about 20%, so a gap of 0.5 shrinks to 0.4.
                currentAmount = Mathf.Lerp(progressImage.fillAmount, amount, Time.deltaTime * 12);
                progressImage.fillAmount = currentAmount;
                OnFillAmountChanged();
            }
            else
            {
                isCompleted = true;
                progressImage.fillAmount = amount;
            }     
        }
	}

	void Update()
	{
		Run ();
	}
}
