/*
 * Holds a tournament form's fields as observable properties whose generated change hooks keep a
 * save flag and the lane range consistent. Saving is enabled only while both name and tournament
 * id are non-empty.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace FrontDesk.ViewModels.Tournament;

public partial class AddEditTournamentViewModel : ObservableObject
{
    [ObservableProperty]
    private string _name;

    [ObservableProperty]
    private string _tournamentId;

    [ObservableProperty]
    private int _startLane = 1;

    [ObservableProperty]
    private int _endLane = 1;

    [ObservableProperty]
    private string _director;

    [ObservableProperty]
    private string _emailAddress;

    [ObservableProperty]
    private string _phoneNumber;

    [ObservableProperty]
    private bool _canSave;

    partial void OnNameChanged(string value)
    {
        CanSave = !string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(TournamentId);
    }

    /// <summary>
    /// Each hook combines its new value with the other field's current one, so either may be set
    /// first.
    /// </summary>
    partial void OnTournamentIdChanged(string value)
    {
        CanSave = !string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(Name);
    }

    partial void OnStartLaneChanged(int value)
    {
        // Keeps the end lane above the start: start 5 with end 1 gives end 6, and equal lanes 1
        // and 1 give end 2.
        if (value >= EndLane)
        {
            EndLane = value + 1;
        }
    }
}
