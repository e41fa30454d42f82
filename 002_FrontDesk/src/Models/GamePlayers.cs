using CommonLibrary;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Models
{
	/// <summary>
	/// The lane reports its players as CurrentGamePlayerScoreModel; the players list control shows
	/// and edits PlayerModel.
	/// </summary>
	public static class GamePlayers
	{
		public static List<PlayerModel> ToPlayerModels(this List<CurrentGamePlayerScoreModel> players)
		{
			return (players ?? new List<CurrentGamePlayerScoreModel>()).Select(p => new PlayerModel
			{
				UID = p.BUID,
				PlayerName = p.Name,
				PlayerStatus = (PlayerStatus)p.Status,
				TeamNumber = p.TeamNumber,
				GameNumber = p.GameNumber,
				NextFrame = p.NextFrame,
				NextBall = p.NextBall,
				Handicap = p.Handicap,
				TotalPoint = p.ScratchTotal,
				SerializedPoints = p.SerializedPoints,
				IsBlinded = p.IsBlinded,
				IndexInTeamRoster = p.IndexInTeamRoster
			}).ToList();
		}

		/// <summary>
		/// Writes the edited scores and handicaps back, player by player in list order.
		/// </summary>
		public static void SetScores(this List<CurrentGamePlayerScoreModel> players, List<PlayerModel> edited)
		{
			for (int i = 0; i < edited.Count && i < players.Count; i++)
			{
				players[i].SerializedPoints = edited[i].SerializedPoints;
				players[i].Handicap = edited[i].Handicap;
			}
		}
	}
}
