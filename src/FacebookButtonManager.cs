/*
 * Shows the Facebook button only while the user is logged out. It is set at start from
 * FBActionHandler's login state, then updated by its login, logout and failure events, and the
 * first successful login also grants a one-time reward.
 */
using UnityEngine;

public class FacebookButtonManager : MonoBehaviour {

	const string KEY_FIRST_TIME_FB_LOGIN = "keyFirstTimeFBLogIn";

	static FacebookButtonManager instance = null;

	[SerializeField]
	GameObject fbButton = null;

	void Awake ()
	{
		// Keeps the first instance; later copies do not replace it.
		instance = instance == null ? this : instance;
	}

	void Start ()
	{
		CheckToSetButtons ();
	}

	void CheckToSetButtons ()
	{
		if (FBActionHandler.Instance.IsLoggedIn) {
			SetFacebookButton (false);
		} else {
			SetFacebookButton (true);
		}
	}

	void OnEnable ()
	{
		FBActionHandler.fbEventHandler += new FBActionHandler.FBEventHandler (FBEventReceived);
	}


	void OnDisable ()
	{
		FBActionHandler.fbEventHandler -= new FBActionHandler.FBEventHandler (FBEventReceived);
	}

	void FBEventReceived (FB_EVENTS events)
	{
		switch (events) {
		case FB_EVENTS.LOGIN_SUCCESS:
			SetFacebookButton (false);
			CheckToGiveFree20Ruby ();
			break;
		case FB_EVENTS.LOGOUT:
			SetFacebookButton (true);
			break;
		case FB_EVENTS.LOGIN_FAILED:
			SetFacebookButton (true);
			break;
		default:
			break;
		}
	}

	void SetFacebookButton (bool value)
	{
		// Goes through the shared instance, so any copy toggles the first instance's button.
		instance.fbButton.SetActive (value);
	}

	void CheckToGiveFree20Ruby ()
	{
		// The stored key makes the 20 "vc" grant happen once per saved preferences, even across
		// logouts.
		if (!PlayerPrefs.HasKey (KEY_FIRST_TIME_FB_LOGIN)) {
			PlayerPrefs.SetInt (KEY_FIRST_TIME_FB_LOGIN, 1);
			IStore.Give ("vc", 20);
		}
	}
}
