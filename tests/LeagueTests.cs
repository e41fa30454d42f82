// League and tournament jobs below their panels: league-secretary files through BlsConnect and the
// league-file stand-in, and TournamentEventsManager's rules on events the tests build, with the lanes
// on the lane-PC stand-in at 127.0.0.1.
using CommonLibrary;
using FrontDesk;
using FrontDesk.Models.Tournament;
using FrontDesk.Services;
using LanePc;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.Inter.CDE.Models;
using Newtonsoft.Json;
using GameMode = MELBEREN.Bowling.ScoringFrontDesk.Share.GameMode;
using Xunit;
using System.Threading;

/// <summary>
/// Shares the "Settings files" collection with the other tests that start the lane PC server and
/// change shared settings, so xUnit runs them one at a time.
/// </summary>
[Collection("Settings files")]
public class LeagueTests : IDisposable
{
    private readonly LanePcServer _pc = new();
    /// <summary>
    /// Static, so one temporary folder serves every test in the class: it is the league data folder
    /// and, set through reflection in Manager, the tournament folder.
    /// </summary>
    private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "league-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    [Fact]
    public void League_scores_from_the_lanes_go_to_the_score_file_of_the_league_in_the_data_folder()
    {
        // A main file for league "Tuesday" with 2 games, in which team 4 on lane 1 holds Ann with
        // Prog_ID 5.
        var main = new MainAndScoreFileModel
        {
            EventInfo = new EventInfo { File_Name = "TUESDAY.main", League_name = "Tuesday", Num_Games = 2 },
            EventRules = new Event_Rules(), EXEInfo = new EXE_Info(), ExportRevision = new ExportRevision(), ApplicationInfo = new Application_info(),
            LaneAndBowlers = { new LaneAndBowlersInfo { LaneInfo = new Lane_Info { Team_number = 4, Lane = [1] }, Bowlers = { new Bowler_Info { Prog_ID = 5, First_name = "Ann" } } } }
        };
        // Saved under its File_Name; after loading, LeagueNames lists the league name "Tuesday",
        // not the file name.
        File.WriteAllText(Path.Combine(Folder, "TUESDAY.main"), JsonConvert.SerializeObject(main));
        Assert.True(BlsConnect.Instance.LoadMainFiles(Folder));
        Assert.Equal(new[] { "Tuesday" }, BlsConnect.Instance.LeagueNames);

        // Ann is on the league's roster; Bob was added at the lane and has no league-secretary id; Cy has one
        // but is not in the file. The game's first team is the other team of the pair.
        var game = new NetworkGameInfo
        {
            NetworkOpenGame = new NetworkOpenGame
            {
                GameMode = GameMode.League, LeagueOptions = new MatchOptionsShareModel { Name = "Tuesday" },
                Teams =
                {
                    new NetworkOpenTeam { TeamNumber = 7, Players = [new() { LeagueSecrataryId = 8, FirstName = "Dee" }] },
                    new NetworkOpenTeam { TeamNumber = 4, Players = [new() { LeagueSecrataryId = 5 }, new() { FirstName = "Bob", TempScoringAppId = 9, Flags = NetworkInitialPlayerFlags.Added }, new() { LeagueSecrataryId = 6, FirstName = "Cy" }] }
                }
            },
            CurrentGamePlayers =
            [
                new() { Name = "Ann", TeamNumber = 4, GameNumber = 1, ScratchTotal = 20, NextFrame = 2, NextBall = 1, SerializedPoints = "2:N:A:N:0:20>20,X, X ,1A00,X" },
                new() { Name = "Bob", TeamNumber = 4, GameNumber = 1, ScratchTotal = 7, IndexInTeamRoster = 1, Status = 2, SerializedPoints = "2:N:A:N:0:20>20,X, X ,1A00,X" },
                new() { Name = "Cy", TeamNumber = 4, GameNumber = 1, ScratchTotal = 5, IndexInTeamRoster = 2, SerializedPoints = "2:N:A:N:0:20>20,X, X ,1A00,X" }
            ]
        };
        // The lane reports the league game; lane polling hands it to BlsConnect.
        OperatorSettingsManager.Instance.Settings.Lanes.ForEach(l => l.IP = "127.0.0.1");
        _pc.Answers["frontdesk/apiVersion"] = "\"1.2\"";
        _pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(game);
        // Reading Instance is enough to create the lanes and start their polling; nothing else is
        // called, so the test then waits for the score file to appear.
        _ = LanesFactory.Instance;
        // The predicate true takes the first readable version of TUESDAY.score.
        var score = ScoreFile("TUESDAY.score", s => true);
        // One entry for each of the 2 games set by Num_Games.
        Assert.Equal(new[] { 1, 2 }, score.LaneAndBowlers.Select(l => l.LaneInfo.Game));
        var ann = score.LaneAndBowlers[0].Bowlers[0];
        // Ann's values come from the lane report: scratch 20, next frame 2, next ball 1, and a
        // first frame scored 20 with its first ball thrown.
        Assert.Equal(("Ann", 20, 2, 1, 20, true), (ann.First_name, ann.scratch_ttl, ann.Next_Frame, (int)ann.Next_Ball, ann.Packed_frame[0].Score, ann.Packed_frame[0].BallModels[0].IsThrown));
        var bob = score.LaneAndBowlers[0].Bowlers[1];
        // Bob, added at the lane, is written with his temporary id 9 and scratch 7, and with
        // Next_Frame 99.
        Assert.Equal(("Bob", 9, 7, 99), (bob.First_name, bob.TmpScoringAppId, bob.scratch_ttl, bob.Next_Frame));
        // Game 2 has no scores yet, so its first bowler's scratch is 0.
        Assert.Equal(0, score.LaneAndBowlers[1].Bowlers[0].scratch_ttl);

        // The lane moves on to game 2: game 1 keeps the scores written for it.
        game.CurrentGamePlayers.ForEach(p => (p.GameNumber, p.ScratchTotal) = (2, 30));
        // Every player now reports game 2 with scratch 30, and the server answers with that.
        _pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(game);
        // Waits until game 2's first bowler shows 30, which means the new report has been written.
        score = ScoreFile("TUESDAY.score", s => s.LaneAndBowlers[1].Bowlers[0].scratch_ttl == 30);
        // Game 1 still holds 20 for both Ann's scratch and her first frame score.
        Assert.Equal((20, 20), (score.LaneAndBowlers[0].Bowlers[0].scratch_ttl, score.LaneAndBowlers[0].Bowlers[0].Packed_frame[0].Score));
        // Game 2 lists all three players in roster order, Bob and Cy included, although neither is
        // on the main file's roster.
        Assert.Equal(new[] { "Ann", "Bob", "Cy" }, score.LaneAndBowlers[1].Bowlers.Select(b => b.First_name));

        // Another league is selected: its scores go to its own score file.
        main.EventInfo = new EventInfo { File_Name = "WEDNESDAY.main", League_name = "Wednesday", Num_Games = 2 };
        // The same model is saved again under a new EventInfo for "Wednesday", with the same teams
        // and bowlers.
        File.WriteAllText(Path.Combine(Folder, "WEDNESDAY.main"), JsonConvert.SerializeObject(main));
        BlsConnect.Instance.LoadMainFiles(Folder);
        // After the switch, the next lane report goes to WEDNESDAY.score, where game 2 shows 30.
        BlsConnect.Instance.SelectLeague = "Wednesday";
        Assert.Equal(30, ScoreFile("WEDNESDAY.score", s => true).LaneAndBowlers[1].Bowlers[0].scratch_ttl);
    }

