/*
 * Collects sign-in input: the login button copies the email and password boxes into UserName and
 * Password and sets DialogResult true, so the caller reads both after ShowDialog returns true.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Windows;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : ThemedWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        public string UserName { get; set; }
        public string Password { get; set; }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            UserName = txtEmail.Text;
            Password = txtPassword.Text;
            DialogResult = true;
        }
    }
}
