// Stand-in of the Facebook service: no Facebook here; login makes a local player, the friend list
// is a panel of this object, and the other calls are written to the log.
using UnityEngine;

public enum FB_EVENTS { LOGIN_SUCCESS, LOGIN_FAILED, LOGOUT }

public class FBActionHandler : MonoBehaviour
{
    public static FBActionHandler Instance;
    public delegate void FBEventHandler(FB_EVENTS events);
    public static event FBEventHandler fbEventHandler;

    public GameObject friendList;
    public bool IsLoggedIn { get; private set; }

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void FBLogin()
    {
        IsLoggedIn = true;
        Debug.Log("FBActionHandler: logged in as the local player");
        if (fbEventHandler != null)
            fbEventHandler(FB_EVENTS.LOGIN_SUCCESS);
    }

    public void ShowFriendListUI(bool show)
    {
        friendList.SetActive(show);
    }

    public void LoadScore()
    {
        Debug.Log("FBActionHandler: scores loaded");
    }

    public void GetRequests()
    {
        Debug.Log("FBActionHandler: requests loaded");
    }

    public void RepositionFriendList()
    {
    }

    public void UpdateScoreLocalization()
    {
    }

    public void SendScore(int score)
    {
        Debug.Log("FBActionHandler: score sent " + score);
    }

    public void ShareScoreOnFB(int score)
    {
        Debug.Log("FBActionHandler: score shared " + score);
    }
}
