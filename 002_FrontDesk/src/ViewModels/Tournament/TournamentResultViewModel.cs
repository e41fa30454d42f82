/*
 * Backs a tournament results screen by listing current and finished events from
 * TournamentEventsManager in RecentEvents. When an event is chosen, it rebuilds Bowlers from each
 * session's previous games, turning serialized frames into frame models and summing totals per
 * bowler. Commands delete an event, refresh either list, and print DevExpress reports for the
 * selected bowler, or one recap per session group merged into a single preview. Setting
 * SelectedEvent fires OnSelectedEventChanged, which reloads Bowlers, and the print commands then
 * read SelectedEvent and SelectedBowler.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.XtraReports.UI;
using FrontDesk.Models.Results;
using FrontDesk.Models.Tournament;
using FrontDesk.Reports;
using FrontDesk.Services;
using Microsoft.Win32;
using MyDatabase;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.Bowling.ScoringFrontDesk.Share.Models;
using MELBEREN.Inter.CDE;
using System.Collections.ObjectModel;
using System.Windows;

namespace FrontDesk.ViewModels.Tournament;

public partial class TournamentResultViewModel : ObservableObject
{
    /// <summary>
    /// Cleared and refilled in place by UpdateRecentMatches, so views bound to it keep the same
    /// collection instance.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<TournamentResultRecentEventModel> _recentEvents = new();

    /// <summary>
    /// Replaced with a new collection on every RefreshBowlers call and stays null until an event is
    /// first loaded.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<BowlerResultModel> _bowlers;

    [ObservableProperty]
    private TournamentResultRecentEventModel _selectedEvent;

    [ObservableProperty]
    private BowlerResultModel _selectedBowler;

    /// <summary>
    /// Set by RefreshBowlers to whether the loaded event's score type is Handicap.
    /// </summary>
    [ObservableProperty]
    private bool _isHandicapEventSelected;

    public TournamentResultViewModel()
    {
    }

    [RelayCommand]
    private void DeleteSelectedEvent()
    {
        // With no selection the command returns quietly, unlike the print commands, which throw.
        if (SelectedEvent == null)
            return;

        if (MessageBox.Show("Are you sure you want to delete " + SelectedEvent.Name + "?", "Delete Event", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            return;

        // An in-progress event needs a second confirmation, so deleting it takes two Yes answers.
        if (SelectedEvent.Status == TournamentStatus.InProgress)
            if (MessageBox.Show("The event is still in progress, are you sure you want to delete " + SelectedEvent.Name + "?", "Delete Event", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

        TournamentEventsManager.Instance.DeleteEvent(SelectedEvent.MatchId);

        UpdateRecentMatches();
    }

    [RelayCommand]
    private async Task PrintSelectedBowlerGames(string printPinStanding)
    {
        // The command parameter arrives as a string; only "true", ignoring case and surrounding
        // whitespace, picks the pin-standing report, and anything else gives the plain one.
        bool isPrintPinStanding = printPinStanding.ToLower().Trim() == "true";
        if (SelectedBowler == null)
            throw new Exception("No bowler selected");

        // The event is looked up again in RecentEvents by MatchId, and First throws if that id is
        // no longer listed.
        BowlerEventAllGamesResultModel reportModel = new BowlerEventAllGamesResultModel()
        {
            Event = RecentEvents.First(e => e.MatchId == SelectedEvent.MatchId),
            Bowlers = new List<BowlerResultModel>() { SelectedBowler }
        };

        XtraReport report;
        if (isPrintPinStanding)
        {
            report = new BowlerAllGamesPinStandingReport(reportModel);
        }
        else
        {
            report = new BowlerAllGamesReport(reportModel);
        }

        // The document is generated before previewing so the report has pages to show.
        await report.CreateDocumentAsync();
        report.ShowPreview();
    }

    [RelayCommand]
    private async Task PrintAllGamesRecapSheet()
    {
        if (SelectedEvent == null)
            throw new Exception("No event selected");

        BowlerEventAllGamesResultModel reportModel = new BowlerEventAllGamesResultModel()
        {
            Event = RecentEvents.First(e => e.MatchId == SelectedEvent.MatchId),
            Bowlers = Bowlers.ToList()
        };

        List<GameRecapReport> reports = new();
        // GroupBy holds the session counter set in RefreshBowlers, so each group is one session's
        // bowlers; two loaded sessions give groups 1 and 2 and two recap reports.
        List<IGrouping<int, BowlerResultModel>> groupedBowlers = reportModel.Bowlers.GroupBy(b => b.GroupBy).ToList();
        for (int i = 0; i < groupedBowlers.Count; i++)
        {
            var report = new GameRecapReport(reportModel)
            {
                DataSource = groupedBowlers[i].ToList()
            };
            await report.CreateDocumentAsync();
            reports.Add(report);
        }

        // Each recap report is created separately, and its pages are then appended in group order
        // to an empty report that serves only as the preview container.
        var compundReport = new XtraReport();
        foreach (var report in reports)
        {
            compundReport.Pages.AddRange(report.Pages);
        }

        // Numbers pages across the merged reports instead of restarting at each group.
        compundReport.PrintingSystem.ContinuousPageNumbering = true;
        compundReport.ShowPreview();


    }

    [RelayCommand]
    private void RefreshEventTable()
    {
        UpdateRecentMatches();
    }

    [RelayCommand]
    private void RefreshResultTable()
    {
        if (SelectedEvent == null)
            return;
        
        RefreshBowlers(SelectedEvent.MatchId);
    }

    /// <summary>
    /// Runs when SelectedEvent changes, and a null selection leaves the current Bowlers untouched.
    /// </summary>
    partial void OnSelectedEventChanged(TournamentResultRecentEventModel? value)
    {
        if (value == null)
            return;

        RefreshBowlers(value.MatchId);
    }

    public void UpdateRecentMatches()
    {
        
        // Refilling after the clear puts current events before finished ones, each in the order
        // the manager returns them.
        RecentEvents.Clear();

        List<CurrentEventModel> currentEvents = TournamentEventsManager.Instance.CurrentEvents;
        if (currentEvents != null)
        {
            foreach (var currentEvent in currentEvents)
            {
                TournamentResultRecentEventModel recentEvent = new TournamentResultRecentEventModel()
                {
                    MatchId = currentEvent.SetupModel.Id,
                    Date = currentEvent.Date,
                    Name = currentEvent.SetupModel.Name,
                    Number = currentEvent.SetupModel.Number,
                    Status = currentEvent.Status,
                    NumberOfGames = currentEvent.SetupModel.NumberOfGames,
                    StartLane = currentEvent.SetupModel.StartLane,
                    EndLane = currentEvent.SetupModel.EndLane
                };

                // The player count sums the bowlers over all lane assignments, so lanes holding 4
                // and 5 bowlers give 9.
                recentEvent.NumberOfPlayers = currentEvent.SetupModel.LaneAssignments.Sum(la => la.Bowlers.Count);

                RecentEvents.Add(recentEvent);
            }
        }
        
        List<CurrentEventModel> finishedEvents = TournamentEventsManager.Instance.FinishedEvents;
        if (finishedEvents != null)
        {
            foreach (var finishedEvent in finishedEvents)
            {
                // Unlike current events, finished ones also carry ScoreType and NumberOfFrames,
                // which falls back to 10 when there are no sessions or the first session has no
                // open game.
                TournamentResultRecentEventModel recentEvent = new TournamentResultRecentEventModel()
                {
                    MatchId = finishedEvent.SetupModel.Id,
                    Date = finishedEvent.Date,
                    Name = finishedEvent.SetupModel.Name,
                    Number = finishedEvent.SetupModel.Number,
                    Status = finishedEvent.Status,
                    NumberOfGames = finishedEvent.SetupModel.NumberOfGames,
                    NumberOfFrames = finishedEvent.Sessions?[0].NetworkOpenGame?.NumberOfFrames ?? 10,
                    StartLane = finishedEvent.SetupModel.StartLane,
                    EndLane = finishedEvent.SetupModel.EndLane,
                    ScoreType = finishedEvent.SetupModel.ScoresTypeEnum
                };

                recentEvent.NumberOfPlayers = finishedEvent.SetupModel.LaneAssignments.Sum(la => la.Bowlers.Count);

                RecentEvents.Add(recentEvent);
            }
        }
    }

    private void RefreshBowlers(string matchId)
    {
        // Bowlers is reset before the lookup, so an unknown match id throws while an empty list is
        // shown.
        Bowlers = new ObservableCollection<BowlerResultModel>();
        var e = TournamentEventsManager.Instance.GetEventByMatchId(matchId);
        if (e == null)
            throw new Exception("Event not found");

        // The counter rises only after a session is processed, and sessions skipped for lacking
        // LatestGameInfo use no number, so groups stay consecutive.
        int groupBy = 1;

        IsHandicapEventSelected = e.SetupModel.ScoresTypeEnum == TournamentScoresTypeEnum.Handicap;
        foreach (var session in e.Sessions)
        {
            var gameInfo = session.LatestGameInfo;
            if (gameInfo == null)
                continue;

            // Keyed by BUID per session, so the same bowler in two sessions becomes two entries,
            // and a BUID repeated within one session makes Add throw.
            var bowlers = new Dictionary<string, BowlerResultModel>();
            foreach (var team in session.NetworkOpenGame.Teams)
            {
                foreach (var player in team.Players)
                {
                    // An average of 0 is shown as an empty string rather than "0".
                    BowlerResultModel bowler = new BowlerResultModel()
                    {
                        MatchId = matchId,
                        BUID = player.BUID,
                        Name = player.Name,
                        TeamName = team.Name,
                        TeamNumber = team.TeamNumber.ToString(),
                        Games = new List<GameResultModel>(),
                        Handicap = player.Handicap,
                        Average = player.Average == 0 ? "" : player.Average.ToString(),
                        GroupBy = groupBy
                    };
                    bowlers.Add(player.BUID, bowler);
                }
            }


            // Process previous games if they exist
            if (gameInfo.PrevGames != null)
            {
                foreach (var game in gameInfo.PrevGames.Games)
                {
                    foreach (var bowlerScore in game.BowlersScore)
                    {
                        // Scores whose BUID is not among this session's team players are ignored.
                        if (bowlers.ContainsKey(bowlerScore.BUID))
                        {
                            var bowler = bowlers[bowlerScore.BUID];
                            // Each score's serialized points are turned back into frames, and each
                            // frame's ball views, pin states and running sum are copied into a
                            // FrameResultModel.
                            var deserializedGame = FrameSerializer.DeserializeFrames(bowlerScore.SerializedPoints);

                            List<FrameResultModel> frames = new List<FrameResultModel>();

                            for (int i = 0; i < deserializedGame.Frames.Count; i++)
                            {
                                FrameResultModel frameResult = new FrameResultModel()
                                {
                                    ViewB1 = deserializedGame.Frames[i].ViewB1,
                                    ViewB2 = deserializedGame.Frames[i].ViewB2,
                                    ViewB3 = deserializedGame.Frames[i].ViewB3,
                                    B1Pins = deserializedGame.Frames[i].B1Pins,
                                    B2Pins = deserializedGame.Frames[i].B2Pins,
                                    B3Pins = deserializedGame.Frames[i].B3Pins,
                                    ViewSum = deserializedGame.Frames[i].ViewSum
                                };
                                frames.Add(frameResult);
                            }

                            // Only the final frame is flagged as having a third ball.
                            frames.Last().HasB3 = true;

                            // Games are numbered by arrival order among the kept scores, so a
                            // bowler's first stored game is 1 and the next is 2.
                            var gameResult = new GameResultModel()
                            {
                                GameNumber = bowler.Games.Count + 1,
                                LaneNumber = game.LaneIndex + 1,
                                ScratchTotal = bowlerScore.ScratchTotal,
                                HandicapTotal = bowlerScore.HandicapTotal,
                                Handicap = bowlerScore.Handicap.ToString(),
                                IsFinished = true,
                                Frames = frames
                            };

                            bowler.Games.Add(gameResult);
                        }
                    }
                }

                
            }

            // Calculate the totals for each bowler
            foreach (var bowler in bowlers.Values)
            {
                // Totals are summed over the kept games, and handicaps are parsed back from their
                // strings; games with handicap 12 and 15 give 27.
                bowler.ScratchTotal = bowler.Games.Sum(s => s.ScratchTotal);
                bowler.HandicapTotal = bowler.Games.Sum(s => s.HandicapTotal);
                bowler.SumOfHandicapOfAllGames = bowler.Games.Sum(s => int.Parse(s.Handicap));
                // Bowlers without any previous game are still listed, with zero totals.
                Bowlers.Add(bowler);
            }

            // Moves the next loaded session's bowlers into the next recap group.
            groupBy++;

        }

        
    }
}
