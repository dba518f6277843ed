/*
 * Holds one AdSettings component, created on first access to Instance on a new GameObject that
 * survives scene loads; the class has no other members.
 */
using UnityEngine;

/// <summary>
/// setup ad use for all project
/// </summary>
public class AdSettings : MonoBehaviour
{
    private static AdSettings _Singleton;
    private static GameObject parentObject;

    public static AdSettings Instance
    {
        get
        {
            if (!_Singleton)
            {
                parentObject = new GameObject("AdSettings");
                DontDestroyOnLoad(parentObject);

                _Singleton = parentObject.AddComponent<AdSettings>();
            }

            return _Singleton;
        }
    }
}
