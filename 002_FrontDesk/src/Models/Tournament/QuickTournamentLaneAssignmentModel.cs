using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace FrontDesk.Models.Tournament;

/// <summary>
/// The team of bowlers assigned to one lane (one-based) of a quick tournament.
/// </summary>
public partial class QuickTournamentLaneAssignmentModel : ObservableObject
{
    public int Lane { get; set; }
    public string TeamName { get; set; }
    public int TeamNumber { get; set; }
    public ObservableCollection<TournamentBowlerModel> Bowlers { get; set; } = [];
    [ObservableProperty] private TournamentBowlerModel _selectedBowler;
}
