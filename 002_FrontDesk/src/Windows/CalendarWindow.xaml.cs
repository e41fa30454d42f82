/*
 * Lets staff mark days as holidays on the month calendars for last, this or next year, and stores
 * them in the Holidays table. Three panels each hold twelve MyCalendar controls, and _lstCalendars
 * points at the twelve for the year in view; every load, click and save goes through that list.
 * Each cell carries a color and a DbId. Loading colors stored days and tags them with their row
 * Id, clicks recolor cells, and saving turns color and Id mismatches into deletes and inserts.
 */
using DevExpress.Xpf.Core;
using FrontDesk.Helpers;
using MyControl;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FrontDesk.Windows;

public partial class CalendarWindow : Window
{
    /// <summary>
    /// Index 0 is January and index 11 is December; AddMonthsToCalendar fills it.
    /// </summary>
    private List<MyCalendar> _lstCalendars = new();
    private int _currentYear = DateTime.Now.Year;
    /// <summary>
    /// When saving, a cell counts as a holiday only if its color is _holidayColor; any other color
    /// counts as ordinary.
    /// </summary>
    private SolidColorBrush _ordinaryColor = Brushes.White;
    private SolidColorBrush _holidayColor = Brushes.PaleGreen;
    /// <summary>
    /// Set by date clicks, and cleared after a save or a year switch.
    /// </summary>
    private bool _hasChaged;

