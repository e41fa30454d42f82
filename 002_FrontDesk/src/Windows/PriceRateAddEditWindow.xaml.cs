/*
 * A dialog that creates or edits one price rate row. It does so through the PriceRoles set of a Db
 * context. Window_Loaded fills the controls from the stored row when the id is positive.
 * btnSave_Click checks the input in a fixed order and then opens its own Db context to insert or
 * update. GetDaysOfTheWeek turns the seven day checkboxes into a list stored as JSON, which
 * Window_Loaded reads back into the same checkboxes. The id held in _priceRateId is the only state
 * the constructor, load and save share, and DialogResult becomes true only after a successful
 * save.
 */
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Newtonsoft.Json;
using DevExpress.Xpf.Core;

namespace FrontDesk.Windows
{
    public partial class PriceRateAddEditWindow : ThemedWindow
    {
        /// <summary>
        /// Null or zero means a new rate is being added, and a positive value is the row to edit.
        /// The constructor always overwrites the initial 0.
        /// </summary>
        private long? _priceRateId = 0;

        /// <summary>
        /// Only stores the id; nothing is read from the database until the Loaded event fires.
        /// </summary>
        public PriceRateAddEditWindow(long? priceRateId)
        {
            InitializeComponent();
            _priceRateId = priceRateId;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_priceRateId > 0 && _priceRateId != null)
            {
                using (Db db = new Db())
                {
                    // Include loads the related product in the same query, so the product combo
                    // can be matched on its type below.
                    var priceRole = db.PriceRoles.Where(x => x.Id == _priceRateId).Include(x => x.Product).FirstOrDefault();
                    if (priceRole == null)
                    {
                        MessageBox.Show("Price rate not found", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        // Setting DialogResult closes a dialog opened with ShowDialog, and the
                        // return skips filling the controls.
                        this.DialogResult = false;
                        return;
                    }
                    txtName.Text = priceRole.Name;
                    txtDescription.Text = priceRole.Description;
                    txtPrice.Text = priceRole.Price.ToString();
                    chkCashierCanAdjustThePrice.IsChecked = priceRole.CanCashierAdjustThePrice;
                    chkIsExclusiveHolidays.IsChecked = priceRole.IsExcludeIfPublicHolidays;
                    chkIsDefault.IsChecked = priceRole.IsDefault;
                    chkIsActive.IsChecked = priceRole.IsActive;
                    // The date limit is shown only when both ends are stored; a row with just one
                    // end leaves the checkbox and pickers untouched.
                    if (priceRole.DateFrom != null && priceRole.DateTo != null)
                    {
                        chkDateLimit.IsChecked = true;
                        dtpDateFrom.SelectedDate = priceRole.DateFrom.Value;
                        dtpDateTo.SelectedDate = priceRole.DateTo.Value;
                    }
                    if (priceRole.TimeFrom != null && priceRole.TimeTo != null)
                    {
                        chkTimeLimit.IsChecked = true;
                        // "hh:mm tt" writes a 12-hour time with its designator, for example 14:30
                        // becomes "02:30 PM" in an English culture. This is text that
                        // DateTime.TryParse in btnSave_Click reads back.
                        txtTimeFrom.Text = priceRole.TimeFrom?.ToString("hh:mm tt");
                        txtTimeTo.Text = priceRole.TimeTo?.ToString("hh:mm tt");
                    }
                    // Each combo item carries a ProductTypeEnum in its Tag. The first item whose
                    // type equals the product's type is selected, and with no match the selection
                    // stays as it was.
                    foreach (ComboBoxItem item in cboProduct.Items)
                    {
                        if ((ProductTypeEnum)item.Tag == priceRole.Product.ProductType)
                        {
                            cboProduct.SelectedItem = item;
                            break;
                        }
                    }
                    // Newtonsoft writes enums as numbers by default, so "[1,5]" becomes Monday and
                    // Friday. Each listed day checks its box, days not listed stay unchecked, and
                    // a repeated day only checks the same box again.
                    var days = JsonConvert.DeserializeObject<List<DayOfWeek>>(priceRole.DaysOfTheWeekJson);
                    foreach (var day in days)
                    {
                        switch (day)
                        {
                            case DayOfWeek.Monday:
                                chkMonday.IsChecked = true;
                                break;
                            case DayOfWeek.Tuesday:
                                chkTuesday.IsChecked = true;
                                break;
                            case DayOfWeek.Wednesday:
                                chkWednesday.IsChecked = true;
                                break;
                            case DayOfWeek.Thursday:
                                chkThursday.IsChecked = true;
                                break;
                            case DayOfWeek.Friday:
                                chkFriday.IsChecked = true;
                                break;
                            case DayOfWeek.Saturday:
                                chkSaturday.IsChecked = true;
                                break;
                            case DayOfWeek.Sunday:
                                chkSunday.IsChecked = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                // A new rate starts out active; every other field starts blank.
                chkIsActive.IsChecked = true;
            }
        }

        /// <summary>
        /// Escape closes the dialog the same way as Cancel, with nothing saved.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
                return;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// The checks run in order: name, then price, then times, then dates. The first failure
        /// shows its message through the storyboard helper and returns before any database work.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // txtName
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                Helpers.StoryBoards.ShowErrorStoryBoard("Please enter Name", lblErrorMsg, txtName, true);
                return;
            }

            // txtPrice
            if (string.IsNullOrWhiteSpace(txtPrice.Text))
            {
                Helpers.StoryBoards.ShowErrorStoryBoard("Please enter Price", lblErrorMsg, txtPrice, true);
                return;
            }
            // Any text decimal.TryParse accepts under the current culture passes here, including a
            // negative value; "abc" fails.
            if (!decimal.TryParse(txtPrice.Text, out decimal price))
            {
                Helpers.StoryBoards.ShowErrorStoryBoard("Please enter valid Price", lblErrorMsg, txtPrice, true);
                return;
            }
            // Placeholders only, since TimeFrom and TimeTo are stored as null unless the time
            // limit is checked.
            DateTime timeFrom = DateTime.Now;
            DateTime timeTo = DateTime.Now;
            if (chkTimeLimit.IsChecked.GetValueOrDefault())
            {
                // Parsing "02:30 PM" gives that time on the day the save runs, so the date part of
                // the stored time is the save date.
                if (!DateTime.TryParse(txtTimeFrom.Text, out timeFrom))
                {
                    Helpers.StoryBoards.ShowErrorStoryBoard("Please enter valid Time From", lblErrorMsg, txtTimeFrom, true);
                    return;
                }

                if (!DateTime.TryParse(txtTimeTo.Text, out timeTo))
                {
                    Helpers.StoryBoards.ShowErrorStoryBoard("Please enter valid Time To", lblErrorMsg, txtTimeTo, true);
                    return;
                }
            }


            // As with the times, these values are stored only when the date limit is checked.
            DateTime dateFrom = DateTime.Now;
            DateTime dateTo = DateTime.Now;

            if (chkDateLimit.IsChecked.GetValueOrDefault())
            {
                // dtpDateFrom
                if (dtpDateFrom.SelectedDate == null)
                {
                    Helpers.StoryBoards.ShowErrorStoryBoard("Please enter valid Date From", lblErrorMsg, dtpDateFrom, true);
                    return;
                }
                // dtpDateTo
                if (dtpDateTo.SelectedDate == null)
                {
                    Helpers.StoryBoards.ShowErrorStoryBoard("Please enter valid Date To", lblErrorMsg, dtpDateTo, true);
                    return;
                }
                // Only the two pickers being set is checked here; their relative order is not
                // compared.
                dateFrom = dtpDateFrom.SelectedDate.Value;
                dateTo = dtpDateTo.SelectedDate.Value;
            }



            using (Db db = new Db())
            {
                // Picks the first product whose ProductType matches the Tag of the selected combo
                // item. Both sides are cast to int so the comparison works on the underlying enum
                // values.
                var product = db.Products.FirstOrDefault(x => (int)x.ProductType == (int)(ProductTypeEnum)((ComboBoxItem)cboProduct.SelectedItem).Tag);
                if (product == null)
                {
                    MessageBox.Show("Product not found", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.DialogResult = false;
                    return;
                }
                // A null or zero id creates a rate, as in Window_Loaded.
                if (_priceRateId == null || _priceRateId == 0)
                {
                    // The system user with Id 1 is recorded as the creator; if no such row exists,
                    // User is left null.
                    var user = db.SystemUsers.FirstOrDefault(x => x.Id == 1);
                    // Each limit field gets the parsed value only when its checkbox is ticked, and
                    // null otherwise. This matches the both-ends-set test Window_Loaded uses when
                    // reading the row back.
                    DbPriceRole priceRole = new DbPriceRole()
                    {
                        Name = txtName.Text,
                        Description = txtDescription.Text,
                        Price = price,
                        CanCashierAdjustThePrice = chkCashierCanAdjustThePrice.IsChecked.GetValueOrDefault(),
                        IsExcludeIfPublicHolidays = chkIsExclusiveHolidays.IsChecked.GetValueOrDefault(),
                        IsDefault = chkIsDefault.IsChecked.GetValueOrDefault(),
                        IsActive = chkIsActive.IsChecked.GetValueOrDefault(),
                        TimeFrom = chkTimeLimit.IsChecked.GetValueOrDefault() ? timeFrom : null,
                        TimeTo = chkTimeLimit.IsChecked.GetValueOrDefault() ? timeTo : null,
                        DateFrom = chkDateLimit.IsChecked.GetValueOrDefault() ? dateFrom : null,
                        DateTo = chkDateLimit.IsChecked.GetValueOrDefault() ? dateTo : null,
                        DaysOfTheWeekJson = JsonConvert.SerializeObject(GetDaysOfTheWeek()),
                        Product = product,
                        User = user,
                        CreateTime = DateTime.Now
                    };
                    db.PriceRoles.Add(priceRole);
                    // Add only queues the insert; SaveChanges writes it.
                    db.SaveChanges();
                }
                else
                {
                    // The row is fetched again inside this context so the edits below are
                    // change-tracked and written by SaveChanges.
                    var priceRole = db.PriceRoles.Where(x => x.Id == _priceRateId).Include(x => x.Product).FirstOrDefault();
                    if (priceRole == null)
                    {
                        MessageBox.Show("Price rate not found", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        this.DialogResult = false;
                        return;
                    }
                    priceRole.Name = txtName.Text;
                    priceRole.Description = txtDescription.Text;
                    priceRole.Price = price;
                    priceRole.CanCashierAdjustThePrice = chkCashierCanAdjustThePrice.IsChecked.GetValueOrDefault();
                    priceRole.IsExcludeIfPublicHolidays = chkIsExclusiveHolidays.IsChecked.GetValueOrDefault();
                    priceRole.IsDefault = chkIsDefault.IsChecked.GetValueOrDefault();
                    priceRole.IsActive = chkIsActive.IsChecked.GetValueOrDefault();
                    priceRole.TimeFrom = chkTimeLimit.IsChecked.GetValueOrDefault() ? timeFrom : null;
                    priceRole.TimeTo = chkTimeLimit.IsChecked.GetValueOrDefault() ? timeTo : null;
                    priceRole.DateFrom = chkDateLimit.IsChecked.GetValueOrDefault() ? dateFrom : null;
                    priceRole.DateTo = chkDateLimit.IsChecked.GetValueOrDefault() ? dateTo : null;
                    priceRole.DaysOfTheWeekJson = JsonConvert.SerializeObject(GetDaysOfTheWeek());
                    // Reassigning Product moves the rate to whichever product the combo now
                    // selects.
                    priceRole.Product = product;
                    // Only UpdateTime is stamped on edit; CreateTime keeps its stored value.
                    priceRole.UpdateTime = DateTime.Now;
                    db.SaveChanges();
                }
                // Reached only after one of the two branches has saved, so the caller sees true
                // only when the row was written.
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Builds the list in Monday-to-Sunday order from the checked boxes. For example, Monday
        /// and Friday checked give [Monday, Friday], stored as "[1,5]". With no box checked the
        /// list is empty and is stored as "[]", which Window_Loaded reads back with no days
        /// checked.
        /// </summary>
        private List<DayOfWeek> GetDaysOfTheWeek()
        {
            List<DayOfWeek> days = new List<DayOfWeek>();
            if (chkMonday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Monday);
            }
            if (chkTuesday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Tuesday);
            }
            if (chkWednesday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Wednesday);
            }
            if (chkThursday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Thursday);
            }
            if (chkFriday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Friday);
            }
            if (chkSaturday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Saturday);
            }
            if (chkSunday.IsChecked.GetValueOrDefault())
            {
                days.Add(DayOfWeek.Sunday);
            }

            return days;
        }
    }
}
