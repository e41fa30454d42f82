namespace FrontDesk.Panels.Settings;

public partial class MainSettingsPanel
{
    /// <summary>
    /// Builds the tab layout; the frames inside each tab start empty and are filled elsewhere.
    /// </summary>
    public MainSettingsPanel()
    {
        InitializeComponent();
    }
}
