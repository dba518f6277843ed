/*
 * Plays levels from the Menu through SelectLevel into GamePlay and checks the results through the
 * game's statics, saved prefs and open panels. The checks cover waves, bosses, items, damage,
 * quests, pause, revive, win and lose. Play clicks fight and a level button, running one second
 * after each so the scenes load. Trigger asks the player host for a hit of a named object by a
 * tagged shot, while Stay sends a lasting overlap straight to a component. Long Player.Run calls
 * advance game time until waves, timers and popups come due, and the asserts depend on those
 * durations.
 */
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The level select and GamePlay, played from the Menu with clicks, waits and triggers.</summary>
    public class GamePlayTests : GameTest
    {
        /// <summary>From the Menu: fight, then the level's button in SelectLevel, then a second in GamePlay.</summary>
        static void Play(int level)
        {
            Player.Start();
            Click("fight");
            Player.Run(1f);
            // levels[] is zero-based, so level 2 is levels[1].
            Click("levels[" + (level - 1) + "]");
            Player.Run(1f);
        }

        static void Trigger(string name, string tag, int times = 1)
        {
            for (int i = 0; i < times; i++) Player.Do("trigger " + name + " " + tag, TextWriter.Null);
        }

        /// <summary>One frame of a lasting overlap with a collider tagged TAG, as physics sends it.</summary>
        static void Stay(Component target, string tag)
        {
            // The tagged object exists only for this one message and is destroyed right after, so
            // each call is a single frame of overlap.
            var other = new GameObject("collider") { tag = tag };
            target.gameObject.SendMessage("OnTriggerStay2D", other.AddComponent<Collider2D>());
            Object.Destroy(other);
        }

        [Fact]
        public void FightThenAnOpenLevelLoadsGamePlayForItsEnergyAndALockedOneOrNoEnergyDoesNot()
        {
            // Starting from 8 energy, level 2 leaves 3, so it costs 5. With 3 left, a second try
            // at level 2 gets the energy dialog. Level 3 (levels[2]) has no active button, because
            // only one level is complete.
            Save("{ \"LevelComplete\": 1, \"TotalEnergy\": 8 }");
            Play(2);
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Assert.Equal(2, Constants.currentLevel.Value);
            Assert.Equal(3, Constants.GetEnergy());

            SceneManager.LoadScene("Menu");
            Player.Run(1f);
            Click("fight");
            Player.Run(1f);
            Assert.Contains("no active button", Printed(() => Player.Do("click levels[2]", System.Console.Out)));
            Click("levels[1]");
            Assert.Contains("txtDialog: Not enough Energy to play!", Player.Screen());
            Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
            Click("back");
            Player.Run(0.1f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheWavesComeInOrderAndTheWinAfterTheLastIsKeptInTheMenu()
        {
            Save("{ \"LevelComplete\": 1 }");
            Play(2);

            // Wave 1 is due by 4.5 s, wave 2 by 9.5 s, and wave 4 with one mini boss by 17.5 s. At
            // 29.5 s there is still no win while the mini boss lives.
            Player.Run(4.5f);
            Assert.Equal(1, WaveEndless.instance.wave);
            Transform enemy = GameObject.Find("enemy").transform;
            float y = enemy.position.y;
            Player.Run(1f);
            Assert.True(enemy.position.y < y);
            Player.Run(4f);
            Assert.Equal(2, WaveEndless.instance.wave);
            Player.Run(8f);
            Assert.Equal(4, WaveEndless.instance.wave);
            Assert.Equal(1, Constants.countMiniBoss);
            Player.Run(12f);
            Assert.DoesNotContain(" winPopup ", Open());

            // Five TAG_DANTA hits kill the mini boss and the win popup comes within 6.5 s. The
            // run's score is then kept at index 1 of the high scores.
            Trigger("subBoss1", ListTag.TAG_DANTA, 5);
            Assert.Equal(0, Constants.countMiniBoss);
            Player.Run(6.5f);
            Assert.Contains(" winPopup ", Open());
            int score = Constants.lastscore, coins = Constants.lastCoin.Value;
            Assert.True(score > 0 && coins > 0);
            Assert.Equal(score, (int)ProfileManager.settingProfile.highScoreEncryption[1]);

            // Clicking the popup returns to the Menu. There the coin text shows the saved gold,
            // which includes at least the run's coins.
            Click("winPopup");
            Player.Run(0.1f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.Contains("txtCoin: " + Constants.GetGold(), Player.Screen());
            Assert.Equal(2, Constants.GetLevelCompleted());
            Assert.True(Constants.GetGold() >= coins);
        }

        [Fact]
        public void TheBossOfLevelTenTakesTheLevelsStatsDiesByTagAndTheWinWaitsForIt()
        {
            Save("{ \"LevelComplete\": 9 }");
            Play(10);
            Player.Run(30f);
            BossController boss = GameObject.Find("boss[0]").GetComponent<BossController>();
            // The boss's HP is the health-list entry times 1.3, truncated to int by the cast, as
            // the assert computes it.
            Assert.Equal((int)(LoadJson.instance.healthList[20] * 1.3f), boss.currentHP);
            Assert.Equal(1, Constants.countBoss);
            // Killing the second sub-boss is not enough: seven seconds later there is still no win
            // while countBoss is 1.
            Trigger("subBoss2", ListTag.TAG_DAN5, 12);
            Player.Run(7f);
            Assert.DoesNotContain(" winPopup ", Open());

            int score = Constants.lastscore;
            // Twelve TAG_DAN5 hits kill the boss. This adds its score to lastscore, drops
            // countBoss to 0 and leaves an explosion, and only then does the win popup come.
            Trigger("boss[0]", ListTag.TAG_DAN5, 12);
            Player.Run(0.1f);
            Assert.False(boss.gameObject.activeSelf);
            Assert.Equal(0, Constants.countBoss);
            Assert.Equal(score + boss.score, Constants.lastscore);
            Assert.NotNull(GameObject.Find("explosionFix1"));
            Player.Run(6.5f);
            Assert.Contains(" winPopup ", Open());
        }

        [Fact]
        public void TheItemButtonsEachUseOneItemWhileAnyIsLeftActAndCountForTheItemQuests()
        {
            // With one rocket in stock, two rocket clicks fire once, as only one TAG_DAN5 shot is
            // found. The support button fires two TAG_DANTA2 shots.
            Save("{ \"LevelComplete\": 4, \"TotalRocket\": 1 }");
            Play(5);
            Click("btnRocket", 2);
            Click("btnSupport");
            Click("btnShield");
            Assert.Equal(1, Shots(ListTag.TAG_DAN5));
            Assert.Equal(2, Shots(ListTag.TAG_DANTA2));
            string screen = Player.Screen();
            Assert.Contains("txtRocket: 0", screen);
            Assert.Contains("txtSupport: 2", screen);
            Assert.Contains("txtShield: 2", screen);
            Assert.Contains(" crew ", Open());
            // A TAG_DANDICH hit while the shield is up leaves the plane's energy at full. Six
            // seconds later the shield is gone but the crew stays.
            Trigger("MyPlaneController", MyPlaneController.TAG_DANDICH);
            Assert.Equal(MyPlaneController.instance.totalEnergy, MyPlaneController.instance.energy);
            Player.Run(6f);
            Assert.DoesNotContain(" shield ", Open());
            Assert.Contains(" crew ", Open());

            Player.Run(25f);
            Assert.Contains(" winPopup ", Open());
            // All three level-5 quests are saved as done. The item counts stay as they were after
            // the items were used in the run.
            for (int id = 1; id <= 3; id++) Assert.Equal(1, PlayerPrefs.GetInt("ProgressLevel5-" + id));
            Assert.Equal(0, Constants.GetRocket());
            Assert.Equal(2, Constants.GetSupport());
            Assert.Equal(2, Constants.GetShield());
        }

        /// <summary>
        /// Counts scene objects carrying the tag, used here to count the shots that an item button
        /// fired.
        /// </summary>
        static int Shots(string tag) { return Object.FindObjectsOfType<GameObject>().Count(g => g.CompareTag(tag)); }

        [Fact]
        public void AnEnemyTakesDamageByTagAndDiesWithAnExplosionCoinsScoreAndAShake()
        {
            Save("{ \"LevelComplete\": 2 }");
            Play(3);
            Player.Run(6f);
            EnemyControl enemy = GameObject.Find("enemy").GetComponent<EnemyControl>();
            // dmgSupport is set to 20, so a TAG_DANTA2 hit takes exactly 20 off the enemy's
            // health.
            Constants.dmgSupport.Value = 20;
            Trigger("enemy", ListTag.TAG_DANTA2);
            Assert.Equal(enemy.health - 20, enemy.currentHP);
            // A TAG_DANTA hit then kills it: the object goes inactive, lastscore equals its score,
            // totalHit counts 1, and at least 3 coins land within a second.
            Trigger("enemy", ListTag.TAG_DANTA);
            Player.Run(0.1f);
            Assert.False(enemy.gameObject.activeSelf);
            Assert.Equal(enemy.score, Constants.lastscore);
            Assert.Equal(1, Constants.totalHit);
            Assert.NotNull(GameObject.Find("explosionFix1"));
            Player.Run(1f);
            Assert.True(Constants.lastCoin.Value >= 3);

            // With the first enemy inactive, the same name now finds another enemy, and its death
            // makes a second explosion object.
            Trigger("enemy", ListTag.TAG_DAN5);
            Assert.NotNull(GameObject.Find("explosionFix2"));
        }

        [Fact]
        public void TheLevelsQuestsShowTheirProgressAndTheEndlessLevelConquersTheGalaxy()
        {
            // ProgressLevel2-2 marks level 2's second quest as done, shown as (1/1) in
            // textQuest[1]. The top canvas appears only after the ready sign, between 3 and 5
            // seconds in.
            Save("{ \"LevelComplete\": 9, \"ProgressLevel2-2\": 1 }");
            Play(2);
            Assert.Contains("textQuest[1]: Destroy 80% of enemies (1/1)", Player.Screen());
            Assert.DoesNotContain(" TopCanvas ", Open());
            Player.Run(3f);
            Assert.Contains(" ready ", Open());
            Player.Run(2f);
            Assert.Contains(" TopCanvas ", Open());

            SceneManager.LoadScene("Menu");
            Player.Run(1f);
            Click("fight");
            Player.Run(1f);
            // levels[9] is level 10, whose single quest text differs from the numbered quests of
            // level 2.
            Click("levels[9]");
            Player.Run(1f);
            Assert.Contains("textQuest[0]: Conquer the Galaxy!", Player.Screen());
        }

        [Fact]
        public void PauseResumesRetriesForEnergyOrSaysNotEnoughAndQuitKeepsWhatWasWon()
        {
            // With 10 energy, Play(2) spends 5 and the first retry spends the other 5. The second
            // retry therefore opens the not-enough popup.
            Save("{ \"LevelComplete\": 1, \"TotalEnergy\": 10, \"Vibration\": 1 }");
            Play(2);
            Click("btnPause");
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Constants.isGamePaused);
            // Toggles changed while paused are saved at once as 0.
            Click("vibration");
            Click("sound");
            Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
            Assert.Equal(0, PlayerPrefs.GetInt("sound"));
            Click("resume");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Constants.isGamePaused);

            Click("btnPause");
            Click("retry");
            Player.Run(0.1f);
            Assert.Equal(0, Constants.GetEnergy());
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Click("btnPause");
            Click("retry");
            Assert.Contains(" popupNotEnough ", Open());

            // Gold and crystals added during the run are kept after leaving through quit and yes.
            Constants.AddCoin(70);
            Constants.AddCrystal(3);
            Click("quit");
            Click("yes");
            Player.Run(0.1f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.Equal(70, Constants.GetGold());
            Assert.Equal(3, Constants.GetCrystal());
            Assert.Equal(3, Constants.GetRocket());
        }

        [Fact]
        public void SaveMeCostsOneThenTenCrystalsAVideoRevivesAndTheTimeoutLoses()
        {
            Save("{ \"LevelComplete\": 1, \"TotalCrystal\": 12 }");
            Play(2);
            // Three enemy hits, each followed by 1.1 s, bring the plane down and open the save-me
            // panel at a cost of 1 crystal. Paying leaves 11 of 12 crystals, sets energy to 300
            // and adds a shield.
            for (int i = 0; i < 3; i++) { Trigger("MyPlaneController", MyPlaneController.TAG_ENEMY); Player.Run(1.1f); }
            Assert.Contains(" SaveMePanelControl ", Open());
            Assert.Contains("costTxt: 1", Player.Screen());
            Click("save");
            Assert.Equal(11, Constants.lastCrystal.Value);
            Assert.Equal(300f, MyPlaneController.instance.energy);
            Assert.Contains(" shield ", Open());

            // The second save-me costs 10 and is paid here with a video instead. The third time,
            // the video button is gone, and after 10 seconds the game is lost with 11 crystals
            // kept.
            for (int i = 0; i < 4; i++) { Trigger("MyPlaneController", MyPlaneController.TAG_ENEMY); Player.Run(1.1f); }
            Assert.Contains("costTxt: 10", Player.Screen());
            Click("btnWatchAd");
            Player.Run(0.6f);
            Assert.DoesNotContain(" SaveMePanelControl ", Open());
            Assert.Equal(1, GamePlayEventListener.instance.countRewardSaveMe);

            for (int i = 0; i < 4; i++) { Trigger("MyPlaneController", MyPlaneController.TAG_ENEMY); Player.Run(1.1f); }
            Assert.DoesNotContain(" btnWatchAd ", Open());
            Player.Run(10f);
            Assert.Contains(" losePopup ", Open());
            Assert.True(Constants.lose);
            Assert.Equal(11, Constants.GetCrystal());
        }

        [Fact]
        public void StonesAndTheTrapOfLevelOneTakeDamageByTagAndDieWithExplosionCoinsScoreAndTheBigOneShakes()
        {
            Save("{ \"VipGalaxy\": 1 }");
            Play(1);
            Player.Run(2f);
            // With VipGalaxy set, the stone's score is twice the score-list entry. A TAG_DANTA2
            // hit takes only 10 off although dmgSupport is 30, so stones do not use that value.
            StoneController stone = GameObject.Find("stone").GetComponent<StoneController>();
            Assert.Equal(2 * LoadJson.instance.scoreList[21], stone.score);
            Constants.dmgSupport.Value = 30;
            Trigger("stone", ListTag.TAG_DANTA2);
            Assert.Equal(stone.health - 10, stone.currentHP);
            Trigger("stone", ListTag.TAG_DAN5, 10);
            Player.Run(0.1f);
            Assert.False(stone.gameObject.activeSelf);
            Assert.Equal(stone.score, Constants.lastscore);
            Assert.NotNull(GameObject.Find("explosionFix1"));
            Player.Run(1f);
            Assert.True(Constants.lastCoin.Value >= 3);

            // Up to 120 one-second runs wait for the trap to be active. Node 0 starts at the enemy
            // detail's health, and ten TAG_DAN5 hits kill it and switch off its laser.
            for (int i = 0; i < 120 && (WaveManager.instance.trap == null || !WaveManager.instance.trap.gameObject.activeSelf); i++) Player.Run(1f);
            Assert.True(WaveManager.instance.trap.gameObject.activeSelf);
            TrapElement node = WaveManager.instance.trap.listTrap[0];
            Assert.Equal(LoadJson.instance.enemyDetail.enemy[24].health, node.currentHP);
            Trigger("listTrap[0]", ListTag.TAG_DAN5, 10);
            Player.Run(0.1f);
            Assert.True(node.isDie);
            Assert.False(WaveManager.instance.trap.listLaser[0].activeSelf);
            // Gone while node 1's stay-damage wait runs, then set again: the dead node and its laser
            // come back, and a lasting overlap hurts node 1 again.
            TrapController trap = WaveManager.instance.trap;
            Stay(trap.listTrap[1], ListTag.TAG_DAN3);
            trap.gameObject.SetActive(false);
            trap.SetInfoElement();
            Assert.True(node.gameObject.activeSelf && !node.isDie && trap.listLaser[0].activeSelf);
            Stay(trap.listTrap[1], ListTag.TAG_DAN3);
            Assert.Equal(node.health - 120, trap.listTrap[1].currentHP);

            // Waits up to 120 s for a stone scaled to at least 0.6. Killing it with 20 TAG_DAN5
            // hits sets isShake.
            for (int i = 0; i < 120 && (GameObject.Find("stone") == null || GameObject.Find("stone").transform.localScale.x < 0.6f); i++) Player.Run(1f);
            Assert.True(GameObject.Find("stone").transform.localScale.x >= 0.6f);
            Trigger("stone", ListTag.TAG_DAN5, 20);
            Player.Run(0.1f);
            Assert.True(Constants.isShake > 0);
        }

        [Fact]
        public void ANewPlayerWinsLevelOneAfterTheMeteorsAndTheMiniBoss()
        {
            // No save is written, so this plays as a new player. The mini boss has come by 60 s,
            // and the win waits for its death.
            Play(1);
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Player.Run(60f);
            Assert.Equal(1, Constants.countMiniBoss);
            Assert.DoesNotContain(" winPopup ", Open());
            Trigger("subBoss1", ListTag.TAG_DAN5, 20);
            Player.Run(3f);
            Assert.Contains(" winPopup ", Open());

            Click("winPopup");
            Player.Run(0.1f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.Equal(1, Constants.GetLevelCompleted());
        }
    }
}
