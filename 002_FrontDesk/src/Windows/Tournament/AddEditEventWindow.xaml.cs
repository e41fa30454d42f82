/*
 * Code-behind for a modal dialog that adds or edits an event. Cancel and Save only set
 * DialogResult and close, so the caller reads the bound view model afterwards. Validate asks that
 * view model to check all tabs.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FrontDesk.ViewModels.Tournament;
using MyDatabase;
using System.Windows;
using System.Windows.Media.Effects;

namespace FrontDesk.Windows.Tournament
{
    /// <summary>
    /// Interaction logic for AddEditEventWindow.xaml
    /// </summary>
    public partial class AddEditEventWindow : ThemedWindow
    {
        public AddEditEventWindow()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            // If the DataContext is not an AddEditEventViewModel, the Validate button does
            // nothing.
            if (DataContext is not AddEditEventViewModel vm)
            {
                return;
            }

            vm.ValidateAllTabs();
        }
    }
}
