/*
 * Talks to one lane over HTTP on port 50010 of its IP, and runs SSH commands against the same IP
 * for reboot, shutdown, restarting the service and uploading files. The constructor starts a
 * background loop that first asks for the API version until it gets one, then fetches game info
 * about once a second. New game info is parsed into GameInfo, pushed into Status, announced
 * through OnReceiveNewGameInfo, and passed on to error reporting, tournament handling, history and
 * league scores. Failed or empty polls mark the lane disconnected. Status and History are read by
 * the loop, so they must be assigned right after construction.
 */
using CommonLibrary;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Panels;
using FrontDesk.Properties;
using FrontDesk.Services;
using Newtonsoft.Json;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using GameMode = MELBEREN.Bowling.ScoringFrontDesk.Share.GameMode;
using MELBEREN.FrontDesk.SSH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace FrontDesk
{
	public class Lane
	{
		/// <summary>
		/// Zero-based position in the lane list; Number adds one, so Index 0 is lane 1.
		/// </summary>
		public int Index { get; set; }
		/// <summary>
		/// One based number
		/// </summary>
		public int Number { get { return Index + 1; } }
		public LaneStatus Status { get; set; }
		public LaneSettings Settings { get; set; }
		public NetworkGameInfo GameInfo { get; private set; }
		public LaneHistory History { get; set; }
		public List<VersionInstance> Versions { get; private set; }
		/// <summary>
		/// Last raw JSON text that was fully processed; each new poll result is compared against it
		/// to detect a change.
		/// </summary>
		public string RawGameInfo { get; private set; }
		public LaneReserveData LaneReserveDataModel { get; set; }
		/// <summary>
		/// While set, polled game info is dropped, so scores being edited are not replaced.
		/// </summary>
		public bool IgnoreNewGameInfo { get; set; }
		public bool IsAutoExtendEnable { get; set; }
		/// <summary>
		/// Raised on each reparse, including the periodic reparse of unchanged text. It runs from
		/// the polling loop on a thread-pool thread, so UI handlers must marshal to the dispatcher.
		/// </summary>
		public event EventHandler OnReceiveNewGameInfo;

		/// <summary>
		/// Stays null until the lane answers the version request; while null, the loop asks only
		/// for the version and never for game info.
		/// </summary>
		public Version ApiVersion { get; set; }
		public long LastGameInfoTick { get; set; } = DateTime.Now.Ticks;

		/// <summary>
		/// Cancelled by StopPolling; this both ends the loop condition and aborts the pending
		/// delay.
		/// </summary>
		private readonly CancellationTokenSource _getGameInfoCancllationToken = new CancellationTokenSource();
		private readonly HttpClient _httpClient;
		/// <summary>
		/// Counts polls whose text matched RawGameInfo, so unchanged data is still reparsed
		/// periodically.
		/// </summary>
		private int _gameInfoSkipCounter = 0;

		public Lane(LaneSettings settings)
		{
			Settings = settings;

			// A request slower than two seconds is abandoned, so an unreachable lane cannot hold
			// up the roughly one-second loop for long.
			_httpClient = new HttpClient()
			{
				BaseAddress = new Uri("http://" + settings.IP + ":50010/"),
				Timeout = TimeSpan.FromSeconds(2)
			};

			// Polling begins as soon as the lane is constructed and runs on the thread pool.
			Task.Run(GetGameInfoTask, _getGameInfoCancllationToken.Token);
		}

		public bool Ping()
		{
			// A null IP is pinged as an empty host name instead of being passed on as null.
			return NetworkHelper.PingHost(Settings.IP ?? "");
		}

		public void LaneDisconnected()
		{
			// Assigns only on a real change, so repeated failed polls leave an already
			// disconnected status untouched.
			if (Status.Status != LaneStatusEnum.Disconnected)
				Status.Status = LaneStatusEnum.Disconnected;
		}

		public void StopPolling()
		{
			_getGameInfoCancllationToken.Cancel();
		}

		/// <summary>
		/// Refreshes status of the lane every second
		/// </summary>

		private async Task GetGameInfoTask()
		{
			// After StopPolling the cancelled delay throws, the catch marks the lane disconnected,
			// and then this condition ends the loop.
			while (!_getGameInfoCancllationToken.IsCancellationRequested)
			{
				try
				{
					// Waits 1000 to 1249 ms, because Next(250) yields 0 through 249.
					await Task.Delay(1000 + new Random().Next(250), _getGameInfoCancllationToken.Token); //round about once a second

					// A null version answer leaves ApiVersion null, so the next round asks again.
					if (ApiVersion == null) //initiator
					{
						var version = await MyHttpClientHelper.Get<Version>(_httpClient, "frontdesk/apiVersion");
						if (version != null)
						{
							ApiVersion = version;
						}
					}
					else
					{
						var gameInfo = await MyHttpClientHelper.GetString(_httpClient, "frontdesk/gameInfoV1");
						if (gameInfo != null && !string.IsNullOrEmpty(gameInfo))
						{
							await SetGameInfo(gameInfo);
						}
						else
						{
							LaneDisconnected();
						}
					}
				}
				catch (Exception)
				{
					LaneDisconnected();
				}
			}
		}

		/// <summary>
		/// Replaces Status.Errors with the lane's current report and raises NewError only for codes
		/// missing from the previous list. For example, old {A, B} and new {B, C} leave {B, C} and
		/// notify only C. A code repeated within one report is added and notified once per
		/// occurrence. Exceptions are swallowed only while Logger.IsRelease is true.
		/// </summary>
		private void CheckAndShowErrors(List<NetworkErrorReport> errors)
		{
			try
			{
				List<ErrorCode> oldErrors = new List<ErrorCode>();
				for (int i = 0; i < Status.Errors.Count; i++)
				{
					oldErrors.Add(Status.Errors[i].ErrorCode);
				}
				// The old codes were copied first because the comparison below needs them after
				// the list is emptied.
				Status.Errors.Clear(); //we don't need duplicated ones

				foreach (var newError in errors)
				{
					LaneError laneError = new LaneError() { ErrorCode = newError.ErrorCode, Message = newError.Message, Title = $"Error On Lane {Number}" };
					Status.Errors.Add(laneError);

					if (!oldErrors.Any(c => c == newError.ErrorCode)) //new error
					{
						Status.NewError(laneError);
					}
				}
			}
			catch (Exception) when (Logger.IsRelease)
			{
				//ignored
			}
		}

		/// <summary>
		/// Does nothing while IgnoreNewGameInfo is set. It reparses when the text changed, or on
		/// the sixth consecutive unchanged poll. History and league scores are updated only when
		/// the text changed.
		/// </summary>
		private async Task SetGameInfo(string raw)
		{
			try
			{
				if (IgnoreNewGameInfo)
					return;
				// Post-increment means counter values 0 to 4 fail the test and 5 passes, so five
				// unchanged polls are skipped and the sixth reparses; any reparse resets the
				// count.
				if (_gameInfoSkipCounter++ >= 5 || raw != this.RawGameInfo)
				{
					_gameInfoSkipCounter = 0;

					try
					{
						GameInfo = JsonConvert.DeserializeObject<NetworkGameInfo>(raw);
						Status.Update(GameInfo);
						OnReceiveNewGameInfo?.Invoke(this, EventArgs.Empty);
						// A null list leaves Status.Errors as it is, while an empty list clears
						// it.
						if (GameInfo.Errors != null)
						{
							CheckAndShowErrors(GameInfo.Errors);
						}
					}
					catch (Exception ex) when (Logger.IsRelease)
					{
						// After a parse failure, execution continues below with the previous
						// GameInfo.
						Logger.Instance.AddError("Lane", ex.Message);
						LaneDisconnected();
					}

					// Tournament data is passed on for every reparse, including the periodic
					// reparse of unchanged text.
					if (GameInfo.NetworkOpenGame?.GameMode == GameMode.Tournament)
					{
						await TournamentEventsManager.Instance.HandleLaneData(GameInfo, Index);
					}

					// History and league scores are fed only when the raw text actually
					// changed, not on the periodic reparse.
					if (RawGameInfo != raw)
					{
						RawGameInfo = raw;

						// Status was just updated from this GameInfo, so history is recorded only
						// while the lane reports Open.
						if (Status.Status == LaneStatusEnum.Open)
						{
							History.Update(GameInfo, RawGameInfo);
						}

						if (GameInfo.NetworkOpenGame?.GameMode == GameMode.League)
						{
							BlsConnect.Instance.UpdateScores(GameInfo, Index);
						}
					}
				}
			}
			catch (Exception) when (Logger.IsRelease)
			{
			}
		}

		/// <summary>
		/// Open and the other POST commands send their payload without pinging first and return the
		/// helper's success flag.
		/// </summary>
		public async Task<bool> Open(NetworkOpenGame networkOpenGame)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/openLane", networkOpenGame);
		}

		public async Task<bool> StartLeague(NetworkOpenGame networkOpenGame)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/openLeague", networkOpenGame);
		}

		public async Task<bool> Extend(NetworkOpenGame networkOpenGame)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/extendGame", networkOpenGame);
		}

		public async Task<bool> Close()
		{
			NetworkCloseGame data = new NetworkCloseGame();
			// The stored application setting is cast directly to the enum the lane expects.
			data.AfterClosingGameShow = (NetworkAfterClosingGameShow)Properties.Settings.Default.AfterClosingLaneShow;
			// Resets the history frame counter before the request is sent, so the reset happens
			// even if the close fails.
			History.LaneClosed();
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/closeLane", data);
		}

		public async Task<bool> RestoreGame(NetworkGameInfo ngi)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/loadGame", ngi);
		}

		public async Task<bool> AddNewBowler(NetworkAddNewBowlerParams bowlerParams)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/addNewBowler", bowlerParams);
		}


		public async Task<bool> RestartTheGame(NetworkRestartTheGameParams restartParams)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/restartTheGame", restartParams);
		}

		internal void SetVersionInfo(string rawDataAsString)
		{
			Versions = JsonConvert.DeserializeObject<List<VersionInstance>>(rawDataAsString);
		}

		public async Task<LegacySettings?> GetSettings()
		{
			return await MyHttpClientHelper.Get<LegacySettings>(_httpClient, "frontdesk/getLegacySettings");
		}

		public async Task<LegacyPinDetectorSettings?> GetVisionSettings()
		{
			return await MyHttpClientHelper.Get<LegacyPinDetectorSettings>(_httpClient, "frontdesk/getVisionSettings");
		}

		public async Task<bool> SetVisionSettings(LegacyPinDetectorSettings settings)
		{
			return await MyHttpClientHelper.PostAndCheckResult(_httpClient, "frontdesk/setVisionSettings", settings);
		}

		/// <summary>
		/// The ad commands return false without sending a request when the ping fails. The bool is
		/// formatted into the path, so true gives ".../footerAdPic/True".
		/// </summary>
		public async Task<bool> AdEnableFooterPic(bool isEnable)
		{
			if (!Ping())
			{
				return false;
			}

			return await MyHttpClientHelper.GetAndCheckResult(_httpClient, $"frontdesk/ad/footerAdPic/{isEnable}", 2000);
		}

		public async Task<bool> AdEnablePindicationPic(bool isEnable)
		{
			if (!Ping())
			{
				return false;
			}

			return await MyHttpClientHelper.GetAndCheckResult(_httpClient, $"frontdesk/ad/pindicationAdPic/{isEnable}", 2000);
		}

		public async Task<bool> AdEnablePlayingVideos(bool isEnable)
		{
			if (!Ping())
			{
				return false;
			}

			return await MyHttpClientHelper.GetAndCheckResult(_httpClient, $"frontdesk/ad/playingVideo/{isEnable}", 2000);
		}

		public async Task<bool> AdUploadContent(string zipFilePath, string adName)
		{
			if (!Ping())
			{
				return false;
			}

			return await PostZipFile("frontdesk/ad/uploadContent/" + adName, zipFilePath);
		}

		public async Task<bool> AdShowNext(string adName)
		{
			if (!Ping())
			{
				return false;
			}

			return await MyHttpClientHelper.GetAndCheckResult(_httpClient, "frontdesk/ad/showNext/" + adName, 2000);
		}

		public async Task<bool> AdScrollingTime(string adName, string time)
		{
			if (!Ping())
			{
				return false;
			}

			return await MyHttpClientHelper.GetAndCheckResult(_httpClient, "frontdesk/ad/scrollingTime/" + adName + "/" + time, 2000);
		}

		public async Task<bool> Reboot()
		{
			try
			{
				// The blocking SSH call runs on the thread pool, and any exception is reported as
				// false.
				return await Task.Run(() => LaneSshCommands.Reboot(Settings.IP));
			}
			catch
			{
				return false;
			}
		}

		public async Task<bool> Shutdown()
		{
			try
			{
				return await Task.Run(() => LaneSshCommands.Shutdown(Settings.IP));
			}
			catch
			{
				return false;
			}
		}

		public async Task<bool> RestartApp()
		{
			try
			{
				return await Task.Run(() => LaneSshCommands.RestartScoringService(Settings.IP));
			}
			catch
			{
				return false;
			}
		}

		public async Task<bool> UploadFile(string srcFile, string destFile, Action<ulong> uploadCallBack)
		{
			if (!File.Exists(srcFile))
			{
				return false;
			}

			// Unlike Reboot, exceptions from this SSH call reach the caller; a missing local file
			// returns false at once.
			return await Task.Run(() => LaneSshCommands.UploadFile(Settings.IP, srcFile, destFile, uploadCallBack));
		}

		public async Task<bool> UnzipUpdateFileAndRestart(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}

			// Only the bare file name is sent; the local file is checked for existence here but is
			// not transferred.
			return await Task.Run(() => LaneSshCommands.RunUpdateSh(Settings.IP, Path.GetFileName(fileName)));
		}

		/// <summary>
		/// Reads the whole file into memory and posts it as the multipart field "file" under its
		/// own name. Returns false without a request if the file is missing.
		/// </summary>
		private async Task<bool> PostZipFile(string url, string zipFilePath)
		{
			if (!File.Exists(zipFilePath))
			{
				return false;
			}

			using (MultipartFormDataContent content = new MultipartFormDataContent())
			{
				using (var fileContent = new ByteArrayContent(File.ReadAllBytes(zipFilePath)))
				{
					content.Add(fileContent, "file", Path.GetFileName(zipFilePath));
					return await MyHttpClientHelper.PostMultipartFormAndCheckResult(_httpClient, url, content);
				}
			}
		}
	}
}
