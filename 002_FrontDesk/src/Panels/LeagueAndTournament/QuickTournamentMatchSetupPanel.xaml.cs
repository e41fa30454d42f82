/*
 * Drives the quick tournament setup screen. A view model holds the lane assignments, the scoring
 * options and the save and load logic, while these handlers collect input through dialogs and
 * write it into that model. The lane grid's detail grids get their selection bound to each lane's
 * SelectedBowler when a row expands, which is how the delete handler finds the chosen bowler.
 * Adding or removing a bowler edits the lane's Bowlers collection and then calls
 * AnyBowlerAddedOrDeleted.
 */
using DevExpress.Xpf.Grid;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting;
using FrontDesk.Helpers;
using FrontDesk.Models.Tournament;
using FrontDesk.ViewModels.Tournament;
using FrontDesk.Windows.Tournament;
using Microsoft.Win32;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System.IO;
using System.Windows;
using System.Windows.Data;

namespace FrontDesk.Panels.LeagueAndTournament;
/// <summary>
/// Interaction logic for QuickTournamentMatchSetupPanel.xaml
/// </summary>
public partial class QuickTournamentMatchSetupPanel
{
    private QuickTournamentSetupViewModel _viewModel { get; set; }

    public QuickTournamentMatchSetupPanel()
    {
        InitializeComponent();

        _viewModel = new();
        // The view model raises these events around long work, so the waiting window is shown with
        // a fixed message and closed again on the matching event.
        _viewModel.ShowWaitingDialog  += (s,e)=> WaitingWindow.ShowWaitingWindow("Please wait...", false);
        _viewModel.CloseWaitingDialog += (s,e)=> WaitingWindow.CloseWaitingWindow();

        DataContext = _viewModel;
    }

