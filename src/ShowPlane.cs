/*
 * Defines a component whose OnEnable method has an empty body.
 */
using UnityEngine;

public class ShowPlane : MonoBehaviour
{
    private void OnEnable()
    {
    }
}
