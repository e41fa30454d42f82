/*
 * A receipt panel with four fixed item slots, each pairing a row model with a row control; the
 * total is always recomputed by summing the models. SetRowModel fills and reveals a slot, and
 * RemoveRowModel hides one. Both refresh the total label and raise OnTotalChanged with the new
 * sum. The payment setters write the cash, change, card, transaction and lane labels. Cash reads
 * Total at the moment it is set, so it reflects only rows set before it.
 */
using CommonLibrary;
using FrontDesk.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FrontDesk.Controls
{
    /// <summary>
    /// Interaction logic for PricingReceiptControl.xaml
    /// </summary>
    public partial class PricingReceiptControl : UserControl
    {
        public delegate void TotalChangedEvent(object sender, decimal total);

        public event TotalChangedEvent OnTotalChanged;

        /// <summary>
        /// This list runs parallel to the row-control list: index i in both is slot i, and each
        /// list keeps four entries.
        /// </summary>
        private List<PricingReceiptRowModel> _lstPricingModels = new List<PricingReceiptRowModel>();
        private List<PricingReceiptRowControl> _lstPricingControls = new List<PricingReceiptRowControl>();
        public PricingReceiptControl()
        {
            InitializeComponent();

            lblDate.Text = Util.DateTimeToShortString(DateTime.Now);
            lblTime.Text = DateTime.Now.ToString("hh:mm tt");

            // Blank placeholder models let Total and row indexing work before any row is set.
            for (var i = 0; i < 4; i++)
            {
                _lstPricingModels.Add(new PricingReceiptRowModel()
                {
                    N = i + 1,
                    Description = "",
                    Qty = 0,
                    UnitPrice = 0
                });
            }

            _lstPricingControls.Add(priceRow1);
            _lstPricingControls.Add(priceRow2);
            _lstPricingControls.Add(priceRow3);
            _lstPricingControls.Add(priceRow4);

            lblTotal.Text = $"$0";
        }

        /// <summary>
        /// Rows 0 to 3 are valid, and larger indexes are ignored silently. The caller's own model
        /// is renumbered N = row + 1 and stored, so row 2 shows as item 3.
        /// </summary>
        public void SetRowModel(PricingReceiptRowModel model, int row)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            if (row >= _lstPricingModels.Count)
            {
                return;
            }

            model.N = row + 1;

            // Auto height reveals a row that RemoveRowModel collapsed.
            grdRows.RowDefinitions[row].Height = GridLength.Auto;

            _lstPricingModels[row] = model;
            _lstPricingControls[row].UpdateView(model);

            var total = Total;
            lblTotal.Text = $"${total}";

            OnTotalChanged?.Invoke(this, total);
        }

        public void RemoveRowModel(int row)
        {
            if (row >= _lstPricingModels.Count)
            {
                return;
            }

            grdRows.RowDefinitions[row].Height = new GridLength(0);
            // The model stays in the list with Qty zeroed, which keeps four slots and stable
            // indexes. The row control's text is not refreshed, only hidden.
            _lstPricingModels[row].Qty = 0;

            var total = Total;
            lblTotal.Text = $"${total}";

            OnTotalChanged?.Invoke(this, total);
        }

        /// <summary>
        /// Sums all four slots from each model's own Total, hidden slots included.
        /// </summary>
        public decimal Total
        {
            get
            {
                decimal total = 0;

                for (var i = 0; i < _lstPricingModels.Count; i++)
                {
                    total += _lstPricingModels[i].Total;
                }

                return total;
            }
        }

        public decimal Cash
        {
            set
            {
                lblCash.Text = $"${value}";
                if (value == 0)
                {
                    lblChange.Text = "$0";
                }

                // For example, cash 20 on a total of 17.50 gives change 2.50 on light green, and
                // 15 gives -2.50 on yellow. An exact amount leaves the background as it was.
                var toReturn = value - Total;

                if (toReturn < 0)
                {
                    lblChange.Background = Brushes.Yellow;
                }
                else if (toReturn > 0)
                {
                    lblChange.Background = Brushes.LightGreen;
                }

                lblChange.Text = $"${toReturn}";
            }
        }

        public string CardNumber
        {
            set
            {
                // Null or empty clears the label instead of showing a bare prefix.
                if (string.IsNullOrEmpty(value))
                {
                    lblCardNumber.Text = "";
                    return;
                }

                lblCardNumber.Text = "Paid by card: " + value;
            }
        }

        public string TransactionNumber
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    lblReceipt.Text = "";
                    return;
                }

                lblReceipt.Text = "Transaction Number: " + value;
            }
        }

        public string Lane
        {
            set
            {
                lblLane.Text = "Lane " + value;
            }
        }
    }
}
