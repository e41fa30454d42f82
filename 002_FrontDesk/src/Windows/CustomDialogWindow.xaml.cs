/*
 * Shows a prompt with up to three buttons and reports which one was pressed. Both constructors
 * fill the text and captions through SetDialog, and the first one maps a MessageBoxButton value to
 * standard captions. Each button handler records its number and caption in the public fields
 * before the window closes, so callers read them after ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for CustomDialogWindow.xaml
    /// </summary>
    public partial class CustomDialogWindow
    {
        /// <summary>
        /// Stays -1 when the window closes without btn1, btn2 or btn3, for example through
        /// btnClose.
        /// </summary>
        public int SelectedButton = -1;
        public string SelectedButtonText = "";

        public CustomDialogWindow(string content, string title = "", MessageBoxButton button = MessageBoxButton.YesNo, MessageBoxImage image = MessageBoxImage.Information)
        {
            InitializeComponent();
            // A MessageBoxButton value other than these four never calls SetDialog, so the text
            // and captions stay as the markup sets them.
            if (button == MessageBoxButton.YesNo)
            {
                SetDialog(content, title, "Yes", "No", "", image);
            }
            else if (button == MessageBoxButton.OKCancel)
            {
                SetDialog(content, title, "OK", "Cancel", "", image);
            }
            else if (button == MessageBoxButton.OK)
            {
                SetDialog(content, title, "OK", "", "", image);
            }
            else if (button == MessageBoxButton.YesNoCancel)
            {
                SetDialog(content, title, "Yes", "No", "Cancel", image);
            }
        }
        public CustomDialogWindow(string content, string title, string btn1Text, string btn2Text = "", string btn3Text = "", MessageBoxImage image = MessageBoxImage.Information)
        {
            InitializeComponent();
            SetDialog(content, title, btn1Text, btn2Text, btn3Text, image);
        }
        private void SetDialog(string content, string title, string btn1Text, string btn2Text = "", string btn3Text = "", MessageBoxImage image = MessageBoxImage.Information)
        {
            lblContent.Text = content;
            lblTitle.Text = title;
            btn1.Content = btn1Text;
            // A null or empty caption leaves that button's visibility as the markup sets it, so a
            // one-caption dialog depends on the markup for btn2 and btn3.
            if (!string.IsNullOrEmpty(btn2Text))
            {
                btn2.Content = btn2Text;
                btn2.Visibility = Visibility.Visible;
            }
            if (!string.IsNullOrEmpty(btn3Text))
            {
                btn3.Content = btn3Text;
                btn3.Visibility = Visibility.Visible;
            }
        }
        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            SelectedButtonText = btn1.Content as string;
            SelectedButton = 1;
            // In WPF, setting DialogResult on a window opened with ShowDialog also closes it; btn1
            // gives true, and btn2 and btnClose give false.
            DialogResult = true;
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            SelectedButtonText = btn2.Content as string;
            SelectedButton = 2;
            DialogResult = false;
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            SelectedButtonText = btn3.Content as string;
            SelectedButton = 3;
            // Close leaves DialogResult unset, so callers recognise btn3 by SelectedButton being
            // 3.
            Close();

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
