#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class NToolMenu : MonoBehaviour
{
#if UNITY_EDITOR
    [MenuItem("GameObject/N/DeletePlayerPref")]
    [MenuItem("N/DeletePlayerPref")]
    public static void DeletePlayerPref()
    {
        PlayerPrefs.DeleteAll();
    }
#endif
}
