using UnityEngine;

/// <summary>The camera's moves: StartShake sets the shake that CameraShake plays out, and buzzes the phone when vibration is on.</summary>
public class CamiAni : MonoBehaviour
{
    public static CamiAni instance;

    public float timeShake = 0.5f;

    void Awake()
    {
        instance = this;
    }

    public void StartShake()
    {
        Constants.isShake = timeShake;
        if (PlayerPrefs.GetInt("Vibration", 1) == 1)
        {
            Handheld.Vibrate();
        }
    }
}
