using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.Collections.Generic;

namespace FrontDesk.Models
{
    public enum LaneStatusEnum
    {
        Disconnected,
        Close,
        Open,
    }

    public class LaneError
    {
        public ErrorCode ErrorCode { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public class LaneStatusChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The game reserved for a lane that is still playing; opening the lane starts from it.
    /// </summary>
    public class LaneReserveData
    {
        public NetworkOpenGame OpenGame { get; set; }
    }

    /// <summary>
    /// Live state of one lane: set from each polled game info, or Disconnected when the lane does
    /// not answer. Every change is announced by OnStatusChanged, every new error by OnNewError.
    /// </summary>
    public class LaneStatus
    {
        private LaneStatusEnum _status;

        public event EventHandler<LaneStatusChangeEventArgs> OnStatusChanged;
        public event EventHandler<LaneError> OnNewError;

        /// <summary>
        /// Zero based index
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// One based number
        /// </summary>
        public int ViewNumber { get; set; }
        public bool IsLeague { get; set; }
        public bool IsLimitedByGame { get; set; }
        public int LimitValue { get; set; }
        public NetworkLimitType LimitType { get; set; }
        /// <summary>
        /// "OpenRed" when the session is finished, "OpenYellow" before the game starts, else "OpenGreen".
        /// </summary>
        public string StatusColorView { get; set; }
        public List<LaneError> Errors { get; } = new List<LaneError>();

        public LaneStatusEnum Status
        {
            get => _status;
            set
            {
                _status = value;
                OnStatusChanged?.Invoke(this, new LaneStatusChangeEventArgs());
            }
        }

        public void Update(NetworkGameInfo gameInfo)
        {
            var game = gameInfo.NetworkOpenGame;
            IsLeague = game?.LeagueOptions != null;
            IsLimitedByGame = game?.IsLimitedByFrame ?? false;
            LimitValue = game?.LimitValue ?? 0;
            LimitType = game?.LimitType ?? default;
            StatusColorView = gameInfo.IsSessionFinished ? "OpenRed" : gameInfo.HasStarted ? "OpenGreen" : "OpenYellow";
            Status = game == null ? LaneStatusEnum.Close : LaneStatusEnum.Open;
        }

        public void NewError(LaneError laneError)
        {
            OnNewError?.Invoke(this, laneError);
        }
    }
}
