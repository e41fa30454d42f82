/*
 * Themed dialog showing two message lines, a progress value with percentage text and an optional
 * cancel button; the constructor fills both texts, resets progress to 0, and shrinks the grid's
 * third row to zero height when showProgress is false. Properties let callers update texts and
 * progress while it is open. Pressing the button only raises OnCancel, so subscribers must stop
 * work and close the window themselves.
 */
using DevExpress.Xpf.Core;

using System.Windows;

namespace FrontDesk.Windows
{
    public partial class WaitingWindow : ThemedWindow
    {
        #region Event Declaration
        public delegate void CancelRequestEvent(object sender);
        public event CancelRequestEvent? OnCancel;
        #endregion Event Declaration

        public WaitingWindow(string msg1, string msg2, bool showProgress = true, bool showCancel = false)
        {
            InitializeComponent();

            //============================================
            this.txtMsg1.Text = msg1;
            this.txtMsg2.Text = msg2;
            this.prgProgress.Value = 0;
            this.btnClose.Visibility = showCancel ? Visibility.Visible : Visibility.Collapsed;
            //============================================

            if (!showProgress)
                this.grdMain.RowDefinitions[2].Height = new GridLength(0);
        }

        #region Properties
        public string TitleMessage
        {
            get => this.txtMsg1.Text;
            set => this.txtMsg1.Text = value;
        }

        public string SubTitleMessage
        {
            get => this.txtMsg2.Text;
            set => this.txtMsg2.Text = value;
        }

        public double Progress
        {
            get => this.prgProgress.Value;
            set => this.prgProgress.Value = value;
        }

        public string ProgressPercentageText
        {
            get => this.txtPercentage.Text;
            // Setter appends a percent sign, so passing "42" shows "42%", and the getter then
            // returns "42%" with the sign.
            set => this.txtPercentage.Text = value + "%";
        }
        #endregion Properties

        #region Events
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            OnCancel?.Invoke(this);
        }
        #endregion Events
    }
}
