/*
 * Drives one row of the more-games list. SetItem stores the ad's ids and reward, requests its
 * images straight into the row's Image components, and fills in the texts. SetButton recomputes
 * the button label on each show. OpenGame reports the click back to the MoreGameManager, passing
 * this row's GetId.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ALLATRO.Sdk.Services.Ads
{
    public class MoreGameItem : MonoBehaviour
    {
        public Button btPlay;
        public Text textButton;
        public Image imageBackground;
        public Image imageIcon;
        public Image imageCoin;
        public Text txtName;
        public Text txtDesc;

        private string adGetId;
        private string bundleId;
        private int reward;

        private MoreGameManager moreGameManager;
        private Sprite spriteCoin;

        public void SetItem(MoreGameData ad, Sprite spriteCoin, MoreGameManager g2AdsManager)
        {
            adGetId = ad.GetId;
            moreGameManager = g2AdsManager;
            this.spriteCoin = spriteCoin;

            reward = ad.Reward;
            bundleId = ad.BundleId;

            // The background is optional and is skipped when its URL is empty, but the icon is
            // always requested.
            if (!string.IsNullOrEmpty(ad.BackgroundUrl))
            {
                g2AdsManager.imageLoader.GetImage(ad.BundleId, ad.BackgroundUrl, AdEnums.ImageType.MORE_GAME_BACKGROUND, imageBackground);
            }

            g2AdsManager.imageLoader.GetImage(ad.BundleId, ad.IconUrl, AdEnums.ImageType.MORE_GAME_ICON, imageIcon);

            txtName.text = ad.Name;
            txtDesc.text = ad.Description;
        }

        /// <summary>
        /// The coin and amount appear only while the reward is positive and not yet claimed for
        /// this bundle. Otherwise the label is OPEN or INSTALL, depending on AdHelper.CheckInstall.
        /// </summary>
        public void SetButton()
        {
            if (reward > 0 && !AdHelper.IsReceivedReward(bundleId))
            {
                imageCoin.gameObject.SetActive(true);
                imageCoin.sprite = spriteCoin;
                textButton.text = AdHelper.CreateMoneyText(reward);
                textButton.alignment = TextAnchor.MiddleRight;
            }
            else
            {
                imageCoin.gameObject.SetActive(false);
                textButton.alignment = TextAnchor.MiddleCenter;

                bool installed = AdHelper.CheckInstall(bundleId);
                if (installed)
                {
                    textButton.text = "OPEN";
                }
                else
                {
                    textButton.text = "INSTALL";
                }
            }
        }

        /// <summary>
        /// The manager finds the ad by GetId in its cached list.
        /// </summary>
        public void OpenGame()
        {
            moreGameManager.ClickAd(adGetId);
        }
    }
}
