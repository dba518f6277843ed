using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test plays on a save of its own, in a new data folder.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
            Engine.Reset();
            // The game's statics that a new launch starts afresh.
            LoadingScreen.SCENE = "Menu";
            Constants.currentPlane.Value = 1;
            Constants.countRateGame = 0;
            Facebook.Unity.FB.Reset();
        }

        /// <summary>Quits as the player does, then starts again at Loading.</summary>
        protected static void Restart()
        {
            Player.Do("quit", TextWriter.Null);
            Player.Start();
        }

        public void Dispose()
        {
            Engine.Quit();
            Directory.Delete(DataFolder, true);
        }
    }
}
