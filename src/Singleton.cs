using UnityEngine;

/// <summary>The one instance of a manager, made and kept across scenes at its first use.</summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (!instance)
            {
                instance = FindObjectOfType<T>();
                if (!instance)
                {
                    GameObject parent = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(parent);
                    instance = parent.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Keeps a manager of a scene that is loaded again (as Loading is) once: the first one becomes
    /// the instance and stays across scenes; a later copy destroys itself. False for a copy.
    /// </summary>
    public static bool Keep(ref T instance, T self)
    {
        if (instance != null && instance != self)
        {
            Destroy(self.gameObject);
            return false;
        }
        instance = self;
        DontDestroyOnLoad(self.gameObject);
        return true;
    }
}
