/*
 * Drives the menu scene through the Player host and checks what it shows and what its buttons do.
 * Save data, where a test needs it, is written as JSON straight to PlayerPrefs.FilePath before
 * Player.Start, so the game reads it at startup. Assertions then read the text dump from
 * Player.Screen, the active scene's name, and values held in Constants.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void TheMenuShowsTheSavesValuesAndThePlaneCard()
        {
            // The file has to be on disk before Player.Start reads it; 7 collected cards against
            // the 20 required is what the card line expects, coloured red.
            File.WriteAllText(PlayerPrefs.FilePath, "{ \"TotalCoin\": 1234, \"TotalCrystal\": 56, \"TotalEnergy\": 77, \"CardCollectPlane0\": 7 }");

            Player.Start();

            string screen = Player.Screen();
            Assert.Contains("txtCoin: 1234", screen);
            Assert.Contains("txtCrystal: 56", screen);
            Assert.Contains("txtEnergy: 77", screen);
            Assert.Contains("NamePlane: Sky Hawk Lv.1", screen);
            Assert.Contains("txtCardRequire: <color=red>7</color>/20", screen);
            // Besides what is shown, no script exception may have been raised while the menu
            // started.
            Assert.Equal(0, Engine.ExceptionCount);
        }

        [Fact]
        public void FightSetsThePlanesStatsAndLoadsSelectLevel()
        {
            Player.Start();

            // TextWriter.Null throws away whatever the command prints.
            Player.Do("click fight", TextWriter.Null);
            Player.Run(1f);

            Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
            Assert.Equal(100, Constants.attackPlane.Value);
            Assert.Equal(80, Constants.defendPlane.Value);
            Assert.Equal(300, Constants.energyPlane.Value);
        }

        [Fact]
        public void TrialPlayTakesTenEnergyAndLoadsTheEndlessLevelThroughLoading()
        {
            Player.Start();

            Player.Do("click trialplay", TextWriter.Null);
            // The scene is checked before any frame runs, so it must already be Loading straight
            // after the click.
            Assert.Equal("Loading", SceneManager.GetActiveScene().name);
            Player.Run(1f);

            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            // With no save, energy starts at 50, as the shop tests also expect, so one trial play
            // leaves 50 - 10 = 40.
            Assert.Equal(40, Constants.GetEnergy());
            Assert.Equal(10, Constants.currentLevel.Value);
            Assert.Equal(1, Constants.isEnless.Value);
        }

        [Fact]
        public void TrialPlayWithoutEnoughEnergyOnlySaysSo()
        {
            // 9 energy is one short of the 10 that a trial play takes.
            File.WriteAllText(PlayerPrefs.FilePath, "{ \"TotalEnergy\": 9 }");
            Player.Start();

            Player.Do("click trialplay", TextWriter.Null);
            Player.Run(1f);

            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.Contains("txtDialog: Not enough Energy to play!", Player.Screen());
            // A refused play leaves the energy as it was.
            Assert.Equal(9, Constants.GetEnergy());
        }
    }
}
