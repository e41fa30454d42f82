namespace FrontDesk.Panels.Settings;

public partial class MainSettingsPanel
{
    /// <summary>
    /// Builds the tab layout and puts each settings page in its tab's frame.
    /// </summary>
    public MainSettingsPanel()
    {
        InitializeComponent();
        frmGeneralSettings.Navigate(new GeneralSettingsPanel());
        frmLanesSettings.Navigate(new LanesSettingsPanel());
        frmControlBoxSettings.Navigate(new ControlBoxSettingsPanel());
        frmPricing.Navigate(new PriceRatePanel());
        frmAdvertising.Navigate(new AdvertisingPanel());
    }
}
