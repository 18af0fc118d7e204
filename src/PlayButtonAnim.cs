/*
 * Runs the play button. The first press shrinks the button and fades its image at the same time.
 * Once the fade reaches zero alpha, the gameplay scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayButtonAnim : MonoBehaviour {
    public GameObject btnPlay;
    public Text score,bestScore;
    public static int lastScore = 0;
    bool isPlaying;


    public void Play()
    {
        // A second press during the animation would restart it and load the scene twice.
        if (isPlaying)
            return;
        isPlaying = true;
        StartCoroutine(ZoomOut());
        StartCoroutine(Fade());
    }

    IEnumerator ZoomOut()
    {
        // Scale drops by 7 per second from 1, so the loop stops once x reaches 0.5 or less, about
        // 0.07 s later.
        Vector3 v = Vector2.one;
        var rect = btnPlay.GetComponent<RectTransform>();
       
        while (rect.localScale.x > 0.5f)
        {
            v.x -= 7f * Time.deltaTime;
            v.y -= 7f * Time.deltaTime;
            rect.localScale = v;
            yield return null;
        }
        
    }

    IEnumerator Fade()
    {
        var img = btnPlay.GetComponent<Image>();
        while(img.color.a> 0)
        {
            // Alpha falls by 2 per second, so a fully opaque image reaches zero in about half a
            // second.
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 2 * Time.deltaTime);
            yield return null;
        }
        // The scene loads only when the fade ends, not the zoom, which finishes much sooner.
        Application.LoadLevel((int)Navigation.LEVEL.GAMEPLAY);
    }


}
