namespace FrontDesk.Panels.Reports;
/// <summary>
/// Interaction logic for MainReportsPanel.xaml.
/// </summary>
public partial class MainReportsPanel
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MainReportsPanel"/> class.
    /// </summary>
    public MainReportsPanel()
    {
		// Builds the Financial, Lanes and Orders tabs and puts each report page in its frame.
		InitializeComponent();
		frmFinancialReport.Navigate(new FinancialReportPanel());
		frmLanesReport.Navigate(new LaneActivityReportPanel());
		frmOrdersReport.Navigate(new OrderReportPanel());
    }
}
