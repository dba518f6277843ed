/*
 * Drives one music track with two AudioSources on the same GameObject. Each time a clip is set,
 * the track switches to the other source, so the source that was playing is not stopped by the
 * switch. Volume and Pan are clamped and written to both sources together. A fade registers
 * RunVolumeChange, which adds a deltaTime-scaled step, and EndVolumeChange with the fade time
 * through KJTime's System time space. The end step snaps to the target, runs the optional callback
 * and unregisters the step.
 */
using UnityEngine;
using System.Collections.Generic;

public class KCTrack
{
    private AudioSource audioSource1;
    private AudioSource audioSource2;
    /// <summary>
    /// Null until first used. SwitchAudioSource turns null into audioSource2, so the first SetClip
    /// always lands on audioSource2.
    /// </summary>
    private AudioSource _currentAudioSource;
    public KJCanary.TrackType type;
    private float volumeTarget;
    /// <summary>
    /// Set by SetVolumeTarget as the difference divided by the time; going from 0.2 to 1 over 4 s
    /// gives 0.2 per second.
    /// </summary>
    private float volumeChangePerSecond;
    private PELVODEX.VoidDelegate onChangeComplete;
    private float _Pan;
    /// <summary>
    /// Starts at 1 but reaches the sources only when Volume is assigned.
    /// </summary>
    private float _Volume = 1f;

    public KCTrack(KJCanary.TrackType type, GameObject gameObject)
    {
        this.type = type;
        audioSource1 = gameObject.AddComponent<AudioSource>();
        audioSource2 = gameObject.AddComponent<AudioSource>();
    }

    public AudioSource CurrentAudioSource
    {
        get
        {
            if (_currentAudioSource == null)
            {
                _currentAudioSource = audioSource1;
            }
            return _currentAudioSource;
        }
    }

    public float Volume
    {
        get
        {
            return _Volume;
        }
        set
        {
            _Volume = value;
            // Values are clamped to 0..1, so a fade step that overshoots on its last frame stays
            // in range.
            if (_Volume > 1f)
            {
                _Volume = 1f;
            }
            if (_Volume < 0f)
            {
                _Volume = 0f;
            }
            audioSource1.volume = _Volume;
            audioSource2.volume = _Volume;
        }
    }

    public float Pan
    {
        get
        {
            return _Pan;
        }
        set
        {
            // Pan is clamped to -1 (left) through 1 (right) and applied to both sources, so a
            // switch between sources keeps the same pan.
            _Pan = value;
            if (_Pan > 1f)
            {
                _Pan = 1f;
            }
            if (_Pan < -1f)
            {
                _Pan = -1f;
            }
            audioSource1.panStereo = _Pan;
            audioSource2.panStereo = _Pan;
        }
    }

    public void SetAndPlayClip(AudioClip audioClip, bool loop = false, float delay = 0f)
    {
        SetClip(audioClip, loop);
        // A null clip still switches sources, so the previous source keeps playing while the new
        // one stays silent.
        if (CurrentAudioSource.clip != null)
        {
            if (delay == 0f)
            {
                CurrentAudioSource.Play();
            }
            else
            {
                CurrentAudioSource.PlayDelayed(delay);
            }
        }
    }

    public void SetClip(AudioClip audioClip, bool loop = false)
    {
        // The switch comes first, so the new clip goes on the idle source; only that source is
        // stopped, and the old one needs StopAll or a fade to go quiet.
        SwitchAudioSource();
        CurrentAudioSource.Stop();
        CurrentAudioSource.loop = loop;
        CurrentAudioSource.clip = audioClip;
    }

    public void Play()
    {
        if (CurrentAudioSource.clip != null)
        {
            CurrentAudioSource.Play();
        }
    }

    public void FadeIn(float time, float startVolume = 0f)
    {
        // Volume jumps to startVolume at once and then ramps to 1 over time.
        Volume = startVolume;
        SetVolumeTarget(1f, time, null);
    }

    public void FadeOut(float time = 3f)
    {
        // StopAll runs as the completion callback, so both sources stop once the volume reaches 0.
        SetVolumeTarget(0f, time, StopAll);
    }

    public void StopAll()
    {
        audioSource1.Stop();
        audioSource2.Stop();
    }

    private void SwitchAudioSource()
    {
        _currentAudioSource = _currentAudioSource == audioSource2 ? audioSource1 : audioSource2;
    }

    private void RunVolumeChange()
    {
        // Works in step with Volume's clamp, which keeps accumulated steps from passing 0 or 1.
        Volume += volumeChangePerSecond * Time.deltaTime;
    }

    private void EndVolumeChange()
    {
        Volume = volumeTarget;
        if (onChangeComplete != null)
        {
            onChangeComplete();
        }
        // The callback runs before the ramp is unregistered; removing it stops further steps from
        // moving the volume away from the snapped target.
        KJTime.Remove(RunVolumeChange);
    }

    public void SetVolumeTarget(float volumeTarget, float timeToChange = 5f, PELVODEX.VoidDelegate onChangeComplete = null)
    {
        this.volumeTarget = volumeTarget;
        this.onChangeComplete = onChangeComplete;
        // Only an exact zero time takes this branch. It applies the target at once and removes
        // both scheduled steps, which cancels a fade already in progress.
        if (timeToChange == 0f)
        {
            Volume = volumeTarget;
            KJTime.Remove(RunVolumeChange);
            KJTime.Remove(EndVolumeChange);
            if (onChangeComplete != null)
            {
                onChangeComplete();
            }
        }
        else
        {
            // Example: Volume 0.2 with target 1 over 4 s gives a difference of 0.8 and a change of
            // 0.2 per second.
            float volumeDifference = volumeTarget - Volume;
            volumeChangePerSecond = volumeDifference / timeToChange;
            KJTime.Add(KJTime.TimeSpaceType.System, RunVolumeChange, 0f, 0);
            KJTime.Add(KJTime.TimeSpaceType.System, EndVolumeChange, timeToChange, 1);
        }
    }
}
