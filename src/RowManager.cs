/*
 * Drives one row's lifecycle as it scrolls. Each frame, CheckPosition registers the row with
 * ScreenManager the first time it drops below height. Once the row falls below y -4.5, it is
 * marked checked and either raises the score, when ClickListner.dontDie is set, or calls
 * TilesManager.MoveUp. StartEffect removes a row by fading its sprites while shrinking the visible
 * columns, and the fade ends by deactivating the object. StopEffect stops those coroutines and
 * clears the flags so the row can be reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class RowManager : MonoBehaviour 
{
    public static RowManager Instance;
    public BorderColorManager borderColorManager;
    public RowCache rowCache;
    /// <summary>
    /// Static, so every row shares the value from the latest Awake.
    /// </summary>
    public static float height;
    bool isInserted;
    public bool rowChecked;
    public bool hasPower;
    public bool disAblePower;
    public int targetColor;
    bool alreadySend;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
        rowChecked = false;
        hasPower = false;
        // The world y that ScreenToWorldPoint gives for the screen's top edge, plus 0.5.
        height = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height)).y + 0.5f;
    }

    // Update is called once per frame
    void Update ()
    {
        CheckPosition();
    }

    //check is need to remove
    void CheckPosition()
    {
        // rowChecked makes the bottom check fire only once. Once it is set, this early return also
        // skips the insert check below.
        if (rowChecked)
            return;
        if(gameObject.activeSelf)
        if (gameObject.transform.position.y < -4.5f)
        {
            rowChecked = true;
            if (ClickListner.dontDie)
            {
                ScoreManager.Instance.IncreaseScore();
            }
            else
            {
                TilesManager.Instance.MoveUp(100);
            }

        }

        // isInserted limits insertion to once, until StopEffect clears it.
        if (gameObject.transform.position.y < height && !isInserted && gameObject.activeSelf)
        {
            ScreenManager.Instance.Insert(gameObject);
            isInserted = true;
        }
    }

    //call the methods to remove row
    public void StartEffect(bool power = false)
    {
        // Set first so CheckPosition ignores a row that is being removed.
        rowChecked = true;
        StartCoroutine(Fade());
        StartCoroutine(Zooming(Vector3.zero , 0.5f));
    }

    public void StopEffect()
    {
        // Stops any running Fade first, so it cannot deactivate the row after this reset.
        StopAllCoroutines();
        rowChecked = false;
        alreadySend = false;
        isInserted = false;
        hasPower = false;
        gameObject.SetActive(true);
        rowCache.columns[0].transform.localScale = PV.V_1_1_1;
        rowCache.columns[1].transform.localScale = PV.V_1_1_1;
    }

    public IEnumerator Fade()
    {
        List<SpriteRenderer> img = new List<SpriteRenderer>();

        // The shadow and button of column i go to slots 2i and 2i + 1, which the loop below
        // depends on.
        for (int i = 0; i < TilesManager.maxColumnSize; i++)
        {
            img.Add(rowCache.shadowSprite[i]);
            img.Add(rowCache.buttonSprite[i]);
        }

        // Ends when the first shadow's alpha reaches zero. All sprites lose 2 alpha per second, so
        // from full alpha this takes about 0.5 s, the same time StartEffect gives the zoom.
        while (img[0].color.a > 0)
        {
            for (int i = 0; i < TilesManager.maxColumnSize; i++)
            {
                int s = 2 * i;
                img[s].color = new Color(img[s].color.r, img[s].color.g, img[s].color.b, img[s].color.a - 2 * Time.deltaTime);
                img[s + 1].color = new Color(img[s + 1].color.r, img[s + 1].color.g, img[s + 1].color.b, img[s + 1].color.a - 2 * Time.deltaTime);
            }
            yield return null;
        }

        // Scale and alpha are restored before deactivating, so the row looks whole when it is
        // reused.
        rowCache.columns[0].transform.localScale = PV.V_1_1_1;
        rowCache.columns[1].transform.localScale = PV.V_1_1_1;

        for (int i = 0; i < img.Count; i++)
        {
            img[i].color = new Color(img[i].color.r, img[i].color.g, img[i].color.b, 1);
        }
		gameObject.SetActive (false);
    }

    public IEnumerator Zooming(Vector3 target, float time)
    {
        List<Transform> zoomOutObject = new List<Transform>();
        
        // Only columns whose shadow is active are shrunk.
        for(int i = 0;i < TilesManager.maxColumnSize;i ++)
        {
            if (rowCache.shadows[i].activeSelf)
                zoomOutObject.Add(rowCache.columnTrans[i]);
        }

        float t = 0;
        while (t <= time)
        {
            float percentage = t / time;
            for (int i = 0; i < zoomOutObject.Count; i++)
            {
                // The lerp starts from the current scale each frame, so the shrink speeds up over
                // time.
                zoomOutObject[i].localScale = Vector3.Lerp(zoomOutObject[i].localScale, target, percentage);
            }
            yield return null;
            t += Time.deltaTime;
        }
        // Set to target after the loop, because the last pass can leave percentage just under 1.
        for (int i = 0; i < zoomOutObject.Count; i++)
        {
            zoomOutObject[i].localScale = target;
        }
        zoomOutObject.Clear();
    }
}
