/*
 * Converts players as the lane reports them into the players list control's model, and writes the
 * control's edits back. ToPlayerModels maps each CurrentGamePlayerScoreModel to a PlayerModel and
 * passes its frame text through ToPoints, which builds the JSON array that Util.DeserializePoints
 * reads. SetScores goes the other way: it reads each edited player's points, rebuilds
 * ShareFrameModel frames and stores them with FrameSerializer. The two lists are matched by index,
 * so the edited list must keep the order ToPlayerModels gave it.
 */
using CommonLibrary;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.Bowling.ScoringFrontDesk.Share.Models;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Models
{
    /// <summary>
    /// The lane reports its players as CurrentGamePlayerScoreModel, their frames in FrameSerializer's
    /// text; the players list control shows and edits PlayerModel, its frames as CommonLibrary points.
    /// </summary>
    public static class GamePlayers
    {
        public static List<PlayerModel> ToPlayerModels(this List<CurrentGamePlayerScoreModel> players)
        {
            // A null list gives an empty list. Status is cast by number, so the two status enums
            // must keep the same values. TotalPoint takes the scratch total, without handicap.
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
                SerializedPoints = ToPoints(p.SerializedPoints),
                IsBlinded = p.IsBlinded,
                IndexInTeamRoster = p.IndexInTeamRoster
            }).ToList();
        }

        /// <summary>
        /// Writes the edited scores and handicaps back, player by player in list order.
        /// </summary>
        public static void SetScores(this List<CurrentGamePlayerScoreModel> players, List<PlayerModel> edited)
        {
            // Players are paired by index, and the loop stops at the shorter list: with three
            // edited players and two lane players, only the first two are written.
            for (int i = 0; i < edited.Count && i < players.Count; i++)
            {
                // The lane's existing game is read first so that its other settings survive; only
                // the frames and the handicap are replaced.
                var game = FrameSerializer.DeserializeFrames(players[i].SerializedPoints ?? "") ?? new SerializedFrameModel();
                // Ball flags named P in the points become B in the lane frames, and a third ball
                // is allowed only on the frame typed Last.
                game.Frames = Util.DeserializePoints(edited[i].SerializedPoints).Select(f => new ShareFrameModel
                {
                    BallNum = f.BallNum,
                    P1 = f.P1,
                    P2 = f.P2,
                    P3 = f.P3,
                    B1Pins = f.B1Pins,
                    B2Pins = f.B2Pins,
                    B3Pins = f.B3Pins,
                    ViewSum = f.ViewSum,
                    ViewB1 = f.ViewP1,
                    ViewB2 = f.ViewP2,
                    ViewB3 = f.ViewP3,
                    IsCompleted = f.IsCompleted,
                    IsB1Edited = f.IsP1Edited,
                    IsB2Edited = f.IsP2Edited,
                    IsB3Edited = f.IsP3Edited,
                    IsB1Foul = f.IsP1Foul,
                    IsB2Foul = f.IsP2Foul,
                    IsB3Foul = f.IsP3Foul,
                    HasB3 = f.Type == PointType.Last
                }).ToList();
                // The handicap is kept both inside the serialized game and on the player itself.
                game.Handicap = edited[i].Handicap;
                players[i].SerializedPoints = FrameSerializer.SerializeFrames(game);
                players[i].Handicap = edited[i].Handicap;
            }
        }

        private static string ToPoints(string lanePoints)
        {
            // Empty text gives no game, so the array is empty and the loop below never runs.
            var game = string.IsNullOrEmpty(lanePoints) ? null : FrameSerializer.DeserializeFrames(lanePoints);
            var points = JArray.FromObject(game?.Frames ?? new List<ShareFrameModel>());
            for (int i = 0; i < points.Count; i++)
            {
                points[i]["GameType"] = (int)game.GameType;
                points[i]["StrikeMode"] = (int)game.StrikeMode;
                // With NumberOfFrames 10, index 9 is marked Last and every other frame Normal.
                points[i]["Type"] = (int)(i == game.NumberOfFrames - 1 ? PointType.Last : PointType.Normal);
                // A ViewSum that is not a number, such as an empty one, gives Sum -1; "45" gives
                // 45.
                points[i]["Sum"] = int.TryParse(game.Frames[i].ViewSum, out var sum) ? sum : -1;
                for (int b = 1; b <= 3; b++)
                {
                    // Copies the lane's B-named flags to the P names that the points read; the B
                    // fields stay in the JSON as well.
                    points[i]["IsP" + b + "Edited"] = points[i]["IsB" + b + "Edited"];
                    points[i]["IsP" + b + "Foul"] = points[i]["IsB" + b + "Foul"];
                }
            }
            return points.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
