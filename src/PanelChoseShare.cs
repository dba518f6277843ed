/*
 * Sets the two share buttons each time the panel is enabled: while the stored share value for a
 * network is 0, its button shows the 50 reward text and its crystal icon, and any other value
 * shows the plain share label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelChoseShare : MonoBehaviour
{
    public GameObject iconFbCrystal;
    public GameObject iconTwitterCrystal;
    public Text txtFb;
    public Text txtTwitter;
    void OnEnable()
    {
        if (Constants.GetShareFb() == 0)
        {
            txtFb.text = "FACEBOOK RECEIVE 50";
            iconFbCrystal.SetActive(true);
        }
        else
        {
            txtFb.text = "SHARE ON FACEBOOK";
            iconFbCrystal.SetActive(false);
        }
        if (Constants.GetShareTwitter() == 0)
        {
            txtTwitter.text = "TWITTER RECEIVE 50";
            iconTwitterCrystal.SetActive(true);
        }
        else
        {
            txtTwitter.text = "SHARE ON TWITTER";
            iconTwitterCrystal.SetActive(false);
        }
    }
}
