using UnityEngine;

/// <summary>
/// The path type of the wave being flown, read by MoveObj: on type 1 the enemies turn only about
/// the z axis along their path.
/// </summary>
public class WaveControl : MonoBehaviour
{
    public static WaveControl instance;

    public int pathType;

    void Awake()
    {
        instance = this;
    }
}
