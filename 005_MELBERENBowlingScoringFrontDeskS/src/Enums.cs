/*
 * Declares shared enumerations for errors, game setup, network team and bowler records, legacy
 * pinsetter and camera settings, and display options. Several network enums use a character code
 * as each member's value. Three are [Flags] sets that are meant to be combined bitwise.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
	public enum ErrorCode
	{
		CAMERA_DISCONNECT,

		OTHER_LANE_DISCONNECT,
		
		RELAY_BOX_DISCONNECT,
		
		SETTING_FILE_ERROR,

		PINSETTER_ERROR,
	}

	public enum GameMode
	{
		Open,

		Practice,

		Match,

		League,

		Tournament,

		CrossLane,
	}

	public enum GameType
	{
		Normal,
		
		Duckpins,
	}

	public enum NetworkTeamStatus
	{
		/// <summary>
		/// Each value is the numeric code of its character, so Normal is 32 (a space) and Bye is
		/// 66, and a byte holding one of these codes casts straight to the matching member.
		/// </summary>
		Normal = (byte)' ',

		Bye = (byte)'B',

		Forfeit = (byte)'F',

		/// <summary>
		/// Set by the league panel on the team of each league game it opens.
		/// </summary>
		EndOfGame = (byte)'E',
	}

	public enum NetworkBowlerStatus
	{
		/// <summary>
		/// Uses the same character-code scheme as the team status, so Substitute is 'S', which is
		/// 83.
		/// </summary>
		Normal = (byte)' ',

		Substitute = (byte)'S',

		Pacer = (byte)'P',

		Absentee = (byte)'A',

		Vacant = (byte)'V',
	}

	public enum NetworkBowlerHand
	{
		/// <summary>
		/// Unknown is the space code 32, the same value that Normal has in the status enums.
		/// </summary>
		Unknown = (byte)' ',

		Right = (byte)'R',
		
		Left = (byte)'L',

		/// <summary>
		/// Mechanical
		/// </summary>
		Mechanical = (byte)'M',

		/// <summary>
		/// Both
		/// </summary>
		Both = (byte)'B',
	}

	[Flags]
	public enum NetworkInitialPlayerFlags : byte
	{
		Added = 0x01,
	}

	public enum NetworkLimitType
	{
		NormalLimited = 0,

		EndOfCurrentGame = 1,

		EndOfCurrentSession = 2,

		EndOfCurrentPlayer = 3,

		Unlimited = 4,
	}

	public enum NetworkAfterClosingGameShow
	{
		ScreenSaver = 0,

		ShowWebPage = 1,

		ShowAdSlideshow = 2,

		ShowAdVideos = 3,

		ScoreSheet = 4,
	}

	public enum StrikeMode
	{
		/// <summary>
		/// The names are read through DataAnnotations' DisplayAttribute, and ThreeXX_PerFrame has
		/// none.
		/// </summary>
		[Display(Name = "Normal")]
		Normal,

		[Display(Name = "9-Pin No-Tap")]
		NoTap9,

		[Display(Name = "8-Pin No-Tap")]
		NoTap8,

		[Display(Name = "World Bowling Tour")]
		WBT,

		[Display(Name = "369 Free Strike")]
		FreeStrike_369,

		[Display(Name = "Double Turkey")]
		DoubleTurkey,

		[Display(Name = "Triple Turkey")]
		TripleTurkey,

		ThreeXX_PerFrame,
	}

	public enum LegacyPinsetterCom
	{
		RS232,

		RS485,

		RS422,

		ETHERNET,

		IO,
	}

	public enum LegacyPinsetterId
	{
		/// <summary>
		/// The values are explicit and not contiguous, so casting an arbitrary integer such as 3
		/// gives a value that matches no member.
		/// </summary>
		UNKNOWN				= 0,

		BRUNSWICK_GS98		= 1,

		BALL_BOWLER_PK2		= 2,

		BRUNSWICK_A2		= 0x0A,

		BRUNSWICK_GSX		= 0x0F,

		AMF_8270_MP			= 0x14,

		AMF_8290_XL			= 0x19,
	}

	public enum LegacyeOnStartShow
	{
		NOTHING,

		SCREEN_SAVER_VIDEOS,

		WELCOME_PAGE,
		
		AD_VIDEOS,

		AD_SLIDESHOW,
	}

	public enum LegacyeCameraModel
	{
		UNKNOWN,

		DLINK_DLC930L,

		Shenzhen_HDV_38x38_3MP,
	}

	[Flags]
	public enum ShowGraphicsOnSpecialPoints
	{
		Miss = 0x01,

		Strike = 0x02,

		Spare = 0x04,

		/// <summary>
		/// All sets bits 0 to 15, so it contains Miss, Strike and Spare, and (All &amp; Strike) !=
		/// 0 is true.
		/// </summary>
		All = 0xFFFF,
	}

	[Flags]
	public enum ShowAnimations : ushort
	{
		/// <summary>
		/// None is 0, so Miss | Spare gives 5, and an empty set compares equal to None.
		/// </summary>
		None = 0,

		Miss = 0x01,
		
		Strike = 0x02,

		Spare = 0x04,

		All = 0xFFFF,
	}
}
