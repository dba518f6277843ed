/*
 * Drives rewarded videos, interstitials, banners and the more-games panel by clicking named
 * buttons, then checks the saved currencies, the printed output and the open panels. Each test
 * gets a fresh data folder and reset statics from GameTest, and writes any save it needs before
 * Player.Start. Watch follows each click with enough run time for a shown video to close and pay.
 * The more-games test starts a local GameServer and changes the SDK's address only for its own
 * duration.
 */
using System;
using System.IO;
using ALLATRO.Sdk.Services.Ads;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Rewarded videos, interstitials, banners and the more-games panel through the ad stand-ins.</summary>
    public class AdsTests : GameTest
    {
        /// <summary>A click, then the time a shown ad takes to close and pay.</summary>
        static void Watch(string name) { Click(name); Player.Run(0.2f); }

        [Fact]
        public void EachVideoButtonGrantsItsReward()
        {
            Save("{ \"lockPlane2\": 1, \"TotalCrystal\": 0 }");
            Player.Start();

            Watch("energyBtn");
            Watch("RecommendControl/btnVideo");
            Assert.Equal(55, Constants.GetEnergy());
            Watch("itemShop");
            Watch("UIItemControl/freeBtn");
            // Crystals start at 0 in the save. The shop's free item brings them to 2 and the
            // crystal video brings them to 7, so that video pays 5.
            Assert.Equal(2, Constants.GetCrystal());
            Watch("goldVideo");
            Assert.Equal(400, Constants.GetGold());
            Watch("crystalVideo");
            Assert.Equal(7, Constants.GetCrystal());

            // Escape closes the shop so the menu's upgrade button can be reached. Two btnUpgrade
            // clicks and the video click together must leave plane 0 at level 3.
            Player.Do("key Escape", TextWriter.Null);
            Watch("upgrade");
            Watch("LastUpgradeCanvas/btnUpgrade");
            Watch("LastUpgradeCanvas/btnUpgrade");
            Watch("LastUpgradeCanvas/btnVideo");
            Assert.Equal(3, Constants.GetLevelPlane(0));
        }

        [Fact]
        public void TheRewardOfAVideoFollowsTheTabItWasWatchedFor()
        {
            Player.Start();

            // Both videos are requested before either pays. The expected 100 gold and 1 crystal
            // show that each reward follows the tab set when its video was asked for, not the tab
            // current when it closes.
            Constants.TypeTabTop = RewardedAdsType.GOLD;
            AdManager.Instance.showCircleReward();
            Constants.TypeTabTop = RewardedAdsType.CRYSTAL;
            AdManager.Instance.showCircleReward();
            Player.Run(0.5f);

            Assert.Equal(100, Constants.GetGold());
            Assert.Equal(1, Constants.GetCrystal());
        }

        [Fact]
        public void TwoUnityVideosAtOnceLeaveTheGameRunning()
        {
            Player.Start();
            // The second request comes while the first video is still open. Time.timeScale must
            // still end up back at 1 rather than left paused.
            AdManagerUnity.Instance.ShowAdReward();
            AdManagerUnity.Instance.ShowAdReward();
            Player.Run(0.1f);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void TheDailyCapsStopTheVideos()
        {
            // With WatchEnergy saved at 5, the energy video's button shows the grey overlay. Five
            // gold videos at 400 each give 2000, and the sixth pays nothing and shows the run-out
            // dialog.
            Save("{ \"WatchEnergy\": 5 }");
            Player.Start();

            Watch("energyBtn");
            Assert.Contains(" greyOvelay ", Open());
            Player.Do("key Escape", TextWriter.Null);
            Watch("itemShop");
            for (int i = 0; i < 5; i++) Watch("goldVideo");
            Assert.Equal(2000, Constants.GetGold());
            Watch("goldVideo");
            Assert.Equal(2000, Constants.GetGold());
            Assert.Contains("txtDialog: Free\nYou have run out of times watch video", Player.Screen());
        }

        [Fact]
        public void LeavingAGameFromTheConfiguredLevelShowsAnInterstitialUntilAdsAreRemoved()
        {
            // Three completions open level 4 (levels[3]). Leaving it through pause, quit and yes
            // prints a line containing showing when an interstitial plays.
            Save("{ \"LevelComplete\": 3 }");
            Player.Start();
            Watch("fight");
            Watch("levels[3]");
            Player.Run(1f);

            Watch("btnPause");
            Watch("quit");
            Assert.Contains("showing", Printed(() => Watch("yes")));

            // ResetCountAds puts the ad count back, so the second leave differs from the first
            // only in the remove-ads flag.
            DataSocial.instance.SetIsRemoveAds(1);
            NAdManager.Instance.ResetCountAds();
            Watch("fight");
            Watch("levels[3]");
            Player.Run(1f);
            Watch("btnPause");
            Watch("quit");
            Assert.DoesNotContain("showing", Printed(() => Watch("yes")));
        }

        [Fact]
        public void TheMenuBannerShowsFromLevelTwoAndHidesInTheShop()
        {
            Save("{ \"LevelComplete\": 1 }");
            Player.Start();
            Assert.Equal(0, AdManager.Instance.GetBannerHeight());

            Save("{ \"LevelComplete\": 2 }");
            Player.Start();
            Assert.True(AdManager.Instance.GetBannerHeight() > 0);
            Assert.Equal(Screen.width, AdManager.Instance.GetBannerWidth());
            Watch("itemShop");
            Assert.Equal(0, AdManager.Instance.GetBannerHeight());
        }

        [Fact]
        public void MoreGamesListsTheServersGamesAndPaysEachRewardOnce()
        {
            // Port 0 lets the server take a free port. The HOSTS entry then pairs
            // sdk-server.example with the loopback address and server.Port.
            using (var server = new GameServer.Server(0))
            {
                Environment.SetEnvironmentVariable("HOSTS", "sdk-server.example=127.0.0.1:" + server.Port);
                // The SDK is not set up when the menu asks for the list first, so that request is not made.
                ALLATRO.Sdk.Services.Manager.SdkManager.Instance.BaseUrl = null;
                try
                {
                    Player.Start();
                    ALLATRO.Sdk.Services.Manager.SdkManager.Instance.BaseUrl = ALLATRO.Sdk.Services.Manager.SdkManager.DEFAULT_BASE_URL;
                    // The base URL is set back after start so the list can be fetched. The loop
                    // polls at most 100 times, each with a short sleep for the server and a
                    // 0.1-second run, until ShowMoreGames reports true.
                    for (int wait = 0; wait < 100 && ALLATRO.Sdk.Services.Manager.SdkManager.Instance.MoreGamesManager.ShowMoreGames() == false; wait++)
                    {
                        System.Threading.Thread.Sleep(20);
                        Player.Run(0.1f);
                    }
                    Assert.Contains(" panelAd ", Open());
                    Assert.Contains("txtName: Space Race", Player.Screen());
                    Assert.Contains("textButton: +500", Player.Screen());

                    // The first play pays 500 gold. Reopening the panel and playing the same entry
                    // leaves gold at 500, so each reward is paid once.
                    Watch("listAdItem[0]/btPlay");
                    Assert.Equal(500, Constants.GetGold());
                    Watch("btnMoreGame");
                    Watch("listAdItem[0]/btPlay");
                    Assert.Equal(500, Constants.GetGold());
                    Watch("btnMoreGame");
                    // Escape closes the more-games panel without opening the quit panel, and the
                    // button still opens it again afterwards.
                    Player.Do("key Escape", TextWriter.Null);
                    Player.Run(0.5f);
                    Assert.DoesNotContain(" panelAd ", Open());
                    Assert.DoesNotContain(" quitPanel ", Open());
                    Watch("btnMoreGame");
                    Assert.Contains(" panelAd ", Open());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("HOSTS", null);
                    ALLATRO.Sdk.Services.Manager.SdkManager.Instance.BaseUrl = ALLATRO.Sdk.Services.Manager.SdkManager.DEFAULT_BASE_URL;
                }
            }
        }
    }
}
