/*
 * Lays out the lane grid. SetViewPanel adds one LaneViewPanel per pair of lanes (0 and 1, 2 and 3,
 * and so on) to a WrapPanel, gives it both lane statuses, and subscribes to their change and error
 * events. Status changes are routed to panel Index/2, and new errors open a notification window on
 * the UI thread. Setting IsLicenseExpired to true permanently disables the panels created so far.
 * SetViewPanel must run before any panel lookup, because the list starts empty.
 */
using DevExpress.Data.Filtering.Exceptions;
using FrontDesk.Models;
using FrontDesk.Panels;
using License;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk
{
	public class LanesPanelManager
	{
		#region Singleton

		private static LanesPanelManager _instance;

		public static LanesPanelManager Instance
		{
			get
			{
				if (_instance==null)
				{
					_instance = new LanesPanelManager();
				}
				return _instance;
			}
		}

		LanesFactory _lanesManager = LanesFactory.Instance;

		#endregion

		List<LaneViewPanel> _lstViewPanels = new List<LaneViewPanel>();

        private bool _isLicenseExpired = false;
		public bool IsLicenseExpired
		{
			get { return _isLicenseExpired; }
			set
			{
				_isLicenseExpired = value;
                // Only true has an effect; setting false does not re-enable panels, and panels
                // added later are not disabled.
                if(_isLicenseExpired)
                {
                    foreach(var panel in _lstViewPanels)
                    {
                        panel.IsPermanentDisable = true;
                    }
                }
            }
		}
		public WebApiSettingsModel WebApiSettings { get; set; }

		private LanesPanelManager()
		{
		}
		
		public LaneViewPanel GetLaneViewPanel(int laneNumber)
		{
			// Expects a zero-based lane index; lanes 4 and 5 both map to panel 2.
			laneNumber = laneNumber / 2;
			if (laneNumber < 0 || laneNumber >= _lstViewPanels.Count)
			{
				return null;
			}

			return _lstViewPanels[laneNumber];
		}

		/// <summary>
		/// recieve outer canavas and create multiple panels revealing all lanes ,one panel on for two lanes
		/// </summary>
		/// <param name="pnl"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public void SetViewPanel(System.Windows.Controls.WrapPanel pnl)
		{
			if (pnl == null)
				throw new ArgumentNullException("pnl");

			// Steps by two, so five lanes give i = 0, 2, 4 and three panels, the last holding one
			// lane.
			for (int i = 0; i < _lanesManager.NumberOfLanes; i+= 2) 
			{
                LaneViewPanel panel = new LaneViewPanel(i);
				pnl.Children.Add(panel);
				var laneStatus = LanesFactory.Instance.GetLane(i).Status;
				laneStatus.OnStatusChanged += LaneStatus_OnStatusChanged;
				laneStatus.OnNewError += LaneStatus_OnNewError;
				panel.SetStatus(laneStatus);
				var secondLane = LanesFactory.Instance.GetLane(i+1);
				if (secondLane != null)
				{
					secondLane.Status.OnStatusChanged += LaneStatus_OnStatusChanged;
					secondLane.Status.OnNewError += LaneStatus_OnNewError;
					panel.SetStatus(secondLane.Status);
				}
				_lstViewPanels.Add( panel );
			}
		}

		private void LaneStatus_OnStatusChanged(object sender, LaneStatusChangeEventArgs e)
		{ 
			if (sender==null)
				throw new ArgumentNullException("sender");
			LaneStatus status = (LaneStatus)sender;
			_lstViewPanels[status.Index/2].SetStatus(status); 
		}

		/// <summary>
		/// Shows each newly reported lane error to the operator.
		/// </summary>
		private void LaneStatus_OnNewError(object sender, LaneError e)
		{
			// NewError is raised from the lane polling path on thread-pool threads, so the window
			// is created through BeginInvoke on the UI dispatcher without blocking the poll.
			System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => new Windows.NotificationWindow(e.Title, e.Message).Show()));
		}

		public int GetViewPanelCount()
		{
			return _lstViewPanels.Count;
		}
    }
}
