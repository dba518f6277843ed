/*
 * Shows one message popup at a time. ShowPopup stores the title, message and type, and the OK
 * button acts on that type: a RATE_US popup sets the Rated pref to 1 and opens the app's store
 * page before hiding. The close button only hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The menu's message popup; the rate-us kind opens the store from its button.</summary>
public class PopupManager : MonoBehaviour
{
    public static PopupManager instance;

    public GameObject popup;
    public Text txtTitle;
    public Text txtMessage;
    public Button btnOk;
    public Button btnClose;
    public bool isHideUpgradeItem;
    TYPE_POPUP type;

    void Awake()
    {
        instance = this;
        btnOk.onClick.AddListener(OkClick);
        btnClose.onClick.AddListener(() => popup.SetActive(false));
    }

    public void ShowPopup(string title, string message, TYPE_POPUP type)
    {
        this.type = type;
        txtTitle.text = title;
        txtMessage.text = message;
        popup.SetActive(true);
    }

    void OkClick()
    {
        if (type == TYPE_POPUP.RATE_US)
        {
            PlayerPrefs.SetInt("Rated", 1);
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
        popup.SetActive(false);
    }
}
