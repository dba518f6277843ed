/*
 * Shows a text effect at a given position and hides it again 1.4 seconds after each enable.
 */
using UnityEngine;
using System.Collections;

public class SpineTextEff : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.4f);
        this.gameObject.SetActive(false);
    }

    public void SetInfo(Vector3 pos)
    {
        this.transform.position = pos;
        // If the object is already active, this only moves it, and the running timer keeps its
        // original deadline.
        this.gameObject.SetActive(true);
    }
}
