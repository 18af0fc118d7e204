/*
 * Fills the title and message, shows the panel, and records the type. Closing a PAUSE popup also
 * resumes the game through Manage.Instance. Session reads isOpened to report the popup state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup: a title, a message and the button that closes it.
/// </summary>
public class Notification : MonoBehaviour
{
    public static Notification Notify;
    public enum TYPE { PAUSE }

    public GameObject panel;
    public Text title;
    public Text message;
    public bool isOpened;
    TYPE type;

    void Awake()
    {
        // The first instance stays registered as Notify; later ones are not registered.
        if (Notify == null)
            Notify = this;
    }

    public void OpenPopUp(string title, string message, TYPE type)
    {
        this.title.text = title;
        this.message.text = message;
        this.type = type;
        panel.SetActive(true);
        isOpened = true;
    }

    public void ClosePopUp()
    {
        panel.SetActive(false);
        isOpened = false;
        if (type == TYPE.PAUSE)
            Manage.Instance.DoResume();
    }
}
