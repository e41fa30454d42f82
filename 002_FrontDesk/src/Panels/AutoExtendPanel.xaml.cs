/*
 * Edits the shared auto-extend settings held by
 * OperatorSettingsManager.Instance.Settings.AutoExtend. On load, the page copies the enable flag,
 * the minutes and the condition rows into its controls. On save, it checks the minutes, writes all
 * three back into that same settings object, saves them and sends the enable flag to every lane.
 * Ticking or clearing the checkbox turns the inputs on or off, and it also makes the save button
 * available.
 */
using CommonLibrary;
using FrontDesk.Helpers;
using MyControl;
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for AutomationPanel.xaml
    /// </summary>
    public partial class AutoExtendPanel : Page
    {
        public AutoExtendPanel()
            => InitializeComponent();

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the minutes box the label it uses for error text.
            txtTimeLeft.ErrorTextBlock = lblErrorMsg;

            var vm = OperatorSettingsManager.Instance.Settings.AutoExtend;
            chkAutoExtend.IsChecked = vm.IsEnable;
            txtTimeLeft.Text = vm.MinutesBeforeTimeFinished.ToString();
            // Only a definite tick turns the inputs on; a cleared or null (indeterminate) checkbox
            // leaves them off.
            txtTimeLeft.IsEnabled = grpAutoExtendConditions.IsEnabled = chkAutoExtend.IsChecked == true;

            // The rows are new AutoExtendModel objects, so edits in the list do not reach the
            // settings until Save replaces Conditions.
            var list = new List<AutoExtendModel>();
            foreach (var item in OperatorSettingsManager.Instance.Settings.AutoExtend.Conditions)
                list.Add(new AutoExtendModel() { Bowlers = item.Bowlers, FramesLeft = item.FramesLeft });

            lstParams.ItemsSource = list;
        }

        private void txtNumberOfFramesLeft_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (btnSave.IsEnabled == false)
                btnSave.IsEnabled = true;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var setting = OperatorSettingsManager.Instance.Settings.AutoExtend;
            // Empty or non-numeric minutes leave the settings as they are.
            if (!int.TryParse(txtTimeLeft.Text, out int minutes))
            {
                StoryBoards.ShowErrorStoryBoard("Invalid value", lblErrorMsg, txtTimeLeft, true);
                return;
            }
            setting.IsEnable = chkAutoExtend.IsChecked == true;
            // The cast holds because Page_Loaded bound a List<AutoExtendModel>. The bound list
            // itself becomes Conditions, so later row edits on this page change the in-memory
            // settings directly.
            setting.Conditions = (List<AutoExtendModel>)lstParams.ItemsSource;
            setting.MinutesBeforeTimeFinished = minutes;
            OperatorSettingsManager.Instance.SaveSettings();
            // Only the enable flag is sent to the lanes here; minutes and conditions go only into
            // the saved settings.
            LanesFactory.Instance.SetAutoExtendEnableToAllLanes(setting.IsEnable);
        }

        private void chkAutoExtend_Checked(object sender, RoutedEventArgs e)
        {
            grpAutoExtendConditions.IsEnabled = true;
            txtTimeLeft.IsEnabled = true;
            btnSave.IsEnabled = true;
        }

        private void chkAutoExtend_Unchecked(object sender, RoutedEventArgs e)
        {
            grpAutoExtendConditions.IsEnabled = false;
            txtTimeLeft.IsEnabled = false;
            btnSave.IsEnabled = true;
        }
    }
}
