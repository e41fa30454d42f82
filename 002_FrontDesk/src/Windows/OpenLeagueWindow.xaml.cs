/*
 * Code-behind for a dialog that shows two team lists, left and right, in lane grids and calculates
 * a handicap for each row. The two team lists are the shared state: picking a team in either combo
 * box binds its list to that side's grid, and applying a handicap rewrites the Handicap values in
 * both lists and then rebinds the grids. Checking the handicap box turns on its inputs, and a
 * keystroke filter keeps those inputs to digits within fixed ranges.
 */
using CommonLibrary;
using FrontDesk.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FrontDesk.Windows;

/// <summary>
/// Interaction logic for OpenLeagueWindow.xaml
/// </summary>
public partial class OpenLeagueWindow
{
    #region Input Number Team 

    /// <summary>
    /// Row data for the right-hand and left-hand lane grids. Each list stays null until assigned,
    /// and the handicap code skips a side whose list is null or empty.
    /// </summary>
    private List<TeamView> _teamViewRight;
    private List<TeamView> _teamViewLeft;

    public OpenLeagueWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Opens the combo box's dropdown as soon as the user types, so the matching entries show while
    /// typing.
    /// </summary>
    private void cboTeamXName_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        ((ComboBox)sender).IsDropDownOpen = true;
    }

    private void cboTeamXName_GotFocus(object sender, RoutedEventArgs e)
    {
        ((ComboBox)sender).IsDropDownOpen = true;
    }

    /// <summary>
    /// Setting DialogResult closes a window opened with ShowDialog, and the caller receives false.
    /// </summary>
    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void optPracticeX_Checked(object sender, RoutedEventArgs e)
    {
    }

    #endregion

    private void BtnOk_Click(object sender, RoutedEventArgs e)
    {
    }

    #region Teams functions

    /// <summary>
    /// Binds the whole left list to the grid, whatever item is selected.
    /// </summary>
    private void cboTeamLeftName_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        grdLeftLanesBowler.ItemsSource = _teamViewLeft;
    }

    private void cboTeamRightName_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        grdRightLanesBowler.ItemsSource = _teamViewRight;
    }
    #endregion

    #region Handicap

    /// <summary>
    /// Checked events can fire while the XAML is still loading, before the named controls are
    /// assigned, so the handler does nothing until the window is initialized.
    /// </summary>
    private void ChkHandicap_Checked(object sender, RoutedEventArgs e)
    {
        if (!IsInitialized)
            return;


        txtBasisAverage.IsEnabled = true;
        txtFactor.IsEnabled = true;
        btnApplyHandicap.IsEnabled = true;
        // Turning handicap on also allows negative handicaps by default, and turning it off clears
        // that option.
        chkAllowNegativeHandicap.IsChecked = true;
    }


    private void ChkHandicap_Unchecked(object sender, RoutedEventArgs e)
    {
        if (!IsInitialized)
            return;


        txtBasisAverage.IsEnabled = false;
        txtFactor.IsEnabled = false;
        btnApplyHandicap.IsEnabled = false;
        chkAllowNegativeHandicap.IsChecked = false;
    }

    /// <summary>
    /// Rejects any keystroke that is not all digits, then checks the value that would result from
    /// adding it.
    /// </summary>
    private void txtNumberX_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        var current = (TextBox)sender;
        var errorMsg = "";
        e.Handled = !Util.IsJustNumbers(e.Text);
        if (e.Handled)
            errorMsg = $"The characters now allowed, just numbers";

        //fields allowed just values between 1 and 100
        if (!e.Handled)
            if (current == txtFactor)
            {
                // The value to check is the current text followed by the typed characters: typing
                // "5" after "3" gives 35, which is accepted, while "0" after "10" gives 100 for
                // the factor and is also accepted.
                var amount = int.Parse(current.Text + e.Text);
                if (amount > 100 || amount <= 0)
                {
                    e.Handled = true;
                    errorMsg = $"Max percentage factor is 100";
                }
            }

        //fields allowed just values between 1 and 300
        if (!e.Handled)
            if (current == txtBasisAverage)
            {
                var amount = int.Parse(current.Text + e.Text);
                if (amount > 300 || amount <= 0)
                {
                    e.Handled = true;
                    errorMsg = $"Max league average basis is 300";
                }
            }


        // A rejected keystroke is already blocked by e.Handled, and this call shows the matching
        // message next to the field.
        if (e.Handled)
            StoryBoards.ShowErrorStoryBoard(errorMsg, lblErrorMsg, current, true);
    }

    private void btnApplyHandicap_Click(object sender, RoutedEventArgs e)
    {
        if (string.IsNullOrEmpty(txtBasisAverage.Text))
        {
            StoryBoards.ShowErrorStoryBoard("Please enter League average basis", lblErrorMsg, txtBasisAverage, true);
            return;
        }
        
        if (string.IsNullOrEmpty(txtFactor.Text))
        {
            StoryBoards.ShowErrorStoryBoard("Please enter percentage factor:", lblErrorMsg, txtFactor, true);
            return;
        }
        try
        {
            var basisAverage = int.Parse(txtBasisAverage.Text);
            // The factor is entered as a percentage, so 80 becomes 0.8.
            var factor = float.Parse(txtFactor.Text) / 100;
            
            if (_teamViewLeft != null && _teamViewLeft.Count > 0)
            {
                foreach (var team in _teamViewLeft)
                {
                    // Handicap is the gap between the basis and the average, scaled by the factor,
                    // with the decimal part dropped. With a basis of 200 and a factor of 80, an
                    // average of 170 gives 24, and an average of 210 gives -8.
                    team.Handicap = (int)((basisAverage - team.Average) * factor);
                    // When negative handicaps are not allowed, a result such as -8 becomes 0.
                    if (chkAllowNegativeHandicap.IsChecked == false && team.Handicap < 0)
                        team.Handicap = 0;
                }
                // TeamView does not raise change notifications, so the grid is unbound and rebound
                // to show the new handicaps.
                grdLeftLanesBowler.ItemsSource = null;
                grdLeftLanesBowler.ItemsSource = _teamViewLeft;
            }

            if (_teamViewRight != null && _teamViewRight.Count > 0)
            {
                foreach (var team in _teamViewRight)
                {
                    team.Handicap = (int)((basisAverage - team.Average) * factor);
                    if (chkAllowNegativeHandicap.IsChecked == false && team.Handicap < 0)
                        team.Handicap = 0;
                }
                grdRightLanesBowler.ItemsSource = null;
                grdRightLanesBowler.ItemsSource = _teamViewRight;
            }
        }
        catch (Exception)
        {
            // Any parse or calculation error falls through to this single message.
            StoryBoards.ShowErrorStoryBoard("Cannot calculater handicap, check the values", lblErrorMsg, null, true);
        }
    }
    #endregion
}

/// <summary>
/// One bowler row in a lane grid. Its Handicap is overwritten whenever a handicap is applied.
/// </summary>
public class TeamView
{
    public int Number { get; set; }
    public int Id { get; set; }
    public string FullName { get; set; }
    public int Handicap { get; set; }
    public bool IsSub { get; set; }
    public int Average { get; set; }
}
