/*
 * A pooled hit marker. When started, it resets its sprite to full opacity, then grows from zero
 * scale while fading out over 0.4 seconds. It then deactivates itself, which makes it free for the
 * pool's Get to return again.
 */
using UnityEngine;
using System.Collections;

public class HitEffect : MonoBehaviour {

	public static HitEffect Instance;
	public SpriteRenderer spRand;

	// Use this for initialization
	void Start () {
	
		if (Instance == null)
			Instance = this;
	}

    public void StartEffect(int colorIndex)
    {
        spRand.color = new Color(spRand.color.r, spRand.color.g, spRand.color.b, 1);
        // Both coroutines run side by side, so the zoom and the fade overlap.
        StartCoroutine(ZoomIn());
        StartCoroutine(FadeOut());
    }

    IEnumerator ZoomIn()
    {
        // Scale starts at zero and grows by 7 per second, so it passes 0.3 after about 0.043 s.
        // The last step can overshoot 0.3.
        Vector2 scale = Vector3.zero;
        while (transform.localScale.x < 0.3f)
        {
            scale.x += Time.deltaTime * 7f;
            scale.y = scale.x;
            transform.localScale = scale;
            yield return null;
        }
    }

    IEnumerator FadeOut()
    {
        Color startColor = spRand.color;
        Color endColor = new Color(spRand.color.r, spRand.color.g, spRand.color.b, 0);
        float time = 0.4f;
        float t = 0;
        while (t < time)
        {
            float percentage = t / time;
            spRand.color = Color.Lerp(startColor, endColor, percentage);
            yield return null;
            // Time advances after the yield, so the first frame draws the full starting alpha.
            t += Time.deltaTime;
        }
        gameObject.SetActive(false);
    }
}
