/*
 * A modal dialog that collects a name on card, a card number and a transaction receipt number. The
 * caller reads them through read-only properties once the dialog closes with a true result.
 */
using DevExpress.Xpf.Core;
using FrontDesk.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace FrontDesk.Windows;

public partial class BankCardInfoWindow : ThemedWindow
{
	public string NameOnCard => txtNameOnCard.Text;
	public string CardNumber => txtCardNumber.Text;
	public string TransactionNumber => txtTransaction.Text;

	public BankCardInfoWindow()
	{
		InitializeComponent();
	}

	/// <summary>
	/// This checks only lengths. A card number under 4 characters or a receipt under 6 shows an
	/// error in lblMsg and keeps the dialog open. The name is not checked.
	/// </summary>
	private void btnOk_Click( object sender, RoutedEventArgs e )
	{
		if (txtCardNumber.Text.Length < 4)
		{
			StoryBoards.ShowErrorStoryBoard( "Card number should be at least 4 digits", lblMsg, txtCardNumber, true );
			return;
		}

		if (txtTransaction.Text.Length < 6)
		{
			StoryBoards.ShowErrorStoryBoard( "Transaction receipt number should be at least 6 digits", lblMsg, txtTransaction, true );
			return;
		}
		DialogResult = true;
	}

	private void btnCancel_Click( object sender, RoutedEventArgs e )
	{
		DialogResult = false;
	}

	private void btnExit_Click( object sender, RoutedEventArgs e )
	{
		DialogResult = false;
	}
}
