/*
 * Tournament management window that owns a TournamentManagementWindowViewModel as its DataContext
 * and opens the add dialogs. Each add handler builds a fresh dialog view model, shows the dialog
 * modally, and passes that view model to the main view model unless the dialog returned false. The
 * print buttons open previews of the setup tournament and event grids.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FrontDesk.ViewModels.Tournament;
using System.Windows;
using MyDatabase;

namespace FrontDesk.Windows.Tournament
{
    /// <summary>
    /// Interaction logic for TournamentManagementWindow.xaml
    /// </summary>
    public partial class TournamentManagementWindow : ThemedWindow
    {
        public TournamentManagementWindow()
        {
            InitializeComponent();
            // The add handlers cast DataContext to this type, so it must stay a
            // TournamentManagementWindowViewModel.
            DataContext = new TournamentManagementWindowViewModel();
        }

        private void btnSetupAddNewTournament_Click(object sender, RoutedEventArgs e)
        {
            var vm = new AddEditTournamentViewModel();
            var dlg = new AddEditTournamentWindow() { DataContext = vm };
            bool? result = dlg.ShowDialog();
            // Closing the dialog without Save returns false, because WPF reports an unset
            // DialogResult as false when the window closes.
            if (result == false)
            {
                return;
            }

            // got here, so add tournament
            ((TournamentManagementWindowViewModel)DataContext).AddNewTournament(vm);
        }

        private void btnPrintSetupTournaments_Click(object sender, RoutedEventArgs e)
        {
            tblSetupTournaments.ShowPrintPreview(this);
        }


        private void btnSetupAddNewEvent_Click(object sender, RoutedEventArgs e)
        {
            TournamentManagementWindowViewModel vm = (TournamentManagementWindowViewModel)DataContext;
            DbTournament selectedTournament = vm.SetupSelectedTournament;
            // An event needs a parent tournament, so nothing opens until a tournament is selected
            // in the setup grid.
            if (selectedTournament == null)
            { 
                DXMessageBox.Show("Please select a tournament first.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return; 
            }

            // The new event is tied to the selected tournament by copying its name and id into the
            // dialog view model before the dialog is shown.
            var viewModel = new AddEditEventViewModel 
            {
                TournamentName = selectedTournament.Name,
                TournamentId = selectedTournament.TounamentId, 
            };
            var dlg = new AddEditEventWindow() { DataContext = viewModel };
            bool? result = dlg.ShowDialog();
            if (result == false)
            {
                return;
            }

            // got here, so add event
            vm.AddNewEvent(viewModel);
        }
        private void btnPrintSetupEvents_Click(object sender, RoutedEventArgs e)
        {
            tblSetupEvents.ShowPrintPreview(this);
        }

    }
}
