using UnityEngine;

/// <summary>
/// The helper plane of the tutorial level (level 1). Its destroy skill, while shown, hurts the rocks
/// as the rank skill does in the other levels.
/// </summary>
public class AISupportController : MonoBehaviour
{
    public static AISupportController instance;

    public GameObject skillDestroy;

    void Awake()
    {
        instance = this;
    }
}
