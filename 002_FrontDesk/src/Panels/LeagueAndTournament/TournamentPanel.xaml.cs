/*
 * Hosts the tournament page, whose button opens the tournament management window as a modal dialog
 * that blocks until it is closed.
 */
using FrontDesk.Windows.Tournament;
using System.Windows;

namespace FrontDesk.Panels.LeagueAndTournament;
/// <summary>
/// Interaction logic for TournamentPanel.xaml
/// </summary>
public partial class TournamentPanel
{
    public TournamentPanel()
    {
		InitializeComponent();
    }

	private void btnOpenLeagueManagementWindow_Click(object sender, RoutedEventArgs e)
	{
		var window = new TournamentManagementWindow();
		window.ShowDialog();
	}
}
