/*
 * A user control that shows price text boxes for a game, per-minute time, half session and full
 * session, and exposes each box's text as a string property. The SessionBase flag switches the
 * grid between two layouts: session pricing shows the half and full session rows and hides the
 * minute row, and the other mode does the reverse. The constructor starts the control in session
 * layout and makes it its own data context.
 */
using System.Windows.Controls;

namespace FrontDesk.Controls
{
    /// <summary>
    /// Interaction logic for InvoiceCellView.xaml
    /// </summary>
    public partial class InvoiceCellView : UserControl
    {
        bool _isSessionBase = false;

        public string GamePrice
        {
            get { return txtGame.Text; }
            set { txtGame.Text = value; }
        }

        public string MinutePrice
        {
            get { return txtTime.Text; }
            set { txtTime.Text = value; }
        }

        public string HalfSessionPrice
        {
            get { return txtHalfSession.Text; }
            set { txtHalfSession.Text = value; }
        }

        public string FullSessionPrice
        {
            get { return txtFullSession.Text; }
            set { txtFullSession.Text = value; }
        }

        public int TextBoxesFontSize
        {
            get; set;
        } = 14;

        public InvoiceCellView()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the setter resizes the named grid rows,
            // which only exist once the markup has loaded.
            SessionBase = true;

            // Any bindings in the control's markup, such as one to TextBoxesFontSize, resolve
            // against this control's own properties.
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

                // A row is hidden by giving it zero Height and zero MinHeight. A visible row gets
                // a star height so it shares the leftover space equally with the other visible
                // rows, but never shrinks below 20.
                if (_isSessionBase)
                {
                    rowMinute.Height = new System.Windows.GridLength(0);
                    rowMinute.MinHeight = 0;

                    rowFullSession.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                    rowFullSession.MinHeight = 20;

                    rowHalfSession.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                    rowHalfSession.MinHeight = 20;
                }
                else
                {
                    rowMinute.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                    rowMinute.MinHeight = 20;

                    rowFullSession.Height = new System.Windows.GridLength(0);
                    rowFullSession.MinHeight = 0;

                    rowHalfSession.Height = new System.Windows.GridLength(0);
                    rowHalfSession.MinHeight = 0;
                }
            }
        }
    }


    }
