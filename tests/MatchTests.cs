/*
 * Tests whole match flows through TestGame. ToMap, Spawn and ToMenu bring the game to a state, Do
 * presses keys and clicks named buttons, and Frames advances time. The assertions read
 * GlobalNetworkControl, MatchMode, MessageDisplayer, bl_SaveInfo and PlayerPrefs. Where waiting
 * would take long, a test writes the state directly (CountDown, tickets, Completion2, health) and
 * then runs a few frames so the game reacts. OtherPlayerRow adds another player's row over
 * PhotonNetwork. Each test opens its own TestGame in a using block.
 */
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

// Match jobs: connect, team choice with balance, spawn, settings, countdown, tickets, objective,
// end of match, leaving, scoreboard, kill feed, shooting range and bot map.
public class MatchTests
{
    static GlobalNetworkControl Gnc(TestGame game) { return game.Find<GlobalNetworkControl>(); }

    /// <summary>
    /// This is the feed's whole text; its lines are separated by '\n', which
    /// KillFeedKeepsOnlyTheLastFiveLines splits on.
    /// </summary>
    static string Feed(TestGame game) { return game.Find<MessageDisplayer>().MessageText.text; }

    // Another player's row arriving as its buffered SetInfo RPC does; the team lists' sizes are the balance.
    static void OtherPlayerRow(int team)
    {
        // The name is built from the new row's view id, so two rows made in one test never share a
        // name.
        GameObject row = PhotonNetwork.Instantiate(Prefabs.UserInfoRow, Vector3.zero, Quaternion.identity, 0);
        row.GetComponent<PhotonView>().RPC("SetInfo", PhotonTargets.AllBuffered, "Other" + row.GetPhotonView().viewID, 1, team);
    }

    [Fact]
    public void OpeningTheMapConnectsJoinsARoomAndShowsTheTeamScreen()
    {
        using (var game = new TestGame())
        {
            game.ToMap(MatchScene.DeathMatch);

            GlobalNetworkControl gnc = Gnc(game);
            // The connect message must be logged and the room joined on the way to the team
            // screen.
            Assert.Contains("Connecting To Photon Server", game.Log.ToString());
            Assert.True(PhotonNetwork.inRoom);
            Assert.True(gnc.NetUI.activeInHierarchy);
            Assert.Equal("CHOOSE YOUR TEAM", gnc.ChooseTeam.text);
            // The pool is filled when the map loads, and its holder must then have 30 children.
            Assert.Equal(30, gnc.pool.poolHolder.childCount);
        }
    }

    [Fact]
    public void TeamChoiceOpensTheClassPickerOnlyForTheSmallerOrEqualTeam()
    {
        using (var game = new TestGame())
        {
            game.ToMap(MatchScene.DeathMatch);
            GlobalNetworkControl gnc = Gnc(game);
            // One other player is on team 0 and none on team 1. Team 0 is then the larger team, so
            // choosing it is refused with the message and the team screen stays. Team 1 is the
            // smaller team and opens the class picker.
            OtherPlayerRow(0);
            game.Frames(1);

            game.Do("click GlobalNetworkControl.Spawn 0");
            Assert.True(gnc.NetUI.activeSelf);
            Assert.False(gnc.ClassPickUI.activeSelf);
            Assert.Equal("both team should have equal players", gnc.ChooseTeam.text);

            game.Do("click GlobalNetworkControl.Spawn 1");
            Assert.False(gnc.NetUI.activeSelf);
            Assert.True(gnc.ClassPickUI.activeSelf);
        }
    }

    [Fact]
    public void BalanceIsCheckedAgainAtSpawnAndSendsThePlayerBackToTheTeamScreen()
    {
        using (var game = new TestGame())
        {
            game.ToMap(MatchScene.DeathMatch);
            GlobalNetworkControl gnc = Gnc(game);
            // Spawn 1 is accepted while both teams are empty. The row added afterwards makes team
            // 1 the larger, so RealSpawn must check again and refuse.
            game.Do("click GlobalNetworkControl.Spawn 1");
            OtherPlayerRow(1);
            game.Frames(1);

            game.Do("click GlobalNetworkControl.RealSpawn 0");

            Assert.False(gnc.spawned);
            Assert.Null(gnc.OurPlayer);
            Assert.True(gnc.NetUI.activeSelf);
            Assert.False(gnc.ClassPickUI.activeSelf);
            Assert.Equal("both team should have equal players", gnc.ChooseTeam.text);
        }
    }

