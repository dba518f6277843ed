using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// Helpers for the in-house promo ads: the bookkeeping kept in PlayerPrefs (impressions, the
    /// bundles whose reward was given), the ad logs, opening a store page, and the device facts the
    /// server is asked with.
    /// </summary>
    public static class AdHelper
    {
        const string AD_IMPRESSIONS = "ALLATRO.Sdk.Services.Ads.AdImpressions";
        const string RECEIVED_REWARD_BUNDLES = "ALLATRO.Sdk.Services.Ads.ReceivedRewardBundles";

        public const int OS_OTHER = 0;
        public const int OS_ANDROID = 1;
        public const int OS_IOS = 2;

        /// <summary>Counts how many times each image of a game was shown.</summary>
        public static void AddToListAdImpressions(string bundleId, string imgUrl)
        {
            Dictionary<string, int> impressions = Read<Dictionary<string, int>>(AD_IMPRESSIONS);
            string key = bundleId + "|" + imgUrl;
            int count;
            impressions.TryGetValue(key, out count);
            impressions[key] = count + 1;
            PlayerPrefs.SetString(AD_IMPRESSIONS, JsonConvert.SerializeObject(impressions));
        }

        public static bool IsReceivedReward(string bundleId)
        {
            return Read<List<string>>(RECEIVED_REWARD_BUNDLES).Contains(bundleId);
        }

        /// <summary>Records that the game's reward was given, so it is given only once.</summary>
        public static void AddNewBundleReceivedReward(string bundleId)
        {
            List<string> bundles = Read<List<string>>(RECEIVED_REWARD_BUNDLES);
            if (!bundles.Contains(bundleId))
            {
                bundles.Add(bundleId);
                PlayerPrefs.SetString(RECEIVED_REWARD_BUNDLES, JsonConvert.SerializeObject(bundles));
            }
        }

        public static void SendLogShowAd(string adGetId, string groupId)
        {
            Debug.Log("AdHelper: ad shown" + Describe(adGetId, groupId));
        }

        public static void SendLogClickAd(string adGetId, int rewarded)
        {
            Debug.Log("AdHelper: ad clicked" + Describe(adGetId, null) + " rewarded=" + rewarded);
        }

        public static void SendLogCloseAd(string groupId)
        {
            Debug.Log("AdHelper: ad closed" + Describe(null, groupId));
        }

        /// <summary>Opens the game's store page (the one the server sent, else its Play Store page).</summary>
        public static void OpenGame(string bundleId, string storeUrl)
        {
            string url = string.IsNullOrEmpty(storeUrl) ? "https://play.google.com/store/apps/details?id=" + bundleId : storeUrl;
            Application.OpenURL(url);
        }

        /// <summary>Asks the device's package manager, as the menu does, whether the game is installed.</summary>
        public static bool CheckInstall(string bundleId)
        {
            return MenuEventListener.checkPackageAppIsPresent(bundleId);
        }

        /// <summary>The reward label of a game button: "+1,000".</summary>
        public static string CreateMoneyText(int amount)
        {
            return "+" + amount.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>1 for portrait, 2 for landscape.</summary>
        public static int GetOrientation()
        {
            return Screen.height >= Screen.width ? 1 : 2;
        }

        /// <summary>
        /// 1 for a wide screen (16:9, laid out on a 720 reference height in landscape), 2 for a
        /// squarer one (4:3, on a 960 reference height).
        /// </summary>
        public static int GetScreenRatio()
        {
            float longSide = Math.Max(Screen.width, Screen.height);
            float shortSide = Math.Min(Screen.width, Screen.height);
            if (shortSide <= 0 || longSide / shortSide >= 1.5f)
            {
                return 1;
            }
            return 2;
        }

        public static int GetOS()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return OS_ANDROID;
                case RuntimePlatform.IPhonePlayer:
                    return OS_IOS;
                default:
                    return OS_OTHER;
            }
        }

        private static string Describe(string adGetId, string groupId)
        {
            string text = "";
            if (adGetId != null)
            {
                text += " id=" + adGetId;
            }
            if (groupId != null)
            {
                text += " group=" + groupId;
            }
            return text;
        }

        private static T Read<T>(string key) where T : new()
        {
            string json = PlayerPrefs.GetString(key, string.Empty);
            if (string.IsNullOrEmpty(json))
            {
                return new T();
            }
            try
            {
                T value = JsonConvert.DeserializeObject<T>(json);
                return value == null ? new T() : value;
            }
            catch (JsonException)
            {
                return new T();
            }
        }
    }
}
