/*
 * Moves a UI image down by TilesManager.speed per second in anchored units and hides it once it is
 * below -1200. SetPosition only works while the image is stopped. It places the image at a row's
 * world position, tints it with the target color and restarts the motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class StormText : MonoBehaviour {

	public static StormText Instance;
	public Image img;
	public int belowStrmTxtrow, upStrmRow;
	bool isMove;
	Vector2 pos;
	RectTransform rect;

	void Awake()
	{
		if (Instance == null)
			Instance = this;
	}

	void Start () {
			rect = GetComponent<RectTransform> ();
			isMove = true;
	}
	
	void Update () 
	{
		if (isMove) 
		{
			// Only y is recomputed; x keeps whatever pos last held.
			pos.y = rect.anchoredPosition.y - TilesManager.speed * Time.deltaTime;
			rect.anchoredPosition = pos;
		}

		StopMove ();
	}

	public void SetPosition(GameObject obj, int targetColor)
	{
        if (isMove)
            return;


		// The world position is applied first and then read back as anchoredPosition, so later
		// moves continue from it in UI units.
		pos = obj.transform.position;
        transform.position = pos;
        pos = rect.anchoredPosition;
        transform.localScale = Vector3.one;
		isMove = true;
		
		img.color = ColorBank.Instance.colors [targetColor];
	}

	void StopMove()
	{
        
        // Checked every frame, even when the image is not moving.
        if (rect.anchoredPosition.y < -1200f)
        {
			isMove = false;
			gameObject.SetActive(false);
        }
	}
}
