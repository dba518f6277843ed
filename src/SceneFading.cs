using UnityEngine;

/// <summary>Fades out and loads a scene through Loading, when the scene has one.</summary>
public class SceneFading : MonoBehaviour
{
    public static SceneFading Instance;

    void Awake()
    {
        Instance = this;
    }

    public void LoadLevel(string sceneName)
    {
        LoadingScreen.SCENE = sceneName;
        Application.LoadLevel("Loading");
    }
}
