/*
 * Shows a title and message in a small window placed 20 units in from the bottom-right corner of
 * the primary screen's working area, and closes it when its storyboard completes.
 */
using System;
using System.Windows;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        public NotificationWindow(string title, string message)
        {
            InitializeComponent();
            txtTitle.Text = title;
            txtMsg.Text = message;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {

            // Queued at Loaded priority so ActualWidth and ActualHeight hold rendered sizes before
            // they are used.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
            {
                var desktopWorkingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                // Screen coordinates are in device pixels; this matrix turns them into the
                // window's device-independent units.
                var desktopMatrix = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
                var convertedCoordinates = desktopMatrix.Transform(new System.Windows.Point(desktopWorkingArea.Right, desktopWorkingArea.Bottom));
                Left = convertedCoordinates.X - this.ActualWidth - 20;
                Top = convertedCoordinates.Y - this.ActualHeight - 20;
            }));
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            Close();
        }
    }
}
