/*
 * View model for the main window. On construction it takes the lanes factory singleton, loads the
 * current tournaments, appends the assembly version to the title and restores the tab-text
 * visibility saved in the ShowMainTabTexts setting, which ChangeTabsTextView later flips and
 * saves. CheckLicense pushes the licence result into LanesPanelManager and the status bar. The
 * Login command signs in or, when already signed in, offers to sign out through AuthService.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FrontDesk.Services;
using FrontDesk.ViewModels.StatusBar;
using FrontDesk.Windows;
using License;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;

namespace FrontDesk.ViewModels
{
	public partial class MainWindowViewModel : ObservableObject
	{
		private LanesFactory _lanesFactory;

		[ObservableProperty] private string _title = "Bowling Front Desk Application";
		[ObservableProperty] private string _btnShowTabsText = "\uF053";
		/// <summary>
		/// Left unset, this is Visibility.Visible, the enum's default, so the constructor only
		/// needs to handle the collapsed case.
		/// </summary>
		[ObservableProperty] private Visibility _showButtenTexts;
		[ObservableProperty] private StatusBarViewModel _statusBarViewModel = new();
		[ObservableProperty] private string _loginUser = "Login";

		public MainWindowViewModel()
		{
			_lanesFactory = LanesFactory.Instance;
			TournamentEventsManager.Instance.LoadAllCurrentTournamentsFile();

			Title += " - v" + Assembly.GetExecutingAssembly().GetName().Version!.ToString();

			if (!Properties.Settings.Default.ShowMainTabTexts)
			{
				ShowButtenTexts = Visibility.Collapsed;
				BtnShowTabsText = "\uF054";
			}
		}

		/// <summary>
		/// Runs the licence check: an invalid or expired licence disables the lanes and shows in the
		/// status bar.
		/// </summary>
		public async Task CheckLicense()
		{
			ValidateToken token;
			try
			{
				token = await Validator.IsValid();
			}
			catch (Exception ex)
			{
				// A failed validation becomes an error token, so the lanes and status bar are
				// still updated and the licence counts as expired.
				token = new ValidateToken { IsError = true, ErrMsg = ex.Message };
			}
			// Zero remaining days counts as expired; with 1 day the status reads "Licence: 1 days
			// left" on green.
			var isExpired = token.IsError || token.RemainingDays <= 0;
			LanesPanelManager.Instance.IsLicenseExpired = isExpired;
			LanesPanelManager.Instance.WebApiSettings = token.WebApiSettings;
			StatusBarViewModel.LicenseStatus = token.IsError ? "Licence: " + token.ErrMsg
				: isExpired ? "Licence expired" : $"Licence: {token.RemainingDays} days left";
			StatusBarViewModel.LicenseStatusBkg = isExpired ? Color.Red : Color.LightGreen;
		}

		public void CloseApp()
		{
			_lanesFactory.Close();
		}

		[RelayCommand]
		private async Task Login()
		{
			if (AuthService.Instance.IsLoggedIn)
			{
				// When signed in, the command acts as logout; answering No leaves the session and
				// label unchanged.
				var result = MessageBox.Show("Do you want to logout?", "Logout", MessageBoxButton.YesNo);
				if(result == MessageBoxResult.Yes)
				{
					await AuthService.Instance.Signout();
					LoginUser = "Login";
				}
				return;
			}

			var loginWindow = new LoginWindow();
			var isLogin = loginWindow.ShowDialog();
			// A cancelled or closed dialog gives false or null, and both skip the login attempt.
			if (isLogin.GetValueOrDefault())
			{
				var isSuccess = await AuthService.Instance.Login(loginWindow.UserName, loginWindow.Password);
				if (isSuccess)
				{
					LoginUser = "User: " + AuthService.Instance.LoginUser!.usernameOrEmail;
				}
				else
				{
					MessageBox.Show("Login failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		[RelayCommand]
		private void ChangeTabsTextView()
		{
			if (ShowButtenTexts == Visibility.Visible)
			{
				ShowButtenTexts = Visibility.Collapsed;
				BtnShowTabsText = "\uF054";
				Properties.Settings.Default.ShowMainTabTexts = false;
			}
			else
			{
				ShowButtenTexts = Visibility.Visible;
				BtnShowTabsText = "\uF053";
				Properties.Settings.Default.ShowMainTabTexts = true;
			}

			// Saving lets the constructor restore this choice on the next start.
			Properties.Settings.Default.Save();
		}
	}
}
