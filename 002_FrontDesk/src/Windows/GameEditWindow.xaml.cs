using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FrontDesk.Models;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for GameEditWindow.xaml
    /// </summary>
    public partial class GameEditWindow : Window
    {
        Lane _lane;
        bool _isEditing;
        /// <summary>
        /// The lane this window edits; its IgnoreNewGameInfo flag is held true while the window is
        /// open, so incoming lane data does not overwrite the scores being edited.
        /// </summary>
        public GameEditWindow(Lane lane)
        {
            InitializeComponent();
            _lane = lane;
            // Lane numbers are stored zero-based, so lane 0 appears as "lane 1".
            Title = $"Edit the current game on lane {lane.Number + 1}";
            playersList.ShowPlayers(_lane.GameInfo.CurrentGamePlayers.ToPlayerModels());
            _lane.IgnoreNewGameInfo = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an open frame edit triggers the prompt; choosing No cancels the close and keeps
            // the window open.
            if(_isEditing)
            {
                if (System.Windows.MessageBox.Show("Current editing is not save, do you want to ignore changes?",
                        "Ignore changes",
                            System.Windows.MessageBoxButton.YesNo,
                            System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Removing the handler and clearing the flag lets the lane accept game info again once
            // the window is gone, including when a requested reload never arrived.
            _lane.OnReceiveNewGameInfo -= Lane_OnReceiveNewGameInfo;
            _lane.IgnoreNewGameInfo = false;            
        }

        private void btnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var instances = playersList.GetPlayerInstances();
                // The edited instances' scores are written into the lane's GameInfo, which is then
                // passed back to the lane to restore the game.
                _lane.GameInfo.CurrentGamePlayers.SetScores(instances);
                _lane.RestoreGame(_lane.GameInfo);
            }
            catch (Exception) when (App.IsRelease)
            {
            }
            _lane.IgnoreNewGameInfo = false;
            Close();
        }

        private void playersList_OnRequestToEdit(object sender, GameInstance.PlayerRequestToEditEventArgs e)
        {
            // Saving and reloading stay disabled until the edit finishes, so a half-edited frame
            // cannot be saved or replaced.
            btnSave.IsEnabled = false;
            btnUpdateFromLane.IsEnabled = false;

            // A handicap edit allows digits only, so strike, spare and frame navigation keys are
            // disabled and the zero key reads "0" rather than "-".
            if (e.IsHandicap)
            {
                btn10.IsEnabled = false;
                btnSpare.IsEnabled = false;
                btn0.Content = "0";
                btnNext.IsEnabled = false;
                btnPrev.IsEnabled = false;
            }

            grdMain.RowDefinitions[3].Height = System.Windows.GridLength.Auto;
            grdMain.RowDefinitions[4].Height = System.Windows.GridLength.Auto;
            this.playersList.DisableSelectionCheckbox();
            this._isEditing = true;
        }

        private void playersList_OnfinishEditing(object sender, GameInstance.PlayerRequestToEditEventArgs e)
        {
            btnSave.IsEnabled = true;
            btnUpdateFromLane.IsEnabled = true;
            btn10.IsEnabled = true;
            btnSpare.IsEnabled = true;
            btn0.Content = "-";
            btnNext.IsEnabled = true;
            btnPrev.IsEnabled = true;

            // Collapsing rows 3 and 4 to zero height hides what the edit start revealed.
            grdMain.RowDefinitions[3].Height = new System.Windows.GridLength(0);
            grdMain.RowDefinitions[4].Height = new System.Windows.GridLength(0);
            this.playersList.EnableSelectionCheckbox();
            this._isEditing = false;
        }

        private void btnX_Click(object sender, RoutedEventArgs e)
        {
            // The key is the button name without "btn", e.g. btnSpare gives "Spare" and btn10
            // gives "10".
            var key = ((Button)sender).Name.Replace("btn","");           
            playersList.SetKeyPressed(key);
        }

        private void btnLoadScores(object sender, RoutedEventArgs e)
        {
            if(MessageBox.Show("The frames' scores will be overwritten from the lane, Do you want to continue?",
                    "Overwritten scores",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            // Clearing the flag and subscribing lets exactly the next game info from the lane
            // refresh the list.
            _lane.IgnoreNewGameInfo = false;
            _lane.OnReceiveNewGameInfo += Lane_OnReceiveNewGameInfo;
        }

        private void Lane_OnReceiveNewGameInfo(object? sender, EventArgs e)
        {
            // The handler sets the flag again and unsubscribes itself, so only one update is
            // taken; the list is refreshed through Dispatcher.Invoke so the controls are changed
            // on the UI thread.
            _lane.IgnoreNewGameInfo = true;
            _lane.OnReceiveNewGameInfo -= Lane_OnReceiveNewGameInfo;
            this.Dispatcher.Invoke(() => {
                playersList.ShowPlayers(_lane.GameInfo.CurrentGamePlayers.ToPlayerModels());
            });
        }
    }
}
