using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// The view of a promo popup: one game's image at a time (the next loaded game on each show),
    /// its reward or OPEN/INSTALL label, and the open and close buttons, which report back to the
    /// controller.
    /// </summary>
    public class FullPopupItem : MonoBehaviour
    {
        public Image imageAd;
        public Image imageCoin;
        public Text textButton;
        public Button btnOpen;
        public Button btnClose;

        private int idxShow;

        public void SetItem(List<PopupData> ads, Dictionary<string, Sprite> sprites, Sprite coinSprite, FullPopupController owner, int screenWidth, int screenHeight)
        {
            // Only games whose image has arrived can be shown.
            List<PopupData> listLoaded = ads.FindAll(a => sprites.ContainsKey(a.BundleId));
            if (listLoaded.Count == 0)
            {
                return;
            }
            if (idxShow >= listLoaded.Count)
            {
                idxShow = 0;
            }
            PopupData ad = listLoaded[idxShow];
            idxShow++;

            Sprite sprite = sprites[ad.BundleId];
            imageAd.sprite = sprite;
            imageAd.rectTransform.sizeDelta = FitInScreen(sprite, screenWidth, screenHeight);

            if (ad.Reward > 0 && !AdHelper.IsReceivedReward(ad.BundleId))
            {
                imageCoin.gameObject.SetActive(true);
                imageCoin.sprite = coinSprite;
                textButton.text = AdHelper.CreateMoneyText(ad.Reward);
                textButton.alignment = TextAnchor.MiddleRight;
            }
            else
            {
                imageCoin.gameObject.SetActive(false);
                textButton.text = AdHelper.CheckInstall(ad.BundleId) ? "OPEN" : "INSTALL";
                textButton.alignment = TextAnchor.MiddleCenter;
            }

            string bundleId = ad.BundleId;
            btnOpen.onClick.RemoveAllListeners();
            btnOpen.onClick.AddListener(() => owner.ClickAds(bundleId));
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener(() => owner.CloseAds());

            owner.OnShowAds(bundleId);
        }

        /// <summary>The image's size scaled to fill as much of the screen as its shape allows.</summary>
        private Vector2 FitInScreen(Sprite sprite, int screenWidth, int screenHeight)
        {
            float width = sprite.texture.width;
            float height = sprite.texture.height;
            if (width <= 0 || height <= 0)
            {
                return new Vector2(screenWidth, screenHeight);
            }
            float scale = System.Math.Min(screenWidth / width, screenHeight / height);
            return new Vector2(width * scale, height * scale);
        }
    }
}
