/*
 * Presents a per-lane menu as a modal dialog. Each game action button records its choice in
 * ReqOptionWindow and closes with DialogResult true, so the caller reads the choice after
 * ShowDialog returns, while Exit closes with false. The constructor looks up the lane and disables
 * the four game actions unless the lane is open with a network game. Print Scores keeps the window
 * open and shows a report preview of the lane's points.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Reports;
using System.Windows;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Choice the caller reads from ReqOptionWindow after the dialog returns true.
    /// </summary>
    public enum ReqGameOptionWindow
    {
        RemoteWindow,
        NewGame,
        ChangeScore,
        AddNewBowler,
    }

    /// <summary>
    /// Interaction logic for GameOptionWindow.xaml
    /// </summary>
    public partial class GameOptionWindow : ThemedWindow
    {
        int _laneNumber;
        /// <summary>
        /// Defaults to RemoteWindow, so that value is also what remains when no action button was
        /// pressed.
        /// </summary>
        public ReqGameOptionWindow ReqOptionWindow = ReqGameOptionWindow.RemoteWindow;
        public GameOptionWindow(int laneNumber)
        {
            InitializeComponent();
            _laneNumber = laneNumber;
            // Lane numbers are 0-based internally and shown 1-based, e.g. 0 as "Lane 1".
            txtTitle.Text = $"Lane {_laneNumber + 1}";
            SetButtonEvents();

            lane = LanesFactory.Instance.GetLane(laneNumber);

            // Any missing piece of game state, or a lane that is not Open, disables the game
            // actions; Print Scores and Exit stay available.
            if (lane == null || lane.GameInfo == null || lane.GameInfo.NetworkOpenGame == null || lane.Status.Status != LaneStatusEnum.Open)
            {
                btnAddNewBowler.IsEnabled = false;
                btnRestartGame.IsEnabled = false;
                btnEditScores.IsEnabled = false;
                btnRemote.IsEnabled = false;
            }
        }

        public Lane lane { get; set; }

        void SetButtonEvents()
        {
            btnAddNewBowler.Click += (object o, RoutedEventArgs e) =>
            {
                ReqOptionWindow = ReqGameOptionWindow.AddNewBowler;
                // Setting DialogResult closes the modal window and makes ShowDialog return true.
                DialogResult = true;
            };

            btnRestartGame.Click += (object o, RoutedEventArgs e) =>
            {
                ReqOptionWindow = ReqGameOptionWindow.NewGame;
                DialogResult = true;
            };

            btnRemote.Click += (object o, RoutedEventArgs e) =>
            {
                ReqOptionWindow = ReqGameOptionWindow.RemoteWindow;
                DialogResult = true;
            };

            btnEditScores.Click += (object o, RoutedEventArgs e) =>
            {
                ReqOptionWindow = ReqGameOptionWindow.ChangeScore;
                DialogResult = true;
            };
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnPrintScores_Click(object sender, RoutedEventArgs e)
        {
            var scoresPrint = new ScoresPrint(lane);
            // With no points recorded, a message is shown instead of an empty report.
            if (scoresPrint.AllGamersPoints.Count == 0)
            {
                MessageBox.Show("There is no score available!");
                return;
            }

            var report = new ScoresReport();
            report.DataSource = scoresPrint.AllGamersPoints;
            // The window is passed as owner of the preview dialog.
            PrintHelper.ShowPrintPreviewDialog(this /*owner*/, report /*report*/);
        }
    }
}
