using UnityEngine;

/// <summary>Plays the game's sounds by id (8 is the button click) and the hit effect, while sound effects are on.</summary>
public class SoundController : MonoBehaviour
{
    public static SoundController instance;

    public AudioClip[] sounds = new AudioClip[10];
    public AudioClip soundEff;
    public AudioSource audioSource;

    void Awake()
    {
        Singleton<SoundController>.Keep(ref instance, this);
    }

    public void PlaySound(int id)
    {
        Play(sounds[id]);
    }

    public void PlaySoundEff()
    {
        Play(soundEff);
    }

    void Play(AudioClip clip)
    {
        if (!KJCanary.SoundEffectsOn)
            return;
        audioSource.clip = clip;
        audioSource.Play();
    }

    public void StopAllSound()
    {
        audioSource.Stop();
    }
}
