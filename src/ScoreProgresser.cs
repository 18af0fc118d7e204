/*
 * Shows how far the current score is toward the best score, once the best is at least 3. It
 * listens for score and fill events while enabled. Start decides whether the bar is used and sets
 * the first fill and percent label. onScoreIncreased recomputes the ratio against the best score,
 * or against the current score once it is higher. onFillAmountChanged sets the popup's x from the
 * eased fill.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class ScoreProgresser : MonoBehaviour
{
    private const int minBestForProgressbar = 3;
    public GameObject progressbarUI;
    public Text UIBestScore;
    public Image progressImage;
    public RectTransform left, right;
    public Text popupText;
    private int bestScore;
    private float distanceX;
    private Vector2 popupPos;
    private StringBuilder sb = new StringBuilder();
    private bool isToShowProgressbar;

    void OnEnable()
    {
        // Paired with OnDisable, so an inactive object stops receiving events.
        ScoreManager.OnScoreIncreased += onScoreIncreased;
        Progressbar.OnFillAmountChanged += onFillAmountChanged;     
    }

    void OnDisable()
    {
        ScoreManager.OnScoreIncreased -= onScoreIncreased;
        Progressbar.OnFillAmountChanged -= onFillAmountChanged;
    }

    void Start()
    {
        if (int.Parse(Stat.GetBestScore()) >= minBestForProgressbar)
        {
            // During the tutorial the bar stays hidden, but isToShowProgressbar is still set, so
            // score updates keep driving it.
            if (!Tutorial.isInTutorial)
            {
                progressbarUI.SetActive(true);
             
            }
            isToShowProgressbar = true;
        }
        else
        {
            isToShowProgressbar = false;
            progressbarUI.SetActive(false);
            return;
        }

        // With score 0 and a best of 10 the target is 0. Progress stores it in amount, which the
        // label below reads straight away.
        Progressbar.instance.Progress(ScoreManager.score / float.Parse(Stat.GetBestScore()));

        UIBestScore.text = Stat.GetBestScore();

        distanceX = left.anchoredPosition.x - right.anchoredPosition.x;
        popupPos.x = left.anchoredPosition.x;

        sb.Length = 0;
        // amount is scaled and then cast to int, so 0.456 shows as 45%.
        sb.Append(((int)(Progressbar.instance.amount * 100)).ToString()).Append("%");
        popupText.text = sb.ToString();

        
        
    }

    void onScoreIncreased()
    {
        if (!isToShowProgressbar)
            return;

        bestScore = int.Parse(Stat.GetBestScore());

        // Once the score passes the stored best, the label shows the live score and the ratio
        // becomes 1.
        if (ScoreManager.score > bestScore)
        {
            UIBestScore.text = ScoreManager.score.ToString();
            bestScore = ScoreManager.score;
        }

        // Casting to float avoids integer division, which would give 0 for any score below the
        // best.
        Progressbar.instance.Progress((float)ScoreManager.score / bestScore);

        sb.Length = 0;
        sb.Append(((int)(Progressbar.instance.amount * 100)).ToString()).Append("%");
        popupText.text = sb.ToString();
    }

    void onFillAmountChanged()
    {
      // The x offset follows the eased currentAmount rather than the target. For example, at 0.5
      // it is half of distanceX, negated.
      popupPos.x = -(distanceX * Progressbar.instance.currentAmount);     
    }
}
