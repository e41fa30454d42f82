/*
 * Groups one event's summary with an optional list of bowler results.
 */
using System.Collections.Generic;

namespace FrontDesk.Models.Results;

public class SessionResultModel {
    public TournamentResultRecentEventModel? Event { get; set; }
    public List<BowlerResultModel>? Bowlers {get;set;}
}
