/*
 * One line item of the receipt, with text boxes for description, quantity, unit price and total.
 * ClearView blanks and hides the row, UpdateView fills it from a row model and shows it, and
 * IsTitleRow turns it into a column header.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FrontDesk.Models;

namespace FrontDesk.Controls
{
    public partial class InvoiceReceiptRowControl : UserControl
    {
        public InvoiceReceiptRowControl()
        {
            InitializeComponent();
        }

        public void ClearView()
        {
            txtDescription.Text = string.Empty;
            txtQty.Text = string.Empty;
            txtUnitPrice.Text = string.Empty;
            txtTotal.Text = string.Empty;

            // Hidden rather than Collapsed keeps the row's space, so the receipt layout does not
            // shift.
            Visibility = Visibility.Hidden;
        }

        public void UpdateView(InvoiceRowModel model)
        {
            // A null model throws instead of leaving the row blank.
            if (model == null)
                throw new ArgumentNullException("model");

            txtDescription.Text = model.Description;
            txtQty.Text = $"{model.Qty}";
            txtUnitPrice.Text = $"{model.UnitPrice}";
            txtTotal.Text = $"{model.Total}";

            Visibility = Visibility.Visible;
        }

        public bool IsTitleRow
        {
            // Any assigned value, true or false, writes the header labels; the value itself is
            // never read.
            set
            {
                txtDescription.TextAlignment = TextAlignment.Center;
                txtDescription.Text = "Desc.";
                txtQty.Text = "Qty";
                txtUnitPrice.Text = "Unit";
                txtTotal.Text = "Total";
            }
        }
    }
}
