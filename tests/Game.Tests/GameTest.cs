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
            ParaSocial.name_player = "Galaxy Shooter";
            Facebook.Unity.FB.Reset();
            typeof(ALLATRO.Sdk.Services.PlayerData.PlayerDataManager).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Writes the player's save file by hand.</summary>
        protected static void Save(string json) { File.WriteAllText(PlayerPrefs.FilePath, json); }

        protected static void Click(string name, int times = 1) { for (int i = 0; i < times; i++) Player.Do("click " + name, TextWriter.Null); }

        /// <summary>The open panels, each with a space on both sides.</summary>
        protected static string Open() { return Player.Screen().Split('\n')[^2] + " "; }

        /// <summary>Runs a step and returns what it printed (store pages, notifications, ads shown).</summary>
        protected static string Printed(Action step)
        {
            TextWriter console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try { step(); } finally { Console.SetOut(console); }
            return printed.ToString();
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
