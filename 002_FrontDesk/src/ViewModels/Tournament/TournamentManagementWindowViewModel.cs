using CommunityToolkit.Mvvm.ComponentModel;
using MyDatabase;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.FrontDesk.URL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FrontDesk.ViewModels.Tournament;

public partial class TournamentManagementWindowViewModel : ObservableObject
{
    [ObservableProperty]
    private List<DbTournament> _setupTournaments;

    [ObservableProperty]
    private DbTournament _setupSelectedTournament;

    [ObservableProperty]
    private List<DbTournamentEvent> _setupEvents;

    [ObservableProperty]
    private DbTournamentEvent _setupSelectedEvent;

    [ObservableProperty]
    private bool _isSetupAddNewEventEnable;

    public TournamentManagementWindowViewModel()
    {
        UpdateTournaments();
    }

    /// <summary>
    /// Add new tournament
    /// </summary>
    public void AddNewTournament(AddEditTournamentViewModel newTournament)
    {
        using Db db = new();
        // Records are owned by the system user with Id 1; if none exists, User stays null.
        var user = db.SystemUsers.FirstOrDefault(x => x.Id == 1);

        var newTournamentDbModel = new DbTournament
        {
            Name = newTournament.Name,
            TounamentId = newTournament.TournamentId,
            StartLane = newTournament.StartLane,
            EndLane = newTournament.EndLane,
            Director = newTournament.Director,
            Email = newTournament.EmailAddress,
            Phone = newTournament.PhoneNumber,
            Status = TournamentStatus.Active,
            User = user,
            CreateTime = DateTime.Now,
        };

        // An empty table has no Max, so the Id guess starts from zero and the first tournament
        // gets prefix 1.
        long maxId = 0;
        if (db.Tournaments.Any())
        {
            maxId = db.Tournaments.Max(x => x.Id);
        }

        // Folder name is the predicted next Id, the tournament code and the name, e.g. Id 7 max,
        // code "T2", name "Spring" gives "8_T2_Spring". Only the folder name is stored, so later
        // lookups combine it with TournamentDir. Characters not allowed in a file name, path
        // separators among them, become '_', so the folder stays inside TournamentDir.
        var optionsFileName = ToFileName($"{maxId + 1}_{newTournamentDbModel.TounamentId}_{newTournamentDbModel.Name}");
        newTournamentDbModel.OptionsFilePath = optionsFileName;
        var path = Path.Combine(TournamentFiles.TournamentDir, optionsFileName);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // The settings file is written before the record is saved, so a failed save leaves the
        // folder and file on disk with no record.
        File.WriteAllText(Path.Combine(path, "tournament.json"), "{}");
        db.Tournaments.Add(newTournamentDbModel);
        _ = db.SaveChanges();
        // Reload so the new tournament shows in the list.
        UpdateTournaments();
    }

    /// <summary>
    /// Add new event
    /// </summary>
    public void AddNewEvent(AddEditEventViewModel newEventModel)
    {
        using Db db = new();
        var user = db.SystemUsers.FirstOrDefault(x => x.Id == 1);

        var newEvent = new DbTournamentEvent
        {
            TournamentId = SetupSelectedTournament.Id,
            Name = newEventModel.EventName,
            NumberOfGames = newEventModel.NumberOfGames,
            Average = newEventModel.EventAverage,
            HandicapPercentage = newEventModel.HandicapPercentage,
            ManualHandicap = newEventModel.IsHandicapSetManually,
            PracticeTime = newEventModel.PracticeTime,
            ScoresType = (TournamentScoresTypeEnum)newEventModel.TournamentScoresTypeSelectedIndex,
            Gender = (TournamentGenderEnum)newEventModel.GenderSelectedIndex,
            GameType = (TournamentFormatEnum)newEventModel.EventFormatSelectedIndex,
            LaneMovementType = (LaneMovementTypesShareEnum)newEventModel.LaneMovementSelectedIndex,
            LaneMovmentGame = newEventModel.ChangeLaneAfterNumberOfGames,
            LaneMovementValue = newEventModel.LaneMovement,
            StartLane = newEventModel.StartLaneNumber,
            EndLane = newEventModel.EndLaneNumber,
            User = user,
            CreateTime = DateTime.Now,
        };

        long maxId = 0;
        if (db.TournamentEvents.Any())
        {
            maxId = db.TournamentEvents.Max(x => x.Id);
        }

        // Both file names share one pattern and differ only in the "event-" and "games-" prefix;
        // an empty name becomes "N", e.g. "event-N-…-L1-L8-5.json". Characters not allowed in a
        // file name, path separators among them, become '_'.
        newEvent.OptionsFilePath = ToFileName($"event-{(string.IsNullOrEmpty(newEvent.Name) ? "N" : newEvent.Name)}-{newEvent.ScoresType}-{newEvent.GameType}-{newEvent.Gender}-L{newEvent.StartLane}-L{newEvent.EndLane}-{maxId + 1}.json");
        newEvent.ScoresFilePath = ToFileName($"games-{(string.IsNullOrEmpty(newEvent.Name) ? "N" : newEvent.Name)}-{newEvent.ScoresType}-{newEvent.GameType}-{newEvent.Gender}-L{newEvent.StartLane}-L{newEvent.EndLane}-{maxId + 1}.json");

        // Event files go inside the selected tournament's folder, so that folder must already
        // exist.
        string tourDir = Path.Combine(TournamentFiles.TournamentDir, SetupSelectedTournament.OptionsFilePath);

        File.WriteAllText(Path.Combine(tourDir, newEvent.OptionsFilePath), "{}");
        File.WriteAllText(Path.Combine(tourDir, newEvent.ScoresFilePath), "{}");

        db.TournamentEvents.Add(newEvent);

        _ = db.SaveChanges();
        // Reload so the new event shows for the current tournament.
        UpdateEvents(SetupSelectedTournament);
    }

    /// <summary>
    /// Clearing the selection disables adding events and empties the list before returning.
    /// </summary>
    partial void OnSetupSelectedTournamentChanged(DbTournament value)
    {
        if (value is null)
        {
            IsSetupAddNewEventEnable = false;
            SetupEvents = null;
            return;
        }

        UpdateEvents(value);
        IsSetupAddNewEventEnable = true;
    }

    /// <summary>
    /// Update tournament list.
    /// </summary>
    public void UpdateTournaments()
    {
        using Db db = new();
        // Tournaments with Deleted status are left out of the list.
        SetupTournaments = db.Tournaments.Where(x => x.Status != TournamentStatus.Deleted).ToList();
    }

    /// <summary>
    /// Update events of selected tournament
    /// </summary>
    public void UpdateEvents(DbTournament selectedTournament)
    {
        using Db db = new();
        SetupEvents = db.TournamentEvents.Where(x => x.Tournament.Id == selectedTournament.Id).ToList();
    }

    // Characters not allowed in a file name, path separators among them, become '_'.
    private static string ToFileName(string name) => string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
}
