/*
 * Covers the shop's items, gold, offers and VIP, through clicks and through direct calls on
 * PopupOfferController, InAppPurchaseController and the VIP manager. A store purchase is not paid
 * in a run unless UnityPurchasing.LetNextPurchaseThrough is called before it. Tests seed saves
 * with Save, relaunch with Restart, and read Constants, PlayerPrefs and the offer controller's
 * state, as well as the Screen and Open dumps. Offer countdowns work in seconds of the day, so
 * tests shift stored start times back to make an offer expire without waiting.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The shop, the store's packs and offers, and VIP: unpaid in a run, let through only here.</summary>
    public class ShopTests : GameTest
    {
        [Fact]
        public void CrystalsBuyItemsTwelveHoursOfDoubleGoldAndGoldWithTheDiscount()
        {
            Save("{ \"TotalCrystal\": 100 }");
            Player.Start();
            // itemShop opens the shop, where the following item and gold clicks take effect.
            Click("itemShop");

            Click("itemRocket");
            Assert.Equal(6, Constants.GetRocket());
            Click("itemX2Gold");
            Assert.True(Constants.isX2Coin);
            // Twelve hours in seconds: 12 * 3600 = 43200.
            Assert.Equal(12 * 3600f, (float)ProfileManager.settingProfile.TimeX2Coin);
            Constants.isReduce10Percent = true;
            // With the discount forced on, SetCost reprices the labels, so buyGold1 is expected to
            // read 36.
            UIListItem.instance.SetCost();
            Assert.Contains("buyGold1: 36", Player.Screen());
            Click("gold1");
            Assert.Equal(5000, Constants.GetGold());
            // The 100 crystals, less the rocket, the double gold and the discounted gold, leave
            // 19.
            Assert.Equal(19, Constants.GetCrystal());
            // The discount is used up by the one purchase.
            Assert.False(Constants.isReduce10Percent);
            Click("gold2");
            // gold2 costs more than the 19 crystals left, so the not-enough popup opens and gold
            // stays at 5000.
            Assert.Contains(" popupNotEnough ", Open());
            Assert.Equal(5000, Constants.GetGold());
        }

        [Fact]
        public void DoubleGoldKeepsItsTimeAcrossARestartUntilItRunsOut()
        {
            Save("{ \"TotalCrystal\": 100 }");
            Player.Start();
            Click("itemShop");
            Click("itemX2Gold");
            // A new launch starts without the statics of the last.
            Constants.isX2Coin = false;
            // Only the saved time can turn double gold back on after the relaunch.
            Restart();
            Assert.True(Constants.isX2Coin);

            // 3600 s of double gold saved two hours ago: 7200 s have passed, more than the 3600 s,
            // so it has run out. The save time is stored as DateTime ticks in a string.
            Save("{ \"timeX2Coin\": 3600, \"TimeSaveX2Coin\": \"" + DateTime.Now.AddHours(-2).Ticks + "\" }");
            Player.Start();
            Assert.False(Constants.isX2Coin);
        }

        [Fact]
        public void ShopTabsOpenAndCloseAndShowVipAndRemovedAds()
        {
            Save("{ \"VipGalaxy\": 1, \"isRemoveAds\": 1 }");
            Player.Start();
            Click("itemShop");
            // A VIP save shows the black VIP background, and removed ads hide the remove-ads
            // banner.
            Assert.Contains(" bgBlackVip ", Open());
            Assert.DoesNotContain(" removeAdsBanner ", Open());

            // The path picks the button under UIItemControl by name.
            Click("UIItemControl/itemBtn");
            Assert.Contains(" listItem ", Open());
            Click("ClosePopup1");
            Assert.DoesNotContain(" listItem ", Open());
            Click("UIItemControl/goldBtn");
            // The animator state names are compared as the animator spells them.
            Assert.Equal("ListItemShopMove", UIItemControl.instance.animListGold.state);
            Click("ClosePopup2");
            Assert.Equal("ListItemShopIdie", UIItemControl.instance.animListGold.state);
        }

        [Fact]
        public void InARunEveryPurchaseIsUnpaidAndTheWaitingOverlayCloses()
        {
            Player.Start();
            Click("itemShop");

            foreach (string pack in new[] { "RemoveAdsClick", "offer1", "offer2", "offer3", "offer6", "energy1", "crystal1", "UIItemControl/vipBtn" })
                Click(pack);
            InAppPurchaseController.instance.BuyPlane();

            Assert.Equal(0, Constants.GetGold());
            Assert.Equal(0, Constants.GetCrystal());
            // Energy stays at its starting 50 and nothing else is granted.
            Assert.Equal(50, Constants.GetEnergy());
            Assert.Equal(0, Constants.GetX2Gold());
            Assert.Equal(0, Constants.GetVip());
            Assert.False(ParaSocial.isRemoveAds);
            // The waiting overlay shown for a purchase has to close again after the failed
            // purchase.
            Assert.False(NWaiting.Instance.waiting.activeSelf);
        }

        [Fact]
        public void ALetThroughPurchaseGrantsWhatTheOfferSays()
        {
            Player.Start();
            PopupOfferController offers = PopupOfferController.instance;

            UnityPurchasing.LetNextPurchaseThrough();
            Click("offer3");
            // offer3 unlocks planes 3, 4, 7, 8 and 9 and marks offer index 2 as bought.
            foreach (int plane in new[] { 3, 4, 7, 8, 9 }) Assert.Equal(1, Constants.GetLockPlane(plane));
            Assert.Equal(1, offers.GetOfferPurchased(2));

            UnityPurchasing.LetNextPurchaseThrough();
            // Picks the package straight from the levelOffer table, with no click.
            offers.levelOfferPackage = offers.levelOffer[6];
            offers.BuyPackage();
            Assert.Equal(10000, Constants.GetGold());

            UnityPurchasing.LetNextPurchaseThrough();
            // The first daily offer is bought with its own sku.
            InAppPurchaseController.instance.dailyOffer[0].BuyPackageId(InAppPurchaseController.instance.dailyOffer[0].sku);
            Assert.Equal(23, Constants.GetRocket());

            UnityPurchasing.LetNextPurchaseThrough();
            Click("crystal1");
            Assert.Equal(20, Constants.GetCrystal());
        }

        [Fact]
        public void ALevelOfferShowsItsPriceAndCountdownExpiresAndIsNotOfferedAgainOnceBought()
        {
            Player.Start();
            // The GamePlay scene is loaded directly, since the level offer is shown there.
            SceneManager.LoadScene("GamePlay");
            Player.Run(0.1f);
            PopupOfferController offers = PopupOfferController.instance;

            Constants.currentLevel.Value = 4;
            offers.ShowOffer();
            Player.Run(1f);
            Assert.Contains(" panelLeveOfferFull ", Open());
            Assert.Contains("txtPriceSmal: $0.99", Player.Screen());
            // A countdown starting at three hours reads 02:59:5x after one second.
            Assert.Contains("txtTimeSmall: 02:59:5", Player.Screen());

            // A level that adds no offer leaves the running one as it was, an hour in.
            int started = offers.GetOfferTimeNow(0) - 3600;
            offers.SetOfferTimeNow(0, started);
            Constants.currentLevel.Value = 5;
            offers.ShowOffer();
            Assert.Equal(started, offers.GetOfferTimeNow(0));

            Constants.currentLevel.Value = 18;
            offers.ShowOffer();
            UnityPurchasing.LetNextPurchaseThrough();
            Click("btnBuyFull");
            Assert.Equal(1, offers.GetOfferPurchased(2));
            offers.CheckShowOffer(18);
            // Once bought, the check for level 18 no longer puts 15 in listIndex.
            Assert.DoesNotContain(15, offers.listIndex);

            SceneManager.LoadScene("Menu");
            Player.Run(0.1f);
            // Moving the start three more hours back runs the three-hour countdown out, so the
            // button finds the offer expired, state 2.
            offers.SetOfferTimeNow(0, offers.GetOfferTimeNow(0) - 3 * 3600);
            Click("btnLevelOffer");
            Assert.Equal(2, offers.GetOfferActived(0));
        }

        [Fact]
        public void TheShopsOfferCountdownExpiresTheOfferWhoseTimeRanOut()
        {
            Player.Start();
            PopupOfferController offers = PopupOfferController.instance;
            // Seconds since midnight, the unit the offer times use.
            int now = (int)DateTime.Now.TimeOfDay.TotalSeconds;
            foreach (int offer in new[] { 0, 6 })
            {
                offers.SetOfferActived(offer, 1);
                offers.SetOfferTimeNow(offer, now);
                // Offer 0 lasts three hours, offer 6 only two seconds.
                offers.SetOfferTimeActived(offer, offer == 0 ? 3 * 3600 : 2);
                offers.SetOfferDayActived(offer, DateTime.Now.Day);
            }

            Click("itemShop");
            // Starting offer 6 ten seconds back makes it expire during the three seconds run next,
            // while offer 0 stays active at 1.
            offers.SetOfferTimeNow(6, now - 10);
            Player.Run(3f);
            Assert.Equal(2, offers.GetOfferActived(6));
            Assert.Equal(1, offers.GetOfferActived(0));
        }

        [Fact]
        public void ThePhoenixOfferIsPaidWithGold()
        {
            Save("{ \"TotalCoin\": 350000 }");
            Player.Start();
            PopupOfferController offers = PopupOfferController.instance;

            offers.levelOfferPackage = offers.levelOffer[3];
            offers.BuyPackage();
            // 350000 - 300000 = 50000 gold left, and plane 10 is unlocked.
            Assert.Equal(50000, Constants.GetGold());
            Assert.Equal(1, Constants.GetLockPlane(10));
            offers.BuyPackage();
            // The 50000 left is not enough for a second purchase.
            Assert.Contains("txtDialog: NOT ENOUGH GOLD!", Player.Screen());
        }

        [Fact]
        public void ASubscriberClaimsCrystalsAndGoldOnceADay()
        {
            Player.Start();
            // The VIP main panel is open right after startup.
            Assert.Contains(" mainPanel ", Open());
            Click("BuyVIP");
            Assert.Contains(" buttonBuy ", Open());
            Click("timer/button");
            // A claim before buying VIP grants nothing.
            Assert.Equal(0, Constants.GetCrystal());

            // Bought in the shop, the VIP popup turns to its claim button at once.
            UnityPurchasing.LetNextPurchaseThrough();
            Click("itemShop");
            Click("UIItemControl/vipBtn");
            Assert.Contains(" buttonGet ", Open());
            Assert.Equal(1, Constants.GetLockPlane(10));
            Click("NSubscriptManager/timer/button");
            // One claim grants 300 crystals and 5000 gold and schedules the ready notification.
            Assert.Equal(300, Constants.GetCrystal());
            Assert.Equal(5000, Constants.GetGold());
            Assert.Contains("Your Subscript Items Are Ready!", Assets.SimpleAndroidNotifications.NotificationManager.Scheduled[^1].Message);
            int midnight = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalMinutes;
            // The next claim opens at midnight; the range allows two minutes before and one after
            // the minutes left until then.
            Assert.InRange(NSubscriptManagerTimerMinutes(), midnight - 2, midnight + 1);

            Restart();
            Player.Do("click NSubscriptManager/timer/button", TextWriter.Null);
            // After the relaunch a second claim on the same day grants nothing: crystals stay at
            // 300.
            Assert.Equal(300, Constants.GetCrystal());
        }

        static int NSubscriptManagerTimerMinutes()
        {
            // TimerVip holds a DateTime.ToBinary value as a string, and "0" when the key is
            // missing.
            long end = Convert.ToInt64(PlayerPrefs.GetString("TimerVip", "0"));
            return (int)(DateTime.FromBinary(end) - DateTime.Now).TotalMinutes;
        }
    }
}
