/*
 * Plays the online lobby, matchmaking and the online match against a local GameServer.Server,
 * which the game reaches through the HOSTS environment variable that maps its server name to the
 * server's port. The constructor starts the server and writes a logged-in account save, and
 * Dispose undoes both. Each test starts in the Online scene, clicks lobby controls, and polls with
 * Until while the server's HTTP answers arrive. Assertions read gold, bets, the match's players
 * and results, and also query the server directly over HTTP to confirm what the game reported to
 * it.
 */
using System;
using System.IO;
using System.Net.Http;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The online lobby and finding players, with the game server stand-in on a free port.</summary>
    public class OnlineTests : GameTest
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, read back through server.Port.
        /// </summary>
        readonly Server server = new Server(0);

        public OnlineTests()
        {
            // The mapping takes the form name=address:port.
            Environment.SetEnvironmentVariable("HOSTS", "game-server.example=127.0.0.1:" + server.Port);
            Save("{ \"TotalCoin\": 12000, \"TotalCrystal\": 100, \"mem_user_id\": \"1000123456\", \"mem_user_disname\": \"Ace Pilot\", \"mem_user_islogin\": 1, \"mem_user_typeuser\": 1 }");
        }

        public override void Dispose()
        {
            // Cleared first, so that no later test resolves the server name to this server once it
            // is gone.
            Environment.SetEnvironmentVariable("HOSTS", null);
            server.Dispose();
            base.Dispose();
        }

        /// <summary>Starts at Online; a new process would read the gold and crystals at its first use of Constants.</summary>
        static void StartOnline()
        {
            Player.Start("Online");
            Constants.lastCoin.Value = Constants.GetGold();
            Constants.lastCrystal.Value = Constants.GetCrystal();
        }

        /// <summary>Runs frames until the condition holds, giving the server's answers real time to come.</summary>
        static void Until(Func<bool> condition)
        {
            // At most 600 rounds of a 10 ms sleep and 0.1 s of game time, so about 6 s of real
            // time and 60 s of game time; if the condition never holds it just returns, and the
            // next assertion fails.
            for (int i = 0; i < 600 && !condition(); i++)
            {
                System.Threading.Thread.Sleep(10);
                Player.Run(0.1f);
            }
        }

        [Fact]
        public void TheLobbyTakesTheBetsTheGoldAllowsAndShowsTheServersRanks()
        {
            StartOnline();
            Assert.Contains("txtgold: 12000", Player.Screen());

            // A 50000 bet is more than the 12000 gold, so the selection stays at index 1.
            Click("bet50000");
            Assert.Contains("txtDialog: Not enough gold to play!", Player.Screen());
            Assert.Equal(1, TopControl.Instance.mainonline.betSelected);
            // 10000 is affordable, so the selection moves to index 3.
            Click("bet10000");
            Assert.Equal(3, TopControl.Instance.mainonline.betSelected);

            Click("buyGold1");
            // buyGold1 adds 5000 gold: 12000 + 5000 = 17000, and the label follows.
            Assert.Equal(17000, Constants.GetGold());
            Assert.Contains("txtgold: 17000", Player.Screen());

            // A record sent straight to the server gives the rich ranking a row named 42 with
            // 90000 coins.
            new HttpClient().GetStringAsync("http://127.0.0.1:" + server.Port + "/galaxy/update?username=42&level=3&coin=90000&win=7&lose=1&crystal=5").Wait();
            Click("topRich");
            Until(() => Player.Screen().Contains("value: 90000"));
            Assert.Contains("name: 42", Player.Screen());
            // The next tab clears its rows on the click; a quick answer then fills them again.
            Click("topLevel");
            System.Threading.Thread.Sleep(300);
            Until(() => Player.Screen().Contains("name: 42"));
            Assert.Contains("name: 42", Player.Screen());
            // Two back clicks are expected to lead out to the Menu scene.
            Click("back");
            Click("back");
            Player.Run(0.1f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void FindingPlayersFillsTheSeatsTakesTheBetTellsTheServerAndStartsTheMatch()
        {
            StartOnline();

            Click("bet5000");
            Click("players4");
            Click("play");
            // The player's own seat is filled at once, before the server answers.
            Assert.Contains("name: Ace Pilot", Player.Screen());
            Until(() => SceneManager.GetActiveScene().name == "GamePlay");

            // The 5000 bet is taken from the 12000 gold: 7000 left.
            Assert.Equal(7000, Constants.GetGold());
            Assert.Equal(4, OnlineManager.getInstance().listplayers.Count);
            // Every one of the four seats must carry a user id, none left empty.
            Assert.All(OnlineManager.getInstance().listplayers, p => Assert.NotEqual("", p.userid));
            string ranks = new HttpClient().GetStringAsync("http://127.0.0.1:" + server.Port + "/galaxy/rankrich").Result;
            // The server's rich ranking already shows the balance left after the bet.
            Assert.Contains("\"money\":7000", ranks);
        }

        /// <summary>Shoots the enemy and the mini-boss in sight every tenth of a second, for that much game time.</summary>
        static void Shoot(float seconds)
        {
            // seconds * 10 rounds of 0.1 s, so Shoot(15.5f) runs 155 rounds, 15.5 s of game time.
            for (int i = 0; i < seconds * 10; i++)
            {
                Player.Do("trigger enemy " + ListTag.TAG_DANTA, TextWriter.Null);
                Player.Do("trigger subBoss1 " + ListTag.TAG_DANTA, TextWriter.Null);
                Player.Run(0.1f);
            }
        }

        [Fact]
        public void TheMatchReplaysTheOpponentsAndItsEndPaysThePotForTheOwnScore()
        {
            // The account gets mem_t_play_pvp set to 20, with no crystals.
            SaveTheAccountWith("mem_t_play_pvp", 20f);
            StartOnline();
            Click("bet5000");
            Click("players2");
            Click("play");
            Until(() => SceneManager.GetActiveScene().name == "GamePlay");
            OnlineManager online = OnlineManager.getInstance();
            // The first seated player whose id is not the player's own.
            PlayerModel rival = online.listplayers.Find(p => p.userid != online.me.userid);

            Shoot(10f);
            // The rival's score rises during play with no input from the test.
            Assert.True(rival.score > 0);
            Assert.Contains("tTime: 0:", Player.Screen());
            // 10 s and 15.5 s, 25.5 s of play in all, after which the result panel is expected to
            // be open.
            Shoot(15.5f);

            Assert.True(ResultOnlineControl.Instance.gameObject.activeSelf);
            Assert.True(Constants.lastscore == online.me.score && online.me.score > rival.score);
            // Two players betting 5000 each: the winner's result is the 10000 pot, the loser's the
            // -5000 bet.
            Assert.Equal(10000, online.me.goldRe);
            Assert.Equal(-5000, rival.goldRe);
            Assert.Equal(1, PlayerPrefs.GetInt("mem_user_win"));
            // 7000 left after the bet plus the 10000 pot gives 17000, and the range allows up to
            // 1000 more.
            Assert.InRange(PlayerPrefs.GetInt("TotalCoin"), 17000, 18000);
            Assert.Contains("scores: SCORES: " + Constants.lastscore, Player.Screen());
            Click("playAgain");
            Player.Run(0.1f);
            Assert.Equal("Online", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ALostPlaneShowsTheDarkPanelAndTheMatchGoesOnToItsEnd()
        {
            SaveTheAccountWith("mem_t_play_pvp", 20f);
            StartOnline();
            Click("bet5000");
            Click("players4");
            Click("play");
            Until(() => SceneManager.GetActiveScene().name == "GamePlay");
            // Six seconds of play pass before the plane is hit.
            Player.Run(6f);
            // 60 triggers with the plane's TAG_DANDICH tag are expected to destroy it.
            for (int i = 0; i < 60; i++) Player.Do("trigger MyPlaneController " + MyPlaneController.TAG_DANDICH, TextWriter.Null);

            Assert.Contains(" pndark ", Open());
            // An online match offers no save-me panel.
            Assert.DoesNotContain(" saveMePanel ", Open());
            Assert.True(OnlineManager.getInstance().me.isDie);
            Player.Run(1f);
            // A second after dying, no loss is recorded yet; it is counted only when the match
            // ends.
            Assert.Equal(0, PlayerPrefs.GetInt("mem_user_lose"));
            Player.Run(20f);
            Assert.True(ResultOnlineControl.Instance.gameObject.activeSelf);
            Assert.Equal(-5000, OnlineManager.getInstance().me.goldRe);
            Assert.Equal(1, PlayerPrefs.GetInt("mem_user_lose"));
        }

        static void SaveTheAccountWith(string key, float value)
        {
            // Builds the lobby's logged-in account without crystals and adds one key; 20f prints
            // as 20, so the JSON reads 20.0.
            Save("{ \"TotalCoin\": 12000, \"mem_user_id\": \"1000123456\", \"mem_user_disname\": \"Ace Pilot\", \"mem_user_islogin\": 1, \"mem_user_typeuser\": 1, \"" + key + "\": " + value + ".0 }");
        }
    }
}