    [Fact]
    public void TeamsAreNotBalancedOutsideTeamModes()
    {
        // BotMap is no team mode. Two rows on one team would block that team in DeathMatch, but
        // here team 0 and team 1 both still spawn, each in a fresh game.
        foreach (int team in new[] { 0, 1 })
        {
            using (var game = new TestGame())
            {
                game.ToMap("BotMap");
                OtherPlayerRow(team);
                OtherPlayerRow(team);
                game.Frames(1);

                game.Do("click GlobalNetworkControl.Spawn " + team, "click GlobalNetworkControl.RealSpawn 0");

                Assert.True(Gnc(game).spawned);
            }
        }
    }

    [Fact]
    public void SpawnShowsTheHudAndTheClassSkillDeploys()
    {
        using (var game = new TestGame())
        {
            // The arguments are map, team and class (the theory below checks TeamNo and ClassNo
            // against them). Team 0 with class 0 is shown as Medic.
            GameObject player = game.Spawn(MatchScene.DeathMatch, 0, 0);
            GlobalNetworkControl gnc = Gnc(game);
            string name = game.Find<MasterManager>().Username;

            Assert.True(gnc.GameUI.activeInHierarchy);
            Assert.Equal("100%", gnc.Health.text);
            Assert.Equal("12", gnc.Ammo.text);
            Assert.Equal("1", gnc.SkillLeft.text);
            Assert.True(gnc.MedkitButton.activeSelf);
            Assert.Same(player.transform, gnc.cam.GetComponent<CameraRig>().target);
            UserInfo row = gnc.RogueUserInfo.GetComponentInChildren<UserInfo>();
            Assert.Equal(name, row.NameText.text);
            Assert.Equal("Medic", row.ClassText.text);
            // Team 0's name is coloured #FF0000 in the feed; the theory below gives #0093FF for
            // team 1.
            Assert.Contains("<color=#FF0000>" + name + "</color> joined as Medic", Feed(game));

            // G uses the skill. Two frames later the single use is spent and a Restocker exists.
            game.Do("press G");
            game.Frames(2);

            Assert.Equal("0", gnc.SkillLeft.text);
            Assert.Contains("<color=#FF0000>" + name + "</color> deployed Medkit", Feed(game));
            Assert.NotNull(game.Find<Restocker>());
        }
    }

    /// <summary>
    /// skillClass is given apart from className because the two need not match. The Assault row
    /// (class 4) expects the Engineer skill class with FragGrenade.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "Recon", "#FF0000", PlayerClass.Recon, "Smoke")]
    [InlineData(2, 1, "Engineer", "#0093FF", PlayerClass.Engineer, "TripMineAgent")]
    [InlineData(3, 0, "Heavy", "#FF0000", PlayerClass.Heavy, "Restock")]
    [InlineData(4, 1, "Assault", "#0093FF", PlayerClass.Engineer, "FragGrenade")]
    public void EachClassAndTeamSpawnsWithItsSkillAndJoinLine(int playerClass, int team, string className, string colour, PlayerClass skillClass, string skill)
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn(MatchScene.DeathMatch, team, playerClass);
            GlobalNetworkControl gnc = Gnc(game);

