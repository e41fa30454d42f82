/*
 * Code-behind for the tournament add/edit dialog. Save only sets DialogResult, which closes the
 * dialog. Field checks happen in editor validation handlers such as the not-empty handler below.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows;

namespace FrontDesk.Windows.Tournament
{
    /// <summary>
    /// Interaction logic for AddEditTournamentWindow.xaml
    /// </summary>
    public partial class AddEditTournamentWindow : ThemedWindow
    {
        public AddEditTournamentWindow()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // assume validators will make sure that values are good
            this.DialogResult = true;
        }

        /// <summary>
        /// Marks the editor invalid with a critical error when its value is null or its text is
        /// empty. Whitespace-only text such as " " passes, because only IsNullOrEmpty is tested.
        /// </summary>
        private void txtX_NotEmpty_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString()))
            {
                e.IsValid = false;
                e.ErrorType = ErrorType.Critical;
                e.ErrorContent = "Tournament name cannot be empty";
            }
        }
    }
}
