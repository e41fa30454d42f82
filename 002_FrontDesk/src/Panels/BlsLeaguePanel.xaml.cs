/*
 * This page lets the front desk pick a league from the BLS main files, shows its event details and
 * its teams and bowlers in a grid with row details, checks each team's lane, and then opens the
 * league game or its practice on every lane. LoadMainFile fills the combo box from the shared
 * BlsConnect.Instance. Choosing a league clears the previous state, sets SelectLeague and builds
 * Teams from CurrentLeague. Teams is built in the same order as CurrentLeague.LaneAndBowlers, and
 * both validation and start index the two lists with the same counter. Validation enables the
 * start buttons only when every team's lane exists and has the status Close, and starting disables
 * them again.
 */
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Services;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FrontDesk.Panels
{
	/// <summary>
	/// Interaction logic for BlsLeaguePanel.xaml
	/// </summary>
	public partial class BlsLeaguePanel : Page
	{
		/// <summary>
		/// Null until a league loads, and built one entry per LaneAndBowlers item in the same
		/// order, so Teams[t] and LaneAndBowlers[t] describe the same team.
		/// </summary>
		public List<BlsTeamModel> Teams { get; set; }
		/// <summary>
		/// Assigned in LoadMainFile when the page loads, and the selection and button handlers use
		/// it after that.
		/// </summary>
		public BlsConnect BlsConnect { get; set; }

		public BlsLeaguePanel()
		{
			InitializeComponent();
			// Teams is still null at this point, so the grid starts empty.
			SetDataGridSource();
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			LoadMainFile();
		}

		private void SetDataGridSource()
		{
			// Setting the source to null first makes the grid reread its rows even when Teams is
			// the same list with changed items, for example after validation sets
			// IsLaneAvailableToStartTheGame.
			grdTeams.ItemsSource = null;
			grdTeams.ItemsSource = Teams;
		}

		private void Expander_Expanded(object sender, RoutedEventArgs e)
		{
			// instruct the grid to display row details just by setting 
			// the row s DetailsVisibility property
			var ParentRow = GeneralHelpers.FindVisualParent<DataGridRow>(sender as Expander);
			ParentRow.DetailsVisibility = Visibility.Visible;
		}

		private void Expander_Collapsed(object sender, RoutedEventArgs e)
		{
			var ParentRow = GeneralHelpers.FindVisualParent<DataGridRow>(sender as Expander);
			ParentRow.DetailsVisibility = Visibility.Collapsed;
		}

		/// <summary>
		/// The details element is a bowler grid bound to the team's own Bowlers list, so rows added
		/// or deleted there change the list that StartLeague later reads.
		/// </summary>
		private void grdTeams_RowDetailsVisibilityChanged(object sender, DataGridRowDetailsEventArgs e)
		{
			// The team is the one of the row whose details are shown.
			var team = e.Row.Item as BlsTeamModel;
			if (team == null)
				return;

			((DataGrid)e.DetailsElement).ItemsSource = team.Bowlers;
		}
		/// <summary>
		/// Load the league main files and fill the league list
		/// </summary>
		private void LoadMainFile()
		{
			cboLeagueList.Items.Clear();

			BlsConnect = BlsConnect.Instance;
			BlsConnect.LoadMainFiles("");

			// no file => exit
			if (BlsConnect.LeagueNames == null)
				return;

			foreach (var f in BlsConnect.LeagueNames)
			{
				// A null name appears as an empty entry, and cboLeagueList_SelectionChanged
				// ignores it.
				cboLeagueList.Items.Add(f ?? "");
			}
		}

		private void btnLeagueListRefresh_Click(object sender, RoutedEventArgs e)
		{
			// The shown teams are dropped before the league names are reloaded.
			Teams = null;
			SetDataGridSource();
			LoadMainFile();
		}

		private void cboLeagueList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Marked handled so the selection change does not bubble to parent selectors.
			e.Handled = true;
			ClearValidateError();

			Teams = null;
			lstLeagueInfo.ItemsSource = null;
			SetDataGridSource();
			// The last validation was of another league: the league that loads turns Validate on again.
			btnValidate.IsEnabled = btnStartLeague.IsEnabled = btnStartPractice.IsEnabled = false;
			// Nothing is added when the selection is cleared, so the page stays empty.
			if (e.AddedItems.Count == 0)
				return;
			var n = e.AddedItems[0] as string;
			if (String.IsNullOrEmpty(n))
				return;

			BlsConnect.SelectLeague = n;
			// CurrentLeague is read right after SelectLeague is set, and LoadLeagueFromBlsMainFile
			// returns without changes when it is null.
			LoadLeagueFromBlsMainFile(BlsConnect.CurrentLeague);

		}

		private void LoadLeagueFromBlsMainFile(MELBEREN.Inter.CDE.Models.MainAndScoreFileModel league)
		{
			if (league is null)
				return;

			// Each row pairs a label with text for lstLeagueInfo, and Week joins two numbers, so
			// Week_number 3 of Num_Weeks 30 shows as 3/30.
			var list = new List<NameValueModel>()
			{
				new ()
				{
					Name = "League ID",
					Value = league.EventInfo.League_ID.ToString()
				},
				new ()
				{
					Name = "League Name",
					Value = league.EventInfo.League_name,
				},
				new ()
				{
					Name = "No. of teams",
					Value = league.EventInfo.Num_teams.ToString()
				},
				new ()
				{
					Name = "No. of bowlers",
					Value = league.EventInfo.Num_Bowlers.ToString()
				},
				new ()
				{
					Name = "Week",
					Value = $"{league.EventInfo.Week_number}/{league.EventInfo.Num_Weeks}"
				},
				new ()
				{
					Name = "Practice time",
					Value = league.EventInfo.Practice.ToString()
				},
				new ()
				{
					Name = "Date",
					Value = $"{league.EventInfo.Year}/{league.EventInfo.Month}/{league.EventInfo.Day} {league.EventInfo.Hour}:{league.EventInfo.Minutes}"
				},
				new ()
				{
					Name = "Start lane",
					Value = league.EventInfo.StartLane.ToString()
				}
			};

			lstLeagueInfo.ItemsSource = list;
			// Only Validate is turned on here, and the start buttons wait for a passing
			// validation.
			btnValidate.IsEnabled = true; ;

			Teams = new List<BlsTeamModel>();
			foreach (var t in league.LaneAndBowlers)
			{
				// Lane[0] is the team's first lane, numbered from 1. A lane stays unavailable
				// until btnValidate_Click checks it.
				BlsTeamModel team = new BlsTeamModel()
				{
					TeamId = t.LaneInfo.Team_number,
					MasterId = t.LaneInfo.Master_ID,
					TeamName = t.LaneInfo.Team_name,
					Handicap = t.LaneInfo.Team_hdcp,
					Average = t.LaneInfo.Team_Ave,
					LaneNumber = t.LaneInfo.Lane[0],
					NumberOfBowlers = t.LaneInfo.Num_bowlers,
					Total = t.LaneInfo.Team_Total,
					IsLaneAvailableToStartTheGame = false,
					Bowlers = new List<BlsBowlerModel>()
				};

				foreach (var b in t.Bowlers)
				{
					BlsBowlerModel bowlerModel = new BlsBowlerModel()
					{
						Id = b.Prog_ID,
						MasterId = b.Master_ID,
						Position = b.Position,
						FirstName = b.First_name,
						LastName = b.Last_name,
						Sex = b.Sex,
						Handicap = b.Handicap,
						Average = b.Average,
						AbsentWeeks = b.Weeks_Absent,
						NumberOfGames = b.Games,
						Pins = b.Pins,
						Status = b.Blr_Status,
					};
					if (team.Bowlers == null)
						team.Bowlers = new List<BlsBowlerModel>();
					team.Bowlers.Add(bowlerModel);
				}

				Teams.Add(team);
			}
			SetDataGridSource();
		}

		/// <summary>
		/// Check if the lane is available or not, if the lane is not available, display alert message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnValidate_Click(object sender, RoutedEventArgs e)
		{
			if (BlsConnect.CurrentLeague == null)
				return;

			ClearValidateError();
			bool ok = true;

			for (int t = 0; t < BlsConnect.CurrentLeague.LaneAndBowlers.Count; t++)
			{
				// Lane numbers start at 1 and factory indexes at 0, so lane 5 checks index 4. A
				// lane number of 0 gives a negative index and fails validation without a message.
				int index = BlsConnect.CurrentLeague.LaneAndBowlers[t].LaneInfo.Lane[0] - 1;
				if (index < 0)
				{
					ok = false;
					continue;
				}
				var laneInfo = LanesFactory.Instance.GetLane(index);
				// Only a lane whose status is Close counts as free, and any other status or a
				// missing lane blocks both start buttons.
				if (laneInfo == null || laneInfo.Status.Status != LaneStatusEnum.Close)
				{
					ok = false;
					// Indexing Teams with t depends on Teams matching LaneAndBowlers in order and
					// count.
					Teams[t].IsLaneAvailableToStartTheGame = false;
					if (laneInfo == null)
						lblValidateError.Text += $"Lane {index + 1} is not exist\n";
					else if (laneInfo.Status.Status != LaneStatusEnum.Close)
						lblValidateError.Text += $"Lane {index + 1} is not available\n";
				}
				else
				{
					Teams[t].IsLaneAvailableToStartTheGame = true;
				}
			}

			SetDataGridSource();
			if (ok)
			{
				btnStartLeague.IsEnabled = true;
				// Practice can start only when the league file gives a practice time above zero.
				if (BlsConnect.CurrentLeague.EventInfo.Practice > 0)
					btnStartPractice.IsEnabled = true;
				else
					btnStartPractice.IsEnabled = false;
			}
			else
			{
				// An earlier validation that passed no longer holds.
				btnStartLeague.IsEnabled = btnStartPractice.IsEnabled = false;
				// Shows the error row that ClearValidateError collapsed to zero pixels.
				grdOptionAndCommands.RowDefinitions[1].Height = GridLength.Auto;
			}
		}

		private void ClearValidateError()
		{
			lblValidateError.Text = "";
			// The error row stays collapsed until a failed validation restores its automatic
			// height.
			grdOptionAndCommands.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Pixel);
		}

		private void btnStartPractice_Click(object sender, RoutedEventArgs e)
		{
			// StartLeague sets IsPractice from this value being above zero.
			StartLeague(BlsConnect.CurrentLeague.EventInfo.Practice);
		}

		private void btnStartLeague_Click(object sender, RoutedEventArgs e)
		{
			// Zero means the game opens with no practice period.
			StartLeague(0);
		}

		/// <summary>
		/// Opens the league's game on each team's lane, starting with a practice period when
		/// practiceTime is above zero.
		/// </summary>
		private void StartLeague(int practiceTime)
		{
			// Each team gets its own NetworkOpenGame on its own lane, and teams with a lane number
			// below 1 are skipped.
			for (int t = 0; t < BlsConnect.CurrentLeague.LaneAndBowlers.Count; t++)
			{
				int games = BlsConnect.CurrentLeague.EventInfo.Num_Games;
				var team = BlsConnect.CurrentLeague.LaneAndBowlers[t];
				int lane = team.LaneInfo.Lane[0] - 1;
				if (lane < 0)
					continue;
				var l = LanesFactory.Instance.GetLane(lane);
				// LimitValue is 10 frames times bowlers times games, so 5 bowlers and 3 games give
				// 150.
				NetworkOpenGame practiceInfo = new NetworkOpenGame()
				{
					GameMode = GameMode.League,
					GameType = GameType.Normal,
					IsLimitedByFrame = true,
					NumberOfFrames = 10,
					NumberOfGames = games,
					OpenDateTime = DateTime.Now,
					StrikeMode = StrikeMode.ThreeXX_PerFrame,
					LimitValue = 10 * Teams[t].Bowlers.Count * games,
					IsPractice = practiceTime > 0,
					LeagueOptions = new MatchOptionsShareModel()
					{
						PracticeTime = practiceTime,
						CanAddNewBowler = false,
						CanChangeScore = true,
						CanEditScores = true,
						CanStartNextGame = true,
						IsCrossLane = true,
						Name = BlsConnect.CurrentLeague.EventInfo.League_name
					}
				};
				// This game holds only this one team, so Teams[0] below refers to it.
				practiceInfo.Teams.Add(new NetworkOpenTeam()
				{
					Name = team.LaneInfo.Team_name,
					MasterId = team.LaneInfo.Master_ID,
					Status = NetworkTeamStatus.EndOfGame,
					Total = team.LaneInfo.Team_Total,
					Players = new List<NetworkInitialPlayer>(),
					TeamNumber = team.LaneInfo.Team_number
				});


				// The bowlers are those of the grid, with the bowlers added or deleted there.
				foreach (var p in Teams[t].Bowlers)
				{
					// A bowler of the league file keeps its team number and initials.
					var f = p.IsAdded ? null : team.Bowlers.Find(b => b.Prog_ID == p.Id);
					// Each player gets a new short id at every start. An added bowler has no file
					// match, so ActualTeamNumber is 0 and Initials is null.
					practiceInfo.Teams[0].Players.Add(new NetworkInitialPlayer()
					{
						BUID = GeneralHelpers.GetShortGuid(),
						ActualTeamNumber = f?.ActualTeamNum ?? 0,
						FirstName = p.FirstName,
						LastName = p.LastName,
						Average = p.Average,
						UseBumper = false,
						Handicap = p.Handicap,
						Initials = f?.Initials,
						MasterId = p.MasterId,
						Status = NetworkBowlerStatus.Normal,
						LeagueSecrataryId = p.Id
					});
				}

				l.Open(practiceInfo);
				// Both buttons are disabled inside the loop, so a second click cannot open the
				// games again.
				btnStartLeague.IsEnabled = false;
				btnStartPractice.IsEnabled = false;
			}
		}

		private void grdBowlers_AddingNewItem(object sender, AddingNewItemEventArgs e)
		{
			DataGrid grd = sender as DataGrid;
			// The code treats the item two from the end as the last real bowler, so with 4 bowlers
			// and the new-row entry, Count is 5 and c is 3, the fourth bowler.
			int c = grd.Items.Count - 2;
			if (c < 0)
				return;
			BlsBowlerModel? b = (BlsBowlerModel)grd.Items[c];
			if (b != null)
			{
				// The new bowler takes the next position and the same sex. IsAdded makes
				// StartLeague skip the league file lookup for it.
				e.NewItem = new BlsBowlerModel()
				{
					Position = b.Position + 1,
					Sex = b.Sex,
					IsAdded = true
				};
			}
		}

		private void grdBowlers_PreviewKeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Only the delete command is checked here.
		/// </summary>
		private void grdBowlers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			DataGrid grd = (DataGrid)sender;
			// ask for confirmation before deleting a bowler
			if (e.Command == DataGrid.DeleteCommand)
			{
				if (grd.SelectedItem == null)
					return;

				BlsBowlerModel bowler = (BlsBowlerModel)grd.SelectedItem;
				if (MessageBox.Show($"Do you really want to delete {bowler.FirstName?.Trim()} at position {bowler.Position}?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
				{
					// Answering No marks the query handled, so the bowler is not deleted, while
					// Yes leaves it to the grid's normal handling.
					e.Handled = true;
					return;
				}
			}
		}
		private void grdBowlers_Executed(object sender, ExecutedRoutedEventArgs e)
		{
		}
	}
}
