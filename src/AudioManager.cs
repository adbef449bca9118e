using UnityEngine;

/// <summary>
/// Plays the menu music and the sound effects as the saved settings allow. Lives across scenes.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private AudioSource musicSource;
    private AudioSource sfxSource;

    void Awake()
    {
        // A copy from a scene loaded again goes, so the first keeps the music it plays.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        sfxSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Creates a looping source on its own object named after the clip, kept across scenes.
    /// </summary>
    public void playMusic(string name)
    {
        GameObject music = new GameObject(name);
        DontDestroyOnLoad(music);
        musicSource = music.AddComponent<AudioSource>();
        musicSource.clip = Resources.Load<AudioClip>(name);
        musicSource.loop = true;
        UpdateAudioStatus();
        musicSource.Play();
    }

    public void playSFX(string name)
    {
        if (PlayerPrefsManager.GetSfxStatus())
        {
            sfxSource.clip = Resources.Load<AudioClip>(name);
            sfxSource.Play();
        }
    }

    public void UpdateAudioStatus()
    {
        if (musicSource != null)
        {
            musicSource.mute = !PlayerPrefsManager.GetMusicStatus();
        }
        sfxSource.mute = !PlayerPrefsManager.GetSfxStatus();
    }
}
