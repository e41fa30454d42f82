/*
 * One receipt line that copies a row model's number, description, quantity, unit price and total
 * into five text fields. It can also serve as the header row.
 */
using FrontDesk.Models;
using System.Windows.Controls;

namespace FrontDesk.Controls
{
    /// <summary>
    /// Interaction logic for PricingReceiptRowControl.xaml
    /// </summary>
    public partial class PricingReceiptRowControl : UserControl
    {
        public PricingReceiptRowControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// There is no null check, so a null model throws NullReferenceException.
        /// </summary>
        public void UpdateView(PricingReceiptRowModel model)
        {
            txtN.Text = model.N.ToString();
            txtDescription.Text = model.Description;
            txtQty.Text = model.Qty.ToString();
            txtUnitPrice.Text = model.UnitPrice.ToString();
            txtTotal.Text = model.Total.ToString();
        }

        /// <summary>
        /// Any assignment, true or false, writes the header captions, because the value is ignored.
        /// </summary>
        public bool IsTitleRow
        {
            set
            {
                txtN.Text = "N";
                txtDescription.Text = "Desc.";
                txtQty.Text = "Qty";
                txtUnitPrice.Text = "Unit";
                txtTotal.Text = "Total";
            }
        }
    }
}
