/*
 * A display counterpart of the editable price cell: the same four price texts map straight onto
 * named text elements. SessionBase shows either the half- and full-session rows or only the minute
 * row. Shown rows keep a 20-unit minimum height instead of 30. The constructor builds the markup,
 * selects the session layout, then makes the control its own data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Controls
{
    public partial class PricingCellView : UserControl
    {
        public string GamePrice
        {
            get
            {
                return txtGame.Text;
            }

            set
            {
                txtGame.Text = value;
            }
        }

        public string MinutePrice
        {
            get
            {
                return txtTime.Text;
            }

            set
            {
                txtTime.Text = value;
            }
        }

        public string HalfSessionPrice
        {
            get
            {
                return txtHalfSession.Text;
            }

            set
            {
                txtHalfSession.Text = value;
            }
        }

        public string FullSessionPrice
        {
            get
            {
                return txtFullSession.Text;
            }

            set
            {
                txtFullSession.Text = value;
            }
        }

        public int TextBoxesFontSize { get; set; } = 14;

        private bool _isSessionBase;
        public PricingCellView()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the setter needs the row definitions to
            // exist. Any later assignment relays out the rows at once.
            SessionBase = true;

            // Bindings in the markup then resolve against this control's own properties, such as
            // TextBoxesFontSize.
            DataContext = this;
        }

        public bool SessionBase
        {
            get
            {
                return _isSessionBase;
            }
            set
            {
                _isSessionBase = value;
                // Hidden rows get zero height and zero minimum, and neither branch touches the
                // game row.
                if (_isSessionBase)
                {
                    rowMinute.Height = new GridLength(0);
                    rowMinute.MinHeight = 0;
                    rowFullSession.Height = new GridLength(1, GridUnitType.Star);
                    rowFullSession.MinHeight = 20;
                    rowHalfSession.Height = new GridLength(1, GridUnitType.Star);
                    rowHalfSession.MinHeight = 20;
                }
                else
                {
                    rowMinute.Height = new GridLength(1, GridUnitType.Star);
                    rowMinute.MinHeight = 20;
                    rowFullSession.Height = new GridLength(0);
                    rowFullSession.MinHeight = 0;
                    rowHalfSession.Height = new GridLength(0);
                    rowHalfSession.MinHeight = 0;
                }
            }
        }
    }
}
