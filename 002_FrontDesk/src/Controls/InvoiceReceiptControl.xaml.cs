/*
 * Renders a receipt for an invoice: a header with the date, time and center details from the
 * operator settings, up to eight fixed line-item rows, a total, and payment details.
 * UpdateInvoiceModel must be called before Cash is set. While no model is held, the Cash setter
 * only blanks the cash and change labels. Once a model is set, Cash works out Change from the
 * model's Total. The card number, transaction number and lane setters write labelled text, and the
 * first two blank their label on null or empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using CommonLibrary;
using FrontDesk.Models;

namespace FrontDesk.Controls
{
    /// <summary>
    /// Interaction logic for InvoiceReceiptControl.xaml
    /// </summary>
    public partial class InvoiceReceiptControl : UserControl
    {
        /// <summary>
        /// A fixed pool of the eight row controls in display order, filled in the constructor;
        /// invoice row i always goes to pool entry i.
        /// </summary>
        private List<InvoiceReceiptRowControl> _lstPricingControls = new List<InvoiceReceiptRowControl>();
        InvoiceModel _invoiceModel;
        decimal _cash = 0;
        decimal _change = 0;
        string _cardNumber;
        string _transactionNumber;

        public InvoiceReceiptControl()
        {
            InitializeComponent();

            // The date and time are stamped once at construction and are not refreshed by
            // UpdateInvoiceModel. The "hh:mm tt" format is 12-hour with AM/PM, so 14:05 shows as
            // "02:05 PM".
            lblDate.Text = Util.DateTimeToShortString(System.DateTime.Now);
            lblTime.Text = System.DateTime.Now.ToString("hh:mm tt");

            ReceiptPrint settingsReceiptPrint = OperatorSettingsManager.Instance.Settings.ReceiptPrint;
            // With no receipt print settings, the header, welcome and footer labels are collapsed
            // to zero height.
            if (settingsReceiptPrint == null)
            {
                lblClubName.Height = 0;
                lblClubAddressLine1.Height = 0;
                lblClubAddressLine2.Height = 0;
                lblClubEmailAddress.Height = 0;
                lblClubPhone.Height = 0;
                lblClubWebsiteAddress.Height = 0;
                lblClubPhone.Height = 0;
                lblFooterMemo.Height = 0;
                lblWelcome.Height = 0;
            }
            else
            {
                // Each label is overwritten only when its setting is non-empty; otherwise it keeps
                // the text from the markup.
                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterName))
                    lblClubName.Text = settingsReceiptPrint.CenterName;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterAddressLane1))
                    lblClubAddressLine1.Text = settingsReceiptPrint.CenterAddressLane1;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterAddressLane2))
                    lblClubAddressLine2.Text = settingsReceiptPrint.CenterAddressLane2;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterPhone))
                    lblClubPhone.Text = settingsReceiptPrint.CenterPhone;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterEmailAddress))
                    lblClubEmailAddress.Text = settingsReceiptPrint.CenterEmailAddress;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.CenterWebsiteAddress))
                    lblClubWebsiteAddress.Text = settingsReceiptPrint.CenterWebsiteAddress;

                if (!string.IsNullOrEmpty(settingsReceiptPrint.FooterMemo))
                    lblFooterMemo.Text = settingsReceiptPrint.FooterMemo;
            }

            _lstPricingControls.Add(priceRow1);
            _lstPricingControls.Add(priceRow2);
            _lstPricingControls.Add(priceRow3);
            _lstPricingControls.Add(priceRow4);
            _lstPricingControls.Add(priceRow5);
            _lstPricingControls.Add(priceRow6);
            _lstPricingControls.Add(priceRow7);
            _lstPricingControls.Add(priceRow8);

            lblTotal.Text = "$0";
        }

        public void UpdateInvoiceModel(InvoiceModel invoiceModel)
        {
            _invoiceModel = invoiceModel;

            // Every row is cleared and hidden first, so a previous longer invoice leaves no stale
            // rows. A null model leaves an empty receipt with a "$0" total.
            foreach (InvoiceReceiptRowControl item in _lstPricingControls)
            {
                item.ClearView();
            }

            lblTotal.Text = "$0";
            if (invoiceModel == null)
                return;

            // More than eight rows throws; the rows were already cleared, so the receipt is left
            // blank.
            if (invoiceModel.Rows.Count > _lstPricingControls.Count)
                throw new Exception("InvoiceModel.Rows.Count > _lstPricingControls.Count");

            int nowIndex = 0;

            for (int i = 0; i < invoiceModel.Rows.Count; i++)
            {
                _lstPricingControls[nowIndex++].UpdateView(invoiceModel.Rows[i]);
            }

            // The total uses the default decimal formatting, so 12.50m shows as "$12.50".
            lblTotal.Text = $"${invoiceModel.Total}";
        }

        public decimal Cash
        {
            get
            {
                return _cash;
            }

            set
            {
                // With no model, neither _cash nor _change is updated, so the getters keep their
                // previous values.
                if (_invoiceModel == null)
                {
                    lblCash.Text = "";
                    lblChange.Text = "";

                    return;
                }

                _cash = value;

                lblCash.Text = $"${_cash}";

                if (value == 0)
                {
                    lblChange.Text = "$0";
                }

                // Change is cash minus total. For a total of 12.50, cash of 20 gives 7.50 on
                // green, and cash of 10 gives -2.50 on yellow, shown as "$-2.50".
                _change = _cash - _invoiceModel.Total;

                lblChange.Background = _change < 0 ? Brushes.Yellow : Brushes.LightGreen;

                lblChange.Text = $"${_change}";
            }
        }

        /// <summary>
        /// Read-only; it holds the value computed by the last Cash assignment made while a model
        /// was present.
        /// </summary>
        public decimal Change
        {
            get
            {
                return _change;
            }
        }

        public string CardNumber
        {
            get
            {
                return _cardNumber;
            }

            set
            {
                _cardNumber = value;

                if (string.IsNullOrEmpty(_cardNumber))
                {
                    lblCardNumber.Text = "";
                    return;
                }

                lblCardNumber.Text = "Paid by card: " + _cardNumber;
            }
        }

        public string TransactionNumber
        {
            get
            {
                return _transactionNumber;
            }

            set
            {
                _transactionNumber = value;

                if (string.IsNullOrEmpty(_transactionNumber))
                {
                    lblReceipt.Text = "";
                    return;
                }

                lblReceipt.Text = "Transaction Number: " + _transactionNumber;
            }
        }

        /// <summary>
        /// Write-only: the value is prefixed with "Lane " and cannot be read back.
        /// </summary>
        public string Lane
        {
            set { lblLane.Text = "Lane " + value; }
        }

        public void Paid()
        {
        }
    }
}
