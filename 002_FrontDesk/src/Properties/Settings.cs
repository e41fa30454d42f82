/*
 * Three settings classes on ApplicationSettingsBase: general front desk options, payment options
 * and the web API address. Each class exposes one shared, synchronized Default instance. Each
 * property reads and writes the base indexer under its own name, with the fallback value given in
 * its attribute. Changes persist only when Save is called on that instance.
 */
using System.Configuration;

namespace FrontDesk.Properties
{
	/// <summary>
	/// The program's user settings; defaults come from App.config and are saved per user.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance for use from several threads, so code should go through
		/// Default rather than create new instances.
		/// </summary>
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		/// <summary>
		/// The indexer key is the property name, so renaming a property renames its stored setting
		/// and leaves earlier saved values unread.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowMainTabTexts { get => (bool)this[nameof(ShowMainTabTexts)]; set => this[nameof(ShowMainTabTexts)] = value; }

		[UserScopedSetting, DefaultSettingValue("0")]
		public int AfterClosingLaneShow { get => (int)this[nameof(AfterClosingLaneShow)]; set => this[nameof(AfterClosingLaneShow)] = value; }

		/// <summary>
		/// The default of 10 frames matches the default in QuickEventSetupModel.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("10")]
		public int NumberOfFrames { get => (int)this[nameof(NumberOfFrames)]; set => this[nameof(NumberOfFrames)] = value; }

		[UserScopedSetting, DefaultSettingValue("Game")]
		public string OpenGameLimit { get => (string)this[nameof(OpenGameLimit)]; set => this[nameof(OpenGameLimit)] = value; }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool IsAutoAssignName1to9 { get => (bool)this[nameof(IsAutoAssignName1to9)]; set => this[nameof(IsAutoAssignName1to9)] = value; }

		[UserScopedSetting, DefaultSettingValue("")]
		public string LeagueSecretary { get => (string)this[nameof(LeagueSecretary)]; set => this[nameof(LeagueSecretary)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool CanDuckpins { get => (bool)this[nameof(CanDuckpins)]; set => this[nameof(CanDuckpins)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ShowPindicationAd { get => (bool)this[nameof(ShowPindicationAd)]; set => this[nameof(ShowPindicationAd)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IsSeperateCameraPerLane { get => (bool)this[nameof(IsSeperateCameraPerLane)]; set => this[nameof(IsSeperateCameraPerLane)] = value; }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool SaveUserActivity { get => (bool)this[nameof(SaveUserActivity)]; set => this[nameof(SaveUserActivity)] = value; }
	}

	public sealed class Payment : ApplicationSettingsBase
	{
		/// <summary>
		/// The same pattern as Settings, kept in a separate settings group.
		/// </summary>
		public static Payment Default { get; } = (Payment)Synchronized(new Payment());

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IsAutoPrintReceipt { get => (bool)this[nameof(IsAutoPrintReceipt)]; set => this[nameof(IsAutoPrintReceipt)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IsDefaultPrePaid { get => (bool)this[nameof(IsDefaultPrePaid)]; set => this[nameof(IsDefaultPrePaid)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IsSellingShoes { get => (bool)this[nameof(IsSellingShoes)]; set => this[nameof(IsSellingShoes)] = value; }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool IsSellingSocks { get => (bool)this[nameof(IsSellingSocks)]; set => this[nameof(IsSellingSocks)] = value; }
	}

	public sealed class WebApi : ApplicationSettingsBase
	{
		public static WebApi Default { get; } = (WebApi)Synchronized(new WebApi());

		/// <summary>
		/// Application scoped, so the property has no setter and cannot be saved per user; the
		/// attribute's local address applies only when the configuration gives no value.
		/// </summary>
		[ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:5000/")]
		public string BaseUrl => (string)this[nameof(BaseUrl)];
	}
}
