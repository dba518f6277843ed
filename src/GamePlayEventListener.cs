using UnityEngine;

/// <summary>The GamePlay scene's screens: its win and lose popups.</summary>
public class GamePlayEventListener : MonoBehaviour
{
    public static GamePlayEventListener instance;

    public GameObject winPopup;
    public GameObject losePopup;

    void Awake()
    {
        instance = this;
    }
}
