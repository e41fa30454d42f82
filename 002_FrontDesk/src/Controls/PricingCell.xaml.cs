/*
 * An editable price cell whose four price properties read and write the text of its game, minute,
 * half-session and full-session text boxes directly, with no parsing. SessionBase switches the
 * layout between session pricing, which shows the half- and full-session rows, and per-minute
 * pricing, which shows only the minute row. Neither branch touches the game row. The control
 * starts in session mode and is its own data context.
 */
using FrontDesk.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Controls
{
    public partial class PricingCell : UserControl
    {
        /// <summary>
        /// Returns whatever text is in the box, so callers get unvalidated and possibly empty
        /// strings.
        /// </summary>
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

        /// <summary>
        /// A plain property with no change notification, defaulting to 14.
        /// </summary>
        public int TextBoxesFontSize { get; set; } = 14;

        private bool _isSessionBase;
        public PricingCell()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the setter touches row definitions
            // created there.
            SessionBase = true;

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
                // Collapsed rows get zero height and zero minimum, so nothing of them stays
                // visible. Shown rows share the space by star sizing, each with a 30-unit minimum.
                if (_isSessionBase)
                {
                    rowMinute.Height = new GridLength(0);
                    rowMinute.MinHeight = 0;
                    rowFullSession.Height = new GridLength(1, GridUnitType.Star);
                    rowFullSession.MinHeight = 30;
                    rowHalfSession.Height = new GridLength(1, GridUnitType.Star);
                    rowHalfSession.MinHeight = 30;
                }
                else
                {
                    rowMinute.Height = new GridLength(1, GridUnitType.Star);
                    rowMinute.MinHeight = 30;
                    rowFullSession.Height = new GridLength(0);
                    rowFullSession.MinHeight = 0;
                    rowHalfSession.Height = new GridLength(0);
                    rowHalfSession.MinHeight = 0;
                }
            }
        }
    }
}
