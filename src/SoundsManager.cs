using UnityEngine;

/// <summary>
/// Plays the game's sound effects on one AudioSource while sound is on ("SoundStatus").
/// </summary>
public class SoundsManager : MonoBehaviour
{
    public static SoundsManager instance;

    public AudioSource audioSource;
    public AudioClip menuButtonSound;
    public AudioClip gameOverSound;
    public AudioClip gameOverWinSound;
    public AudioClip perfectLandingSound;

    void Awake()
    {
        instance = this;
    }

    void Play(AudioClip clip)
    {
        if (MainMenuGUI.soundStatus == "true")
        {
            audioSource.PlayOneShot(clip);
        }
    }

    public void PlayMenuButtonSound()
    {
        Play(menuButtonSound);
    }

    public void PlayGameOverSound()
    {
        Play(gameOverSound);
    }

    public void PlayGameOverWinSound()
    {
        Play(gameOverWinSound);
    }

    // Pickups: coins and power-ups.
    public void PlayPerfectLandingSound()
    {
        Play(perfectLandingSound);
    }
}
