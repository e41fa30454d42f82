namespace FrontDesk.Panels.LeagueAndTournament;
/// <summary>
/// Interaction logic for MainTournamentPanel.xaml
/// </summary>
public partial class MainTournamentPanel
{
    /// <summary>
    /// Builds the page from XAML; the layout holds only an empty grid.
    /// </summary>
    public MainTournamentPanel()
    {
		InitializeComponent();
    }
}
