using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sound: a track of each type on a kept object, the music that Mute and Resume turn
/// off and on, and the sound effects that can be disabled. Both settings are saved ("music" and
/// "sound"), and SoundController's effects follow the sound one.
/// </summary>
public static class KJCanary
{
    public enum TrackType { Music, Ambience }
    public enum SetType { Menu, Game }

    static readonly Dictionary<TrackType, KCTrack> tracks = new Dictionary<TrackType, KCTrack>();
    static GameObject holder;

    public static bool MusicOn { get { return PlayerPrefs.GetInt("music", 1) == 1; } }
    public static bool SoundEffectsOn { get { return PlayerPrefs.GetInt("sound", 1) == 1; } }

    /// <summary>The track of a type, made on the kept sound object at its first use.</summary>
    public static KCTrack Track(TrackType type)
    {
        if (!holder)
        {
            holder = new GameObject("KJCanary");
            Object.DontDestroyOnLoad(holder);
            tracks.Clear();
        }
        if (!tracks.ContainsKey(type))
            tracks[type] = new KCTrack(type, holder);
        return tracks[type];
    }

    public static void Mute()
    {
        PlayerPrefs.SetInt("music", 0);
        Track(TrackType.Music).SetVolumeTarget(0f, 0f);
    }

    public static void Resume()
    {
        PlayerPrefs.SetInt("music", 1);
        Track(TrackType.Music).SetVolumeTarget(1f, 0f);
        Track(TrackType.Music).Play();
    }

    public static void EnableSoundEffects()
    {
        PlayerPrefs.SetInt("sound", 1);
    }

    public static void DisableSoundEffects()
    {
        PlayerPrefs.SetInt("sound", 0);
        if (SoundController.instance != null)
            SoundController.instance.StopAllSound();
    }
}
