/*
 * Shows a full-screen waiting overlay, loaded from the Resources prefab NDatabaseWaiting, and
 * removes it on request or after ten seconds. The singleton lives on a GameObject that persists
 * across scenes; the overlay is created on demand and destroyed when hidden.
 */
using UnityEngine;

public class NDatabaseWaiting : MonoBehaviour
{
    private static GameObject parentObject;

    private static NDatabaseWaiting _Singleton;

    public GameObject waiting;

    public static NDatabaseWaiting Instance
    {
        get
        {
            if (!_Singleton)
            {
                parentObject = new GameObject("NWaiting");
                DontDestroyOnLoad(parentObject);
                _Singleton = parentObject.AddComponent<NDatabaseWaiting>();
            }


            return _Singleton;
        }
    }

    public void DeployWaiting()
    {
        if (waiting == null)
        {
            waiting = (GameObject)Instantiate(Resources.Load("NDatabaseWaiting"));
            waiting.transform.localScale = Vector3.one;
            // Zero offsets make the overlay fill its anchors.
            waiting.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            waiting.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }

    public void HideWaiting()
    {
        if (waiting != null)
        {
            waiting.SetActive(false);
        }
        if (waiting != null)
        {
            // The overlay is destroyed rather than only deactivated, so the next ShowWaiting
            // instantiates a fresh one.
            Destroy(waiting.gameObject);
        }
        // Clears any pending timer, so a later show starts a new ten-second timeout.
        CancelInvoke("HideWaiting");
    }

    public void ShowWaiting()
    {
        DeployWaiting();
        waiting.SetActive(true);
        print("ShowWaiting");
        // A pending timer is not restarted: shows at 0 s and at 8 s both end at 10 s.
        if (!IsInvoking("HideWaiting"))
        {
            Invoke("HideWaiting", 10);
        }

    }

}
