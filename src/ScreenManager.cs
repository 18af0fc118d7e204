/*
 * Tracks rows that have entered the screen and ends the game. Insert and Delete keep
 * totalActiveRowInScreen in step with the list. ClearScreen removes on-screen rows one at a time
 * and scores each one. ToMuchDown stops play, saves the score under lastScore, and shakes the
 * camera before Manage finishes the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ScreenManager : MonoBehaviour
{

    public static ScreenManager Instance;
    public List<GameObject> onScreenRows;
    public GameObject screen;
    public int totalActiveRowInScreen;
    void Awake()
    {
        if (Instance == null)
            Instance = this;
        totalActiveRowInScreen = 0;
        onScreenRows = new List<GameObject>();
    }

    public void Insert(GameObject row)
    {
        onScreenRows.Add(row);
        totalActiveRowInScreen++;
    }

    public void Delete(GameObject row)
    {
        onScreenRows.Remove(row);
        totalActiveRowInScreen--;
    }

    public void ClearScreen()
    {
        int index = 0;
        // Each pass needs DeActiveRow to lower the counter, for example through Delete, or the
        // loop does not end.
        while (totalActiveRowInScreen > 0)
        {
            ScoreManager.Instance.IncreaseScore();
            DifficultyManager.Instance.UpgradeSpeed();
             // index is targetCell.x plus 2, wrapped to the range 0 to 19, so x = 19 gives 1.
             index = (int)(ClickListner.targetCell.x + 2) % 20;
            TilesManager.Instance.DeActiveRow(onScreenRows[0], null, true);
            ColorManager.Instance.SetStartColor(index);
        }
    }

    public void ToMuchDown()
    {
        PlayerPrefs.SetInt("lastScore", ScoreManager.score);
        ClickListner.invalidClick = true;
        TilesManager.speed = 0.0f;
        DifficultyManager.Instance.Stop();
        SoundManager.Instance.StopBgSound();
        StartCoroutine(ShakeCamera());
    }

    IEnumerator ShakeCamera()
    {
        int i = 0;
        // Offsets are measured from (0, 0), not from the camera's start position; only z is kept.
        Vector3 pos = Vector2.zero;
        // Ten random offsets of up to 1/12 unit, each held for PV.p02, followed by a wait of PV.P2
        // before game over.
        while (i < 10)
        {
            i++;
            var rand = UnityEngine.Random.insideUnitCircle / 12.0f;
            Camera.main.transform.position = new Vector3(pos.x + rand.x, pos.y + rand.y, Camera.main.transform.position.z);
            yield return PV.p02;
        }

        yield return PV.P2;
        Manage.Instance.DoGameOver();
    }
}
