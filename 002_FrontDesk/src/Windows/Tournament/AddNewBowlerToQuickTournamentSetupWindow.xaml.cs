/*
 * Modal dialog that collects one bowler's details for a lane and writes them into Bowler on Save.
 * The constructor stores the lane, base average, handicap percentage and negative-handicap flag
 * that the average change handler later reads. It also decides which spin editors are enabled.
 * Changing the average recomputes the displayed handicap. Save copies every field into Bowler and
 * sets DialogResult, so callers read Bowler after ShowDialog returns true.
 */
using FrontDesk.Models.Tournament;
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace FrontDesk.Windows.Tournament
{
    /// <summary>
    /// Interaction logic for AddNewBowlerToQuickTournamentSetupWindow.xaml
    /// </summary>
    public partial class AddNewBowlerToQuickTournamentSetupWindow : ThemedWindow
    {
        public TournamentBowlerModel Bowler { get; set; } = new();

        private int _baseAverage = 0;
        private int _handicapPercentage = 0;
        private int _laneNumber = 0;
        private bool _allowNegativeHandicap = false;

        /// <summary>
        /// Scratch games disable both spins, manual entry enables only handicap, and otherwise the
        /// average is editable and seeded from baseAverage. In edit mode, bowler is the bowler to
        /// edit.
        /// </summary>
        public AddNewBowlerToQuickTournamentSetupWindow(int laneNumber, bool isScratchGames, bool isManualHandicapEntry, bool allowNegativeHandicap, int baseAverage, int handicapPercentage, string defaultName, bool isEdit, TournamentBowlerModel bowler = null)
        {
            InitializeComponent();

            // When no bowler is passed, the model from the property initializer is kept, so Save
            // always has an object to write into.
            Bowler = bowler ?? Bowler;

            // These fields are set before any spin value is assigned, because assigning the
            // average can raise spinAverage_EditValueChanged, which reads them.
            _laneNumber = laneNumber;
            _baseAverage = baseAverage;
            _handicapPercentage = handicapPercentage;
            _allowNegativeHandicap = allowNegativeHandicap;

            txtName.Text = defaultName;

            Title = $"{(isEdit ? "Edit" : "Add")} Bowler to Lane {laneNumber}";

            // Scratch games win over manual entry when both flags are set, since the branches are
            // checked in this order.
            if (isScratchGames)
            {
                spinAverage.IsEnabled = false;
                spinHandicap.IsEnabled = false;
            }
            else if (isManualHandicapEntry)
            {
                spinAverage.IsEnabled = false;
                spinHandicap.IsEnabled = true;
            }
            else
            {
                spinAverage.Value = baseAverage;
                spinAverage.IsEnabled = true;
                spinHandicap.IsEnabled = false;
            }

            // The edit branch reads from Bowler, the bowler given to edit.
            if (isEdit)
            {
                // In edit mode these stored values overwrite the defaults set above, whichever
                // spins are enabled. The name still comes from defaultName.
                spinAverage.Value = Bowler.Average;
                spinHandicap.Value = Bowler.Handicap;
                txtMemberNumber.Text = Bowler.MemberId;
                txtPhoneNumber.Text = Bowler.Phone;
                txtEmail.Text = Bowler.Email;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            Bowler.FirstGameLaneNumber = _laneNumber;
            Bowler.Name = txtName.Text;
            Bowler.MemberId = txtMemberNumber.Text;
            // Convert.ToInt32 on a decimal rounds to the nearest integer with halves to even, so
            // 180.5 becomes 180 and 181.5 becomes 182.
            Bowler.Average = Convert.ToInt32(spinAverage.Value);
            Bowler.Handicap = Convert.ToInt32(spinHandicap.Value);
            Bowler.Phone = txtPhoneNumber.Text;
            Bowler.Email = txtEmail.Text;

            DialogResult = true;
        }

        /// <summary>
        /// Handicap is (base average minus entered average) times the percentage over 100, rounded
        /// to a whole number. For example, base 200, average 170 and 80 percent give 30 * 80 / 100
        /// = 24. An average of 220 gives -16, which becomes 0 unless negative handicaps are
        /// allowed.
        /// </summary>
        private void spinAverage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // calculate handicap
            var hcp = Math.Round((_baseAverage - spinAverage.Value) * _handicapPercentage / 100.0M, 0);
            if (!_allowNegativeHandicap && hcp < 0)
            {
                hcp = 0;
            }
            spinHandicap.Value = hcp;   // display value based on selected average
        }
    }
}
