/*
 * Starts the Menu on a save written for each test and checks planes, upgrades, items, energy,
 * daily cards, back navigation, sound, the spin wheel, timers, rating, tutorials and the daily
 * reminder. Results are read through clicks, PlayerPrefs, the screen text and what the game
 * prints. Some tests change process-wide settings, such as the TZ variable with TimeZoneInfo's
 * cache or the UI culture, and restore them in finally blocks so later tests see the defaults.
 * Restart quits and starts again on the same data folder, which is how tests check what survives a
 * launch.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Assets.SimpleAndroidNotifications;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>What the menu does, played through the Menu scene's buttons on a save written for each.</summary>
    public class MenuFeatureTests : GameTest
    {
        [Fact]
        public void ALockedPlanesCardShowsItsLockCardsAndPricesAndItsDetailShowsTheMaximum()
        {
            Player.Start();
            // nextButton moves to plane 1. It is shown locked with 0 of 10 cards in red and an
            // unlock price of 50 crystals.
            Click("nextButton");

            string screen = Player.Screen();
            Assert.Contains("NamePlane: Red Horn Lv.1", screen);
            Assert.Contains("txtTier: LOCKED", screen);
            Assert.Contains("txtCardRequire: <color=red>0</color>/10", screen);
            Assert.Contains("costPlane: UNLOCK", screen);
            Assert.Contains("unlockgems_fText: 50", screen);
            Assert.Contains(" lockPlane ", Open());

            Click("planeDetail");
            Assert.Contains("indexText[0]: 120(Max: <color=#69EFF1FF>295</color>)", Player.Screen());
        }

        [Fact]
        public void APlaneUnlocksWithCardsOrCrystalsAndSaysWhatIsMissing()
        {
            // Plane 1 has 9 of its 10 cards, so buying with cards fails, and 50 crystals unlock
            // it, leaving 10. Plane 2 has 25 cards but too few crystals, and buying with cards
            // spends 10, leaving 15.
            Save("{ \"TotalCrystal\": 60, \"CardCollectPlane1\": 9, \"CardCollectPlane2\": 25 }");
            Player.Start();

            Click("nextButton");
            Click("buyPlane");
            Assert.Contains("txtDialog: Not enough card to unlock!", Player.Screen());
            Click("unlockgems_f");
            Assert.Equal(1, Constants.GetLockPlane(1));
            Assert.Equal(10, Constants.GetCrystal());
            Assert.Contains("txtCrystal: 10", Player.Screen());

            Click("nextButton");
            Click("unlockgems_f");
            Assert.Contains("txtDialog: Not enough crystal to unlock!", Player.Screen());
            Click("buyPlane");
            Assert.Equal(1, Constants.GetLockPlane(2));
            Assert.Equal(15, Constants.GetCardCollectPlane(2));
        }

        [Fact]
        public void ThePopupsThatNothingOpensGiveNoPlane()
        {
            Save("{ \"TotalCoin\": 3000, \"TotalCrystal\": 500 }");
            Player.Start();

            // Six nextButton clicks reach plane 6. None of the three popup buttons is active, the
            // plane stays locked and the gold is unchanged.
            Click("nextButton", 6);
            foreach (string button in new[] { "YesBuy", "YesGoShop", "btnUnlock" })
                Assert.Contains("no active button", Printed(() => Player.Do("click " + button, Console.Out)));
            Assert.Equal(0, Constants.GetLockPlane(6));
            Assert.Equal(3000, Constants.GetGold());
        }

        [Fact]
        public void ThePhoenixOpensTheVipPopupWithoutPaying()
        {
            Player.Start();

            // The panel open at start is closed first, so that buying plane 10 is what opens it
            // again. The plane stays locked.
            Click("closeVip");
            Player.Run(0.5f);
            Assert.DoesNotContain(" mainPanel ", Open());
            Click("nextButton", 10);
            Click("buyPlane");
            Player.Run(0.5f);
            Assert.Contains(" mainPanel ", Open());
            Assert.Equal(0, Constants.GetLockPlane(10));
        }

        [Fact]
        public void AnUpgradeRaisesThePlanesLevelAndKeepsOtherPlanesWaiting()
        {
            // An upgrade whose time ran out while the game was closed is applied at start, its canvas closed.
            long passed = DateTime.Now.AddMinutes(-5).Ticks;
            // Plane 2 is unlocked, and the saved upgrade ended five minutes ago, so it shows at
            // Lv.2 on start. While the new upgrade runs, upgrading the next plane gets a wait
            // dialog. Skipping the running upgrade brings plane 0 to level 3 for 3 crystals,
            // taking 10 down to 7.
            Save("{ \"lockPlane2\": 1, \"TotalCrystal\": 10, \"NamePlaneUpgrade\": \"Sky Hawk Lv.1\", \"TimeUpgrade\": \"" + passed + "\" }");
            Player.Start();
            Assert.Contains("NamePlane: Sky Hawk Lv.2", Player.Screen());
            Assert.DoesNotContain(" LastUpgradeCanvas ", Open());

            Click("upgrade");
            Assert.Contains(" LastUpgradeCanvas ", Open());
            Click("LastUpgradeCanvas/btnUpgrade");
            Player.Do("key Escape", TextWriter.Null);
            Click("nextButton");
            Click("upgrade");
            Assert.Contains("txtDialog: Please wait while 'Sky Hawk Lv.2' upgrade!", Player.Screen());

            Click("prevButton");
            Click("upgrade");
            Click("btnSkip");
            Assert.Equal(3, Constants.GetLevelPlane(0));
            Assert.Equal(7, Constants.GetCrystal());
        }

        [Fact]
        public void TheInfoPanelShowsItemLevelsAndOnlyUpgradesItemsBelowFive()
        {
            // Shield saved at level 5 is refused. Missile rises to level 2 through the upgrade
            // popup's button.
            Save("{ \"TotalCoin\": 5000, \"LevelShield\": 5 }");
            Player.Start();

            Click("btnInfo");
            Assert.Contains("txtLevelShield: LV 5", Player.Screen());
            Click("upgradeShield");
            Assert.Contains("txtDialog: SHIELD ALREADY MAXIMUM LEVEL", Player.Screen());
            Click("upgradeMissile");
            Assert.Contains(" UIUpgradeItem ", Open());
            Click("UIUpgradeItem/btnUpgrade");
            Assert.Equal(2, Constants.GetLevelMissile());
            Assert.Contains("txtMissileIndex1: 75", Player.Screen());
        }

        [Fact]
        public void TheDailyCardsComeOnceInTheirWindow()
        {
            // Sums the collected cards of planes 0 to 11.
            int Cards() { int cards = 0; for (int i = 0; i < 12; i++) cards += Constants.GetCardCollectPlane(i); return cards; }
            try
            {
                // At 13:00 no cards arrive. At 8:00 ten arrive once, and a second launch in the
                // same window adds none. At 18:00 fifteen more arrive.
                LocalHour(13);
                Player.Start();
                Player.Run(2.5f);
                Assert.Equal(0, Cards());

                LocalHour(8);
                Restart();
                Player.Run(2.5f);
                Assert.Equal(10, Cards());
                Restart();
                Player.Run(2.5f);
                Assert.Equal(10, Cards());

                LocalHour(18);
                Restart();
                Player.Run(2.5f);
                Assert.Equal(25, Cards());
            }
            finally
            {
                // TZ and the cached zone are reset even on failure, so later tests use the
                // machine's local time.
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>Sets the time zone so that the local time is at that hour.</summary>
        static void LocalHour(int hour)
        {
            // Maps the hour gap to an offset in -12..11. Adding 36, which is 24 plus 12, keeps the
            // operand positive and centres the range. Example: hour 8 at 03:00 UTC gives (8 - 3 +
            // 36) % 24 - 12 = 5.
            int offset = (hour - DateTime.UtcNow.Hour + 36) % 24 - 12;
            // Etc zone names carry the opposite sign, so an offset of 5 becomes Etc/GMT-5, five
            // hours ahead of UTC, giving 08:00 local in the example.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            // Clears the cached local zone so DateTime.Now reads the new TZ.
            TimeZoneInfo.ClearCachedData();
        }

        [Fact]
        public void EnergyCostsMoreCrystalsAfterEachStepOfPurchases()
        {
            // Five earlier purchases set the price at 20. One buy takes crystals from 95 to 75 and
            // raises the price to 40. The next buy leaves 35, below 40, so the third opens the
            // not-enough popup.
            Save("{ \"TotalCrystal\": 95, \"NumberBuyEnergy\": 5 }");
            Player.Start();

            Click("energyBtn");
            Assert.Contains("txtPriceEnergy: 20", Player.Screen());
            Click("BuyEnergy");
            Assert.Equal(75, Constants.GetCrystal());
            Assert.Equal(150, Constants.GetEnergy());
            Assert.Contains("txtPriceEnergy: 40", Player.Screen());
            Click("BuyEnergy");
            Click("BuyEnergy");
            Assert.Equal(35, Constants.GetCrystal());
            Assert.Contains(" popupNotEnough ", Open());
        }

        [Fact]
        public void BackClosesTheTopPopupThenOpensTheQuitPanelAndYesQuits()
        {
            Player.Start();

            // The first Escape closes the energy popup without opening the quit panel. A second
            // Escape opens it and noQuit closes it. yesQuit then requests the quit and saves
            // TimeSaveX2Coin.
            Click("energyBtn");
            Player.Do("key Escape", TextWriter.Null);
            Assert.DoesNotContain(" RecommendControl ", Open());
            Assert.DoesNotContain(" quitPanel ", Open());
            Player.Do("key Escape", TextWriter.Null);
            Click("noQuit");
            Assert.DoesNotContain(" quitPanel ", Open());
            Player.Do("key Escape", TextWriter.Null);
            Click("yesQuit");

            Assert.True(Engine.QuitRequested);
            Assert.NotEqual("", PlayerPrefs.GetString("TimeSaveX2Coin"));
        }

        [Fact]
        public void SoundAndMusicTogglesAreKeptAcrossARestart()
        {
            Player.Start();
            Click("NOnOffSound");
            Click("NOnOffMusic");

            // Both toggles survive the restart. With sound off, PlaySound starts nothing until the
            // toggle is clicked back on.
            Restart();

            Assert.False(KJCanary.SoundEffectsOn);
            Assert.False(KJCanary.MusicOn);
            SoundController.instance.PlaySound(8);
            Assert.False(SoundController.instance.audioSource.isPlaying);
            Click("NOnOffSound");
            SoundController.instance.PlaySound(8);
            Assert.True(SoundController.instance.audioSource.isPlaying);
        }

        [Fact]
        public void ASoundNotAmongTheGamesClipsPlaysNothing()
        {
            Player.Start();
            // A camera is added before the sound data is set up. With no effect clips and one game
            // clip, a known name plays and an unknown one returns a source that is not playing.
            new GameObject("camera").AddComponent<Camera>();
            var sounds = new GameObject("sounds").AddComponent<KCSoundData>();
            sounds.clips = new KCSoundData.KCSoundEffectClip[0];
            sounds.GameClips = new[] { new AudioClip { name = "shot" } };
            sounds.Initialize();
            Assert.True(sounds.PlaySound("shot", Vector2.zero).isPlaying);
            Assert.False(sounds.PlaySound("missing", Vector2.zero).isPlaying);
        }

        [Fact]
        public void SoundTurnedOffInThePauseMenuStaysOffInTheMenu()
        {
            // Level 2 is played, sound is switched off in its pause panel, and the game is left
            // through quit and yes. Back in the Menu the sound flag is still off.
            Save("{ \"LevelComplete\": 1 }");
            Player.Start();
            Click("fight");
            Player.Run(1f);
            Click("levels[1]");
            Player.Run(1f);
            Click("btnPause");
            Click("sound");
            Click("quit");
            Click("yes");
            Player.Run(1f);

            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.False(KJCanary.SoundEffectsOn);
        }

        [Fact]
        public void TheSpinWheelsFreeTurnGrantsASlotAndAVideoGivesTheNext()
        {
            Player.Start();

            // Opening the wheel prints the notification message 30 times, counted by splitting on
            // it, and every menu timer is running.
            string printed = Printed(() => Click("spinWheel"));
            Assert.Contains(" SpinWheel ", Open());
            Assert.Equal(30, printed.Split("Get Your Daily FREE Items Now!").Length - 1);
            Assert.All(MenuEventListener.instance.timer, timer => Assert.True(timer.CheckTimerRun()));
            Assert.Contains("txtIndexSpin: 1", Player.Screen());
            Assert.Contains("txtTurn: 1", Player.Screen());

            int Rewards() => Constants.GetGold() + Constants.GetCrystal() + Constants.GetEnergy() + Constants.GetRocket() + Constants.GetSupport() + Constants.GetShield();
            int before = Rewards();
            // The free turn pays into one of the six counted stocks and drops the spin count to 0.
            // A second spin asks for a video, and watching it gives one turn back and shows the
            // spin timer icon.
            Click("spin");
            Assert.Contains(" received !", Player.Screen());
            Assert.True(Rewards() > before);
            Assert.Equal(0, Constants.GetCountSpin());
            Assert.DoesNotContain(" iconTimeSpin ", Open());
            Click("spin");
            Assert.Contains(" popupConfirmSpin ", Open());
            Click("watchSpin");
            Player.Run(0.5f);
            Assert.Contains("txtTurn: 1", Player.Screen());
            Assert.Contains(" iconTimeSpin ", Open());

            Player.Do("key Escape", TextWriter.Null);
            Assert.DoesNotContain(" SpinWheel ", Open());
        }

        [Fact]
        public void ATimerCountsTimeAwayOnceAndTimesOutOnce()
        {
            Player.Start();
            NTimer timer = MenuEventListener.instance.timer[0];
            int timeOuts = 0;
            // A 100-second timer is started before the app is left for half a second.
            timer.StartTimerSeconds(100, () => timeOuts++);

            // Leaving and coming back on a phone sends both the focus and the pause messages.
            var away = Stopwatch.StartNew();
            timer.gameObject.SendMessage("OnApplicationFocus", false);
            timer.gameObject.SendMessage("OnApplicationPause", true);
            Thread.Sleep(500);
            timer.gameObject.SendMessage("OnApplicationPause", false);
            timer.gameObject.SendMessage("OnApplicationFocus", true);
            double left = (double)typeof(NTimer).GetField("f_timeLeft", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timer);
            // The bound is 100 - 1.5 × away. With 0.5 s away it is about 99.25, while counting the
            // absence twice would leave about 99.0, so the time away must be taken once.
            Assert.True(left > 100 - 1.5 * away.Elapsed.TotalSeconds, "left " + left);

            // A one-second timer, with three seconds of run, must call back exactly once.
            timer.StartTimerSeconds(1, () => timeOuts++);
            Player.Run(3f);
            Assert.Equal(1, timeOuts);
        }

        [Fact]
        public void RatingOpensTheStoreForMoreThanThreeStarsAndAsksAfterEveryThirdGame()
        {
            Player.Start();

            // Submitting with no star chosen does not mark a review. Three stars submit without
            // opening the store, while four stars open it, as does the menu's RateUs button.
            Click("ShowRateUs", 3);
            Click("t_submit");
            Assert.False(PlayerPrefsX.GetBool("isReview"));
            Click("star3");
            Assert.DoesNotContain("OpenURL", Printed(() => Click("t_submit")));
            Click("star4");
            Assert.Contains("OpenURL: market://details?id=", Printed(() => Click("t_submit")));
            Assert.Contains("OpenURL: market://details?id=", Printed(() => Click("RateUs")));

            // The rate popup is not open before any of the first three GamePlay loads, and is open
            // after the third.
            for (int game = 1; game <= 3; game++)
            {
                Assert.DoesNotContain(" popup ", Open());
                SceneManager.LoadScene("GamePlay");
                Player.Run(0.1f);
            }
            Assert.Contains(" popup ", Open());
            Click("btnRate");
            Assert.Contains("txtMessage: Do You Love Our Game?", Player.Screen());
        }

        [Fact]
        public void TheTutorialsShowTheirStepsOnceInTheSystemLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            // The UI culture is set to Vietnamese so the tutorial text comes in that language, and
            // it is restored in finally.
            CultureInfo.CurrentUICulture = new CultureInfo("vi-VN");
            try
            {
                Save("{ \"LevelComplete\": 3 }");
                Player.Start();
                Assert.Contains("stepTutorialLevel3[0]: Tướng Quân có thể sử dụng phi hành đoàn trợ giúp", Player.Screen());

                Click("btnInfo");
                // Opening the info panel moves the tutorial to step 1. After the panel is closed
                // twice the tutorial is gone, and a restart does not bring it back.
                Assert.Contains(" stepTutorialLevel3[1] ", Open());
                Click("closeInfo");
                Click("btnInfo");
                Click("closeInfo");
                Assert.DoesNotContain("stepTutorialLevel3", Open());
                Restart();
                Assert.DoesNotContain("stepTutorialLevel3", Open());
            }
            finally { CultureInfo.CurrentUICulture = culture; }
        }

        [Fact]
        public void TheDailyReminderIsScheduledOnceADay()
        {
            // Notifications are cancelled first, so Scheduled holds only this launch's. A launch
            // schedules the reminder with a one-day delay, and an immediate second launch
            // schedules nothing.
            NotificationManager.CancelAll();
            Player.Start();
            Assert.Contains(NotificationManager.Scheduled, n => n.Title == "Hi Commander!" && n.Delay == TimeSpan.FromDays(1));

            NotificationManager.CancelAll();
            Restart();
            Assert.Empty(NotificationManager.Scheduled);
        }
    }
}
