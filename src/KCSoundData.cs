/*
 * Plays one-shot sound effects through a pool of 35 AudioSources that Initialize creates under
 * this object. Sources are handed out round-robin, so up to 35 effects can overlap before the
 * oldest source is reused. PlaySound finds its clip by name in GameClips. PlaySoundById goes
 * through the dictionary built from clips, cycles through each entry's variants and plays an entry
 * only once until ResetPlayStatus clears the flags. Initialize must run before either play method,
 * since both use the pool and the dictionary it builds.
 */
using System;
using UnityEngine;

public class KCSoundData : MonoBehaviour
{
    public KCSoundData.KCSoundEffectClip[] clips;

    public AudioClip[] GameClips;
    /// <summary>
    /// Built by Initialize from clips, keyed by name; Dictionary.Add throws on a duplicate key, so
    /// names in clips must be unique.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, KCSoundData.KCSoundEffectClip> soundDictionary;
    private AudioSource[] audioSources;
    /// <summary>
    /// Next pool slot to hand out; both play methods advance it and wrap it back to 0 at the end of
    /// the pool.
    /// </summary>
    private int currentSourceIndex;
    public void Initialize()
    {
        this.soundDictionary = new System.Collections.Generic.Dictionary<string, KCSoundData.KCSoundEffectClip>();
        KCSoundData.KCSoundEffectClip[] effectClips = this.clips;
        for (int i = 0; i < effectClips.Length; i++)
        {
            KCSoundData.KCSoundEffectClip effectClip = effectClips[i];
            this.soundDictionary.Add(effectClip.name, effectClip);
        }
		// Pool size caps how many effects can sound at once; the 36th play reuses source 0 and
		// restarts it with the new clip.
		int sourceCount = 35;
		this.audioSources = new AudioSource[sourceCount];
		for (int j = 0; j < sourceCount; j++)
		{
			GameObject sourceObject = new GameObject("Sound Effect Source " + j);
			this.audioSources[j] = sourceObject.AddComponent<AudioSource>();
			sourceObject.transform.parent = base.transform;
			this.audioSources[j].dopplerLevel = 0f;
			this.audioSources[j].maxDistance = 800f;
			// Half of each sound is positional and fades linearly out to maxDistance 800; the
			// other half does not change with distance.
			this.audioSources[j].spatialBlend = 0.5f;
			this.audioSources[j].rolloffMode = AudioRolloffMode.Linear;
		}
    }

    private AudioSource CurrentAudioSource
    {
        get
        {
            return this.audioSources[this.currentSourceIndex];
        }
    }

    public AudioSource PlaySound(string soundName, Vector2 position, bool randomPitch = false, float volume = 1f)
    {
        AudioClip audioClip = null;
        // Linear search by clip name where the first match wins; when nothing matches, audioClip
        // stays null and is still assigned to the source.
        foreach (var item in GameClips)
        {
            if (item.name == soundName)
			{
                audioClip = item;
                break;
            }
        }
		AudioSource currentAudioSource = this.CurrentAudioSource;
       currentAudioSource.volume = volume;
        currentAudioSource.clip = audioClip;
        if (randomPitch)
        {
            // Random.value lies in [0,1], so pitch lands between 0.75 and 1.25; a value of 0.4
            // gives 0.95.
            currentAudioSource.pitch = UnityEngine.Random.value * 0.5f + 0.75f;
        }
        else
        {
            currentAudioSource.pitch = 1f;
        }
        currentAudioSource.Play();
        // Z comes from the main camera so the 2D position sits in the camera's plane; Camera.main
        // needs a camera tagged MainCamera.
        currentAudioSource.transform.position = new Vector3(position.x, position.y, Camera.main.transform.position.z);

        // Pre-increment, then compare: with 35 sources, index 34 becomes 35 and wraps to 0.
        if (++this.currentSourceIndex == this.audioSources.Length)
        {
            this.currentSourceIndex = 0;
        }
        return currentAudioSource;
    }

    public AudioSource PlaySoundById(string soundName, Vector2 position, bool randomPitch = false)
    {
        // The dictionary indexer throws KeyNotFoundException for an unknown name, unlike the name
        // search in PlaySound.
        KCSoundData.KCSoundEffectClip effectClip = this.soundDictionary[soundName];
        // Each entry plays once until ResetPlayStatus runs; repeat requests return null, so
        // callers must handle a null source.
        if (effectClip.hasBeenPlayed)
        {
            return null;
        }
        effectClip.hasBeenPlayed = true;
        AudioSource currentAudioSource = this.CurrentAudioSource;
        currentAudioSource.volume = 1f;
        // currentIndex cycles through the entry's variants: with three clips, successive plays use
        // 0, 1, 2 and then 0 again.
        currentAudioSource.clip = effectClip.audioClip[effectClip.currentIndex];
        if (randomPitch)
        {
            currentAudioSource.pitch = UnityEngine.Random.value * 0.5f + 0.75f;
        }
        else
        {
            currentAudioSource.pitch = 1f;
        }
        currentAudioSource.Play();
        currentAudioSource.transform.position = new Vector3(position.x, position.y, Camera.main.transform.position.z);
        if (++effectClip.currentIndex == effectClip.audioClip.Length)
        {
            effectClip.currentIndex = 0;
        }
        if (++this.currentSourceIndex == this.audioSources.Length)
        {
            this.currentSourceIndex = 0;
        }
        return currentAudioSource;
    }

    /// <summary>
    /// The dictionary holds the same KCSoundEffectClip objects as clips, so clearing the flags here
    /// re-arms PlaySoundById for every name.
    /// </summary>
    public void ResetPlayStatus()
    {
        KCSoundData.KCSoundEffectClip[] effectClips = this.clips;
        for (int i = 0; i < effectClips.Length; i++)
        {
            effectClips[i].hasBeenPlayed = false;
        }
    }

    
    [Serializable]
    public class KCSoundEffectClip
    {
        public string name;
        public AudioClip[] audioClip;
        [HideInInspector]
        public int currentIndex;
        [HideInInspector]
        public bool hasBeenPlayed;
    }
}
