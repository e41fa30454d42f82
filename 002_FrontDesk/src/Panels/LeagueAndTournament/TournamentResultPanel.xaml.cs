/*
 * Shows tournament results and recent events from a view model that is created with the panel and
 * used as its DataContext. Recent matches are refreshed whenever the page loads. Buttons expand or
 * collapse every master row of the bowlers grid, and others print either table through a preview
 * owned by the main window.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using FrontDesk.ViewModels.Tournament;
using System.Windows;

namespace FrontDesk.Panels.LeagueAndTournament;
/// <summary>
/// Interaction logic for TournamentResultPanel.xaml
/// </summary>
public partial class TournamentResultPanel
{
    private TournamentResultViewModel _viewModel = new();

    public TournamentResultPanel()
    {
        InitializeComponent();
        DataContext = _viewModel;
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // This runs on every Loaded event, so recent matches are fetched again each time the page
        // is shown.
        _viewModel.UpdateRecentMatches();
    }

    private void btnPrintResults_Click(object sender, RoutedEventArgs e)
    {
        // Results are printed through a link so that a page header from the panel's resources can
        // be added, while events print straight from their table with no such header.
        var l = new PrintableControlLink(tblResults);
        l.ReportHeaderTemplate = (DataTemplate)Resources["tblResultPageHeader"];
        l.CreateDocument(true);
        l.ShowPrintPreviewDialog(Application.Current.MainWindow);
    }

    private void btnExpandAll_Click(object sender, RoutedEventArgs e)
    {
        ExpandAllBowlersResultTable();
    }

    private void btnCollapseAll_Click(object sender, RoutedEventArgs e)
    {
        CollapseAllBowlersResultTable();
    }

    private void ExpandAllBowlersResultTable()
    {
        for (int i = 0; i < grdBowlersResult.VisibleRowCount; i++)
        {
            int rowHandle = grdBowlersResult.GetRowHandleByVisibleIndex(i);
            grdBowlersResult.ExpandMasterRow(rowHandle);
        }
    }

    private void CollapseAllBowlersResultTable()
    {
        for (int i = 0; i < grdBowlersResult.VisibleRowCount; i++)
        {
            int rowHandle = grdBowlersResult.GetRowHandleByVisibleIndex(i);
            grdBowlersResult.CollapseMasterRow(rowHandle);
        }
    }

    private void btnPrintEvents_Click(object sender, RoutedEventArgs e)
    {
        tblRecentEvents.ShowPrintPreviewDialog(Application.Current.MainWindow);
    }
}
