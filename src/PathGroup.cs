using UnityEngine;

/// <summary>
/// The start points of the enemies' paths, in the order WaveEndless indexes them: each path type's
/// lanes from its offset on (type 1 from 0, 2 from 2, 3 from 6 ... 8 to 23 one each from 18).
/// </summary>
public class PathGroup : MonoBehaviour
{
    public static PathGroup instance;

    public Vector3[] posPathList;

    void Awake()
    {
        instance = this;
    }
}
