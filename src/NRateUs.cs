/*
 * Opens store pages through market links: this app's details page, or a store search.
 */
using UnityEngine;

public class NRateUs : MonoBehaviour
{
    public string gameId = string.Empty;

    void Start()
    {

    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void MoreApp()
    {
        Application.OpenURL("market://search?q=");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
