/*
 * Holds a vertical set of PlayerUC rows, built either from PlayerModel objects or from JSON, and
 * sends keypad input to the single row being edited. When a row asks to edit, the list remembers
 * it, starts its editing and forwards the request. Later keys go to that row until "Enter"
 * finishes and releases it and raises OnfinishEditing. ExportPlayers and LoadPlayers move the rows
 * to and from JSON with Newtonsoft.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Newtonsoft.Json;
using CommonLibrary;

namespace GameInstance
{
    /// <summary>
    /// Tells whether the edit request targets the handicap rather than a ball score; the finish
    /// event uses the parameterless form, so it is false there.
    /// </summary>
    public class PlayerRequestToEditEventArgs
    {
        public PlayerRequestToEditEventArgs()
        {
        }

        public PlayerRequestToEditEventArgs(bool isHandicap)
        {
            IsHandicap = isHandicap;
        }

        public bool IsHandicap { get; set; }
    }

    /// <summary>
    /// Interaction logic for PlayersListUC.xaml
    /// </summary>
    [Serializable]
    public partial class PlayersListUC : UserControl
    {
        public delegate void RequestToEditEvent(object sender, PlayerRequestToEditEventArgs e);
        public event RequestToEditEvent OnRequestToEdit;
        public event RequestToEditEvent OnfinishEditing;

        /// <summary>
        /// Kept in the same order as main_grid's children; ExportPlayers writes this list and
        /// LoadPlayers replaces it.
        /// </summary>
        [JsonProperty]
        public List<PlayerUC> Players { get; set; } = new List<PlayerUC>();

        /// <summary>
        /// The one row receiving keys, or null when no row is being edited.
        /// </summary>
        private PlayerUC _editPlayer;
        
        public PlayersListUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls StartEditing on every row; EnableSelectionCheckbox is its counterpart and calls
        /// EnableForNextEditing.
        /// </summary>
        public void DisableSelectionCheckbox()
        {
            foreach (var playerView in Players )
            {
                playerView.StartEditing();
            }
        }

        public void EnableSelectionCheckbox()
        {
            foreach (var playerView in Players)
            {
                playerView.EnableForNextEditing();
            }
        }

        public void ShowPlayers(List<PlayerModel> lstPlayers)
        {
            // Both the list and the panel are cleared so they stay in step.
            Players.Clear();
            main_grid.Children.Clear();
            foreach (var playerModel in lstPlayers)
            {
                PlayerUC pv = new PlayerUC(playerModel);
                pv.HorizontalAlignment = HorizontalAlignment.Stretch;
                pv.OnRequestToEdit += PlayerView_OnRequestToEdit; ;
                Players.Add(pv);
                main_grid.Children.Add(pv);
            }
        }

        /// <summary>
        /// Models come back in row order, one per PlayerUC.
        /// </summary>
        public List<PlayerModel> GetPlayerInstances()
        {
            List<PlayerModel> lstPlayer = new List<PlayerModel>();
            foreach (var playerView in Players)
            {
                PlayerModel playerModel = playerView.GetInstance();
                lstPlayer.Add(playerModel);
            }
            return lstPlayer;
        }

        private void PlayerView_OnRequestToEdit(object sender, PlayerRequestToEditEventArgs e)
        {
            // The first request wins: while one row is being edited, requests from other rows are
            // dropped and not forwarded.
            if (_editPlayer != null) return;
            PlayerUC playerView = (PlayerUC)sender;
            _editPlayer = playerView;
            _editPlayer?.InitEditing(e.IsHandicap);
            OnRequestToEdit?.Invoke(sender, e);
        }

        public void SetKeyPressed(string key)
        {
            // "Back" reaches the row as the key "B".
            if (key == "Back")
            {
                _editPlayer?.SetEditKey("B");
                return;
            }
            if (key == "Enter")
            {
                // The row is finished and unselected before the reference is cleared; the event's
                // sender is this list, not the row.
                _editPlayer?.FinishEditing();
                _editPlayer?.Unselect();
                _editPlayer = null;
                OnfinishEditing?.Invoke(this, new PlayerRequestToEditEventArgs());
                return;
            }
            if (key == "Next")
            {
                _editPlayer?.SelectNextScoreToEdit();
                return;
            }
            if (key == "Prev")
            {
                _editPlayer?.SelectPreviousScoreToEdit();
                return;
            }
            // "10" and "Spare" are both sent as "X", and all other keys pass through unchanged;
            // with no row being edited, every key does nothing.
            _editPlayer?.SetEditKey(key is "10" or "Spare" ? "X" : key);
        }

        /// <summary>
        /// Rows are rebuilt from JSON with the edit subscription that ShowPlayers adds, and the
        /// panel is cleared first, so it shows only the loaded rows.
        /// </summary>
        public void LoadPlayers(string json)
        {
            Players = JsonConvert.DeserializeObject<List<PlayerUC>>(json);
            main_grid.Children.Clear();
            for (var i = 0; i < Players.Count; i++)
            {
                Players[i].OnRequestToEdit += PlayerView_OnRequestToEdit;
                main_grid.Children.Add(Players[i]);
                Players[i].SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            }
        }

        /// <summary>
        /// Writes indented JSON of the current rows in a form that LoadPlayers can read back.
        /// </summary>
        public string ExportPlayers()
        {
            return JsonConvert.SerializeObject(Players, Formatting.Indented);
        }
    }
}
