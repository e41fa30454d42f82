using System.Windows;
using DevExpress.Xpf.Core;
using CommonLibrary;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for ClubInfoWindow.xaml
    /// </summary>
    public partial class ClubInfoWindow
    {
        public ClubInfoWindow()
        {
            this.InitializeComponent();
            // The fields start from the receipt settings saved last, so Save with no edits writes
            // the same values back; a settings file with none yet starts them empty.
            ReceiptPrint r = OperatorSettingsManager.Instance.Settings.ReceiptPrint ?? new ReceiptPrint();
            txtCenterName.Text = r.CenterName;
            txtCenterAddressLine1.Text = r.CenterAddressLane1;
            txtCenterAddressLine2.Text = r.CenterAddressLane2;
            txtCenterPhone.Text = r.CenterPhone;
            txtCenterWebSite.Text = r.CenterWebsiteAddress;
            txtCenterEmail.Text = r.CenterEmailAddress;


        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            OperatorSettingsManager s = OperatorSettingsManager.Instance;
            // A new ReceiptPrint replaces the old one whole, so every receipt field must be copied
            // here or it is lost on save.
            s.Settings.ReceiptPrint = new ReceiptPrint()
            {
                CenterName = txtCenterName.Text,
                CenterAddressLane1 = txtCenterAddressLine1.Text,
                CenterAddressLane2 = txtCenterAddressLine2.Text,
                CenterPhone = txtCenterPhone.Text,
                CenterEmailAddress = txtCenterEmail.Text,
                CenterWebsiteAddress = txtCenterWebSite.Text,
            };
            s.SaveSettings();
            // Setting DialogResult on a window shown with ShowDialog already closes it; Close also
            // covers a window shown without ShowDialog.
            DialogResult = true;
            Close();
        }
    }
}