    /// <summary>
    /// An empty or null name is rejected first, then any name containing a character listed by
    /// Path.GetInvalidFileNameChars; a name that passes both checks leaves e unchanged.
    /// </summary>
    private void txtName_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
    {
        var name = (string)e.Value;
        if (string.IsNullOrEmpty(name))
        {
            e.IsValid = false;
            e.ErrorType = ErrorType.Critical;
            e.ErrorContent = "Name is required";
            return;
        }

        if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            e.IsValid = false;
            e.ErrorType = ErrorType.Critical;
            e.ErrorContent = "Name contains invalid characters";
            return;
        }
    }

    private void btnAddNewBowler_Click(object sender, RoutedEventArgs e)
    {
        var model = _viewModel.SelectedLaneAssignment;
        if (model == null)
        {
            MessageBox.Show("Please select a lane first.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        // Index 0 of the scores type selector means the tournament average is used for scoring,
        // and any other index passes false.
        var useTournamentAverageForScore           = _viewModel.TournamentScoresTypeSelectedIndex == 0;
        var enterHandicapManually                  = _viewModel.IsEnterHandicapManually;
        // The new bowler's letter comes from how many bowlers the lane already has: with none it
        // is "A", and with two it is "C".
        string bowlerNameId                        = ((char)('A' + model.Bowlers.Count)).ToString();

        var addNewBowlerWindow = new AddNewBowlerToQuickTournamentSetupWindow(model.Lane, useTournamentAverageForScore, enterHandicapManually, false, 
            _viewModel.BaseAverage, _viewModel.HandicapPercentage, bowlerNameId, false);

        // A cancelled dialog adds nothing; otherwise the window's Bowler is appended and the view
        // model is told the roster changed.
        if (addNewBowlerWindow.ShowDialog() == false)
            return;

        model.Bowlers.Add(addNewBowlerWindow.Bowler);
        _viewModel.AnyBowlerAddedOrDeleted();
    }

    private void btnDeleteBowler_Click(object sender, RoutedEventArgs e)
    {
        // Selection is stored on each lane assignment, so the first lane whose SelectedBowler is
        // set is used; if several lanes have one, the earlier lane in LaneAssignments wins.
        var model = _viewModel.LaneAssignments.FirstOrDefault(x => x.SelectedBowler != null);
        if (model == null || model.SelectedBowler == null)
        {
            MessageBox.Show("Please select a bowler first.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        if (MessageBox.Show($"Are you sure you want to delete {model.SelectedBowler.Name}?", "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            return;

        model.Bowlers.Remove(model.SelectedBowler);

        _viewModel.AnyBowlerAddedOrDeleted();
    }

    /// <summary>
    /// A detail grid exists only after its master row expands, so the binding is attached here. Its
    /// SelectedItem is bound two-way to SelectedBowler of that row's lane assignment and updates as
    /// soon as the selection changes.
    /// </summary>
    private void grdLaneAssignment_MasterRowExpanded(object sender, RowEventArgs e)
    {
        var grdBowlers = grdLaneAssignment.GetDetail(e.RowHandle, grdDetailDescriptor) as DataControlBase;
        if (grdBowlers == null)
            return;

        grdBowlers.SetBinding(DataControlBase.SelectedItemProperty, new Binding("SelectedBowler") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
    }

    private void btnCollapseAll_Click(object sender, RoutedEventArgs e)
    {
        CollapseAll();
    }

    private void btnExpandAll_Click(object sender, RoutedEventArgs e)
    {
        ExpandAll();
    }

    /// <summary>
    /// Visits every visible master row by its visible index and expands it, and CollapseAll below
    /// does the same with CollapseMasterRow.
    /// </summary>
    private void ExpandAll()
    {
        for (int i = 0; i < grdLaneAssignment.VisibleRowCount; i++)
        {
            int rowHandle = grdLaneAssignment.GetRowHandleByVisibleIndex(i);
            grdLaneAssignment.ExpandMasterRow(rowHandle);
        }
    }

    private void CollapseAll()
    {
        for (int i = 0; i < grdLaneAssignment.VisibleRowCount; i++)
        {
            int rowHandle = grdLaneAssignment.GetRowHandleByVisibleIndex(i);
            grdLaneAssignment.CollapseMasterRow(rowHandle);
        }
    }

    private void btnPrintLaneAssignment_Click(object sender, RoutedEventArgs e)
    {
        tblLanes.ShowPrintPreviewDialog(Application.Current.MainWindow);
    }

    private void btnSave_Click(object sender, RoutedEventArgs e)
    {
        // The suggested file name carries the current date in yyyy-MM-dd form, and .json is
        // appended when no extension is typed.
        var saveFileDialog = new SaveFileDialog()
        {
            FileName = $"QuickTournamentSetup-{DateTime.Now:yyyy-MM-dd}",
            DefaultExt = ".json",
            Filter = "JSON Files (*.json)|*.json|All Files (*.*)|*.*"
        };

        var result = saveFileDialog.ShowDialog();

        if (result == false)
            return;

        _viewModel.Save(saveFileDialog.FileName);
    }

    private void btnLoad_Click(object sender, RoutedEventArgs e)
    {
        // Loading replaces the whole setup, so the user must confirm before the file dialog opens.
        if (MessageBox.Show("Are you sure you want to load a new setup? All current data will be cleared.", "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            return;

        var openFileDialog = new OpenFileDialog()
        {
            DefaultExt = ".json",
            Filter = "JSON Files (*.json)|*.json|All Files (*.*)|*.*"
        };

        var result = openFileDialog.ShowDialog();

        if (result == false)
            return;

        _viewModel.Load(openFileDialog.FileName);
    }

    private void cboLaneMovementType_SelectedIndexChanged(object sender, RoutedEventArgs e)
    {
        // The selected index is cast straight to the enum, so the combo box items must stay in the
        // enum's declaration order.
        var type          = (LaneMovementTypesShareEnum)cboLaneMovementType.SelectedIndex;

        // The four plain directional movements are counted in pairs, and every other value,
        // including the cross variants, is counted in lanes.
        lblLaneMovementValueUnit.Content = type switch
        {
            LaneMovementTypesShareEnum.TopToBottom => "Pair(s)",
            LaneMovementTypesShareEnum.BottomToTop => "Pair(s)",
            LaneMovementTypesShareEnum.RightToLeft => "Pair(s)",
            LaneMovementTypesShareEnum.LeftToRight => "Pair(s)",
            _ => "Lane(s)"
        };

        // With cross lane checked, the right-to-left, bottom-to-top and top-to-bottom cross
        // movements are refused: an error is shown and the selection is cleared to -1.
        if (chkCrossLane.IsChecked == true)
        {
            if (type is LaneMovementTypesShareEnum.RightToLeftCross or LaneMovementTypesShareEnum.BottomToTopCross or LaneMovementTypesShareEnum.TopToBottomCross)
            {
                MessageBox.Show("Not a valid lane movement in Cross Lane mode", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                cboLaneMovementType.SelectedIndex = -1;
                return;
            }
        }
    }
}