    /// <summary>
    /// Polls for up to 10 seconds; any read or parse exception, such as the file not existing yet,
    /// counts as not ready, and the last parsed model is what gets returned.
    /// </summary>
    private static MainAndScoreFileModel ScoreFile(string name, Func<MainAndScoreFileModel, bool> until)
    {
        MainAndScoreFileModel score = null;
        Assert.True(SpinWait.SpinUntil(() =>
        {
            try { return (score = JsonConvert.DeserializeObject<MainAndScoreFileModel>(File.ReadAllText(Path.Combine(Folder, name)))) != null && until(score); }
            catch (Exception) { return false; }
        }, 10000));
        return score;
    }

    public void Dispose() => _pc.Dispose();

    private static TournamentEventsManager Manager()
    {
        OperatorSettingsManager.Instance.Settings.Lanes.ForEach(l => l.IP = "127.0.0.1");
        typeof(TournamentEventsManager).GetField("_tournamentDir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(TournamentEventsManager.Instance, Folder);
        return TournamentEventsManager.Instance;
    }

    // An event on lanes 1 and 2 (indexes 0 and 1), as SetupQuickMatchesAsync leaves it running.
    private static CurrentEventModel Running(LaneMovementTypesShareEnum move, bool isCrossLane = false)
    {
        // A new id for each event, used as the setup id, the file name and the match id each
        // session's game carries, so reports cannot match events from other tests.
        var id = Guid.NewGuid().ToString("N");
        var ev = new CurrentEventModel
        {
            SetupModel = new QuickEventSetupModel { Id = id, StartLane = 1, EndLane = 2, LaneMovementType = move, LaneMovementValue = 1 },
            FileName = id + ".FDT",
            Sessions = [.. new[] { 0, 1 }.Select(i => new TournamentSessionModel { CurrentLaneIndex = i, NetworkOpenGame = new() { LeagueOptions = new() { MatchId = id, IsCrossLane = isCrossLane } } })]
        };
        // Added straight to CurrentEvents, so no lane is opened for it.
        Manager().CurrentEvents.Add(ev);
        return ev;
    }

    // What a lane reports for the session's game; the lane PC sends back the game it was opened with.
    private static Task Report(CurrentEventModel ev, int lane, bool isGameFinished, bool isSessionFinished = false, int nextLaneIndex = 0)
    {
        // A JSON round trip copies the session's game, so setting NextLaneIndex on the report does
        // not change the session's own game.
        var game = JsonConvert.DeserializeObject<NetworkOpenGame>(JsonConvert.SerializeObject(ev.Sessions[lane].NetworkOpenGame));
        game.LeagueOptions.NextLaneIndex = nextLaneIndex;
        return Manager().HandleLaneData(new NetworkGameInfo
        {
            NetworkOpenGame = game, IsSessionFinished = isSessionFinished,
            CurrentMatchGameStatus = new() { IsCurrentGameFinished = isGameFinished, IsPlayersReadyToStartNextGame = isGameFinished }
        }, lane);
    }

    /// <summary>
    /// Each row gives the movement, the next lane index the report carries for the session on index
    /// 0, and the next index its game must hold after the move; for OneByOneRight these are 1, then
    /// 0, the other of the two lanes.
    /// </summary>
    [Theory]
    [InlineData(LaneMovementTypesShareEnum.OneByOneRight, 1, 0)]
    [InlineData(LaneMovementTypesShareEnum.OneByOneLeft, 0, 1)]
    [InlineData(LaneMovementTypesShareEnum.SwitchLaneWithPair, 0, 1)]
    [InlineData(LaneMovementTypesShareEnum.PairsMoveCounterClockWise, 0, 1)]
    public async Task A_finished_game_closes_the_lane_and_queues_the_move_to_the_next_lane(LaneMovementTypesShareEnum move, int next, int nextAfterThat)
    {
        var ev = Running(move);
        // Counted first, so the check below sees only the close that the finished game causes.
        var closes = _pc.Posts.Count(p => p.Route == "frontdesk/closeLane");

        await Report(ev, 0, false, nextLaneIndex: next);
        // An unfinished game leaves the session where it is, not waiting.
        Assert.False(ev.Sessions[0].IsWaitingForNextLaneToBeFree);

        // This report marks the game finished and the players ready for the next one.
        await Report(ev, 0, true, nextLaneIndex: next);
        Assert.Equal((true, next, nextAfterThat), (ev.Sessions[0].IsWaitingForNextLaneToBeFree, ev.Sessions[0].NextLaneIndex, ev.Sessions[0].NetworkOpenGame.LeagueOptions.NextLaneIndex));
        Assert.Equal(closes + 1, _pc.Posts.Count(p => p.Route == "frontdesk/closeLane"));
        // The event is saved to its .FDT file in Folder once the move is queued.
        Assert.True(File.Exists(Path.Combine(Folder, ev.FileName)));
    }

    [Fact]
    public async Task A_queued_session_opens_its_next_lane_once_that_lane_is_closed()
    {
        var ev = Running(LaneMovementTypesShareEnum.OneByOneRight);
        // Session 0 finishes on index 0 and waits for index 1.
        await Report(ev, 0, true, nextLaneIndex: 1);
        _pc.Answers["frontdesk/apiVersion"] = "\"1.2\"";
        // An empty game info makes the lanes read as closed, which is what the queued session
        // waits for.
        _pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(new NetworkGameInfo());
        try
        {
            // As at the program's start: the saved events are loaded and the timer starts.
            Manager().LoadAllCurrentTournamentsFile();
            // The timer moves the session: it stops waiting, is on index 1 with NextLaneIndex back
            // at -1, and an openLane post carries the event id.
            Assert.True(SpinWait.SpinUntil(() => !ev.Sessions[0].IsWaitingForNextLaneToBeFree, 10000));
            Assert.Equal((1, -1), (ev.Sessions[0].CurrentLaneIndex, ev.Sessions[0].NextLaneIndex));
            Assert.Contains(_pc.Posts, p => p.Route == "frontdesk/openLane" && p.Body.Contains(ev.SetupModel.Id));
        }
        finally
        {
            // Clears the events, so the running timer does not go on working on this one during
            // later tests.
            Manager().CurrentEvents.Clear();
        }
    }

    [Fact]
    public async Task Cross_lane_sessions_move_only_when_both_lanes_of_the_pair_are_ready()
    {
        var ev = Running(LaneMovementTypesShareEnum.OneByOneRight, true);

        await Report(ev, 1, false);
        await Report(ev, 0, true, nextLaneIndex: 1);
        // In a cross-lane pair, lane 0 finishing does not start the move while its partner on lane
        // 1 is still playing.
        Assert.False(ev.Sessions[0].IsWaitingForNextLaneToBeFree);

        await Report(ev, 1, true);
        // Once lane 1 finishes too, the pair moves and session 1 waits for its next lane.
        Assert.True(ev.Sessions[1].IsWaitingForNextLaneToBeFree);
    }

    [Fact]
    public async Task The_event_ends_when_every_session_has_finished()
    {
        // NoMovement, so both sessions stay on their own lanes.
        var ev = Running(LaneMovementTypesShareEnum.NoMovement);

        // Lane 2 has not reported yet: its session is still to finish.
        await Report(ev, 0, true, true);
        Assert.False(ev.IsFinished);

        await Report(ev, 1, false);
        // Lane 1 has now reported an unfinished game, so a second finished session on lane 0 still
        // does not end the event.
        await Report(ev, 0, true, true);
        Assert.False(ev.IsFinished);

        await Report(ev, 1, true, true);
        // Only once both sessions report a finished session is the event over, with status
        // Completed.
        Assert.Equal((true, MyDatabase.TournamentStatus.Completed), (ev.IsFinished, ev.Status));
        Assert.Equal(ev.SetupModel.Id, Manager().GetEventByMatchId(ev.SetupModel.Id).SetupModel.Id);
        // Deleting the event also removes its saved file.
        Manager().DeleteEvent(ev.SetupModel.Id);
        Assert.False(File.Exists(Path.Combine(Folder, ev.FileName)));
    }

    [Fact]
    public async Task Lane_data_goes_to_the_session_opened_on_the_lane_not_to_one_waiting_to_leave_it()
    {
        // Session 1 is on index 1 from Running, so both sessions now sit on lane index 1.
        var ev = Running(LaneMovementTypesShareEnum.OneByOneRight);
        // Session 0 has finished on lane 2 and waits for lane 1; session 1 has been opened on lane 2.
        (ev.Sessions[0].CurrentLaneIndex, ev.Sessions[0].IsWaitingForNextLaneToBeFree, ev.Sessions[0].NextLaneIndex) = (1, true, 0);

        await Report(ev, 1, false);
        // The report for lane index 1 reaches only session 1, the one that is not waiting.
        Assert.Equal((false, true), (ev.Sessions[0].LatestGameInfo != null, ev.Sessions[1].LatestGameInfo != null));
    }

    [Fact]
    public async Task Events_are_added_and_deleted_only_between_passes_over_the_events()
    {
        var ev = Running(LaneMovementTypesShareEnum.NoMovement);
        _pc.Answers["frontdesk/apiVersion"] = "\"1.2\"";
        _pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(new NetworkGameInfo());
        // Waits for GetLane(1) to read as closed before the new event is set up.
        Assert.True(SpinWait.SpinUntil(() => LanesFactory.Instance.GetLane(1).Status.Status == FrontDesk.Models.LaneStatusEnum.Close, 10000));
        // One game on lane 2 only, with bowlers added on the lane terminal.
        var setup = new QuickEventSetupModel { Name = "Cup", StartLane = 2, EndLane = 2, NumberOfGames = 1, IsAddBowlersOnLanesTerminal = true };

        // A pass over the events holds the semaphore.
        var semaphore = (SemaphoreSlim)typeof(TournamentEventsManager).GetField("_semaphore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Manager());
        // The test holds the semaphore itself, as a pass over the events would.
        await semaphore.WaitAsync();
        // Delete runs on a pool thread so that the test can go on while it waits for the
        // semaphore.
        var delete = Task.Run(() => Manager().DeleteEvent(ev.SetupModel.Id));
        var add = Manager().SetupQuickMatchesAsync(setup);
        await Task.Delay(500);
        // After 500 ms, neither call has gone through: the old event is still listed and the new
        // one is not.
        Assert.Equal((true, false), (Manager().CurrentEvents.Contains(ev), Manager().CurrentEvents.Any(e => e.SetupModel == setup)));

        semaphore.Release();
        await Task.WhenAll(delete, add);
        // Once the semaphore is released, both calls complete: the old event is gone and the new
        // one is listed.
        Assert.Equal((false, true), (Manager().CurrentEvents.Contains(ev), Manager().CurrentEvents.Any(e => e.SetupModel == setup)));
        // Removes the event the test added.
        Manager().DeleteEvent(setup.Id);
    }

    [Fact]
    public void An_event_name_entered_after_a_failed_validation_makes_the_event_savable_again()
    {
        var vm = new FrontDesk.ViewModels.Tournament.AddEditEventViewModel { EventName = "" };
        // An empty name leaves the window unsavable.
        vm.ValidateAllTabs();
        Assert.False(vm.IsWindowValidToSave);

        vm.EventName = "Singles";
        // Validating again after entering a name makes the window savable.
        vm.ValidateAllTabs();
        Assert.True(vm.IsWindowValidToSave);
    }
}
