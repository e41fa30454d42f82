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
		// Builds the Financial, Lanes and Orders tabs, whose frames start with no content.
		InitializeComponent();
    }
}
