// Stand-in of the rewarded-incentive service: no incentive server here; it holds the Facebook
// options panel of the menu and writes each call to the log.
using UnityEngine;

public class IncentiveService : MonoBehaviour
{
    public static IncentiveService Instance;
    public GameObject fbOption;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void UnlockCharacter()
    {
        Debug.Log("IncentiveService: unlock character offered");
    }
}
