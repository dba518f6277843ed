/*
 * Starts the player, then checks it ends on the Menu scene with the social data instance alive,
 * the screen showing Menu, and no engine exceptions.
 */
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
            // Unity's implicit bool conversion is false for a destroyed object, so this fails if
            // loading Menu destroyed the instance.
            Assert.True(DataSocial.instance);
            Assert.Contains("scene: Menu", Player.Screen());
            Assert.Equal(0, Engine.ExceptionCount);
        }
    }
}
