namespace FrontDesk.Panels.LeagueAndTournament;
/// <summary>
/// Interaction logic for BowlersPanel.xaml
/// </summary>
public partial class BowlersPanel
{
    /// <summary>
    /// Builds the page from XAML; the layout holds only an empty grid.
    /// </summary>
    public BowlersPanel()
    {
		InitializeComponent();
    }
}
