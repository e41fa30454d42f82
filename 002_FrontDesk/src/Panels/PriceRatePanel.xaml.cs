/*
 * Shows price rates from the local database in a WPF page and lets the user filter them by product
 * type, soft-delete one, or open a dialog to add or edit one. It also keeps two selling options in
 * persisted settings. Loading, filtering, deleting and each add or edit the dialog confirms all
 * reload the list through GetPriceRatesFromDb, which turns entities into display rows with
 * MapPriceRatesToView. Edit and delete act on _selectedPriceView, which is set only when the left
 * mouse button is released over a selected row; that is also when the two buttons are enabled.
 * GetPriceRates builds the same display rows from a web API response instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FrontDesk.Models;
using FrontDesk.Models.WebApi;
using FrontDesk.Properties;
using FrontDesk.Services;
using FrontDesk.Windows;
using MyDatabase;
using Newtonsoft.Json;

namespace FrontDesk.Panels;

public partial class PriceRatePanel : Page
{
    /// <summary>
    /// Row picked by the last left-button release on the list; edit and delete use its Id.
    /// </summary>
    private PriceRateViewSettings _selectedPriceView;
    /// <summary>
    /// Current product filter; null means all product types.
    /// </summary>
    private ProductTypeEnum? _selectedProductType;

    public PriceRatePanel()
    {
        this.InitializeComponent();
        DataContext = this;
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // Reloads with the stored filter; edit and delete stay disabled until a row is clicked.
        lstPriceRates.ItemsSource = GetPriceRatesFromDb(_selectedProductType);
        btnDeletePriceRate.IsEnabled = false;
        btnEditSelectedPriceRate.IsEnabled = false;
        // Setting IsChecked can raise the Checked or Unchecked handlers below, which write the
        // same value back.
        chkShoes.IsChecked = Payment.Default.IsSellingShoes;
        chkSocks.IsChecked = Payment.Default.IsSellingSocks;
    }

    private void chkShoes_Checked(object sender, RoutedEventArgs e)
    {
        // Each toggle is saved at once, so the choice persists in user settings.
        Payment.Default.IsSellingShoes = true;
        Payment.Default.Save();
    }

    private void chkShoes_Unchecked(object sender, RoutedEventArgs e)
    {
        Payment.Default.IsSellingShoes = false;
        Payment.Default.Save();
    }

    private void chkSocks_Checked(object sender, RoutedEventArgs e)
    {
        Payment.Default.IsSellingSocks = true;
        Payment.Default.Save();
    }

    private void chkSocks_Unchecked(object sender, RoutedEventArgs e)
    {
        Payment.Default.IsSellingSocks = false;
        Payment.Default.Save();
    }

    private void cboPriceRateProductFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // SelectionChanged can fire during InitializeComponent, before lstPriceRates exists, so it
        // is ignored until initialization ends.
        if (!IsInitialized)
        {
            return;
        }

        // Clearing the combo box (SelectedIndex = -1 after add or edit) leaves no selected item
        // and ends here, which leaves the list those handlers already loaded.
        if (sender is not ComboBox { SelectedItem: ComboBoxItem item })
        {
            return;
        }

        // A null Tag marks the all-products entry.
        if (item.Tag == null)
        {
            _selectedProductType = null;
            lstPriceRates.ItemsSource = GetPriceRatesFromDb(null);
            return;
        }

        // Tag must hold a boxed ProductTypeEnum; another type makes this cast throw.
        var productType = (ProductTypeEnum?)item.Tag;
        _selectedProductType = productType;

        lstPriceRates.ItemsSource = GetPriceRatesFromDb(productType);
    }

    private void btnAddNewPriceRate_Click(object sender, RoutedEventArgs e)
    {
        var window = new PriceRateAddEditWindow(null);
        var result = window.ShowDialog();
        // Only a confirmed dialog resets the filter and reloads the list, so the saved rate is
        // visible whatever its product type.
        if (result is true)
        {
            _selectedProductType = null;
            cboPriceRateProductFilter.SelectedIndex = -1;
            lstPriceRates.ItemsSource = GetPriceRatesFromDb(_selectedProductType);
        }
    }

    private void btnDeletePriceRate_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedPriceView == null)
        {
            return;
        }

        if (MessageBox.Show($"Are you sure you want to delete price rate '{_selectedPriceView.Name}'?",
                "Delete Price Rate", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
        {
            return;
        }

        using var db = new Db();
        // Find looks up by primary key; the rate may be gone since the list was loaded.
        var priceRate = db.PriceRoles.Find(_selectedPriceView.Id);
        if (priceRate == null)
        {
            MessageBox.Show("Price rate not found", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        // Soft delete: the row stays in the table and is hidden by the IsDeleted test in
        // GetPriceRatesFromDb.
        priceRate.IsDeleted = true;
        db.SaveChanges();

        // Reloads unfiltered and clears the selection, so edit and delete are disabled until
        // another row is clicked.
        lstPriceRates.ItemsSource = GetPriceRatesFromDb(null);
        lstPriceRates.SelectedIndex = -1;
        btnDeletePriceRate.IsEnabled = false;
        btnEditSelectedPriceRate.IsEnabled = false;
    }

    private void btnEditSelectedPriceRate_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedPriceView == null)
        {
            return;
        }

        var window = new PriceRateAddEditWindow(_selectedPriceView.Id);
        var result = window.ShowDialog();
        // Same refresh as after adding a rate.
        if (result is true)
        {
            _selectedProductType = null;
            cboPriceRateProductFilter.SelectedIndex = -1;
            lstPriceRates.ItemsSource = GetPriceRatesFromDb(_selectedProductType);
        }
    }

    private void lstPriceRates_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Stops the routed event from bubbling to parent handlers; the stored selection changes on
        // mouse release instead.
        e.Handled = true;
    }

    private void lstPriceRates_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        // Selection made with the keyboard does not update _selectedPriceView; only a left-button
        // release over a selected row does.
        if (sender is not ListView { SelectedItem: PriceRateViewSettings selectedPriceRate })
        {
            return;
        }

        _selectedPriceView = selectedPriceRate;
        btnDeletePriceRate.IsEnabled = true;
        btnEditSelectedPriceRate.IsEnabled = true;
    }

    private List<PriceRateViewSettings> GetPriceRatesFromDb(ProductTypeEnum? productType)
    {
        using var db = new Db();

        // Casting both sides to int? lets LINQ to Entities compare the enum as an integer in SQL.
        // Include loads Product eagerly, because the context is disposed before the mapping reads
        // Product.Name.
        var priceRates = productType.HasValue
            ? db.PriceRoles.Where(x => (int?)x.Product.ProductType == (int?)productType && x.IsDeleted == false)
                .Include(x => x.Product).ToList()
            : db.PriceRoles.Where(x => x.IsDeleted == false).Include(x => x.Product).ToList();

        return MapPriceRatesToView(priceRates);
    }

    private static List<PriceRateViewSettings> MapPriceRatesToView(List<DbPriceRole> priceRates)
    {
        var productRateViewsSettings = new List<PriceRateViewSettings>();

        foreach (var priceRate in priceRates)
        {
            // Price uses the current culture's currency format, e.g. 12.5 shows as $12.50 under
            // en-US. Date and Time show a range only when both ends are set and otherwise show No
            // limit; hh:mm tt gives 12-hour time, so 14:05 shows as 02:05 PM.
            var priceRateViewSetting = new PriceRateViewSettings
            {
                Id = priceRate.Id,
                Name = priceRate.Name,
                Description = priceRate.Description,
                Product = priceRate.Product.Name,
                Price = priceRate.Price.ToString("C", CultureInfo.CurrentCulture),
                Date = priceRate.DateFrom != null && priceRate.DateTo != null
                    ? $"{priceRate.DateFrom?.ToString("dd/MM/yyyy", CultureInfo.CurrentCulture)} - {priceRate.DateTo?.ToString("dd/MM/yyyy", CultureInfo.CurrentCulture)}"
                    : "No limit",
                Time = priceRate.TimeFrom != null && priceRate.TimeTo != null
                    ? $"{priceRate.TimeFrom?.ToString("hh:mm tt", CultureInfo.CurrentCulture)} - {priceRate.TimeTo?.ToString("hh:mm tt", CultureInfo.CurrentCulture)}"
                    : "No limit",
                IsActive = priceRate.IsActive,
                IsDefault = priceRate.IsDefault,
                IsExcludedIfPublicHoliday = priceRate.IsExcludeIfPublicHolidays
            };

            // The JSON is an array of DayOfWeek values, e.g. [1,5] sets Mon and Fri. With no JSON,
            // DaysOfTheWeekList is left unset.
            if (!string.IsNullOrEmpty(priceRate.DaysOfTheWeekJson))
            {
                var daysOfWeekLst = JsonConvert.DeserializeObject<List<DayOfWeek>>(priceRate.DaysOfTheWeekJson);
                var daysOfTheWeek = new DaysOfTheWeek();

                foreach (var dayOfWeek in daysOfWeekLst)
                {
                    switch (dayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            daysOfTheWeek.Mon = true;
                            break;
                        case DayOfWeek.Tuesday:
                            daysOfTheWeek.Tue = true;
                            break;
                        case DayOfWeek.Wednesday:
                            daysOfTheWeek.Wed = true;
                            break;
                        case DayOfWeek.Thursday:
                            daysOfTheWeek.Thu = true;
                            break;
                        case DayOfWeek.Friday:
                            daysOfTheWeek.Fri = true;
                            break;
                        case DayOfWeek.Saturday:
                            daysOfTheWeek.Sat = true;
                            break;
                        case DayOfWeek.Sunday:
                            daysOfTheWeek.Sun = true;
                            break;
                    }
                }

                priceRateViewSetting.DaysOfTheWeekList = daysOfTheWeek;
            }

            productRateViewsSettings.Add(priceRateViewSetting);
        }

        return productRateViewsSettings;
    }

    private static async Task<List<PriceRateViewSettings>> GetPriceRates(ProductTypeEnum? productType = null)
    {
        // Asks only for the first page of up to 50 rules.
        var filter = new PriceRulesFilter
        {
            PageNumber = 1,
            PageSize = 50,
        };

        if (productType != null)
        {
            filter.ProductType = (int)productType.Value;
        }

        // Posts the filter and reads the body as price role entities, which are then mapped like
        // database rows.
        var response = await WebApiService.Instance.PostWaitToResponse<List<DbPriceRole>>("PriceRuleFd/filter", filter);
        if (response is { Success: true })
        {
            return MapPriceRatesToView(response.Body);
        }

        // Returns null when there is no response or it is not successful, while the database path
        // returns an empty list when nothing matches.
        return null;
    }

    private void btnCalander_Click(object sender, RoutedEventArgs e)
    {
        // ShowDialog blocks until the calendar closes, so the main window stays blurred for
        // exactly that time.
        MainWindow.Instance.Blur();
        new CalendarWindow().ShowDialog();
        MainWindow.Instance.UnBlur();
    }
}
