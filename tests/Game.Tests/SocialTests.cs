/*
 * Drives Facebook login and profile, the friends' leaderboard, share rewards, invites, a level's
 * score board, kept social data, and saved-game load and conflict. The FB_USER environment
 * variable, in id:name form, chooses who a Facebook login signs in as; the constructor sets a
 * default, Dispose clears it, and a null value makes the login cancel. SavedGame writes JSON .sav
 * files under persistentDataPath/SavedGames, which the game reads as cloud saves. Printed returns
 * what an action prints, where opened URLs and Facebook requests are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using Host;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Facebook login and profile, the friends' leaderboard, shares, social data and saved games.</summary>
    public class SocialTests : GameTest
    {
        public SocialTests() { Environment.SetEnvironmentVariable("FB_USER", "1000123456:Ace Pilot"); }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("FB_USER", null);
            base.Dispose();
        }

        static void SavedGame(string name, object data)
        {
            // The folder is made first, as File.WriteAllText does not create folders.
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "SavedGames"));
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "SavedGames", name + ".sav"), JsonConvert.SerializeObject(data));
        }

        [Fact]
        public void LoginShowsThePlayersNameKeptAcrossARestartAndACancelledLoginSaysSo()
        {
            // With no user set, the login is cancelled.
            Environment.SetEnvironmentVariable("FB_USER", null);
            Player.Start();
            Click("FacebookLogin");
            Player.Run(2f);
            Assert.Contains("txtDialog: Login cancelled!", Player.Screen());
            Click("btnInfo");
            // Before any login the profile shows the game's default name.
            Assert.Contains("namePlayer: Galaxy Shooter", Player.Screen());

            // The user is set before the second login, which then succeeds.
            Environment.SetEnvironmentVariable("FB_USER", "1000123456:Ace Pilot");
            Click("closeInfo");
            Click("FacebookLogin");
            Player.Run(2f);
            Assert.Contains("txtDialog: Login successful!", Player.Screen());
            Restart();
            Click("btnInfo");
            // After the relaunch the profile still shows the name the login gave.
            Assert.Contains("namePlayer: Ace Pilot", Player.Screen());
            Assert.Contains("levelPlayer: Level 1", Player.Screen());
        }

        /// <summary>A score posted to the Facebook stand-in by the user "id:name".</summary>
        static void Posted(string user, long score)
        {
            Environment.SetEnvironmentVariable("FB_USER", user);
            // The score below is posted as whoever signed in here, so the variable is set before
            // the login.
            FB.LogInWithPublishPermissions(new[] { "publish_actions" }, null);
            FB.API("/me/scores", HttpMethod.POST, null, new Dictionary<string, string> { { "score", score.ToString() } });
        }

        [Fact]
        public void TheFriendsLeaderboardPostsTheBestScoreAndListsItByRank()
        {
            Posted("2:Red Baron", 9000502);
            Posted("3:Blue Max", 8000502);
            Posted("4:Snoopy", 7000502);
            Posted("1000123456:Ace Pilot", 6000502);
            // Signed in at an earlier launch and last shown fourth, the player now beats everyone: the row rises to the gold medal.
            Save("{ \"useridaccesstoken\": \"1000123456\", \"highScore\": 9500502, \"rankCurrPlayer\": 3 }");
            Player.Start();

            Click("RankingButton");
            Player.Run(4f);

            Assert.Contains(" panelLeaderBoard ", Open());
            string screen = Player.Screen();
            Assert.Contains("txtName: Ace Pilot", screen);
            // Contains checks a prefix, so 950 matches the start of 9500502.
            Assert.Contains("txtScore: 950", screen);
            Assert.Contains("txtLevel: 05", screen);
            ItemLeaderboardFb[] rows = UnityEngine.Object.FindObjectsOfType<ItemLeaderboardFb>();
            // Finds a row by its name text and returns its medal image.
            Image Medal(string name) => rows.First(r => r.txtName.text == name).imgRank;
            // imgRank[0] is first place, imgRank[1] second; the player's saved high score beats
            // every posted one.
            Assert.Same(DataSocial.instance.imgRank[0], Medal("Ace Pilot").sprite);
            Assert.Same(DataSocial.instance.imgRank[1], Medal("Red Baron").sprite);
            // The row in fourth place shows no medal.
            Assert.False(Medal("Snoopy").gameObject.activeSelf);
        }

        [Fact]
        public void TheBoardOpensWhenNoScoreIsPostedYet()
        {
            Player.Start();

            Click("RankingButton");
            // With no score posted at all, the board must still open.
            Player.Run(2f);
            Assert.Contains(" panelLeaderBoard ", Open());
        }

        [Fact]
        public void SharesPayTheirRewardOnceAndTheLabelsSaySo()
        {
            Player.Start();

            Click("ShareButton");
            // Before sharing, the label names the 50-crystal reward.
            Assert.Contains("txtFb: FACEBOOK RECEIVE 50", Player.Screen());
            Click("shareFacebook");
            Player.Run(2f);
            Assert.Equal(50, Constants.GetCrystal());
            Click("ShareButton");
            Assert.Contains("txtFb: SHARE ON FACEBOOK", Player.Screen());
            Click("shareFacebook");
            // Once shared, the label changes and a second share pays nothing more.
            Assert.Equal(50, Constants.GetCrystal());

            Click("CaptureScreen");
            Assert.Contains("txtTwitter: TWITTER RECEIVE 2", Player.Screen());
            Assert.Contains("OpenURL: https://twitter.com/intent/tweet", Printed(() => Click("shareImageTwitter")));
            // The Twitter share adds 2: 50 + 2 = 52.
            Assert.Equal(52, Constants.GetCrystal());
        }

        [Fact]
        public void InviteAndTheLikeCheckGoThroughFacebook()
        {
            Player.Start();

            // The invite is expected to print a Facebook request and then show the sent dialog.
            Assert.Contains("Facebook: request", Printed(() => { Click("InviteFriends"); Player.Run(2f); }));
            Assert.Contains("txtDialog: Invite sent!", Player.Screen());
            SDKManagerInvites();
            Assert.Contains("OpenURL: https://www.facebook.com/examplegamepage", Printed(() => Click("LikePage")));
            // A listener left unassigned is skipped.
            com.miralio.sdkminigame.FacebookManager.instance.like_not_done = null;
            com.miralio.sdkminigame.FacebookManager.instance.LikeFanPage();
        }

        static void SDKManagerInvites()
        {
            // Asks for 10 random friends; with none found, the dialog says so.
            com.miralio.sdkminigame.SDKManager.instance.GetListInviteFriendsRandom(10);
            Assert.Contains("txtDialog: Friends cannot found!", Player.Screen());
        }

        [Fact]
        public void AWonLevelsBoardListsItsBestScoresWithThePlayersOwnRowMarked()
        {
            // The using block disposes the server after the finally clause has cleared HOSTS, even
            // if an assertion fails.
            using (var server = new GameServer.Server(0))
            {
                Environment.SetEnvironmentVariable("HOSTS", "game-server.example=127.0.0.1:" + server.Port);
                try
                {
                    // A rival score of 500 on level 2 is on the server before the game starts.
                    new System.Net.Http.HttpClient().PostAsync("http://127.0.0.1:" + server.Port + "/ndatabase/score",
                        new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = "42", ["name"] = "Rival", ["level"] = "2", ["score"] = "500" })).Wait();
                    Save("{ \"LevelComplete\": 1 }");
                    Player.Start();
                    Click("FacebookLogin");
                    Player.Run(2f);
                    Click("fight");
                    Player.Run(1f);
                    Click("levels[1]");
                    Player.Run(1f);
                    // Sets the player's 300 as a won score, as if the level had just been won.
                    Constants.lastscore = 300;
                    Constants.won = true;
                    // Polls up to 100 times, 20 ms each, until both rows are in.
                    for (int i = 0; i < 100 && NLeaderBoardTopPanel.Instance.levelScoreList.Count < 2; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        Player.Run(0.1f);
                    }

                    Assert.Equal(300, PlayerPrefs.GetInt("NStage2"));
                    var rows = NLeaderBoardTopPanel.Instance.levelScoreList.ConvertAll(r => r.GetComponent<NFriendPanelTop>());
                    // 500 outranks 300, so the rival comes first.
                    Assert.Equal(new[] { "Rival", "Ace Pilot" }, rows.ConvertAll(r => r.txtName.text));
                    Assert.Equal("300", rows[1].txtScore.text);
                    // The player's own row is marked with a different outline colour.
                    Assert.NotEqual(rows[0].outline.color, rows[1].outline.color);
                    // The server holds the player's score under the Facebook id.
                    Assert.Contains("\"facebookID\":\"1000123456\",\"name\":\"Ace Pilot\"",
                        new System.Net.Http.HttpClient().GetStringAsync("http://127.0.0.1:" + server.Port + "/ndatabase/top?level=2").Result);
                }
                finally { Environment.SetEnvironmentVariable("HOSTS", null); }
            }
        }

        [Fact]
        public void SocialDataIsKeptAcrossRuns()
        {
            Player.Start();
            ParaSocial.highScore = 990101;
            ParaSocial.timeCountNow = 120;
            ParaSocial.timeCountNowSpin = 30;
            DataSocial.instance.SetIsRemoveAds(1);

            // The statics set above are restored only from what was saved.
            Restart();

            Assert.Equal(990101, ParaSocial.highScore);
            Assert.Equal(120f, ParaSocial.timeCountNow);
            Assert.Equal(30f, ParaSocial.timeCountNowSpin);
            Assert.True(ParaSocial.isRemoveAds);
        }

        [Fact]
        public void AGooglePlaySavedGameLoadsIntoTheSave()
        {
            Save("{ \"TotalCoin\": 777 }");
            Player.Start();
            // The saved game is written while gold is 777, and then the gold is cut to 77.
            Singleton<DataManager>.Instance.SaveData();
            Constants.AddCoin(-700);
            Constants.SaveCoin();

            Click("ShowSaveGame");

            // Loading the saved game brings the gold back to 777.
            Assert.Equal(777, Constants.GetGold());
            Assert.Contains("txtSuccessContent: LOAD DATA GAME SUCCESSFUL !", Player.Screen());
        }

        [Fact]
        public void ASavedDataConflictKeepsTheChoice()
        {
            // The remote copy is built from the save with 500 gold.
            var remote = PlayerData.FromSave();
            remote.gold = 500;
            // The local gold of 12345 differs from the remote 500, which opens the conflict popup.
            Save("{ \"TotalCoin\": 12345, \"ALLATRO.Sdk.Services.PlayerData.local_data\": \"{\\\"gold\\\":9000}\" }");
            SavedGame("ALLATRO.Sdk.PlayerData", remote);
            Player.Start();
            Player.Run(0.5f);
            Assert.Contains(" popUpConflict ", Open());

            Click("ResolveConflictDataLocal");
            // Choosing the local data keeps 12345 and also writes it over the cloud file.
            Assert.Equal(12345, Constants.GetGold());
            string cloud = File.ReadAllText(Path.Combine(Application.persistentDataPath, "SavedGames", "ALLATRO.Sdk.PlayerData.sav"));
            Assert.Equal(12345, JsonConvert.DeserializeObject<PlayerData>(cloud).gold);
            Restart();
            // With the cloud file now matching, a relaunch shows no conflict.
            Assert.DoesNotContain(" popUpConflict ", Open());

            // Writing the 500-gold remote again brings the conflict back after a relaunch, and
            // choosing it sets the gold to 500.
            SavedGame("ALLATRO.Sdk.PlayerData", remote);
            Restart();
            Click("ResolveConflictDataRemote");
            Assert.Equal(500, Constants.GetGold());
        }
    }
}
