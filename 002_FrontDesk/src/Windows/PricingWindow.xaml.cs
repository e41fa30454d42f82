/*
 * Edits lane prices and the hours of four back-to-back timeslots, reading them from and writing
 * them to the `Db` context. The constructor registers twenty `PricingCell` controls in a fixed
 * order: five day-type groups, each with four timeslots. Load and save both rely on that order,
 * mapping list index i to `Row` i % 4 and `DayType` i / 4. On load the window colors the column
 * borders, then fills prices and hours. The timeslot combos chain together, so each end choice
 * sets the next slot's start and refills its end list. Save writes hours, then prices, and returns
 * `DialogResult` true only when every price parsed.
 */
using FrontDesk.Helpers;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace FrontDesk.Windows
{
    public partial class PricingWindow : Window
    {
        /// <summary>
        /// Win32 imports used once the window handle exists, to read and rewrite the window style
        /// bits.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        private const int GWL_STYLE = -16;
        private const int WS_MINIMIZE = -131073; // ~WS_MINIMIZEBOX

        /// <summary>
        /// The setter stores the flag and copies it to every cell in `_pricingCells`, so it only
        /// reaches cells the constructor has already registered; the initial true stays unpushed
        /// until the setter runs.
        /// </summary>
        public bool IsSessionBase
        {
            get => _isSessionBase;
            set
            {
                _isSessionBase = value;
                foreach (Controls.PricingCell p in _pricingCells)
                {
                    p.SessionBase = _isSessionBase;
                }
            }
        }
        private bool _isSessionBase = true;

        /// <summary>
        /// The order of this list is the contract between `LoadPricesFromDatabase` and
        /// `SavePricesToDatabase`: index i is timeslot i % 4 of day type i / 4.
        /// </summary>
        private List<Controls.PricingCell> _pricingCells = new List<Controls.PricingCell>();

        /// <summary>
        /// These brushes are applied only by `UpdatePriceColumnColors` during `Window_Loaded`, so
        /// changing them after load does not repaint the borders.
        /// </summary>
        public SolidColorBrush OrdinaryColor { get; set; } = Brushes.White;
        public SolidColorBrush WeekendColor { get; set; } = Brushes.PaleTurquoise;
        public SolidColorBrush HolidayColor { get; set; } = Brushes.PaleGreen;
        public SolidColorBrush SpecialColor { get; set; } = Brushes.Yellow;
        public SolidColorBrush DiscountColor { get; set; } = Brushes.Coral;

        public PricingWindow()
        {
            InitializeComponent();
            // The HWND only exists from `SourceInitialized` on; ANDing the current style with the
            // mask clears the minimize-box bit and keeps all other style bits.
            SourceInitialized += (s, e) =>
            {
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                int value = GetWindowLong(hwnd, GWL_STYLE);
                SetWindowLong(hwnd, GWL_STYLE, value & WS_MINIMIZE);
            };
            // Start choices run hourly from 6:00 AM today to 4:00 AM tomorrow inclusive: 22 hours
            // apart, so 23 entries.
            cboT1S.ItemsSource = GetListOfDateTime(DateTime.Parse("6:00 AM"), DateTime.Parse("4:00 AM").AddDays(1));
            // Registered by day type, then timeslot 1 to 4, so `prcWeekendT2` lands at index 5,
            // which is row 1 of day type 1.
            _pricingCells.Add(prcWeekdayT1);
            _pricingCells.Add(prcWeekdayT2);
            _pricingCells.Add(prcWeekdayT3);
            _pricingCells.Add(prcWeekdayT4);
            _pricingCells.Add(prcWeekendT1);
            _pricingCells.Add(prcWeekendT2);
            _pricingCells.Add(prcWeekendT3);
            _pricingCells.Add(prcWeekendT4);
            _pricingCells.Add(prcHolidayT1);
            _pricingCells.Add(prcHolidayT2);
            _pricingCells.Add(prcHolidayT3);
            _pricingCells.Add(prcHolidayT4);
            _pricingCells.Add(prcSpecialT1);
            _pricingCells.Add(prcSpecialT2);
            _pricingCells.Add(prcSpecialT3);
            _pricingCells.Add(prcSpecialT4);
            _pricingCells.Add(prcDiscountT1);
            _pricingCells.Add(prcDiscountT2);
            _pricingCells.Add(prcDiscountT3);
            _pricingCells.Add(prcDiscountT4);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Prices are loaded before hours; the waiting window is closed only after both reads
            // return.
            Helpers.WaitingWindow.ShowWaitingWindow("Loading...", false);
            UpdatePriceColumnColors();
            LoadPricesFromDatabase();
            LoadHoursFromDatabase();
            Helpers.WaitingWindow.CloseWaitingWindow();

        }
        /// <summary>
        /// Builds hourly labels from `dt` through `et` inclusive. Because of the do-while, at least
        /// one entry is returned even when `dt` is already past `et`. For example, 10:00 PM to 4:00
        /// AM the next day gives 10 PM, 11 PM, 12 AM, 1 AM, 2 AM, 3 AM and 4 AM: seven entries in
        /// "hh:mm tt" form.
        /// </summary>
        private string[] GetListOfDateTime(DateTime dt, DateTime et)
        {
            List<string> times = new List<string>();
            do
            {
                times.Add(dt.ToString("hh:mm tt"));
                dt = dt.AddHours(1);
            } while (dt <= et);
            return times.ToArray();
        }

        /// <summary>
        /// Walks the cells with its own row and day-type counters, which follow the registration
        /// order. Each cell gets four lookups, one per `PricePer`. A missing `LanePrices` row
        /// leaves that field null through the ?. operator.
        /// </summary>
        private void LoadPricesFromDatabase()
        {
            using (Db dbContext = new Db())
            {
                int row = 0;
                PriceDayType dayType = 0;
                for (int i = 0; i < _pricingCells.Count; i++)
                {
                    Controls.PricingCell pricingCell = _pricingCells[i];
                    pricingCell.GamePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Per == PricePer.Game && lp.Row == row && lp.DayType == dayType)?.Price.ToString();
                    pricingCell.MinutePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Per == PricePer.Time && lp.Row == row && lp.DayType == dayType)?.Price.ToString();
                    pricingCell.FullSessionPrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Per == PricePer.FullSession && lp.Row == row && lp.DayType == dayType)?.Price.ToString();
                    pricingCell.HalfSessionPrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Per == PricePer.HalfSession && lp.Row == row && lp.DayType == dayType)?.Price.ToString();
                    // After every fourth cell the row wraps to 0 and the day type advances, so
                    // cell 4 reads row 0 of day type 1.
                    if (++row >= 4)
                    {
                        row = 0;
                        dayType++;
                    }
                }
            }

        }

        private void cboT1S_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks the routed `SelectionChanged` as handled so it does not bubble on to ancestor
            // elements.
            e.Handled = true;
            var startTime = cboT1S.SelectedItem as string;
            // Clearing `ItemsSource` first drops the old end selection. With nothing selected,
            // `cboT1E_SelectionChanged` takes its null branch and blanks slot 2, and each later
            // slot is blanked in turn the same way.
            cboT1E.ItemsSource = null;
            // End choices start one hour after the chosen start. A start of 08:00 PM gives 09:00
            // PM through 04:00 AM: eight entries.
            cboT1E.ItemsSource = GetListOfDateTime(DateTime.Parse(startTime).AddHours(1), DateTime.Parse("4:00 AM").AddDays(1));
            cboT1E.SelectedIndex = -1;
        }

        private void cboT1E_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, whether from clearing or from a refilled list, blanks the next
            // slot's start and end list. Because the next end combo also loses its selection, the
            // clearing continues down the chain.
            if (cboT1E.SelectedItem == null)
            {
                txtT2S.Text = "";
                cboT2E.ItemsSource = null;
                return;
            }

            var endTime = cboT1E.SelectedItem as string;
            // The next slot starts one minute after this slot ends: an end of 11:00 AM makes slot
            // 2 start at 11:01 AM, and slot 2's end list begins at 12:00 PM.
            txtT2S.Text = DateTime.Parse(endTime).AddMinutes(1).ToString("hh:mm tt");
            cboT2E.ItemsSource = null;
            cboT2E.ItemsSource = GetListOfDateTime(DateTime.Parse(endTime).AddHours(1), DateTime.Parse("4:00 AM").AddDays(1));
            cboT2E.SelectedIndex = -1;

        }

        /// <summary>
        /// Same chaining as slot 1 to slot 2, here linking slot 2's end to slot 3.
        /// </summary>
        private void cboT2E_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboT2E.SelectedItem == null)
            {
                txtT3S.Text = "";
                cboT3E.ItemsSource = null;
                return;
            }
            var endTime = cboT2E.SelectedItem as string;
            txtT3S.Text = DateTime.Parse(endTime).AddMinutes(1).ToString("hh:mm tt");
            cboT3E.ItemsSource = null;
            cboT3E.ItemsSource = GetListOfDateTime(DateTime.Parse(endTime).AddHours(1), DateTime.Parse("4:00 AM").AddDays(1));
            cboT3E.SelectedIndex = -1;

        }

        /// <summary>
        /// Last link of the chain: slot 3's end sets slot 4's start, and slot 4's end combo has no
        /// follow-on handler.
        /// </summary>
        private void cboT3E_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboT3E.SelectedItem == null)
            {
                txtT4S.Text = "";
                cboT4E.ItemsSource = null;
                return;
            }
            var endTime = cboT3E.SelectedItem as string;
            txtT4S.Text = DateTime.Parse(endTime).AddMinutes(1).ToString("hh:mm tt");
            cboT4E.ItemsSource = null;
            cboT4E.ItemsSource = GetListOfDateTime(DateTime.Parse(endTime).AddHours(1), DateTime.Parse("4:00 AM").AddDays(1));
            cboT4E.SelectedIndex = -1;
        }

        private void btnPricingSave_Click(object sender, RoutedEventArgs e)
        {
            Helpers.WaitingWindow.ShowWaitingWindow("Updating database...", false);
            // Hours are saved before prices are validated, so they are committed even when a price
            // is rejected.
            SaveHoursToDatabase();
            bool isAllPricesValid = SavePricesToDatabase();

            Helpers.WaitingWindow.CloseWaitingWindow();
            // Invalid prices keep the window open with their error shown.
            if (isAllPricesValid)
                DialogResult = true;
        }

        /// <summary>
        /// Copies the five brush properties onto the column header borders, one per day type.
        /// </summary>
        private void UpdatePriceColumnColors()
        {
            brdOrdinary.Background = OrdinaryColor;
            brdWeekend.Background = WeekendColor;
            brdHoliday.Background = HolidayColor;
            brdSpecial.Background = SpecialColor;
            brdDiscount.Background = DiscountColor;
        }

        /// <summary>
        /// Needs a `PriceHours` row for each of the four timeslots. Each field is fetched with its
        /// own `FirstOrDefault` query, and start and end are read separately.
        /// </summary>
        private void LoadHoursFromDatabase()
        {
            using (Db dbContext = new Db())
            {
                cboT1S.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot1).StartTime;
                cboT1E.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot1).EndTime;

                txtT2S.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot2).StartTime;
                cboT2E.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot2).EndTime;

                txtT3S.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot3).StartTime;
                cboT3E.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot3).EndTime;

                txtT4S.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot4).StartTime;
                cboT4E.Text = dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot4).EndTime;
            }
        }

        /// <summary>
        /// Edits the tracked `PriceHours` entities in place. The single `SaveChanges` commits all
        /// eight values together, and the texts are stored exactly as shown in the controls.
        /// </summary>
        private void SaveHoursToDatabase()
        {
            using (Db dbContext = new Db())
            {
                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot1).StartTime = cboT1S.Text;
                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot1).EndTime = cboT1E.Text;

                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot2).StartTime = txtT2S.Text;
                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot2).EndTime = cboT2E.Text;

                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot3).StartTime = txtT3S.Text;
                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot3).EndTime = cboT3E.Text;

                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot4).StartTime = txtT4S.Text;
                dbContext.PriceHours.FirstOrDefault(x => x.Row == (int)PriceHourRow.Timeslot4).EndTime = cboT4E.Text;

                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false if any entered price failed to parse. Valid prices are still saved, and
        /// each invalid field is highlighted through the shared `lblErrorMsg`.
        /// </summary>
        private bool SavePricesToDatabase()
        {
            bool isAllPricesValid = true;
            using (Db dbContext = new Db())
            {
                // Twenty matches the number of registered cells: five day types times four
                // timeslots.
                for (int i = 0; i < 20; i++)
                {
                    // Derived from the index rather than counted: i = 13 gives row 1 and day type
                    // 3, the same cell the load loop reaches with its counters.
                    int row = i % 4;
                    PriceDayType dayType = (PriceDayType)(i / 4);
                    decimal value = 0.0M;

                    DbLanePrice lanePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Row == row && lp.DayType == dayType && lp.Per == PricePer.Game);
                    if (lanePrice == null)
                    {
                        continue;
                    }
                    // TryParse uses the current culture. On a missing row, continue skips the
                    // remaining prices of this cell only. A bad value keeps its stored price, and
                    // the cell's other prices are still saved.
                    if (!decimal.TryParse(_pricingCells[i].GamePrice, out value))
                    {
                        StoryBoards.ShowErrorStoryBoard("Invalid value", lblErrorMsg, _pricingCells[i].txtGame, true);
                        isAllPricesValid = false;
                        value = lanePrice.Price;
                    }
                    lanePrice.Price = value;

                    lanePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Row == row && lp.DayType == dayType && lp.Per == PricePer.Time);
                    if (lanePrice == null)
                    {
                        continue;
                    }
                    if (!decimal.TryParse(_pricingCells[i].MinutePrice, out value))
                    {
                        StoryBoards.ShowErrorStoryBoard("Invalid value", lblErrorMsg, _pricingCells[i].txtTime, true);
                        isAllPricesValid = false;
                        value = lanePrice.Price;
                    }
                    lanePrice.Price = value;

                    lanePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Row == row && lp.DayType == dayType && lp.Per == PricePer.FullSession);
                    if (lanePrice == null)
                    {
                        continue;
                    }
                    if (!decimal.TryParse(_pricingCells[i].FullSessionPrice, out value))
                    {
                        StoryBoards.ShowErrorStoryBoard("Invalid value", lblErrorMsg, _pricingCells[i].txtFullSession, true);
                        isAllPricesValid = false;
                        value = lanePrice.Price;
                    }
                    lanePrice.Price = value;

                    lanePrice = dbContext.LanePrices.FirstOrDefault(lp => lp.Row == row && lp.DayType == dayType && lp.Per == PricePer.HalfSession);
                    if (lanePrice == null)
                    {
                        continue;
                    }
                    if (!decimal.TryParse(_pricingCells[i].HalfSessionPrice, out value))
                    {
                        StoryBoards.ShowErrorStoryBoard("Invalid value", lblErrorMsg, _pricingCells[i].txtHalfSession, true);
                        isAllPricesValid = false;
                        value = lanePrice.Price;
                    }
                    lanePrice.Price = value;
                }
                // One `SaveChanges` after the loop commits all accepted prices from every cell at
                // once.
                dbContext.SaveChanges();
            }
            return isAllPricesValid;
        }

        /// <summary>
        /// Checking the box switches every pricing cell to session-based mode through the
        /// `IsSessionBase` setter.
        /// </summary>
        private void chkIsSessionBase_Checked(object sender, RoutedEventArgs e)
        {
            IsSessionBase = true;
        }

        /// <summary>
        /// Unchecking the box pushes false to all registered cells through the same setter.
        /// </summary>
        private void chkIsSessionBase_Unchecked(object sender, RoutedEventArgs e)
        {
            IsSessionBase = false;
        }
    }
}
