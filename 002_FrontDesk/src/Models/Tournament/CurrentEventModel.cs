using MyDatabase;
using System;
using System.Collections.Generic;

namespace FrontDesk.Models.Tournament;

/// <summary>
/// A quick tournament event as it runs on the lanes; saved as a .FDT JSON file.
/// </summary>
public class CurrentEventModel
{
    public QuickEventSetupModel SetupModel { get; set; }
    public bool IsFinished { get; set; }
    public TournamentStatus Status { get; set; }
    public DateTime Date { get; set; }
    public string FileName { get; set; }
    public List<TournamentSessionModel> Sessions { get; set; } = [];
}
