/*
 * Runs quick tournament events across a block of bowling lanes and keeps each event on disk as an
 * indented JSON .FDT file. SetupQuickMatchesAsync checks the setup, opens one tournament game per
 * lane and records a session for each. HandleLaneData then reacts to each lane report: once a game
 * is done it closes the lane and either finishes the session or works out the next lane from the
 * movement type. A 500 ms timer opens the waiting sessions on their target lanes as those lanes
 * close. A single-slot semaphore keeps the timer pass, lane-data handling, event creation and
 * current-event removal from touching the current events at the same time.
 */
using CommonLibrary;
using DevExpress.XtraPrinting;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Models.Tournament;
using MyDatabase;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using GameMode = MELBEREN.Bowling.ScoringFrontDesk.Share.GameMode;
using MELBEREN.FrontDesk.URL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace FrontDesk
{
    public class TournamentEventsManager
    {
        #region Singleton
        private static TournamentEventsManager? _instance;
        #endregion

        #region Fields
        /// <summary>
        /// Events that are not finished yet; the timer and HandleLaneData only ever look up events
        /// in this list. An event that finishes while running stays here with IsFinished set, and
        /// the timer skips it.
        /// </summary>
        private List<CurrentEventModel> _currentEvents = [];
        /// <summary>
        /// Events that were already marked finished when loaded from disk.
        /// </summary>
        private List<CurrentEventModel> _finishedEvents = [];
        private CancellationTokenSource _cancellationTokenSource = new();
        /// <summary>
        /// Folder holding the .FDT files. New events store a bare file name that is combined with
        /// this folder when the file is saved or deleted.
        /// </summary>
        private readonly string _tournamentDir = TournamentFiles.TournamentDir;
        /// <summary>
        /// One slot, so only one holder at a time. It is taken by OnTimer, HandleLaneData, the
        /// final add in SetupQuickMatchesAsync and the removal of a current event in DeleteEvent.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new (1, 1); 
        private Timer? _timer;
        #endregion

        #region Properties
        public List<CurrentEventModel> CurrentEvents => _currentEvents;
        public List<CurrentEventModel> FinishedEvents => _finishedEvents;

        #endregion
        public event Action<object, EventArgs>? OnGameMatchUpdated;
        /// <summary>
        /// Created on first access and then reused for the life of the process.
        /// </summary>
        public static TournamentEventsManager Instance => _instance ??= new TournamentEventsManager();
        /// <summary>
        /// Stops the polling timer so that no further lane-opening passes start.
        /// </summary>
        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            _timer?.Dispose();
        }
        /// <returns>The number of current events</returns>
        public int LoadAllCurrentTournamentsFile()
        {
            // A missing folder is created so that a first run loads zero events instead of
            // throwing.
            var dir = new DirectoryInfo(_tournamentDir);
            if (!dir.Exists)
            {
                dir.Create();
            }
            // Only the 10 most recently created .FDT files are loaded; older files stay on disk
            // and are ignored. A file that fails to parse comes back as null and is skipped.
            var filesFullName = dir.GetFiles(@"*.FDT")
                .OrderByDescending(x => x.CreationTime)
                .Take(10)
                .Select(x => x.FullName)
                .ToArray();
            foreach (var item in filesFullName)
            {
                var loadedEvent= LoadTournamentFile(item);
                if (loadedEvent != null)
                {
                    if (loadedEvent.IsFinished)
                    {
                        _finishedEvents.Add(loadedEvent);
                    }
                    else
                    {
                        _currentEvents.Add(loadedEvent);
                    }
                }
            }
            // Sorts newest first by the event's Date, so callers listing CurrentEvents see the
            // latest event at the top.
            _currentEvents = [.. _currentEvents.OrderByDescending(x => x.Date)];
            if (_timer == null)
            {
                // The timer fires every 500 ms, after a 1 s delay. The async lambda is
                // fire-and-forget, so ticks can overlap; the semaphore in OnTimer makes them run
                // one after another. A failed pass is logged, and the next tick tries again.
                _timer = new Timer(async state => {
                    try
                    {
                        await OnTimer();
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.AddError("MatchesManager", e);
                    }
                }, null, dueTime: 1000, period: 500);
            }
            // Counts only unfinished events; events loaded as finished are not included.
            return _currentEvents.Count;
        }

        /// <summary>
        /// A missing or empty path and a file that does not exist throw to the caller, because
        /// those checks sit outside the try. Bad JSON, or JSON that deserializes to null, is logged
        /// and returns null.
        /// </summary>
        private CurrentEventModel? LoadTournamentFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (!System.IO.File.Exists(fileName))
            {
                throw new Exception($"File {fileName} is not found");
            }
            try
            {
                var eventModel = JsonSerializer.Deserialize<CurrentEventModel>(System.IO.File.ReadAllText(fileName));
                if (eventModel == null)
                {
                    throw new Exception($"File {fileName} is not a valid tournament file");
                }
                // FileName becomes the full path here. When saving, Path.Combine returns a rooted
                // second argument unchanged, so loaded events are written back to the same file.
                eventModel.FileName = fileName;
                return eventModel;
            }
            catch (Exception e)
            {
                Logger.Instance.AddError("MatchesManager", e);
                return null;
            }
        }
        /// <summary>
        /// Writes the whole event, sessions included, as indented JSON and overwrites any earlier
        /// copy. The write happens synchronously inside the call.
        /// </summary>
        public async Task SaveTournamentFile(CurrentEventModel eventModel)
        {
            if (eventModel == null)
            {
                throw new ArgumentNullException(nameof(eventModel));
            }
            var fileName = Path.Combine(_tournamentDir, eventModel.FileName??"");
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            var jsonString = JsonSerializer.Serialize(eventModel, new JsonSerializerOptions {
                WriteIndented = true
            });
            // Recreates the folder in case it was removed after startup.
            Directory.CreateDirectory(_tournamentDir);
            File.WriteAllText(fileName, jsonString);
        }

        /// <summary>
        /// Returns before taking the semaphore when there are no current events, so idle ticks do
        /// no locking.
        /// </summary>
        private async Task OnTimer()
        {
            if (_currentEvents.Count == 0)
            {
                return;
            }
            await _semaphore.WaitAsync();
            try
            {
                await CheckPendingLanesToBeOpened();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Second half of a lane move. For every session flagged as waiting, it opens the session's
        /// game on its target lane once that lane reports Close, then makes that lane the session's
        /// current lane. If Open returns false the flag stays set and the next tick tries again.
        /// </summary>
        private async Task CheckPendingLanesToBeOpened()
        {
            foreach (var ev in _currentEvents)
            {
                if (ev.IsFinished)
                {
                    continue;
                }
                bool needSave = false;
                for (int i = 0; i < ev.Sessions.Count; i++)
                {
                    var gameMatch = ev.Sessions[i];
                    if (gameMatch.IsWaitingForNextLaneToBeFree)
                    {
                        var lane = LanesFactory.Instance.GetLane(gameMatch.NextLaneIndex)
                            ?? throw new Exception($"Lane {gameMatch.CurrentLaneIndex + 1} is not found");
                        // A target lane that is still busy leaves the session waiting; nothing is
                        // queued, and the lane is simply checked again on the next tick.
                        if (lane.Status.Status == LaneStatusEnum.Close)
                        {
                            // The game sent here is the session's own NetworkOpenGame, which
                            // DoLaneMovementAndStartNextGame has already updated with the previous
                            // games and the lane after this one.
                            var opened=await lane.Open(gameMatch.NetworkOpenGame);
                            if (opened)
                            {
                                gameMatch.CurrentLaneIndex = gameMatch.NextLaneIndex;
                                gameMatch.IsWaitingForNextLaneToBeFree = false;
                                gameMatch.NextLaneIndex = -1;
                                needSave = true;
                            }
                        }
                    }
                }
                // Saves at most once per event per pass, even when several sessions moved.
                if (needSave)
                {
                    await SaveTournamentFile(ev);
                }
            }
        }
        /// <summary>
        /// Called for each report from a lane. Games without league options or a match id are
        /// ignored, and so are reports for matches that are not among the current events. Once the
        /// lane's game is finished and its players are ready, the lane is closed, and the session
        /// is either finished or sent on to its next lane.
        /// </summary>
        public async Task HandleLaneData(NetworkGameInfo gameInfo, int laneIndex)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }
            if (gameInfo.NetworkOpenGame == null)
            {
                throw new ArgumentNullException(nameof(gameInfo.NetworkOpenGame));
            }
            if (gameInfo.NetworkOpenGame.LeagueOptions == null)
            {
                return;
            }
            var matchId = gameInfo.NetworkOpenGame.LeagueOptions.MatchId;
            if (string.IsNullOrEmpty(matchId))
            {
                return;
            }
            if (gameInfo.CurrentMatchGameStatus == null)
            {
                throw new ArgumentNullException(nameof(gameInfo.CurrentMatchGameStatus));
            }
            await _semaphore.WaitAsync();
            try
            {
                // The event is looked up under the semaphore, which every change to _currentEvents
                // takes.
                var currentEvent = _currentEvents.FirstOrDefault(x => x.SetupModel.Id == matchId);
                if (currentEvent == null)
                {
                    return;
                }
                // A session waiting for its next lane has left this lane, so the session opened on
                // the lane comes first.
                var gameMatch= currentEvent.Sessions.Where(x => x.CurrentLaneIndex == laneIndex).OrderBy(x => x.IsWaitingForNextLaneToBeFree).FirstOrDefault()
                    ?? throw new Exception($"Game match is null for lane {laneIndex + 1}");
                gameMatch.LatestGameInfo = gameInfo;
                // Storing LatestGameInfo comes before this check, so every report is kept even
                // when nothing else happens.
                if (!gameInfo.CurrentMatchGameStatus.IsCurrentGameFinished
                    || !gameInfo.CurrentMatchGameStatus.IsPlayersReadyToStartNextGame)
                {
                    return;
                }
                var shouldLaneMovementBeHandled = currentEvent.SetupModel.LaneMovementType != LaneMovementTypesShareEnum.NoMovement;
                // With NoMovement the lane keeps running from game to game and is closed only when
                // the whole session is finished.
                if (!shouldLaneMovementBeHandled && !gameInfo.IsSessionFinished)
                {
                    //do nothing
                    return;
                }
                if (gameMatch.LatestGameInfo.NetworkOpenGame.LeagueOptions.IsCrossLane)
                {
                    // Cross-lane pairs are an even index and the next odd one: index 4 pairs with
                    // 5 and 5 with 4. Nothing happens until the partner's latest report also shows
                    // its players ready, and a partner that has not reported yet throws.
                    var crossLaneOtherSide = (laneIndex%2 == 0) ? laneIndex + 1 : laneIndex - 1;
                    var gameInfoOtherSide = currentEvent.Sessions.FirstOrDefault(x => x.CurrentLaneIndex == crossLaneOtherSide)?.LatestGameInfo
                        ?? throw new Exception($"Other side game info is null for lane {crossLaneOtherSide + 1}");
                    if (!gameInfoOtherSide.CurrentMatchGameStatus.IsPlayersReadyToStartNextGame)
                    {
                        return;
                    }
                }
                // Closing the lane here is what later lets the timer open another session's game
                // on it.
                await LanesFactory.Instance.GetLane(laneIndex).Close();
                // The event is marked Completed only when every session's latest report says
                // finished. A finished session is still saved, so its final state is on disk.
                if (gameInfo.IsSessionFinished)
                {
                    // A session that has not reported yet has a null LatestGameInfo and is still to
                    // finish.
                    bool hasRemaining = currentEvent.Sessions.Any(x => x.LatestGameInfo?.IsSessionFinished != true);
                    if (!hasRemaining)
                    {
                        currentEvent.IsFinished= true;
                        currentEvent.Status = TournamentStatus.Completed;
                    }
                    await SaveTournamentFile(currentEvent);
                    return;
                }
                await DoLaneMovementAndStartNextGame(currentEvent, gameMatch, laneIndex);
            }
            finally
            {
                _semaphore.Release();
            }
        }
        /// <summary>
        /// First half of a lane move. The target is the NextLaneIndex from the lane's own report,
        /// and the lane after that is computed now and stored in the game's options. Example with
        /// OneByOneRight, lanes 1-4 and a move of 1: a session reporting target index 1 waits for
        /// index 1, and its game now carries 2.
        /// </summary>
        private async Task DoLaneMovementAndStartNextGame(CurrentEventModel currentMatchModel, TournamentSessionModel gameMatch, int laneIndex)
        {
            var nextLaneIndex = gameMatch.LatestGameInfo.NetworkOpenGame.LeagueOptions.NextLaneIndex;
            if (LanesFactory.Instance.GetLane(nextLaneIndex) == null)
            {
                throw new Exception($"Lane {nextLaneIndex + 1} is not found");
            }
            var laneMovementType = currentMatchModel.SetupModel.LaneMovementType;
            var howManyLanesToMove = currentMatchModel.SetupModel.LaneMovementValue;
            int startLane = currentMatchModel.SetupModel.StartLane;
            int endLane = currentMatchModel.SetupModel.EndLane;
            var newNextLaneIndex = CalculateNextLane(laneMovementType, nextLaneIndex, howManyLanesToMove, startLane, endLane);
            gameMatch.NetworkOpenGame.LeagueOptions.NextLaneIndex= newNextLaneIndex;
            // Earlier games travel with the session so the next lane can continue the series.
            // Practice time is cleared so practice happens only before the first game.
            gameMatch.NetworkOpenGame.LeagueOptions.PrevGames = gameMatch.LatestGameInfo.PrevGames;
            gameMatch.NetworkOpenGame.LeagueOptions.PracticeTime = 0;
            // Only flags the session; the timer performs the actual open once the target lane is
            // closed.
            gameMatch.IsWaitingForNextLaneToBeFree = true;
            gameMatch.NextLaneIndex = nextLaneIndex;
            await SaveTournamentFile(currentMatchModel);
        }
        /// <param name="setupModel">lan start,end inclusive</param>
        /// <exception cref="Exception"></exception>
        public async Task SetupQuickMatchesAsync(QuickEventSetupModel setupModel)
        {
            // StartLane and EndLane are 1-based lane numbers and inclusive; lane number i is
            // fetched as index i - 1.
            if (setupModel == null)
            {
                throw new ArgumentNullException(nameof(setupModel));
            }
            // Fresh ids are given on every call: the match id links lane reports back to this
            // event, and each bowler gets a new BUID.
            setupModel.Id = GeneralHelpers.GetShortGuid();
            for (int i = 0; i < setupModel.LaneAssignments.Count; i++)
            {
                var assignment = setupModel.LaneAssignments[i];
                for (int j = 0; j < assignment.Bowlers.Count; j++)
                {
                    var b = assignment.Bowlers[j];
                    b.BUID = GeneralHelpers.GetShortGuid();
                }
            }
            var newEvent = new CurrentEventModel
            {
                SetupModel = setupModel,
                IsFinished = false,
                Status = default
            };
            var laneMovementType = setupModel.LaneMovementType;
            switch (laneMovementType) {
                case LaneMovementTypesShareEnum.PairsMoveLeft:
                case LaneMovementTypesShareEnum.PairsMoveRight:
                case LaneMovementTypesShareEnum.PairsMoveClockWise:
                case LaneMovementTypesShareEnum.PairsMoveCounterClockWise:
                {
                    // Pair movements need whole pairs, and the span must exceed twice the move.
                    // Example: lanes 1-8 give 8 lanes and a span of 7, so a move of 3 passes (6),
                    // while a move of 4 throws (8).
                    int numberOfLanes = setupModel.EndLane - setupModel.StartLane + 1;
                    if(numberOfLanes %2 != 0)
                        {
                            throw new Exception($"Invalid number of lanes. Starting from lane {setupModel.StartLane} to {setupModel.EndLane}, the number of lane is {numberOfLanes} that must be even number when lane movement is set to pairs to move");
                        }
                    if(setupModel.EndLane - setupModel.StartLane < (setupModel.LaneMovementValue * 2))
                        {
                            throw new Exception($"Number of lanes to move is greater than the number of available lanes which is {numberOfLanes}. Change the lane movement type or increase number of lanes");
                        }
                    break;
                }
            }
            // With only one game there is never a next game to move for, so any movement type
            // other than NoMovement is rejected.
            if (setupModel.NumberOfGames == 1 && laneMovementType != LaneMovementTypesShareEnum.NoMovement)
            {
                throw new Exception("Number of games must be greater than 1 if lane movement is set");
            }
            var lanes = new List<Lane>();
            // Every lane in the range is checked before any lane is opened, so a missing or busy
            // lane aborts the setup without leaving games running.
            for (int i = setupModel.StartLane; i <= setupModel.EndLane; i++)
            {
                var lane = LanesFactory.Instance.GetLane(i - 1)
                    ?? throw new Exception($"Lane {i} is not found");
                if (lane.Status.Status != LaneStatusEnum.Close)
                {
                    throw new Exception($"Lane {i} status is not closed");
                }
                lanes.Add(lane);
            }
            // Game ids count 1, 2, 3… in lane order within this event.
            int gameId = 1;
            for (int i = 0; i < lanes.Count; i++)
            {
                var myGame = new NetworkOpenGame
                {
                    UID = GeneralHelpers.GetShortGuid(),
                    GameId = gameId++,
                    GameMode = GameMode.Tournament,
                    LimitType = NetworkLimitType.NormalLimited,
                    NumberOfFrames = setupModel.NumberOfFrames,
                    NumberOfGames = setupModel.NumberOfGames,
                    StrikeMode = setupModel.StrikeMode,
                };
                // Assignments are matched to lanes by position, so LaneAssignments[i] belongs to
                // the i-th lane of the range.
                if (setupModel.IsAddBowlersOnLanesTerminal == false)
                {
                    var assignment= setupModel.LaneAssignments[i];
                    var myTeam = new NetworkOpenTeam
                    {
                        Name = assignment.TeamName,
                        Players = [],
                        TeamNumber = assignment.TeamNumber
                    };
                    for (int j = 0; j < assignment.Bowlers.Count; j++)
                    {
                        myTeam.Players.Add(new NetworkInitialPlayer
                        {
                            BUID = assignment.Bowlers[j].BUID,
                            FirstName = assignment.Bowlers[j].Name,
                            ActualTeamNumber = assignment.TeamNumber,
                            Handicap = assignment.Bowlers[j].Handicap,
                            Average = assignment.Bowlers[j].Average,
                            Status = NetworkBowlerStatus.Substitute
                        });
                    }
                    myGame.Teams = [myTeam];
                }
                myGame.LeagueOptions = new()
                {
                    MatchId=setupModel.Id,
                    IsCrossLane=setupModel.IsCrossLane,
                    Name =setupModel.Name,
                    LeagueNumber= setupModel.Number,
                    LaneMovementType= setupModel.LaneMovementType,
                    HowManyLanesToMove= setupModel.LaneMovementValue,
                    NumberOfGamesForLaneMovement = setupModel.NumberOfGamesForLaneMovement,
                    RecapWindowCloseButtonText="Close",
                    ShowGamesRecapWindowTimeout=setupModel.ShowGamesRecapWindowTimeout,
                    PracticeTime=setupModel.PracticeTime,
                    CanAddNewBowler=setupModel.IsAddBowlersOnLanesTerminal,
                    CanChangeHandicap=false,
                    CanChangeScore=true,
                    CanStartNextGame=true
                };
                // The first target is computed from the lane's own index, so each game starts out
                // already knowing where it goes after its first move.
                myGame.LeagueOptions.NextLaneIndex = CalculateNextLane(myGame.LeagueOptions.LaneMovementType, lanes[i].Index, 
                    myGame.LeagueOptions.HowManyLanesToMove, setupModel.StartLane, setupModel.EndLane);
                //Check to see if the session has any teams to open, otherwise do not open like when Add bowlers on terminal was selected
                if (setupModel.IsAddBowlersOnLanesTerminal || myGame.Teams![0].Players!.Count != 0)
                {
                    // Lanes left out here get no session, so Sessions can hold fewer entries than
                    // the lane range has lanes.
                    await lanes[i].Open(myGame);
                    newEvent.Sessions.Add(new TournamentSessionModel
                    {
                        CurrentLaneIndex=lanes[i].Index,
                        LatestGameInfo=null,
                        NetworkOpenGame=myGame
                    });
                }
            }
            newEvent.Date= DateTime.Now;
            newEvent.Status = TournamentStatus.InProgress;
            // The name is built from the name, number, lane range and IdView, and is relative to
            // the tournament folder. Example: name Cup, number 3, lanes 1-8 gives Cup_3_L1-8_
            // followed by the IdView value and .FDT.
            newEvent.FileName = $"{setupModel.Name}_{setupModel.Number}_L{setupModel.StartLane}-{setupModel.EndLane}_{setupModel.IdView}.FDT";
            // The lanes are opened before the semaphore is taken; the lock covers only adding the
            // event to the list and the save.
            await _semaphore.WaitAsync();
            try
            {
                _currentEvents.Add(newEvent);
                await SaveTournamentFile(newEvent);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Maps a 0-based lane index to the index for the next game. The movement type picks the
        /// direction, and the range is given as 1-based lane numbers.
        /// </summary>
        private int CalculateNextLane(LaneMovementTypesShareEnum laneMovementType, int currentLaneIndex, int howManyLanesToMove,
            int startLane, int endLane)
        {
            // Converts the 1-based start and end lane numbers to 0-based indices so they compare
            // directly with lane indices.
            startLane--;
            endLane--;
            switch (laneMovementType)
            {
                case LaneMovementTypesShareEnum.NoMovement:
                    // NoMovement returns index 0 rather than the current lane. HandleLaneData never
                    // moves sessions when the type is NoMovement.
                    return 0;
                case LaneMovementTypesShareEnum.OneByOneRight:
                    {
                        return NextLaneToRight(currentLaneIndex, howManyLanesToMove, startLane, endLane);
                    }
                case LaneMovementTypesShareEnum.OneByOneLeft:
                    {
                        return NextLaneToLeft(currentLaneIndex, howManyLanesToMove, startLane, endLane);
                    }
                // Odd indices move right and even indices move left. Example with lanes 1-4 and a
                // move of 1: index 1 goes to 2, and index 0 goes to -1, which wraps to 3.
                case LaneMovementTypesShareEnum.OneByOneCross:
                    {
                        //0 -> 1 --> 2 -> 3
                        //| X        | X
                        //1 <- 0 <-- 3 <- 2
                        if ((currentLaneIndex + 1) % 2 == 0)
                        {
                            return NextLaneToRight(currentLaneIndex, howManyLanesToMove, startLane, endLane);
                        }
                        else
                        {
                            return NextLaneToLeft(currentLaneIndex, howManyLanesToMove, startLane, endLane);
                        }
                    }
                // Swaps within a fixed pair: 0 and 1 swap, 2 and 3 swap. The move count and the
                // range play no part.
                case LaneMovementTypesShareEnum.SwitchLaneWithPair:
                    {
                        //1 2 3 4 5 6 7 8
                        //1---w1  4---w5
                        //      \/
                        //      /\
                        //2---w2  3---w6
                        //5---w3  8---w7
                        //      \/
                        //      /\
                        //6---w4  7---w8
                        if ((currentLaneIndex + 1) % 2 == 0)
                        {
                            return currentLaneIndex - 1;
                        }
                        else
                        {
                            return currentLaneIndex + 1;
                        }
                    }
                // The move count is in pairs, so the lane step is doubled. Example with lanes 1-8
                // and a move of 1: index 6 goes to 8, which wraps to 0.
                case LaneMovementTypesShareEnum.PairsMoveRight:
                    {
                        return NextLaneToRight(currentLaneIndex, howManyLanesToMove * 2, startLane, endLane);
                    }
                case LaneMovementTypesShareEnum.PairsMoveLeft:
                    {
                        //1 -> 2
                        //3 -> 4
                        //5 -> 6
                        //7 -> 8
                        return NextLaneToLeft(currentLaneIndex, howManyLanesToMove * 2, startLane, endLane);
                    }
                // Moves right by whole pairs and then switches to the other lane of the pair,
                // using the index's absolute parity. Example with lanes 1-6 and a move of 1: index
                // 0 goes to 2 and then 3.
                case LaneMovementTypesShareEnum.PairsMoveClockWise:
                    {
                        //1 --> 2
                        //| X   |
                        //4 <-> 1
                        int nextIndex = NextLaneToRight(currentLaneIndex, howManyLanesToMove * 2, startLane, endLane);
                        if (nextIndex % 2 == 0)
                        {
                            nextIndex++;
                        }
                        else
                        {
                            nextIndex--;
                        }
                        return nextIndex;
                    }
                // Same as the clockwise case, but the step goes left. Example with lanes 1-6 and a
                // move of 1: index 0 goes to -2, wraps to 4, and then switches to 5.
                case LaneMovementTypesShareEnum.PairsMoveCounterClockWise:
                    {
                        //1 -> 4 -> 3 -> 2 -> 1
                        int nextIndex = NextLaneToLeft(currentLaneIndex, howManyLanesToMove * 2, startLane, endLane);
                        if (nextIndex % 2 == 0)
                        {
                            nextIndex++;
                        }
                        else
                        {
                            nextIndex--;
                        }
                        return nextIndex;
                    }
                default:
                    // Lane movement types not listed above stop setup and lane moves with an
                    // exception.
                    throw new Exception($"Lane movement type {laneMovementType} is not supported");
            }
        }
        /// <summary>
        /// Wraps past the end at most once. Example with indices 2-9 and a move of 2: 8 gives 10,
        /// and 10 - 10 + 2 = 2.
        /// </summary>
        private int NextLaneToRight(int currentLane, int howManyLanesToMove, int startLane, int endLane)
        {
            int nextLaneIndex = currentLane + howManyLanesToMove;
            if (nextLaneIndex > endLane)
            {
                nextLaneIndex -= endLane + 1;//next lane can be also startingLane-1+newLanes-lanes.Count
                nextLaneIndex+= startLane;
            }
            return nextLaneIndex;
        }
        /// <summary>
        /// Wraps below the start at most once. Example with indices 2-9 and a move of 2: 3 gives 1,
        /// and 1 + 10 - 2 = 9.
        /// </summary>
        private int NextLaneToLeft(int currentLane, int howManyLanesToMove, int startLane, int endLane)
        {
            int nextLaneIndex = currentLane - howManyLanesToMove;
            if (nextLaneIndex < startLane)
            {
                nextLaneIndex += endLane + 1;//next lane can be also endLane+1-(lanes.Count-nextLaneIndex)
                nextLaneIndex -= startLane;
            }
            return nextLaneIndex;
        }
        /// <summary>
        /// Looks in the current events first, then the finished ones, and returns null when neither
        /// list has the id.
        /// </summary>
        public CurrentEventModel GetEventByMatchId(string matchId)
        {
            return _currentEvents.FirstOrDefault(x => x.SetupModel.Id == matchId)
                ?? _finishedEvents.FirstOrDefault(x => x.SetupModel.Id == matchId);
        }
        /// <summary>
        /// Removes the event from memory before deleting its file. If File.Delete throws, the event
        /// is already gone from the list. A current event is removed once the timer or lane-data
        /// pass that holds the semaphore is done.
        /// </summary>
        public void DeleteEvent(string matchId)
        {
            var curEvent = _currentEvents.FirstOrDefault(x => x.SetupModel.Id == matchId);
            if (curEvent != null)
            {
                _semaphore.Wait();
                try
                {
                    _currentEvents.Remove(curEvent);
                }
                finally
                {
                    _semaphore.Release();
                }
                File.Delete(Path.Combine(_tournamentDir, curEvent.FileName));
                return;
            }
            // Finished events are not guarded by the semaphore, so they are removed without
            // waiting for it. An id found in neither list does nothing.
            curEvent = _finishedEvents.FirstOrDefault(x => x.SetupModel.Id == matchId);
            if (curEvent != null)
            {
                _finishedEvents.Remove(curEvent);
                File.Delete(Path.Combine(_tournamentDir, curEvent.FileName));
                return;
            }
        }
    }
}
