using UnityEngine;
using System;

/// <summary>
/// Background music and button sounds, muted or not by the saved sound setting.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource bgSound;
    public AudioClip[] button;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;

    const string KEY_SOUND = "sound";

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    bool IsSoundOn()
    {
        return PlayerPrefs.GetInt(KEY_SOUND, 1) == 1;
    }

    public void PlaySound(AudioClip clip)
    {
        if (IsSoundOn())
            bgSound.PlayOneShot(clip);
    }

    /// <summary>
    /// Flips the saved setting and hands the new state to the callback.
    /// </summary>
    public void ToggleSound(Action<bool> isSound)
    {
        bool on = !IsSoundOn();
        PlayerPrefs.SetInt(KEY_SOUND, on ? 1 : 0);
        bgSound.mute = !on;
        isSound(on);
    }

    public void CheckSound()
    {
        bgSound.mute = !IsSoundOn();
        ContextMenu.Instance.UISound.sprite = IsSoundOn() ? soundOnSprite : soundOffSprite;
    }

    public void StartBgSound()
    {
        bgSound.Play();
    }

    public void StopBgSound()
    {
        bgSound.Stop();
    }
}
