/*
 * Holds the UI references for both offer layouts, the gameplay banner and the menu panel, which
 * PopupOfferController fills through SocialController.instance.uiLevelOffer. CloseOffer hides
 * whichever layout is in use, then has the controller rebuild its lists from stored state and
 * clears its countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIPopupOfferController : MonoBehaviour
{
    [Header("BANNER GAMEPLAY")]
    public List<ItemLevelOffer> listObjectFull;
    public GameObject panelLeveOfferFull;
    public Text txtTimeSmall;
    public Text txtPriceSmal;
    public Button btnBuySmall;
    public Text txtTimeFull;
    public Text txtPriceFull;
    public Button btnBuyFull;
    public GameObject bgDarkFull;
    public GameObject objTextGold;
    public Text txtPriceGold;

    [Header("BANNER MENU")]
    public List<ItemLevelOffer> listObjectOffer;
    public GameObject panelLeveOffer;
    public GameObject popupOffer;
    public Transform scrollTran;
    public Transform groupTran;
    public Text txtTime;
    public Text txtPrice;
    public Text txtPriceBannerGold;
    public GameObject objTextBannerGold;
    public Button btnBuy;
    public List<Image> iconIndex;
    public Color colorSelect;
    public Color colorUnselect;
    public GameObject bgSmall;
    public GameObject bgFull;
    GameObject other;

    /// <summary>
    /// In the menu layout this resets the selection to the first entry, so later reads of
    /// indexSelected start at position 0.
    /// </summary>
    public void CheckShowBtnOffer()
    {
        if (MenuEventListener.instance != null) //check man hinh nho
        {
            int valueCheck = 0;
            for (int i = 0; i < 22; i++)
            {
                if (PopupOfferController.instance.GetOfferActived(i) == 1)
                {
                    valueCheck++;
                    break;
                }
            }
            PopupOfferController.instance.indexSelected = 0;
        }
    }

    public void CloseOffer()
    {
        if (MenuEventListener.instance != null)
        {//man nho               
            // Moves every listed offer item from the scroll view back to groupTran and hides it,
            // undoing SetInfoPackOffer.
            for (int i = 0; i < PopupOfferController.instance.listIndex.Count; i++)
            {
                int indexOffer = PopupOfferController.instance.listIndex[i];
                other = SocialController.instance.uiLevelOffer.listObjectOffer[indexOffer].gameObject;
                other.transform.SetParent(SocialController.instance.uiLevelOffer.groupTran);
                other.transform.localScale = Vector3.one;
                other.SetActive(false);
            }
            SocialController.instance.uiLevelOffer.popupOffer.SetActive(false);
            // The panel shrinks over 0.2 seconds and is deactivated only when the tween ends, the
            // reverse of the scale to one used when it opens.
            LeanTween.scale(SocialController.instance.uiLevelOffer.panelLeveOffer, Vector3.zero, 0.2f).setOnComplete(() =>
            {
                SocialController.instance.uiLevelOffer.panelLeveOffer.SetActive(false);
            });
        }

        else
        {   //man to
            // The gameplay banner shows the last offer in listIndex, so that item is the one
            // hidden; listIndex must not be empty here.
            int indexOffer = PopupOfferController.instance.listIndex[PopupOfferController.instance.listIndex.Count - 1];
            other = SocialController.instance.uiLevelOffer.listObjectFull[indexOffer].gameObject;
            other.SetActive(false);
            bgFull.SetActive(false);
            bgSmall.SetActive(false);
            bgDarkFull.SetActive(false);
            LeanTween.scale(SocialController.instance.uiLevelOffer.panelLeveOfferFull, Vector3.zero, 0.2f).setOnComplete(() =>
            {
                SocialController.instance.uiLevelOffer.panelLeveOfferFull.SetActive(false);
            });
        }
        // Closing re-syncs the controller from PlayerPrefs. restTime is set to -1 after
        // CheckTimeOffer, which may have set it, so no countdown runs while the panel is closed.
        PopupOfferController.instance.CheckListIndex();
        PopupOfferController.instance.CheckTimeOffer();
        SocialController.instance.uiLevelOffer.CheckShowBtnOffer();
        PopupOfferController.instance.restTime = -1;
    }

    public void BuyPack()
    {
        PopupOfferController.instance.BuyPackage();
    }
}
