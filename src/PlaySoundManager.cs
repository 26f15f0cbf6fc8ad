/*
 * Owns two AudioSources on its own object: a looping music source with the bgm clip and an effect
 * source for one-shots. Awake builds them, Start applies the saved music switch and volume, and
 * the static Instance lets PlayButtonSound reach them.
 */
using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects.
/// </summary>
public class PlaySoundManager : MonoBehaviour
{
    public static PlaySoundManager Instance;

    private AudioSource musicSource;
    private AudioSource effectSource;

    private void Awake()
    {
        Instance = this;
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        musicSource.clip = ResourceManager.Load<AudioClip>("Sound/bgm");
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Applies the options SettingView saved.
    /// </summary>
    private void Start()
    {
        SetMusic(PlayerPrefsTools.GetBool("Option_Music_", true));
        SetVolume(PlayerPrefsTools.GetFloat("Option_Volume", 1));
    }

    public static void PlayButtonSound()
    {
        Instance.PlayAudio("button");
    }

    public void SetMusic(bool isOn)
    {
        musicSource.mute = !isOn;
        // Play starts only if the track isn't already playing, so turning music on twice doesn't
        // restart it.
        if (isOn && !musicSource.isPlaying)
        {
            musicSource.Play();
        }
    }

    public void SetVolume(float volume)
    {
        musicSource.volume = volume;
        effectSource.volume = volume;
    }

    public void PlayAudio(string name)
    {
        effectSource.PlayOneShot(ResourceManager.Load<AudioClip>("Sound/" + name));
    }
}
