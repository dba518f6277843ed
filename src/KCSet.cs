/*
 * Holds one set's clips, each tagged with a track type, and picks one at random for a requested
 * track. The other fields describe the set's type, its length and which set types may follow it,
 * for code that reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class KCSet : MonoBehaviour
{
    public string name;
    public KJCanary.SetType type;
    public KJCanary.SetType[] setsToGoTo;
    public bool canGoToAllSets;
    public float lengthInSeconds;
    public KCSet.KCMiniClip[] clips;
    [HideInInspector]
    public KCSet.KCMiniClip currentClip;

    public KCSet.KCMiniClip RandomClipForTrack(KJCanary.TrackType trackType)
    {
        List<KCSet.KCMiniClip> matchingClips = new List<KCSet.KCMiniClip>();
        foreach (KCSet.KCMiniClip clip in clips)
        {
            if (clip.track == trackType)
            {
                matchingClips.Add(clip);
            }
        }
        // Every clip whose track equals trackType is collected first, so a set whose clips are all
        // on other tracks returns null rather than a random pick.
        if (matchingClips.Count > 0)
        {
            return KJDice.TrueRandomMemberOf<KCSet.KCMiniClip>(matchingClips, false);
        }
        return null;
    }

    [System.Serializable]
    public class KCMiniClip
    {
        public KJCanary.TrackType track;
        public AudioClip audioClip;
    }
}
