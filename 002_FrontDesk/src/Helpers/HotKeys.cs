/*
 * Turns a named command into a call on the lane view panel that holds a lane, found through the
 * LanesPanelManager singleton. The two constructors that take arguments act at once. They take
 * 1-based lane numbers and pass 0-based indexes to CommandSelecetor, which does nothing while the
 * licence is expired or when the command string matches no case.
 */
using System.Collections.Generic;
using FrontDesk;

namespace FrontDesk.Helpers
{
    public class HotKeys
    {
        public HotKeys()
        { }
        public HotKeys(string command, List<int> selectedLanes)
        {
            // For lanes [1, 3] the command runs for indexes 0 and 2, in list order.
            foreach (var laneNumber in selectedLanes)
                CommandSelecetor(command, laneNumber - 1);
        }

        /// <summary>
        /// laneNumber is taken as 1-based here; the focus scroll and the command receive laneNumber - 1.
        /// </summary>
        public HotKeys(string command, int laneNumber, bool focus)
        {
            // This scroll calls ScrollCommand directly, so it still happens when the licence is
            // expired.
            if (focus)
                ScrollCommand(laneNumber - 1);
            CommandSelecetor(command, laneNumber - 1);
        }

        public void CommandSelecetor(string command, int laneNumber)
        {
            // The licence holds the hot keys as it holds the lane tiles.
            if (LanesPanelManager.Instance.IsLicenseExpired)
                return;
            // Matching is exact and case-sensitive, so "open" or "Scroll to" is ignored.
            switch (command)
            {
                case "Open":
                    OpenCommand(laneNumber);
                    break;
                case "Close":
                    CloseCommand(laneNumber);
                    break;
                case "Extend":
                    ExtendCommand(laneNumber);
                    break;
                case "Game Option":
                    GameOptionCommand(laneNumber);
                    break;
                case "Pinsetter":
                    PinsetterCommand(laneNumber);
                    break;
                case "Scroll To":
                    ScrollCommand(laneNumber);
                    break;
            }
        }
        public void OpenCommand(int laneNumber)
        {
            // The 0-based index is used both to find the panel and as the lane passed to it. A
            // null panel makes the call do nothing.
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber)?.OpenLane(laneNumber);
        }
        public void CloseCommand(int laneNumber)
        {
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber)?.CloseLane(laneNumber);
        }
        public void ExtendCommand(int laneNumber)
        {
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber)?.ExtendLane(laneNumber);
        }
        public void PinsetterCommand(int laneNumber)
        {
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber)?.PinsetterLane(laneNumber);
        }
        public void GameOptionCommand(int laneNumber)
        {
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber)?.GameOptoinLane(laneNumber);
        }
        public void ScrollCommand(int laneNumber)
        {
            LanesPanelManager.Instance.GetLaneViewPanel(laneNumber).BringIntoView();
        }
    }
}
