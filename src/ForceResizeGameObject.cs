/*
 * Once, on Awake, sets the ui transform's scale and local position by comparing the main camera's
 * aspect ratio (width over height) with three reference ratios, allowing a gap of 0.05. If the
 * aspect matches none of them, ui keeps its current scale and position.
 */
using UnityEngine;

public class ForceResizeGameObject : MonoBehaviour {

	public Transform ui;
	private Camera cam;
	public Vector3 scaleIPhone4,ancorIPhone4;
	public Vector3 scaleIPhone5,ancorIPhone5;
	public Vector3 scaleIPad,ancorIPad;
	
	
	private float iPhone_4_Aspect = 0.6666667f;
	private float iPhone_5_Aspect = 0.5633803f; 
	private float iPhone_6_Aspect = 0.5622189f; 
	private float iPhone_6_Plus_Aspect = 0.5625f; 
	private float iPad_Aspect = 0.75f; 

	private float android_16_9_Aspect = 0.5625f;
	private float android_4_3_Aspect = 0.75f;
	private float android_3_2_Aspect = 0.6666667f;
	private float android_8_5_Aspect = 0.625f;
	private float android_5_3_Aspect = 0.6f;

	void Awake()
	{
		cam = Camera.main;
        // Checks run in order and the first match wins. For example, an aspect of 0.6 is 0.0375
        // from 0.5625, so it takes this first branch.
        if (Approximately(cam.aspect, android_16_9_Aspect))
        {
            ui.localScale = scaleIPhone5;
            ui.localPosition = ancorIPhone5;
        }
        else if (Approximately(cam.aspect, android_4_3_Aspect))
        {
            ui.localScale = scaleIPad;
            ui.localPosition = ancorIPad;
        }
        else if (Approximately(cam.aspect, android_3_2_Aspect))
        {
            ui.localScale = scaleIPhone4;
            ui.localPosition = ancorIPhone4;
        }
    }

    /// <summary>
    /// Returns true when the two values differ by at most 0.05, and the boundary counts as a match.
    /// </summary>
    bool Approximately(float a, float b)
    {
        float dif = Mathf.Abs(a - b);
        if (dif > 0.05f)
            return false;
        return true;
    }
}
