using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartAndSaveTests : GameTest
    {
        [Fact]
        public void StartLoadsMenuThroughLoadingAndKeepsTheSocialData()
        {
            Player.Start();

            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.True(DataSocial.instance);
            Assert.Contains("scene: Menu", Player.Screen());
            Assert.Equal(0, Engine.ExceptionCount);
        }

        [Fact]
        public void WhatAJobSavedIsThereAfterQuitAndANewStart()
        {
            Player.Start();
            Constants.AddCoin(250);
            Constants.SaveCoin();
            Constants.AddEnergy(-10);
            Constants.SaveEnergy();
            ParaSocial.isRemoveAds = true;

            Restart();

            Assert.Equal(250, Constants.GetGold());
            Assert.Equal(40, Constants.GetEnergy());
            Assert.True(ParaSocial.isRemoveAds);
        }

        [Fact]
        public void ASaveFileWrittenByHandIsThePlayersProgress()
        {
            File.WriteAllText(PlayerPrefs.FilePath, "{ \"TotalCoin\": 1234, \"TotalCrystal\": 56, \"lockPlane3\": 1, \"namePlayer\": \"Ace\" }");

            Player.Start();

            Assert.Equal(1234, Constants.lastCoin.Value);
            Assert.Equal(56, Constants.lastCrystal.Value);
            Assert.Equal(1, Constants.GetLockPlane(2));
            Assert.Equal("Ace", ParaSocial.name_player);
        }
    }
}
