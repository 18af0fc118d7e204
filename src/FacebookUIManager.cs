/*
 * Shows the Facebook friend list only while logged in and the "Menu" level is loaded, rechecking
 * at start, after each level load and on every login, logout or failed-login event from
 * FBActionHandler.
 */
using UnityEngine;
using com.ralvetro.services.Analytics;


public class FacebookUIManager : MonoBehaviour {

	void Start ()
	{
		CheckToSetFBUI ();
	}

	void OnLevelWasLoaded ()
	{
		CheckToSetFBUI ();
	}

	void OnEnable ()
	{
		FBActionHandler.fbEventHandler += new FBActionHandler.FBEventHandler (FBEventReceived);

	}


	void OnDisable ()
	{
		// Removing the handler keeps a disabled manager from still receiving the static events.
		FBActionHandler.fbEventHandler -= new FBActionHandler.FBEventHandler (FBEventReceived);
	}

	void FBEventReceived (FB_EVENTS events)
	{
		switch (events) {
		case FB_EVENTS.LOGIN_SUCCESS:
			AnalyticsService.Report ("Facebook_Logged_In");
			CheckToSetFBUI ();
			break;
		case FB_EVENTS.LOGOUT:
			CheckToSetFBUI ();

			break;
		case FB_EVENTS.LOGIN_FAILED:
			CheckToSetFBUI ();
			break;

		}
	}

	void CheckToSetFBUI ()
	{
		if (Application.loadedLevelName == "Menu") {
			if (FBActionHandler.Instance.IsLoggedIn) {
				FBActionHandler.Instance.ShowFriendListUI (true);
			} else {
				FBActionHandler.Instance.ShowFriendListUI (false);
			}
		} else {
			FBActionHandler.Instance.ShowFriendListUI (false);
		}
	}
}
