using UnityEngine;

/// <summary>Counts the enemies, rocks and traps alive on screen (each adds itself while enabled).</summary>
public class WaveManager : MonoBehaviour
{
    public static WaveManager instance;

    public int countEnemy;

    void Awake()
    {
        instance = this;
        countEnemy = 0;
    }
}
