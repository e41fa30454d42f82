using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace MyControl
{
    public class MyCalendar : Calendar
    {
        private int _monthToShow = 1;
        private int _yearToShow = 2020;

        public List<CalendarCellColor> CalendarCellColors { get; private set; }

        /// <summary>
        /// Setting the month resets DisplayDate, DisplayDateStart and DisplayDateEnd, so only that
        /// month can be shown, e.g. month 2 in 2020 gives 1 Feb to 29 Feb. A new month drops the
        /// colours set for the days of the one shown before.
        /// </summary>
        public int MonthToShow
        {
            get { return _monthToShow; }
            set
            {
                if (value < 1 || value > 12)
                {
                    throw new ArgumentOutOfRangeException("MonthToShow");
                }
                if (value != _monthToShow) CalendarCellColors.Clear();
                _monthToShow = value;
                DisplayDate = new DateTime(_yearToShow, _monthToShow, 1);
                DisplayDateStart = new DateTime(_yearToShow, _monthToShow, 1);
                int daysInMonth = DateTime.DaysInMonth(_yearToShow, _monthToShow);
                DisplayDateEnd = new DateTime(_yearToShow, _monthToShow, daysInMonth);
            }
        }

        /// <summary>
        /// Setting the year rebuilds the same one-month range with the current month; a new year
        /// drops the colours set for the days of the one shown before.
        /// </summary>
        public int YearToShow
        {
            get { return _yearToShow; }
            set
            {
                if (value < DateTime.MinValue.Year || value > DateTime.MaxValue.Year)
                {
                    throw new ArgumentOutOfRangeException("YearToShow");
                }
                if (value != _yearToShow) CalendarCellColors.Clear();
                _yearToShow = value;
                DisplayDate = new DateTime(_yearToShow, _monthToShow, 1);
                DisplayDateStart = new DateTime(_yearToShow, _monthToShow, 1);
                int daysInMonth = DateTime.DaysInMonth(_yearToShow, _monthToShow);
                DisplayDateEnd = new DateTime(_yearToShow, _monthToShow, daysInMonth);
            }
        }

        public MyCalendar()
        {
            CalendarCellColors = new List<CalendarCellColor>();
        }

        /// <summary>
        /// Replaces any existing entry for the day, so the list holds at most one entry per day,
        /// then rebuilds the day button style.
        /// </summary>
        public void SetCellColor(int day, SolidColorBrush brushe, int dbId, int dayType = 0)
        {
            // A dbId of 0 keeps the id already stored for that day, so recolouring a day does not
            // lose its record id.
            if (dbId == 0) //if previously set to save db query
            {
                var calCell = CalendarCellColors.FirstOrDefault(c => c.Day == day);
                if (calCell != null) dbId = calCell.DbId;
            }

            //remove existing color settings for day
            CalendarCellColors.RemoveAll(cc => cc.Day == day);
            //add color setting
            CalendarCellColors.Add(new CalendarCellColor { Day = day, Color = brushe, DbId = dbId, DayType = dayType });

            UpdateCellColors();
        }

        /// <summary>
        /// Navigation parts exist only once the calendar item has loaded, so hiding them waits for
        /// its Loaded event.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var calItem = this.Template.FindName("PART_CalendarItem", this) as CalendarItem;
            calItem.Loaded += cal_Loaded;
        }

        /// <summary>
        /// A fresh style is built from every stored entry each time, so earlier colourings are
        /// carried over only through CalendarCellColors.
        /// </summary>
        private void UpdateCellColors()
        {
            Style calendarDayButtonStyle = new Style(typeof(System.Windows.Controls.Primitives.CalendarDayButton));

            //loop through cells to color
            foreach (CalendarCellColor ccc in CalendarCellColors)
            {
                // Throws if Day is not a valid day of the month currently shown.
                DateTime date = new DateTime(_yearToShow, _monthToShow, ccc.Day);

                // Matches the day button whose bound Date equals this date and sets its
                // background.
                DataTrigger dtdate = new DataTrigger
                {
                    Binding = new Binding("Date"),
                    Value = date
                };

                //add trigger for data date = cell date
                calendarDayButtonStyle.Triggers.Add(dtdate);
                dtdate.Setters.Add(new Setter(Control.BackgroundProperty, ccc.Color));
            }

            CalendarDayButtonStyle = calendarDayButtonStyle;
        }

        /// <summary>
        /// Hides previous and next and disables the header so the user cannot leave the fixed month
        /// or switch to year view.
        /// </summary>
        private void cal_Loaded(object sender, RoutedEventArgs e)
        {
            CalendarItem ci = sender as CalendarItem;

            Button btnPrev = ci.Template.FindName("PART_PreviousButton", ci) as Button;
            Button btnNext = ci.Template.FindName("PART_NextButton", ci) as Button;
            Button btnHead = ci.Template.FindName("PART_HeaderButton", ci) as Button;

            btnPrev.Visibility = Visibility.Hidden;
            btnNext.Visibility = Visibility.Hidden;
            btnHead.IsEnabled = false;
        }
    }
}
