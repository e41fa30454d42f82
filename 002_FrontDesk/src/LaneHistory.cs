using FrontDesk.Models;
using Newtonsoft.Json;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FrontDesk
{
	/// <summary>
	/// Per-lane game history kept as one JSON file per game id in ./History/&lt;lane number&gt;,
	/// keeping at most about ten files.
	/// </summary>
	public class LaneHistory
	{
		public List<GameHistory> History { get; private set; } = new List<GameHistory>();
		public GameHistory CurrentGame { get; private set; }
		public int LaneNumber { get; set; }
		int _lastPlayedFrames = 0;

		public LaneHistory(int laneNumber)
		{
			// The constructor takes the zero-based index; LaneNumber is one-based and names the
			// folder.
			LaneNumber = laneNumber + 1;
			DeleteOldGames();
			LoadFromFile();
		}

		private void DeleteOldGames()
		{
			string path = $"./History/{LaneNumber}";
			if (!Directory.Exists(path))
				return;

			List<string> files = new List<string>();

			files.AddRange(Directory.GetFiles(path, "*.game"));
			// Sorting is by game id as a number, so "oldest" means lowest id; with 13 files the
			// first 3 are deleted.
			files.Sort(ByGameId);
			if (files.Count > 10)
			{
				int countToLeave = files.Count - 10;
				for (int i = 0; i < countToLeave; i++)
				{
					File.Delete(files[i]);
				}
			}
		}

		/// <summary>
		/// Orders game files (named &lt;game id&gt;.game) by game id as a number, so game 9 comes before game 16.
		/// </summary>
		private static int ByGameId(string a, string b)
		{
			return int.Parse(Path.GetFileNameWithoutExtension(a)).CompareTo(int.Parse(Path.GetFileNameWithoutExtension(b)));
		}

		public void LaneClosed()
		{
			_lastPlayedFrames = 0; //lane closed so restart this value
		}

		public void Update(NetworkGameInfo ngi,string rawNetworkGameInfo)
		{
			// Saves only when the played frame count changes, so identical polls do not rewrite
			// the file.
			if (ngi.TotalPlayedFrames == _lastPlayedFrames)
			{
				return;
			}

			_lastPlayedFrames = ngi.TotalPlayedFrames;

			if (CurrentGame==null || CurrentGame.GameInfo.NetworkOpenGame.GameId != ngi.NetworkOpenGame.GameId)
			{
				CurrentGame = new GameHistory();
			}
			CurrentGame.GameInfo = ngi;
			CurrentGame.DateOfGame = DateTime.Now;
			CurrentGame.RawGameInfo = rawNetworkGameInfo;

			// A new game id starts a new GameHistory object, so earlier entries keep their games.
			if (History.Any(h => h.GameInfo.NetworkOpenGame.GameId == CurrentGame.GameInfo.NetworkOpenGame.GameId) == false)
			{
				History.Add(CurrentGame);
			}

			SaveToFile();
		}

		public void LoadFromFile()
		{
			History = new List<GameHistory>();
			string path = $"./History/{LaneNumber}";
			if (!Directory.Exists(path))
				return;

			List<string> files = new List<string>();

			files.AddRange(Directory.GetFiles(path, "*.game"));
			files.Sort(ByGameId);

			foreach (string file in files)
			{
				try
				{
					GameHistory gh = JsonConvert.DeserializeObject<GameHistory>(File.ReadAllText(file));
					// Games with no frames played are skipped on load.
					if (gh.GameInfo.TotalPlayedFrames == 0)
						continue;
					History.Add(gh);
				}
				catch { }
			}
		}

		/// <summary>
		/// Prefers the game tracked in this session, otherwise the last loaded file in game id order;
		/// null when there is none.
		/// </summary>
		public GameHistory LastGame 
		{ 
			get 
			{
				if (CurrentGame!=null)
					return CurrentGame;

				if (History.Count > 0)
					return History[History.Count - 1];

				return null;
			} 
		}

		private void SaveToFile()
		{
			string path = "./History";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"./History/{LaneNumber}";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			string raw = JsonConvert.SerializeObject(this.CurrentGame, Formatting.Indented);
			File.WriteAllText($"{path}/{CurrentGame.GameInfo.NetworkOpenGame.GameId}.game", raw);
		}

	}
}
