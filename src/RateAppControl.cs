/*
 * Hooks up the rate and later buttons and, on GamePlay scenes before the player has rated, shows
 * the rating popup on every third load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using ALLATRO.Sdk.Services.Ads;

public class RateAppControl : MonoBehaviour
{
    public static RateAppControl instance;

    public GameObject popup;

    public Button btnRate;
    public Button btnLater;

    void Awake()
    {
        instance = this;

        btnRate.onClick.AddListener(() => Rate());
        btnLater.onClick.AddListener(() => Later());

        if ((SceneManager.GetActiveScene().name == "GamePlay") && (PlayerPrefs.GetInt("Rated", 0) == 0))
        {
            // countRateGame is a shared static that grows once per GamePlay Awake; at 3 it shows
            // the popup and resets, so the popup appears on the 3rd, 6th and later loads.
            Constants.countRateGame++;
            if (Constants.countRateGame == 3)
            {
                popup.SetActive(true);

                Constants.countRateGame = 0;
            }
        }
    }

    void Rate()
    {
        popup.SetActive(false);

        // Hides the prompt and hands off to PopupManager's RATE_US popup.
        PopupManager.instance.ShowPopup("Please Rate Us", "Do You Love Our Game?", TYPE_POPUP.RATE_US);
    }

    void Later()
    {
        popup.SetActive(false);
    }
}
