using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConstantsTests : GameTest
    {
        [Fact]
        public void ANewSaveStartsWithTheProfileDefaults()
        {
            Assert.Equal(1, Constants.GetLockPlane(0));
            Assert.Equal(0, Constants.GetLockPlane(11));
            Assert.Equal(1, Constants.GetLevelPlane(11));
            Assert.Equal(50, Constants.GetEnergy());
            Assert.Equal(0, Constants.GetGold());
            Assert.Equal(3, Constants.GetRocket());
            Assert.Equal(1, Constants.GetLevelShield());
            Assert.Equal(-1, Constants.GetCountSpin());
            Assert.Equal(string.Empty, Constants.GetNamePlaneUpgrade());
        }

        [Fact]
        public void AddChangesTheGameValueAndOnlySaveStoresIt()
        {
            Constants.lastCrystal.Value = Constants.GetCrystal();
            Constants.AddCrystal(30);
            Assert.Equal(0, Constants.GetCrystal());

            Constants.SaveCrystal();
            Assert.Equal(30, Constants.GetCrystal());

            Constants.totalRocketClick.Value = Constants.GetRocket() + 3;
            Constants.SaveItem();
            Assert.Equal(6, Constants.GetRocket());
        }

        [Fact]
        public void PlaneLocksLevelsAndCardsAreKeptPerPlane()
        {
            Constants.SetLockPlane(4, 1);
            Constants.SetLevelPlane(4, 5);
            Constants.SetCardCollectPlane(4, 25);

            Assert.Equal(1, Constants.GetLockPlane(4));
            Assert.Equal(0, Constants.GetLockPlane(5));
            Assert.Equal(5, Constants.GetLevelPlane(4));
            Assert.Equal(1, Constants.GetLevelPlane(3));
            Assert.Equal(25, Constants.GetCardCollectPlane(4));
            Assert.Equal(0, Constants.GetCardCollectPlane(3));
        }

        [Fact]
        public void ADailyCardFlagCountsForTheDayItWasSetOnOnly()
        {
            Constants.SetReceiveCard1(1);
            Assert.Equal(1, Constants.GetReceiveCard1());
            Assert.Equal(0, Constants.GetReceiveCard2());

            PlayerPrefs.SetString("ReceiveCard1Day", DateTime.Today.AddDays(-1).ToString("yyyyMMdd"));
            Assert.Equal(0, Constants.GetReceiveCard1());
        }

        [Fact]
        public void QuestProgressIsReadForTheLevelInPlay()
        {
            Constants.currentLevel.Value = 7;
            PlayerPrefs.SetInt("ProgressLevel7-2", 4);

            Assert.Equal(4, Constants.GetProgressLevel(2));
            Assert.Equal(0, Constants.GetProgressLevel(1));
            Assert.True(Constants.currentLevel != LEVEL_TYPE.LEVEL1);
        }

        [Fact]
        public void AnAchievementStepAddsOneToItsSlot()
        {
            Constants.SaveAchievement1(8);
            Constants.SaveAchievement1(8);

            Assert.Equal(2, Constants.GetAchievementProcess(7));
            Assert.Equal(0, Constants.GetAchievementProcess(8));
        }
    }
}
