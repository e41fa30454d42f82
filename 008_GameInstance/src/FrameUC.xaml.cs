/*
 * Shows one frame of a score sheet in one of two modes: with an IPoint it shows up to three ball
 * boxes and a running total, and without one it is a summary cell holding only a handicap and a
 * sum. UserControl_Loaded rearranges the grid for the mode, and UpdateView copies the current
 * values into the text blocks. A click on a ball or handicap box raises an event with its index.
 * The owner then calls SetEditMode, which records the target in EditBall and starts a 300 ms
 * DispatcherTimer to blink that box. EditPoint applies keypad keys to the handicap text or, as a
 * pin pattern, to the point, and SetEditMode(-1) stops the blinking and restores the resting
 * colors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonLibrary;
using Newtonsoft.Json;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xaml;

namespace GameInstance
{
    /// <summary>
    /// Interaction logic for FrameUC.xaml
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class FrameUC : UserControl
    {
        /// <summary>
        /// Raised with 0, 1 or 2 when the first, second or third ball text is clicked, so the owner
        /// knows which ball to edit.
        /// </summary>
        public event Action<object, int> OnFrameScoreTouch;
        /// <summary>
        /// Raised with 0 when the handicap box is clicked; there is only one handicap box.
        /// </summary>
        public event Action<object, int> OnHandycapTouch;

        /// <summary>
        /// When null the control is a summary cell; UpdateView, UserControl_Loaded and the
        /// ball-editing path of EditPoint all branch on this.
        /// </summary>
        public IPoint Point { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// Target of editing: 0 to 2 are ball boxes, 3 is the handicap box and -1 means none. Only
        /// SetEditMode sets it, and both the timer tick and EditPoint read it.
        /// </summary>
        public int EditBall { get; private set; } = -1;
        /// <summary>
        /// A value of -1 is shown as empty text by UpdateView in summary mode.
        /// </summary>
        public int Sum { get; set; } = -1;
        public int Handicap { get; set; } = -1;

        /// <summary>
        /// Created by SetEditMode for each mode from 0 to 3 and stopped by SetEditMode(-1).
        /// </summary>
        private DispatcherTimer _frameEditTimer;
        
        /// <summary>
        /// The default handicap of -1 means no handicap value.
        /// </summary>
        public FrameUC(IPoint point, int handicap = -1)
        {
            InitializeComponent();
            Point = point;
            Handicap = handicap;
        }

        /// <summary>
        /// Builds a summary cell: Point stays null, so only the handicap and the total are shown.
        /// </summary>
        public FrameUC(int sum, int handicap)
        {
            InitializeComponent();
            Handicap = handicap;
            Sum = sum;
        }

        /// <summary>
        /// In summary mode a value of -1 shows as blank text; otherwise the text comes from the
        /// point's ready-made view strings.
        /// </summary>
        public void UpdateView()
        {
            if (Point == null)
            {
                txtHandicap.Text = Handicap == -1 ? "" : Handicap.ToString();
                txtTotal.Text =  Sum == -1 ? "" : Sum.ToString();
                return;
            }
            txtP1.Text = Point.ViewP1;
            txtP2.Text = Point.ViewP2;
            // Only a Last frame shows a third ball; Normal frames hide P3Box when loaded.
            if (Point.Type == PointType.Last)
            {
                txtP3.Text = Point.ViewP3;
            }

            txtTotal.Text = Point.ViewSum;
        }

        /// <summary>
        /// In summary mode the ball grid is hidden, the handicap title and box move to rows 0 and
        /// 1, and the total spans rows 2 and 3. The heights 2*:4*:3*:3* share 12 parts, giving the
        /// title 2, the handicap 4 and the total 6. This needs frame_grid to have at least four row
        /// definitions.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsInitialized) return;
            if (Point is null)
            {
                PGrid.Visibility = Visibility.Hidden;
                Grid.SetRow(HandicapTitleBox,0);
                Grid.SetRow(HandicapBox, 1);

                Grid.SetRow(TotalBox, 2);
                Grid.SetRowSpan(TotalBox, 2);
                var gridLengthConvertor = new GridLengthConverter();
                frame_grid.RowDefinitions[0].SetValue(RowDefinition.HeightProperty, (GridLength)gridLengthConvertor.ConvertFromString("2*"));
                frame_grid.RowDefinitions[1].SetValue(RowDefinition.HeightProperty, (GridLength)gridLengthConvertor.ConvertFromString("4*"));
                frame_grid.RowDefinitions[2].SetValue(RowDefinition.HeightProperty, (GridLength)gridLengthConvertor.ConvertFromString("3*"));
                frame_grid.RowDefinitions[3].SetValue(RowDefinition.HeightProperty, (GridLength)gridLengthConvertor.ConvertFromString("3*"));
                return;
            }

            switch (Point.Type)
            {
                case PointType.Normal:
                    // The count check means a repeated Loaded cannot remove another column once
                    // the grid is down to two.
                    if (PGrid.ColumnDefinitions.Count == 3)
                    {
                        PGrid.ColumnDefinitions.RemoveAt(2);
                    }

                    P3Box.Visibility = Visibility.Hidden;
                    HandicapTitleBox.Visibility = Visibility.Hidden;
                    HandicapBox.Visibility = Visibility.Hidden;
                    Grid.SetRowSpan(PGrid, 2);
                    Grid.SetRow(TotalBox, 2);
                    Grid.SetRowSpan(TotalBox, 2);
                    return;
                // A Last frame keeps all three ball columns and changes only the row layout.
                case PointType.Last:
                    HandicapTitleBox.Visibility = Visibility.Hidden;
                    HandicapBox.Visibility = Visibility.Hidden;
                    Grid.SetRowSpan(PGrid, 2);
                    Grid.SetRow(TotalBox, 2);
                    Grid.SetRowSpan(TotalBox, 2);
                    break;
            }
        }

        /// <summary>
        /// Each tick flips the target box between OrangeRed and its resting brush, which is
        /// Transparent for P1Box and WhiteSmoke for the others. Brushes are compared by reference
        /// to the shared Brushes instances, so any other brush is set to the resting one.
        /// </summary>
        private void FrameEditTimer_Tick(object sender, EventArgs e)
        {
            if (EditBall == 0)
            {
                if (P1Box.Background == Brushes.Transparent)
                {
                    P1Box.Background = Brushes.OrangeRed;
                }
                else
                {
                    P1Box.Background = Brushes.Transparent;
                }
            }
            else if (EditBall == 1)
            {
                if (P2Box.Background == Brushes.WhiteSmoke)
                {
                    P2Box.Background = Brushes.OrangeRed;
                }
                else
                {
                    P2Box.Background = Brushes.WhiteSmoke;
                }
            }
            else if (EditBall == 2)
            {
                if (P3Box.Background == Brushes.WhiteSmoke)
                {
                    P3Box.Background = Brushes.OrangeRed;
                }
                else
                {
                    P3Box.Background = Brushes.WhiteSmoke;
                }

            }
            else if (EditBall == 3)
            {
                if (HandicapBox.Background == Brushes.WhiteSmoke)
                {
                    HandicapBox.Background = Brushes.OrangeRed;
                }
                else
                {
                    HandicapBox.Background = Brushes.WhiteSmoke;
                }

            }
        }

        private void txtP1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled keeps the click from also reaching the parent elements.
            e.Handled = true;
            OnFrameScoreTouch?.Invoke(this, 0);
        }

        private void txtP2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            OnFrameScoreTouch?.Invoke(this, 1);
        }

        private void txtP3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            OnFrameScoreTouch?.Invoke(this, 2);
        }

        private void HandicapBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            OnHandycapTouch?.Invoke(this, 0);
        }


        /// <summary>
        /// Modes 0 to 3 paint the target OrangeRed at once, and the first tick 300 ms later sets it
        /// back to its resting color. Any value other than -1 to 3 still sets EditBall but changes
        /// no color and starts no timer.
        /// </summary>
        public void SetEditMode(int editMode)
        {
            EditBall = editMode;
            if (editMode == -1)
            {
                _frameEditTimer?.Stop();
                P1Box.Background = Brushes.Transparent;
                P2Box.Background = Brushes.WhiteSmoke;
                P3Box.Background = Brushes.WhiteSmoke;
                HandicapBox.Background = Brushes.WhiteSmoke;
                return;
            }
            if (editMode == 0)
            {
                P1Box.Background = Brushes.OrangeRed;
                P2Box.Background = Brushes.WhiteSmoke;
            }
            else if (editMode == 1)
            {
                P1Box.Background = Brushes.Transparent;
                P2Box.Background = Brushes.OrangeRed;
            }
            else if (editMode == 2)
            {
                P1Box.Background = Brushes.Transparent;
                P2Box.Background = Brushes.WhiteSmoke;
            }
            else if (editMode == 3)
            {
                HandicapBox.Background = Brushes.OrangeRed;
                P1Box.Background = Brushes.Transparent;
                P2Box.Background = Brushes.WhiteSmoke;
                P3Box.Background = Brushes.WhiteSmoke;
            }
            else
            {
                return;
            }
            _frameEditTimer = new DispatcherTimer();
            // At 300 ms per flip, one on-and-off blink takes 0.6 s.
            _frameEditTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            _frameEditTimer.Tick += FrameEditTimer_Tick;
            _frameEditTimer.Start();
        }

        /// <summary>
        /// In handicap mode, "B" removes the last digit and any other key is appended before
        /// parsing. For example, "29" plus "5" gives 295, and "31" plus "5" gives 315, which is
        /// capped to 300. A key that does not parse makes int.Parse throw, and the empty catch
        /// leaves the text and Handicap unchanged.
        /// </summary>
        public void EditPoint(string k)
        {
            if (EditBall == 3)
            {
                if (k == "B")
                {
                    if (txtHandicap.Text.Length > 0)
                    {
                        txtHandicap.Text = txtHandicap.Text.Substring(0, txtHandicap.Text.Length - 1);
                        // The handicap follows the shortened text; an emptied box counts as 0.
                        Handicap = int.TryParse(txtHandicap.Text, out var shortened) ? shortened : 0;
                    }
                    return;
                }
                try
                {
                    var hp = int.Parse(txtHandicap.Text + k);
                    if (hp > 300)
                    {
                        hp = 300;
                    }
                    txtHandicap.Text = hp.ToString();
                    Handicap = hp;
                }
                catch {}
                return;
            }

            // With nothing selected for editing, keys are ignored.
            if (EditBall == -1)
                return;

            var sc = 0;

            // "X" and "/" both mean all ten pins and "-" means none; any other key is parsed as a
            // pin count.
            if (k is "X" or "/")
                sc = 10;
            else if (k == "-")
                sc = 0;
            else
                sc = int.Parse(k);

            // Pins are marked down (false) from index 0 upward. For example, a count of 7 makes
            // the first seven false and leaves the last three true.
            var pins = new[] { true, true, true, true, true, true, true, true, true, true };
            for (var i = 0; i < sc; i++)
            {
                pins[i] = false;
            }

            // The count, the ball index and the pin string go to the point, which holds the actual
            // score state.
            Point.SetEditPin(sc, EditBall, Util.PinBoolToString(pins));

        }

        /// <summary>
        /// Passes the ball number straight to the point; this needs a non-null Point, so it does
        /// not apply to summary cells.
        /// </summary>
        public void DeleteLastBall(int bn)
        {
            Point.EditDeletePoint(bn);
        }
    }
}
