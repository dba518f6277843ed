/*
 * Caches this object's AudioSource at start and, on each 2D collision, tests whether the other
 * object carries the node tag.
 */
using UnityEngine;

public class NodeSpinWheel : MonoBehaviour
{
    AudioSource audioSource;

    void Start ()
    {
        audioSource = gameObject.GetComponent<AudioSource> ();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("node"))
        {
        }
    }
}
