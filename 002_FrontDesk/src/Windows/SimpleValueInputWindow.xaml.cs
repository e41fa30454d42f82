/*
 * Asks the user for one text value, with a caller-supplied header and label, and reports the
 * outcome through DialogResult. OK, Enter and a non-escaped on-screen keyboard close accept the
 * value; Cancel, Exit, Escape and an escaped keyboard close reject it. Value reads the text box
 * directly, so the caller reads it after the dialog returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FrontDesk.Windows
{
    public partial class SimpleValueInputWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        public string Value
        {
            get
            {
                return txtValue.Text;
            }
        }
        public SimpleValueInputWindow(string title, string valueName)
        {
            InitializeComponent();

            lblHeader.Text = title;
            lblValueName.Text = valueName;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Focus goes to the input on load so typing can start at once.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtValue.Focus();
        }

        /// <summary>
        /// The result follows how the on-screen keyboard closed: Escape rejects, anything else
        /// accepts.
        /// </summary>
        private void txtValue_OnCloseOnScreenKeyboard(object sender, bool isEscape)
        {
            DialogResult = !isEscape;
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking the key handled keeps Enter and Escape from also reaching other handlers
                // once the result is set.
                e.Handled = true;
                DialogResult = true;
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                DialogResult = false;
            }
        }
    }
}
