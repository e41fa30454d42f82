/*
 * Pairs one event's summary with the result rows of its bowlers.
 */
using System.Collections.Generic;

namespace FrontDesk.Models.Results;

public class BowlerEventAllGamesResultModel {
    public TournamentResultRecentEventModel? Event { get; set; }
    public List<BowlerResultModel> Bowlers { get; set; } = new();
}
