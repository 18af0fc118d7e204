/*
 * Sets up the menu's Facebook friend list and sound state on Start, and hides the menu on request.
 * With a logged-in user it loads scores, shows the friend list and fetches requests; otherwise it
 * hides the list. HideMenu waits 0.5 seconds, reports completion, then hides the game-over score
 * texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class ContextMenu : MonoBehaviour
{
	public static ContextMenu Instance;
	public Image UISound;

	void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	// Use this for initialization
	void Start()
	{
		
		if(FBActionHandler.Instance.IsLoggedIn)
		{
			FBActionHandler.Instance.LoadScore();
			FBActionHandler.Instance.ShowFriendListUI(true);
			FBActionHandler.Instance.GetRequests();
			FBActionHandler.Instance.RepositionFriendList();
			FBActionHandler.Instance.UpdateScoreLocalization();
		}
		else
		{
			FBActionHandler.Instance.ShowFriendListUI(false);
		}
		SoundManager.Instance.CheckSound();
		
        
	}

    public void HideMenu(Action<bool> isHidden)
    {
        StartCoroutine(Hiding(isDone => { isHidden(isDone); }));
    }

    // Hiding
    IEnumerator Hiding(Action<bool> isDone)
    {
        yield return PV.P5;

        // The callback runs before the score texts are hidden, so its code still sees them active.
        isDone(true);

        ScoreManager.Instance.UIGameOverScore.gameObject.SetActive(false);
        ScoreManager.Instance.UIGameOverHighScore.gameObject.SetActive(false);

        yield return null;
    }
}
