/*
 * Shows a full-screen waiting overlay through a lazily created singleton that survives scene
 * loads. The overlay is instantiated from a Resources prefab once and reused. ShowWaiting
 * schedules an automatic hide after ten seconds, and HideWaiting cancels any pending one.
 */
using UnityEngine;
using UnityEngine.UI;

public class NWaiting : MonoBehaviour
{
    public GameObject waiting;

    private static GameObject parentObject;

    private static NWaiting _Singleton;
    public static NWaiting Instance
    {
        get
        {
            // Unity treats a destroyed component as false, so a destroyed singleton is also
            // replaced by a new host object.
            if (!_Singleton)
            {
                parentObject = new GameObject("NWaiting");
                DontDestroyOnLoad(parentObject);
                _Singleton = parentObject.AddComponent(typeof(NWaiting)) as NWaiting;
            }
            return _Singleton;
        }
    }

    public void DeployWaiting()
    {
        if (waiting == null)
        {
            waiting = Instantiate(Resources.Load("Waiting")) as GameObject;
            waiting.transform.localScale = Vector3.one;
            waiting.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            waiting.AddComponent<GraphicRaycaster>();
            waiting.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            waiting.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    public void HideWaiting()
    {
        if (waiting != null)
            waiting.SetActive(false);
        CancelInvoke("HideWaiting");
    }
    public void ShowWaiting()
    {
        DeployWaiting();
        waiting.SetActive(true);
        print("ShowWaiting");
        // Skipping the Invoke while one is pending keeps the first deadline, so repeated shows do
        // not extend it.
        if (!IsInvoking("HideWaiting"))
        {
            Invoke("HideWaiting", 10.0f);
        }
    }
}
