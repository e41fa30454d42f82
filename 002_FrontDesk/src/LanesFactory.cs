/*
 * Lazily creates one shared instance that builds a Lane for each lane entry in the operator
 * settings. Each lane gets its index, a Disconnected LaneStatus and a LaneHistory, and it starts
 * polling as soon as it is created. Lanes are handed out by zero-based index. Close stops every
 * lane's polling and disposes the tournament manager.
 */
using CommonLibrary;
using FrontDesk.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk
{
	public class LanesFactory
	{
		#region Singleton

		private static LanesFactory _instance;

		public static LanesFactory Instance
		{
			get
			{
				if (_instance==null)
				{
					_instance = new LanesFactory();
				}

				return _instance;
			}
		}


		private LanesFactory()
		{
			OperatorSettings os = OperatorSettingsManager.Instance.Settings;

			for (int i = 0; i < os.Lanes.Count; i++)
			{
				Lane lane = new Lane(os.Lanes[i])
				{
					Index = i,

					Status = new LaneStatus()
					{
						Index = i,
                        IsLeague = false,
                        IsLimitedByGame = false,
						ViewNumber = i + 1,
						LimitValue = 0,
						Status = LaneStatusEnum.Disconnected
					},

					History = new LaneHistory(i)
				};
				
				_lanes.Add(lane);
			}
		}

		#endregion

		private List<Lane> _lanes = new List<Lane>();

		/// <summary>
		/// Stops what the start began: each lane's polling and the tournament timer.
		/// </summary>
		public void Close()
		{
			_lanes.ForEach(lane => lane.StopPolling());
			TournamentEventsManager.Instance.Dispose();
		}

		public int NumberOfLanes { get { return _lanes.Count; } }

		/// <summary>
		/// Applies the same flag to every lane in one step.
		/// </summary>
		public void SetAutoExtendEnableToAllLanes(bool isEnable) => _lanes.ForEach(lane => lane.IsAutoExtendEnable = isEnable);

		/// <summary>
		/// Zero based number
		/// </summary>
		/// <param name="laneNumber"></param>
		/// <returns></returns>
		public Lane GetLane(int laneNumber)
		{
			// Indexes at or past the count return null; for example, LanesPanelManager asks for
			// i+1 beyond the last lane when the lane count is odd.
			if (laneNumber>= _lanes.Count)
			{
				return null;
			}
			return _lanes[laneNumber];
		}
	}
}