    public CalendarWindow()
    {
        InitializeComponent();
        AddMonthsToCalendar( _currentYear );
        SetYear(_currentYear);
        LoadHolidaysFromDatabase( _currentYear );
        prevYearCal.Visibility = Visibility.Hidden;
        currentYearCal.Visibility = Visibility.Visible;
        nextYearCal.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// _lstCalendars must already hold this year's months. Each row colors its day and records its
    /// Id; for example, a holiday on 15 March goes to _lstCalendars[2], cell 15. Days without a row
    /// are left untouched.
    /// </summary>
    private void LoadHolidaysFromDatabase( int year )
    {
        using var db = new Db();
        var holidays = db.Holidays.Where(cd => cd.Date.Year == year ).ToList();
                
        foreach (var holiday in holidays)
        {
            _lstCalendars[holiday.Date.Month - 1].SetCellColor(holiday.Date.Day, _holidayColor, (int)holiday.Id);
        }
    }

    /// <summary>
    /// Picks one panel's twelve controls by comparing the year with the current year; for any other
    /// year the list stays empty.
    /// </summary>
    private void AddMonthsToCalendar( int year )
    {
        _lstCalendars.Clear();

        if (year == DateTime.Now.Year - 1)
        {
            _lstCalendars.Add( prevYearCalJan );
            _lstCalendars.Add( prevYearCalFeb );
            _lstCalendars.Add( prevYearCalMar );
            _lstCalendars.Add( prevYearCalApr );
            _lstCalendars.Add( prevYearCalMay );
            _lstCalendars.Add( prevYearCalJune );
            _lstCalendars.Add( prevYearCalJuly );
            _lstCalendars.Add( prevYearCalAug );
            _lstCalendars.Add( prevYearCalSep );
            _lstCalendars.Add( prevYearCalOct );
            _lstCalendars.Add( prevYearCalNov );
            _lstCalendars.Add( prevYearCalDec );
        }
        else if (year == DateTime.Now.Year)
        {
            _lstCalendars.Add( currentYearCalJan );
            _lstCalendars.Add( currentYearCalFeb );
            _lstCalendars.Add( currentYearCalMar );
            _lstCalendars.Add( currentYearCalApr );
            _lstCalendars.Add( currentYearCalMay );
            _lstCalendars.Add( currentYearCalJune );
            _lstCalendars.Add( currentYearCalJuly );
            _lstCalendars.Add( currentYearCalAug );
            _lstCalendars.Add( currentYearCalSep );
            _lstCalendars.Add( currentYearCalOct );
            _lstCalendars.Add( currentYearCalNov );
            _lstCalendars.Add( currentYearCalDec );
        }
        else if (year == DateTime.Now.Year + 1)
        {
            _lstCalendars.Add( nextYearCalJan );
            _lstCalendars.Add( nextYearCalFeb );
            _lstCalendars.Add( nextYearCalMar );
            _lstCalendars.Add( nextYearCalApr );
            _lstCalendars.Add( nextYearCalMay );
            _lstCalendars.Add( nextYearCalJune );
            _lstCalendars.Add( nextYearCalJuly );
            _lstCalendars.Add( nextYearCalAug );
            _lstCalendars.Add( nextYearCalSep );
            _lstCalendars.Add( nextYearCalOct );
            _lstCalendars.Add( nextYearCalNov );
            _lstCalendars.Add( nextYearCalDec );
        }
    }

    /// <summary>
    /// A cell with a row Id but without the holiday color has its row removed. A cell with no Id
    /// but with the holiday color gets a new row, dated from its calendar's year and month and the
    /// cell's day. New rows are credited to the system user with Id 1.
    /// </summary>
    private void SaveHolidaysToDatabase()
    {
        Helpers.WaitingWindow.ShowWaitingWindow("Saving to database...", false);
        using (var db = new Db())
        {
            var user = db.SystemUsers.FirstOrDefault(u => u.Id == 1);

            foreach (MyCalendar calendar in _lstCalendars)
            {
                var month = calendar.MonthToShow;
                var year = calendar.YearToShow;

                foreach (CalendarCellColor cell in calendar.CalendarCellColors)
                {
                    if (cell.DbId != 0)
                    {
                        if (cell.Color != _holidayColor)
                        {
                            var holiday =db.Holidays.FirstOrDefault(c => c.Id == cell.DbId);
                            if(holiday != null)
                            {
                                db.Holidays.Remove( holiday );
                            }
                            // The day is no longer stored, so marking it again adds it anew.
                            cell.DbId = 0;
                        }
                    }
                    else
                    {
                        if (cell.Color == _holidayColor)
                        {
                            db.Holidays.Add( new()
                            {
                                Date = new( year, month, cell.Day ), CreateTime = DateTime.Now, User = user
                            } );
                        }
                    }
                }
            }

            db.SaveChanges();
        }
        // Reloading gives the new rows' cells their Ids; otherwise their DbId stays 0 and the next
        // save would insert them again.
        LoadHolidaysFromDatabase(_lstCalendars[0].YearToShow);
        Helpers.WaitingWindow.CloseWaitingWindow();
        _hasChaged = false;
    }

    /// <summary>
    /// Recolors the clicked day according to the holiday option and flags unsaved work.
    /// </summary>
    private void CalendarX_SelectedDatesChanged( object sender, SelectionChangedEventArgs e )
    {
        // Marks the event handled so it goes no further up the element tree.
        e.Handled = true;
        var calendar = sender as MyCalendar;
        var color = _ordinaryColor;
        if (optSetHoliday.IsChecked == true)
        {
            color = _holidayColor;
        }
              
        // Id 0 keeps the Id the day already holds, so an existing holiday reset to ordinary is
        // deleted by SaveHolidaysToDatabase.
        if (calendar!.SelectedDate != null) calendar.SetCellColor( calendar.SelectedDate.Value.Day, color,0 );

        _hasChaged = true;
    }

    /// <summary>
    /// Switches the list to that year's panel, loads its holidays and sets YearToShow on each
    /// month, so that cells map to that year's dates.
    /// </summary>
    private void SetYear(int year)
    {
        AddMonthsToCalendar(year);
        LoadHolidaysFromDatabase( year );
        _currentYear = year;
        foreach (var c in _lstCalendars)
            c.YearToShow = _currentYear;

        LoadHolidaysFromDatabase( _currentYear );
    }

    /// <summary>
    /// Offers to save any pending edits, then shows this panel and reloads only when that year is
    /// not already loaded. The green foreground marks the active year button; the other two buttons
    /// follow the same steps.
    /// </summary>
    private void btnPrevYear_Click( object sender, RoutedEventArgs e )
    {
        if (_hasChaged) ChangeYear();
        prevYearCal.Visibility = Visibility.Visible;
        currentYearCal.Visibility = Visibility.Hidden;
        nextYearCal.Visibility = Visibility.Hidden;

        if (_currentYear == DateTime.Now.Year - 1) return;

        btnPrevYear.Foreground = Brushes.Green;
        btnCurrentYear.Foreground = Brushes.Black;
        btnNextYear.Foreground = Brushes.Black;
        SetYear(DateTime.Now.Year - 1);
        _hasChaged = false;
    }

    private void btnCurrentYear_Click( object sender, RoutedEventArgs e )
    {
        if (_hasChaged) ChangeYear();
        prevYearCal.Visibility = Visibility.Hidden;
        currentYearCal.Visibility = Visibility.Visible;
        nextYearCal.Visibility = Visibility.Hidden;

        if (_currentYear == DateTime.Now.Year) return;

        btnPrevYear.Foreground = Brushes.Black;
        btnCurrentYear.Foreground = Brushes.Green;
        btnNextYear.Foreground = Brushes.Black;
        SetYear(DateTime.Now.Year);
        _hasChaged = false;
    }

    private void btnNextYear_Click( object sender, RoutedEventArgs e )
    {
        if (_hasChaged) ChangeYear();
        prevYearCal.Visibility = Visibility.Hidden;
        currentYearCal.Visibility = Visibility.Hidden;
        nextYearCal.Visibility = Visibility.Visible;

        if (_currentYear == DateTime.Now.Year + 1) return;

        btnPrevYear.Foreground = Brushes.Black;
        btnCurrentYear.Foreground = Brushes.Black;
        btnNextYear.Foreground = Brushes.Green;
        SetYear( DateTime.Now.Year + 1 );
        _hasChaged = false;
    }

    private void btnSaveCalendar_Click( object sender, RoutedEventArgs e )
    {
        SaveHolidaysToDatabase();
    }

    /// <summary>
    /// Writes only on Yes; on No nothing is saved and the year switch still goes ahead.
    /// </summary>
    private void ChangeYear()
    {
        if(MessageBox.Show( "Do you really want to save changes for this year?", "Save The Changes",
               MessageBoxButton.YesNo, MessageBoxImage.Question ) ==MessageBoxResult.Yes)
        {
            SaveHolidaysToDatabase();
        }
    }
}
