/*
 * A MonoBehaviour exposing a parameterless public Show method for callers to invoke.
 */
using UnityEngine;

public class ShowWebview : MonoBehaviour
{
    public ShowWebview()
    {
    }

    public void Show()
    {
    }
}
