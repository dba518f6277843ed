/*
 * When this canvas is enabled, it refreshes menu widgets whose singletons exist and decides
 * whether to show the home banner ad; disabling it hides that banner.
 */
using UnityEngine;
using ALLATRO.Sdk.Services.Ads;

public class ShowCanvas : MonoBehaviour
{
    public bool disableBanner = false;

    private void OnEnable()
    {
        if (UIListItem.instance != null)
        {
            UIListItem.instance.reduce10Percent.SetActive(false);
        }

        if (MenuEventListener.instance != null)
        {
            MenuEventListener.instance.CheckItemContent();
        }

        if (IndexPlane.instance != null)
        {
            IndexPlane.instance.SetInfoIndex();
        }

        // The banner shows only if disableBanner is off, the other-games list is empty and at
        // least two levels are completed; otherwise it is hidden.
        if (!disableBanner && FIRhelper.Instance.listOtherGame.Count <=0 && Constants.GetLevelCompleted() >= 2)
        {
            AdManager.Instance.ShowBanner(AdBanner.HOME);
        }
        else
        {
            AdManager.Instance.HideBanner(AdBanner.HOME);
        }   
    }

    private void OnDisable()
    {
        AdManager.Instance.HideBanner(AdBanner.HOME);
    }
}
