/*
 * Keeps popup ad data per numeric id, asks the ImageLoader for every ad image, and counts an id as
 * loaded once its FullPopupData says so, while LoadImageDone files each arriving sprite into every
 * entry that lists that bundle. Init has to run before LoadAds or TryLoadAd, because it sets the
 * loader and subscribes to its events. ShowAd hands the data to itemAds together with this
 * controller and records idAdShowing. OnShowAds, ClickAds and CloseAds all look up
 * dictPopupData[idAdShowing], so they depend on a popup having been shown through ShowAd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALLATRO.Sdk.Services.Ads
{
    public class FullPopupController : MonoBehaviour
    {
        public AdManager adsManager;
        public FullPopupItem itemAds;
        
        private ImageLoader imageLoader;
        private Sprite coinSprite;

        private int viewTime;
        private bool isAdShowing;
        /// <summary>
        /// Key of the popup last passed to ShowAd; it is not cleared on hide, so later callbacks
        /// still resolve against it.
        /// </summary>
        private int idAdShowing;
    
        private Dictionary<int, FullPopupData> dictPopupData = new Dictionary<int, FullPopupData>();
        private List<string> listAdGameNameShowing = new List<string>();
        /// <summary>
        /// Bundle ids already logged as impressions; nothing here clears it, so each bundle is
        /// logged at most once for the life of this controller.
        /// </summary>
        private List<string> listGetIdShowed = new List<string>();

        public void Init(ImageLoader imageLoader, Sprite coinSprite)
        {
            this.imageLoader = imageLoader;
            this.coinSprite = coinSprite;
            imageLoader.onImageLoaded += LoadImageDone;
            imageLoader.onImageFailedToLoad += LoadImageFail;
        }
    
        public bool IsAdShowing()
        {
            return isAdShowing;
        }

        /// <summary>
        /// An id whose ads are already loaded is left untouched. An unloaded one is replaced with
        /// fresh data, dropping any sprites it had gathered, and then every image is requested
        /// again.
        /// </summary>
        public void LoadAds(int id, string groupId, List<PopupData> adData)
        {
            if (dictPopupData.ContainsKey(id))
            {
                if (dictPopupData[id].IsAdLoaded())
                {
                    return;
                }
                dictPopupData[id] = new FullPopupData(id, groupId, adData);
            }
            else
            {
                dictPopupData.Add(id, new FullPopupData(id, groupId, adData));
            }
        
            // Results come back asynchronously through LoadImageDone or LoadImageFail, not from
            // this call.
            for (var i = 0; i < adData.Count; i++)
            {
                imageLoader.GetImage(adData[i].BundleId, adData[i].ImgUrl, AdEnums.ImageType.POPUP);
            }
        }

        public bool IsAdLoaded(int id)
        {
            if (dictPopupData.ContainsKey(id) && dictPopupData[id].IsAdLoaded())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-requests only the images still missing from DictSprite; an unknown id does nothing.
        /// </summary>
        public void TryLoadAd(int id)
        {
            if (dictPopupData.ContainsKey(id))
            {
                for (var i = 0; i < dictPopupData[id].ListAdData.Count; i++)
                {

                    var adItem = dictPopupData[id].ListAdData[i];
                    if (dictPopupData[id].DictSprite.ContainsKey(adItem.BundleId))
                    {
                        continue;
                    }
                    imageLoader.GetImage(adItem.BundleId, adItem.ImgUrl, AdEnums.ImageType.POPUP);
                }
            }
        }
        /// <summary>
        /// Does nothing unless the id is loaded and no popup is already up. If anything throws,
        /// listeners get onClosed and the popup is hidden again.
        /// </summary>
        public void ShowAd(int id)
        {
            try
            {
                if (dictPopupData.ContainsKey(id) == false || dictPopupData[id].IsAdLoaded() == false)
                {
                    return;
                }
            
                if (isAdShowing)
                {
                    return;
                }

                // onOpening fires before SetItem, so if SetItem throws the catch pairs it with
                // onClosed.
                adsManager.onOpening?.Invoke();

                listAdGameNameShowing = new List<string>(dictPopupData[id].DictSprite.Keys);

                idAdShowing = id;
                isAdShowing = true;

                viewTime = 0;
            
                // Passing this lets the item call OnShowAds, ClickAds and CloseAds back.
                itemAds.SetItem(dictPopupData[id].ListAdData, dictPopupData[id].DictSprite, coinSprite, this, Screen.width, Screen.height);
                itemAds.gameObject.SetActive(true);
                
            }
            catch (Exception)
            {
                adsManager.onClosed?.Invoke();
                if (isAdShowing)
                {
                    isAdShowing = false;
                    itemAds.gameObject.SetActive(false);
                }
            }
        }

        public void OnShowAds(string bundleId)
        {
            if (!listGetIdShowed.Contains(bundleId))
            {
                listGetIdShowed.Add(bundleId);
                var ad = dictPopupData[idAdShowing].GetPopupDataByBundleId(bundleId);
                AdHelper.AddToListAdImpressions(ad.BundleId, ad.ImgUrl);
                AdHelper.SendLogShowAd(ad.GetId, null);
            }
        }

        /// <summary>
        /// The first click on a bundle pays ad.Reward and records the bundle; later clicks report a
        /// reward of 0. The popup is reset before the game or store is opened.
        /// </summary>
        public void ClickAds(string bundleId)
        {
            var ad = dictPopupData[idAdShowing].GetPopupDataByBundleId(bundleId);


            if (AdHelper.IsReceivedReward(ad.BundleId) == false)
            {
                adsManager.onLeavingApplication?.Invoke();
                adsManager.onGetReward?.Invoke(ad.Reward);
                AdHelper.SendLogClickAd(ad.GetId, 1);
                AdHelper.AddNewBundleReceivedReward(ad.BundleId);
            }
            else
            {
                adsManager.onLeavingApplication?.Invoke();
                adsManager.onGetReward?.Invoke(0);
                AdHelper.SendLogClickAd(ad.GetId, 0);
            }
            
            ResetAds();
            AdHelper.OpenGame(ad.BundleId, ad.StoreUrl);
        }

        public void CloseAds()
        {
            var popupData = dictPopupData[idAdShowing];
            adsManager.onClosed?.Invoke();
            AdHelper.SendLogCloseAd(popupData.GroupId);
            ResetAds();
        }

        private void ResetAds()
        {
            isAdShowing = false;
            itemAds.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reports the same generic message whatever bundle failed.
        /// </summary>
        void LoadImageFail(string bundleId)
        {
            adsManager.onFailedToLoad?.Invoke("Cannot load image");
        }

        /// <summary>
        /// One bundle can appear under several ids, so the sprite is stored in each matching entry,
        /// replacing any earlier sprite.
        /// </summary>
        void LoadImageDone(string bundleId, Sprite sprite)
        {
            foreach (var popupData in dictPopupData)
            {
                if (popupData.Value.GetPopupDataByBundleId(bundleId) != null)
                {
                    if (popupData.Value.DictSprite.ContainsKey(bundleId))
                    {
                        popupData.Value.DictSprite[bundleId] = sprite;
                    }
                    else
                    {
                        popupData.Value.DictSprite.Add(bundleId, sprite);
                    }
                }
            }
        }
    }
}
