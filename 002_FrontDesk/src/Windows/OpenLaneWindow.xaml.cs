using DevExpress.Xpf.Core;
using FrontDesk.Helpers;
using FrontDesk.Models;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MyDatabase;
using PinSetters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Opens a closed lane, extends the game of an open one, or reserves the next game of a lane
    /// that is still playing; the game is limited by games or by minutes and priced from the lane
    /// price table.
    /// </summary>
    public partial class OpenLaneWindow : ThemedWindow
    {
        private readonly Lane _lane;
        private readonly bool _isReserve;
        private readonly bool _isExtend;
        private readonly PricingModel _price;

        public OpenLaneWindow(Lane lane, bool isReserve)
        {
            InitializeComponent();
            _lane = lane;
            _isReserve = isReserve;
            // The same call opens a closed lane and extends an open one.
            _isExtend = !isReserve && lane.Status.Status == LaneStatusEnum.Open;
            Title = $"{(isReserve ? "Reserve" : _isExtend ? "Extend" : "Open")} lane {lane.Number}";

            optByTime.IsChecked = Properties.Settings.Default.OpenGameLimit != "Game";
            cboNumberOfFrames.SelectedIndex = Properties.Settings.Default.NumberOfFrames - 1;
            if (!Properties.Settings.Default.CanDuckpins)
                chkDuckpin.Visibility = Visibility.Collapsed;

            var game = _isExtend ? lane.GameInfo?.NetworkOpenGame : isReserve ? null : lane.LaneReserveDataModel?.OpenGame;
            if (game != null)
                ShowGame(game);
            // An extension keeps the running game's bowlers and options.
            cboNumberOfPlayers.IsEnabled = pnlGameOptions.IsEnabled = !_isExtend;

            try
            {
                _price = Pricing.GetCurrentPrices().OrderByDescending(p => p.Priority).First();
            }
            catch (Exception ex)
            {
                lblPrice.Text = "No price: " + ex.Message;
            }
            Choice_Changed(null, null);
        }

        private void ShowGame(NetworkOpenGame game)
        {
            var players = _isExtend ? _lane.GameInfo.CurrentGamePlayers?.Count ?? 1 : game.Teams?.FirstOrDefault()?.Players?.Count ?? 1;
            cboNumberOfPlayers.SelectedIndex = Math.Max(players, 1) - 1;
            cboNumberOfFrames.SelectedIndex = game.NumberOfFrames - 1;
            cboStrikeMode.SelectedIndex = game.StrikeMode == StrikeMode.DoubleTurkey ? 1 : game.StrikeMode == StrikeMode.TripleTurkey ? 2 : 0;
            chkShowAnimationMiss.IsChecked = game.ShowAnimations.HasFlag(ShowAnimations.Miss);
            chkShowAnimationStrike.IsChecked = game.ShowAnimations.HasFlag(ShowAnimations.Strike);
            chkShowAnimationSpare.IsChecked = game.ShowAnimations.HasFlag(ShowAnimations.Spare);
            chkDuckpin.IsChecked = game.GameType == GameType.Duckpins;
            if (_isExtend)
                return;
            optByGame.IsChecked = game.IsLimitedByFrame;
            optByTime.IsChecked = !game.IsLimitedByFrame;
            txtLimitValue.Text = (game.IsLimitedByFrame ? game.NumberOfGames : game.LimitValue).ToString();
        }

        private int Players => cboNumberOfPlayers.SelectedIndex + 1;

        private void Choice_Changed(object sender, RoutedEventArgs e)
        {
            // Also raised while InitializeComponent builds the controls.
            if (_lane == null || _price == null)
                return;
            int.TryParse(txtLimitValue.Text, out var value);
            lblPrice.Text = $"Price: ${Pricing.GetPrice(_price, optByGame.IsChecked == true, value, Players)}";
        }

        /// <summary>
        /// By game the limit is the frames of all games of all bowlers; by time it is minutes.
        /// </summary>
        private NetworkOpenGame BuildGame(int value)
        {
            var game = _isExtend ? _lane.GameInfo.NetworkOpenGame : new NetworkOpenGame()
            {
                GameMode = GameMode.Open,
                GameType = chkDuckpin.IsChecked == true ? GameType.Duckpins : GameType.Normal,
                StrikeMode = cboStrikeMode.SelectedIndex == 1 ? StrikeMode.DoubleTurkey : cboStrikeMode.SelectedIndex == 2 ? StrikeMode.TripleTurkey : StrikeMode.Normal,
                ShowAnimations = (chkShowAnimationMiss.IsChecked == true ? ShowAnimations.Miss : ShowAnimations.None)
                    | (chkShowAnimationStrike.IsChecked == true ? ShowAnimations.Strike : ShowAnimations.None)
                    | (chkShowAnimationSpare.IsChecked == true ? ShowAnimations.Spare : ShowAnimations.None),
                NumberOfFrames = cboNumberOfFrames.SelectedIndex + 1,
                Teams = new List<NetworkOpenTeam>()
                {
                    new NetworkOpenTeam()
                    {
                        Players = Enumerable.Range(0, Players).Select(i => new NetworkInitialPlayer()
                        {
                            BUID = GeneralHelpers.GetShortGuid(),
                            FirstName = Properties.Settings.Default.IsAutoAssignName1to9 ? $"{i + 1}" : $"{(char)('A' + i)}"
                        }).ToList()
                    }
                }
            };
            var byGame = optByGame.IsChecked == true;
            game.IsExtend = _isExtend;
            game.LimitType = NetworkLimitType.NormalLimited;
            game.IsLimitedByFrame = byGame;
            game.NumberOfGames = byGame ? value : 0;
            game.LimitValue = byGame ? game.NumberOfFrames * Players * value : value;
            game.OpenDateTime = DateTime.Now;
            return game;
        }

        private async void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!int.TryParse(txtLimitValue.Text, out var value) || value <= 0)
            {
                StoryBoards.ShowErrorStoryBoard("Please enter a number above zero", lblErrorMsg, txtLimitValue, true);
                return;
            }
            var game = BuildGame(value);
            if (_isReserve)
            {
                _lane.LaneReserveDataModel = new LaneReserveData() { OpenGame = game };
                DialogResult = true;
                return;
            }

            // An opened game is numbered by its activity row, as cross-lane games are.
            using (var db = new Db())
            {
                var activity = new DbLaneActivity()
                {
                    Time = DateTime.Now,
                    Event = _isExtend ? LaneEvent.Extend : LaneEvent.Open,
                    Lane = _lane.Number,
                    IsLeague = false,
                    IsMember = false,
                    OpenGame = game.IsLimitedByFrame ? game.NumberOfFrames * value : null,
                    OpenTime = game.IsLimitedByFrame ? null : value,
                    StrikeMode = (int)game.StrikeMode,
                    LimitType = (DbLimitType)game.LimitType,
                    NumberOfFrames = game.NumberOfFrames,
                    NumberOfBowler = Players,
                    GameId = _isExtend ? game.GameId : null
                };
                db.LaneActivities.Add(activity);
                db.SaveChanges();
                if (!_isExtend)
                    game.GameId = activity.Id;
            }

            if (!(_isExtend ? await _lane.Extend(game) : await _lane.Open(game)))
            {
                StoryBoards.ShowErrorStoryBoard($"Lane {_lane.Number} did not accept the game", lblErrorMsg, null, true);
                return;
            }
            if (!_isExtend)
            {
                _lane.LaneReserveDataModel = null;
                // The monitor may have been turned off when the lane was closed.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        await PinsetterBase.MonitorOn(_lane.Index);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Can not turn on the Lane {_lane.Number}'s monitor: " + ex.Message);
                    }
                });
            }
            DialogResult = true;
        }
    }
}
