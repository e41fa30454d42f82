/*
 * Shows one lane's saved games one at a time, newest first, and lets the user restore the shown
 * game onto the lane. The constructor loads the history from file and shows position 0. Prev and
 * Next move the shared _index toward older or newer entries, and each move re-sorts the history by
 * date and refreshes the footer and player list. Restore acts on the entry last shown, logs the
 * event to the database and closes the window.
 */
using MyDatabase;
using DevExpress.Xpf.Core;
using FrontDesk.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for GameHistoryWindow.xaml
    /// </summary>
    public partial class GameHistoryWindow : ThemedWindow
    {
        public Lane Lane { get; set; }
        /// <summary>
        /// Position in the date-descending history; 0 is the newest game.
        /// </summary>
        int _index;
        /// <summary>
        /// Set by ShowGameByIndex; stays null when no game was shown, which makes Restore do
        /// nothing.
        /// </summary>
        GameHistory _currentGameHistory;
        public GameHistoryWindow(Lane lane)
        {
            InitializeComponent();

            Title = $"Game History of lane {lane.Index + 1}";
            Lane = lane;
            // A null list means there is no history to load, so no game is shown and Prev stays as
            // the XAML sets it.
            if (lane.History.History == null) return;

            Lane.History.LoadFromFile();

            if (lane.History.History.Count == 0) return;

            btnPrev.IsEnabled = true;
            ShowGameByIndex(0);
        }

        private void UpdateFooter(GameHistory game)
        {

            // Position is shown 1-based, e.g. _index 0 of 3 games reads "1/3".
            txtGameIndex.Text = $"{_index + 1}/{Lane.History.History.Count}";
            txtGameDate.Text = game.DateOfGame.ToString("yyyy/MM/dd HH:mm");
            txtGameId.Text = $"Game Id={game.GameInfo.NetworkOpenGame.GameId}";
            btnRestore.IsEnabled = true;
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Prev steps to older games, i.e. higher indexes. With 3 games at index 1 it moves to
            // 2, then disables itself because 2 + 1 reaches the count.
            if (_index + 1 >= Lane.History.History.Count) return;

            btnNext.IsEnabled = true;
            _index++;
            if (_index + 1 >= Lane.History.History.Count)
                btnPrev.IsEnabled = false;
            ShowGameByIndex(_index);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Next steps back toward the newest game at index 0, where it disables itself.
            if (_index <= 0) return;
            btnPrev.IsEnabled = true;
            _index--;
            if (_index == 0)
                btnNext.IsEnabled = false;
            ShowGameByIndex(_index);
        }

        void ShowGameByIndex(int index)
        {
            // Sorts a copy newest first so positions match the footer; the lane's own list keeps
            // its order.
            var list = new List<GameHistory>(Lane.History.History).OrderByDescending(
                h => h.DateOfGame).ToList();
            _currentGameHistory = list[_index];
            UpdateFooter(_currentGameHistory);
            playersList.ShowPlayers(_currentGameHistory.GameInfo.CurrentGamePlayers.ToPlayerModels());
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            if (_currentGameHistory == null) return;
            // Restoring is only allowed while the lane is closed; otherwise the click does
            // nothing.
            if (Lane.Status.Status != LaneStatusEnum.Close) return;

            Lane.RestoreGame(_currentGameHistory.GameInfo);

            using (var db = new Db())
            {
                db.LaneActivities.Add(new DbLaneActivity()
                {
                    Time = DateTime.Now,
                    Event = LaneEvent.Restore,
                    Lane = Lane.Index + 1,
                    GameId = _currentGameHistory.GameInfo.NetworkOpenGame.GameId,
                });
                db.SaveChanges();
            }
            Close();
        }
    }
}
