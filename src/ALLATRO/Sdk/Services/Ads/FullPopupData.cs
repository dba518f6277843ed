using System.Collections.Generic;
using UnityEngine;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// One popup placement: its group, its games and the sprites loaded so far, by bundle id.
    /// </summary>
    public class FullPopupData
    {
        public string GroupId { get; private set; }
        public List<PopupData> ListAdData { get; private set; }
        public Dictionary<string, Sprite> DictSprite { get; private set; }

        public FullPopupData(int id, string groupId, List<PopupData> adData)
        {
            GroupId = groupId;
            ListAdData = adData ?? new List<PopupData>();
            DictSprite = new Dictionary<string, Sprite>();
        }

        /// <summary>Ready once one game's image has arrived; games still without one are left out of the show.</summary>
        public bool IsAdLoaded()
        {
            return ListAdData.Count > 0 && DictSprite.Count > 0;
        }

        public PopupData GetPopupDataByBundleId(string bundleId)
        {
            return ListAdData.Find(ad => ad.BundleId == bundleId);
        }
    }
}