            SkillsSystem skills = player.GetComponent<SkillsSystem>();
            Assert.Equal(skillClass, skills.SkillClass);
            Assert.Equal(skill, skills.SkillObj.name);
            Assert.Equal(team, player.GetComponent<PlayerInfo>().TeamNo);
            Assert.Equal(playerClass, player.GetComponent<PlayerInfo>().ClassNo);
            // Team 0's rows go under RogueUserInfo and team 1's under AgentUserInfo.
            GameObject list = team == 0 ? gnc.RogueUserInfo : gnc.AgentUserInfo;
            Assert.Equal(className, list.GetComponentInChildren<UserInfo>().ClassText.text);
            Assert.Contains("<color=" + colour + ">" + game.Find<MasterManager>().Username + "</color> joined as " + className, Feed(game));
        }
    }

    [Fact]
    public void InMatchSettingsStepSaveAndSwitchLanguage()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            GlobalNetworkControl gnc = Gnc(game);

            // Quality drops one step to Medium and sensitivity rises one step to 1.1. After one
            // frame the camera's value is compared to three decimal places.
            game.Do("click GlobalNetworkControl.GeriAyarlarQuality", "click GlobalNetworkControl.IleriAyarlarSensitivity");
            game.Frames(1);
            Assert.Equal("Medium", gnc.QualityText.text);
            Assert.Equal("Medium", PlayerPrefs.GetString("Quality"));
            Assert.Equal("1.1", gnc.SensitivityText.text);
            Assert.Equal(1.1f, gnc.Cam.Sensitivity, 3);

            // Switching language re-translates texts that are already shown: the Medium label
            // becomes ORTA, and the choice is saved as TURKISH.
            game.Do("click GlobalNetworkControl.AyarlarDil");
            Assert.Equal("Türkçe", gnc.LanguageText.text);
            Assert.Equal("ORTA", gnc.QualityText.text);
            Assert.Equal("TURKISH", PlayerPrefs.GetString("Language"));
        }
    }

    [Fact]
    public void InMatchSteppersStopOrWrapAtTheirBounds()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            GlobalNetworkControl gnc = Gnc(game);

            // One step takes quality to Medium, so four steps go past the bottom. The label ends
            // at Low and stays there: quality stops rather than wraps.
            for (int i = 0; i < 4; i++) game.Do("click GlobalNetworkControl.GeriAyarlarQuality");
            Assert.Equal("Low", gnc.QualityText.text);

            // Volume wraps instead: a step up goes to %0, and a step back down returns to %100.
            game.Do("click GlobalNetworkControl.IleriAyarlarSes");
            Assert.Equal("%0", gnc.VolumeText.text);
            game.Do("click GlobalNetworkControl.GeriAyarlarSes");
            Assert.Equal("%100", gnc.VolumeText.text);

            // From 1.0, twelve steps of 0.1 would go below zero, but sensitivity stops at 0.1.
            for (int i = 0; i < 12; i++) game.Do("click GlobalNetworkControl.GeriAyarlarSensitivity");
            Assert.Equal("0.1", gnc.SensitivityText.text);
        }
    }

    [Fact]
    public void MissingSettingsGetTheMenusDefaults()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // The keys are deleted after ToMenu and before the map opens. The match then loads
            // with no saved value and must fall back to 1 for mouse sensitivity, 0.5 for aim and
            // full volume.
            foreach (string key in new[] { "Sensitivity", "AIMSensitivity", "Volume" }) PlayerPrefs.DeleteKey(key);
            game.Do("click OyunMenu.DMMap " + MatchScene.DeathMatch);
            game.Frames(5);

            GlobalNetworkControl gnc = Gnc(game);
            Assert.Equal(1f, game.Find<MasterManager>().MouseSensitivity);
            Assert.Equal("0.5", gnc.AIMSensitivityText.text);
            Assert.Equal("%100", gnc.VolumeText.text);
            Assert.Equal(1f, AudioListener.volume);
        }
    }

    [Fact]
    public void AimSensitivityStopsAtItsLowerBound()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            GlobalNetworkControl gnc = Gnc(game);

            // Eight steps go past the floor. The label stops at 0.1, and the camera's own value
            // must also stay above 0.05, not only the text.
            for (int i = 0; i < 8; i++) game.Do("click GlobalNetworkControl.GeriAyarlarAIMSensitivity");

            Assert.Equal("0.1", gnc.AIMSensitivityText.text);
            Assert.True(gnc.Cam.AimSensitivity > 0.05f);
        }
    }

    [Fact]
    public void AimViewsFollowAimingAndTheSniperScope()
    {
        using (var game = new TestGame())
        {
            // Class 1 is Recon in the theory above; after NextWeapon, aiming is expected to bring
            // up the sniper views.
            game.Spawn(MatchScene.DeathMatch, 0, 1);
            GlobalNetworkControl gnc = Gnc(game);
            game.Do("press NextWeapon");
            game.Frames(2);

            // Ten frames of Fire2 show the sniper sight without the scope. TakeZoom then swaps in
            // the scope and hides both other views, and releasing Fire2 returns to the normal
            // sight.
            game.Do("hold Fire2");
            game.Frames(10);
            Assert.True(gnc.SniperAim.activeSelf);
            Assert.False(gnc.SniperScope.activeSelf);

            game.Do("press TakeZoom");
            game.Frames(1);
            Assert.True(gnc.SniperScope.activeSelf);
            Assert.False(gnc.SniperAim.activeSelf);
            Assert.False(gnc.NormalAim.activeSelf);

            game.Do("release Fire2");
            game.Frames(2);
            Assert.True(gnc.NormalAim.activeSelf);
            Assert.False(gnc.SniperScope.activeSelf);
        }
    }

    [Fact]
    public void CountdownWaitsForASecondPlayerThenOpensTheDoors()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            MatchMode mm = game.Find<MatchMode>();
            // With one player the countdown does not move: after ten frames it is still exactly
            // 60, and the waiting text shows.
            game.Frames(10);
            Assert.Equal(60f, mm.CountDown);
            Assert.Equal("WAITING OTHER <color=#ff0000ff> PLAYERS TO JOIN</color>", mm.StartText.text);

            // A buffered UpdatePlayerCount counts a second player, and CountDown is set directly
            // to skip most of the minute.
            mm.photonView.RPC("UpdatePlayerCount", PhotonTargets.AllBuffered);
            mm.CountDown = 30.5f;
            game.Frames(30);
            // The text shows whole seconds; starting from 30.5, after 30 frames it must read 29,
            // and the match has not yet started.
            Assert.Equal("DOORS GET UNLOCKED IN <color=#ff0000ff>29 SECONDS </color>", mm.StartText.text);
            Assert.False(mm.MatchStarted);

            // A countdown of 0.05 runs out within four frames. The match starts, the start text
            // hides and OyunBasladi shows.
            mm.CountDown = 0.05f;
            game.Frames(4);
            Assert.True(mm.MatchStarted);
            Assert.False(mm.StartText.gameObject.activeSelf);
            Assert.True(mm.OyunBasladi.activeSelf);
        }
    }

    [Fact]
    public void ADeathCostsTheTeamATicketAndGivesTheOtherTeamAKill()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            MatchMode mm = game.Find<MatchMode>();

            // Setting health to 0 is enough to kill. Three frames later, team 0's death takes
            // Team1Ticket from 50 to 49 and counts one kill for team 2.
            player.GetComponent<Health>().health = 0;
            game.Frames(3);

            Assert.Equal("49", mm.Team1Ticket.text);
            Assert.Equal("50", mm.Team2Ticket.text);
            Assert.Equal("1", mm.Team2Kills.text);
            Assert.Equal(1, (int)player.GetComponent<PlayerInfo>().Deaths);
            Assert.True(Gnc(game).DeathScreenUI.activeSelf);
            Assert.False(mm.MatchEnded);
        }
    }

    // The objective opens in free-for-all matches only; the host's map is a team match, so the test switches it.
    static Objective OpenObjective(TestGame game)
    {
        game.ToMap(MatchScene.DeathMatch);
        MatchMode mm = game.Find<MatchMode>();
        mm.TypeOfMatch = MatchType.FFA;
        game.Do("click GlobalNetworkControl.Spawn 0", "click GlobalNetworkControl.RealSpawn 0");
        // The buffered UpdatePlayerCount counts a second player, and a CountDown of 0.01 ends the
        // countdown within the next frames, so the objective opens.
        mm.photonView.RPC("UpdatePlayerCount", PhotonTargets.AllBuffered);
        mm.CountDown = 0.01f;
        game.Frames(3);
        Assert.True(mm.OBJ1.gameObject.activeSelf);
        Assert.True(mm.OBJ1UI.activeSelf);
        return mm.OBJ1;
    }

    [Fact]
    public void CapturingTheObjectiveTakesAHundredOfTheOtherTeamsTicketsOnce()
    {
        using (var game = new TestGame())
        {
            Objective objective = OpenObjective(game);
            MatchMode mm = game.Find<MatchMode>();
            // Standing on the objective, our team 0 player fills Completion2 while Completion
            // stays 0.
            Gnc(game).OurPlayer.transform.position = objective.transform.position;
            game.Frames(5);
            Assert.True(objective.Completion2 > 0);
            Assert.Equal(0f, objective.Completion);

            // At 99.95%, the capture finishes within the five frames. Team 2 goes from 150 tickets
            // to 50, which shows the 100 was taken only once. The result also stays above zero, so
            // the match goes on.
            mm.Team2_Tickets = 150;
            objective.Completion2 = 99.95f;
            game.Frames(5);

            Assert.True(objective.End);
            Assert.Equal("50", mm.Team2Ticket.text);
            Assert.Equal("50", mm.Team1Ticket.text);
            Assert.False(mm.MatchEnded);
        }
    }

    [Fact]
    public void ObjectiveTimerCountsDownAndAtZeroScoresForTeamTwoAndCloses()
    {
        using (var game = new TestGame())
        {
            Objective objective = OpenObjective(game);
            MatchMode mm = game.Find<MatchMode>();

            // With one minute and 1.05 seconds left, the timer reads 0 and 60 once the seconds run
            // out, so a minute has been carried into the seconds.
            objective.Min = 1;
            objective.Sec = 1.05f;
            game.Frames(5);
            Assert.Equal("0", objective.minUI.text);
            Assert.Equal("60", objective.secUI.text);

            // With no minutes left, 0.05 seconds end within eight frames. Team 2 scores one point,
            // the objective UI closes and the match continues.
            objective.Sec = 0.05f;
            game.Frames(8);
            Assert.True(objective.TimerEnded);
            Assert.Equal("1", mm.Team2Score.text);
            Assert.False(mm.OBJ1UI.activeSelf);
            Assert.False(mm.MatchEnded);
        }
    }

    [Fact]
    public void VictoryPaysCoinsWithTheCoinLevelCountsTheWinAndReturnsToTheMenu()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            MatchMode mm = game.Find<MatchMode>();
            bl_SaveInfo save = game.Find<bl_SaveInfo>();
            // CoinLevel 1 on our player is part of the expected +44; compare +40 on the bot map
            // and +25 for a defeat.
            player.GetComponent<PlayerInfo>().CoinLevel = 1;

            // With no tickets left for team 2, the match ends as a win for team 0 within two
            // frames.
            mm.Team2_Tickets = 0;
            game.Frames(2);

            Assert.True(mm.GameEndUI.activeSelf);
            Assert.True(mm.Victory.activeSelf);
            Assert.False(mm.Defeat.activeSelf);
            Assert.Equal("+44 coins", mm.TotalXP.text);
            Assert.Equal(44, save.Coins);
            Assert.Equal(1, save.m_MatchesWon);
            // The win is also written to logindata.json in the game's folder, with the count
            // stored as the string "1".
            Assert.Contains("\"MatchesWon\":\"1\"", File.ReadAllText(Path.Combine(game.Folder, "logindata.json")));
            Assert.True(mm.Team1KillsEnd.transform.parent.gameObject.activeSelf);
            Assert.False(mm.Team1ScoreEnd.transform.parent.gameObject.activeSelf);

            // After 510 more frames the game is back in MenuWork, where CoinText shows the 44
            // coins earned.
            game.Frames(510);
            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
            Assert.Equal("44", TestGame.Named("CoinText").GetComponent<UnityEngine.UI.Text>().text);
        }
    }

    [Fact]
    public void LosingTheLastTicketIsADefeatThatPaysTwentyFiveCoins()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            MatchMode mm = game.Find<MatchMode>();
            bl_SaveInfo save = game.Find<bl_SaveInfo>();
            // Only one ticket is left, so the death below takes team 0 to zero and ends the match
            // as a defeat.
            mm.Team1_Tickets = 1;

            player.GetComponent<Health>().health = 0;
            game.Frames(3);

            Assert.True(mm.MatchEnded);
            Assert.True(mm.Defeat.activeSelf);
            Assert.False(mm.Victory.activeSelf);
            Assert.Equal("+25 coins", mm.TotalXP.text);
            Assert.Equal(25, save.Coins);
            Assert.Equal(1, save.m_MatchesLost);
            Assert.Equal(0, save.m_MatchesWon);
        }
    }

    [Fact]
    public void BotMapVictoryResetsTheRoundStatsAndIsNotCountedAsAWin()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn("BotMap");
            MatchMode mm = game.Find<MatchMode>();
            PlayerInfo info = player.GetComponent<PlayerInfo>();
            // The player has three kills before the win. BotMap must reset them to 0 and must not
            // count the win in m_MatchesWon.
            info.Kills = 3;

            mm.Team2_Tickets = 0;
            game.Frames(2);

            Assert.True(mm.Victory.activeSelf);
            Assert.Equal(0, (int)info.Kills);
            Assert.Equal(0, game.Find<bl_SaveInfo>().m_MatchesWon);
            Assert.Equal("+40 coins", mm.TotalXP.text);
        }
    }

    [Fact]
    public void LeavingReturnsToTheMenuAndRemovesThePlayer()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();

            // ShiftScene leaves without counting a loss, unlike ShiftLeave below. The player is
            // destroyed, the custom properties are cleared and Photon disconnects.
            game.Do("click MatchMode.ShiftScene");
            game.Frames(3);

            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
            // The == test, not Assert.Null, is what reports a destroyed Unity object as null.
            Assert.True(player == null);
            Assert.Empty(PhotonNetwork.player.CustomProperties);
            Assert.False(PhotonNetwork.connected);
            Assert.Equal(0, game.Find<bl_SaveInfo>().m_MatchesLost);
        }
    }

    [Fact]
    public void LeavingEarlyCountsALoss()
    {
        using (var game = new TestGame())
        {
            game.Spawn();

            game.Do("click MatchMode.ShiftLeave");
            game.Frames(3);

            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
            Assert.Equal(1, game.Find<bl_SaveInfo>().m_MatchesLost);
            Assert.Contains("\"MatchesLost\":\"1\"", File.ReadAllText(Path.Combine(game.Folder, "logindata.json")));
        }
    }

    [Fact]
    public void ScoreboardListsEachPlayerInItsTeamTableAndRebuildsWithoutDuplicates()
    {
        using (var game = new TestGame())
        {
            game.ToMap(MatchScene.DeathMatch);
            GlobalNetworkControl gnc = Gnc(game);
            // Opened before anyone spawns, the scoreboard's first table is empty.
            game.Do("click GlobalNetworkControl.ScoreboardGoster");
            Assert.Equal(0, gnc.TableRanking.childCount);

            // Our player joins team 1 and dies once. The two later scoreboard clicks rebuild the
            // tables, and Assert.Single rules out a row repeated from the first opening.
            game.Do("click GlobalNetworkControl.Spawn 1", "click GlobalNetworkControl.RealSpawn 0");
            game.Frames(2);
            gnc.OurPlayer.GetComponent<Health>().health = 0;
            game.Frames(2);
            game.Do("click GlobalNetworkControl.ScoreboardGoster", "click GlobalNetworkControl.ScoreboardGoster");
            game.Frames(1);

            Assert.Equal(0, gnc.TableRanking.childCount);
            bl_TopUserInfo row = Assert.Single(gnc.TableRanking2.GetComponentsInChildren<bl_TopUserInfo>());
            Assert.Equal("1", row.RankText.text);
            Assert.Equal(game.Find<MasterManager>().Username, row.NameText.text);
            // One death and no kills give a score of -1.
            Assert.Equal("1", row.DeathsText.text);
            Assert.Equal("-1", row.ScoreText.text);
        }
    }

    [Fact]
    public void KillFeedShowsWhoKilledWhomAndDropsLinesAfterSixSeconds()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            string name = game.Find<MasterManager>().Username;
            // The killer is a bare object named Agent7. Its name is coloured #0093FF (team 1's
            // colour in the theory above), and the victim's name #FF0000.
            player.GetComponent<Health>().Killer = new GameObject("Agent7");

            player.GetComponent<Health>().health = 0;
            game.Frames(2);

            Assert.Contains("<color=#0093FF>Agent7</color> killed <color=#FF0000>" + name + "</color>", Feed(game));
            Assert.Equal("Agent7", Gnc(game).DeathscreenKiller.text);
            // After 300 frames every line must be gone, the join line included.
            game.Frames(300);
            Assert.Equal("", Feed(game));
        }
    }

    [Fact]
    public void KillFeedKeepsOnlyTheLastFiveLines()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            MessageDisplayer feed = game.Find<MessageDisplayer>();

            // The lines are read back with no frame in between. Five kill lines plus the join line
            // make six, so the join line, the oldest, is dropped and Agent5's line comes last.
            for (int i = 1; i <= 5; i++) feed.photonView.RPC("RPCKilledGonder", PhotonTargets.All, "#0093FF", "Agent" + i);

            string[] lines = Feed(game).Split('\n');
            Assert.Equal(5, lines.Length);
            Assert.DoesNotContain("joined as", Feed(game));
            Assert.Contains("Agent5</color> died", lines[4]);
        }
    }

    [Fact]
    public void ShootingRangeIsAnOfflineRoomWhereTheScoreBecomesXP()
    {
        using (var game = new TestGame())
        {
            game.ToMap("ShootingRange");
            // The range plays offline but still inside a room, and the match has already started,
            // so there is no countdown.
            Assert.True(PhotonNetwork.offlineMode);
            Assert.True(PhotonNetwork.inRoom);
            Assert.True(game.Find<MatchMode>().MatchStarted);

            game.Do("click GlobalNetworkControl.Spawn 0", "click GlobalNetworkControl.RealSpawn 2");
            game.Frames(2);
            GlobalNetworkControl gnc = Gnc(game);
            // After one frame, a MyScore of 40 shows both in the HUD and as XP on the
            // MasterManager.
            gnc.OurPlayer.GetComponent<Score>().MyScore = 40;
            game.Frames(1);

            Assert.Equal(40, gnc.masterManager.XP);
            Assert.Equal("40", gnc.Score.text);
        }
    }

    [Fact]
    public void BotMapEnemyDiesUnderABurst()
    {
        using (var game = new TestGame())
        {
            // Class 4 is Assault in the theory above. NextWeapon and ten frames of Fire2 aim
            // before the burst.
            game.Spawn("BotMap", 0, 4);
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold Fire2");
            game.Frames(10);

            // Thirty frames of Fire1 must kill the enemy, giving one kill and one coin, while the
            // Enemy object is still in the scene.
            game.Do("hold Fire1");
            game.Frames(30);

            Assert.Contains("Enemy is dead", game.Log.ToString());
            PlayerInfo info = game.Find<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>();
            Assert.Equal(1, (int)info.Kills);
            Assert.Equal(1, (int)info.CoinsEarned);
            Assert.NotNull(TestGame.Named("Enemy"));
            // After Fire1 is released, 250 more frames must remove the Enemy object.
            game.Do("release Fire1");
            game.Frames(250);
            Assert.Null(TestGame.Named("Enemy"));
        }
    }
}
