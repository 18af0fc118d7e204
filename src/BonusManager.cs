/*
 * Plays a two-ring burst at a point, with two objects growing from zero scale while their images
 * fade out. SetPosition arms the first ring, and Update drives whichever phase flags are set. Once
 * the first ring passes scale 0.1, it turns on its own fade and the second ring's growth. Each
 * ring stops and returns to zero scale past scale 10. ColorBank.Instance must exist before
 * SetPosition runs, because both tints come from it.
 */
using UnityEngine;
using UnityEngine.UI;
public class BonusManager : MonoBehaviour
{
	public GameObject bonus2;
	public static BonusManager Instance;
	public SpriteRenderer[] img;
	bool isFirstEffectOn;
	bool isFirstFadeOutOn;
	bool isSecondEffectOn;
	bool isSecondFadeOutOn;
	Vector2 scale1;
	Vector2 scale2;


	void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}

		// Starts hidden at zero scale until SetPosition runs.
		transform.localScale = Vector2.zero;

		isFirstEffectOn = false;
		isSecondEffectOn = false;
		isFirstEffectOn = false;

	}

	void Update()
	{
		if(isFirstEffectOn)
		{
			StartFirstEffect();
		}

		if(isFirstFadeOutOn)
		{
			DoFirstFadeOut();
		}

		if(isSecondEffectOn)
		{
			StartSecondEffect();
		}

		if(isSecondFadeOutOn)
		{
			DoSecondFadeOut();
		}
	}

	public void SetPosition(Vector2 pos, int colorIndex)
	{
		transform.position = pos;
		bonus2.transform.position = pos;
		// Zeroing both scale fields restarts a burst that is still in progress.
		scale1 = scale2 = Vector2.zero;
		transform.localScale = scale1;
		bonus2.transform.localScale = scale1;
		// Alpha is forced back to 1 because the fades leave it near zero.
		img[0].color = new Color(ColorBank.Instance.colors[colorIndex].r, ColorBank.Instance.colors[colorIndex].g, ColorBank.Instance.colors[colorIndex].b, 1);
		img[1].color = new Color(ColorBank.Instance.colors[colorIndex].r, ColorBank.Instance.colors[colorIndex].g, ColorBank.Instance.colors[colorIndex].b, 1);

		isFirstEffectOn = true;

		isFirstFadeOutOn = false;
		isSecondEffectOn = false;
		isSecondFadeOutOn = false;
	}

	void StartFirstEffect()
	{
		if(transform.localScale.x > 10)
		{
			isFirstEffectOn = false;
			transform.localScale = Vector2.zero;
			return;
		}
		// At 3 units per second this fires about 0.033 seconds in, so the second ring trails the
		// first by that much.
		if(transform.localScale.x > 0.1f && !isFirstFadeOutOn)
		{
			isFirstFadeOutOn = true;
			isSecondEffectOn = true;
		}
		scale1.x += 3f * Time.deltaTime;
		scale1.y = scale1.x;
		transform.localScale = scale1;

	}

	void DoFirstFadeOut()
	{
		// Alpha falls by about 7.8 per second, so from 1 it drops below 10/255 in roughly 0.12
		// seconds.
		img[0].color = new Color(img[0].color.r, img[0].color.g, img[0].color.b, img[0].color.a - 2000 / 255f * Time.deltaTime);
		if(img[0].color.a < 10 / 255f)
		{
			isFirstFadeOutOn = false;
		}
	}

	void StartSecondEffect()
	{
		// At 3 units per second, reaching scale 10 takes about 3.3 seconds.
		if(bonus2.transform.localScale.x > 10)
		{
			isSecondEffectOn = false;
			bonus2.transform.localScale = Vector2.zero;
			return;
		}
		if(bonus2.transform.localScale.x > 0.1f && !isSecondFadeOutOn)
		{
			isSecondFadeOutOn = true;
		}
		scale2.x += 3f * Time.deltaTime;
		scale2.y = scale2.x;
		bonus2.transform.localScale = scale2;
	}

	void DoSecondFadeOut()
	{
		img[1].color = new Color(img[1].color.r, img[1].color.g, img[1].color.b, img[1].color.a - 2000 / 255f * Time.deltaTime);
		if(img[1].color.a < 10 / 255f)
		{
			isSecondFadeOutOn = false;
		}
	}

	public void SetButtonEffectPosition(Vector2 pos, int colorIndex)
	{
		// Only moves this object; scale, colors and effect flags are left as they are.
		transform.position = pos;
	}

}
