using System;
using System.IO;
using System.Reflection;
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
            // The game's statics, which a new launch of the player starts afresh.
            Constants.currentPlane.Value = 1;
            Constants.isplayonline.Value = Constants.isEnless.Value = 0;
            Constants.countRateGame = 0;
            Constants.won = Constants.lose = Constants.isGamePaused = false;
            ParaSocial.name_player = "Galaxy Shooter";
            NProfileManager.id = NProfileManager.name = string.Empty;
            foreach (Type type in new[] { typeof(ALLATRO.Sdk.Services.PlayerData.PlayerDataManager), typeof(OnlineManager) })
                type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Facebook.Unity.FB.Reset();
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

        public virtual void Dispose()
        {
            Engine.Quit();
            Directory.Delete(DataFolder, true);
        }
    }
}
