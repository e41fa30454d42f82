/*
 * Turns live game reports from lanes into a league score file on disk. LoadMainFiles reads the
 * league files from the data folder, and a league is chosen by name. CreateBasicScoreFile builds
 * an in-memory score file from that league, with one lane entry per lane and game and empty frames
 * for each bowler. UpdateScores matches each reported player to a bowler in that file by team,
 * writes frames, totals and next-ball position for the game being played, blanks earlier games
 * that never got scores, and saves the file under the league's file name. The selected league and
 * score file are kept between calls, and UpdateScores runs one call at a time under a lock.
 */
using CommonLibrary;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.Bowling.ScoringFrontDesk.Share.Models;
using MELBEREN.Inter.CDE;
using MELBEREN.Inter.CDE.Models;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System;

namespace FrontDesk.Services
{
    public class BlsConnect
    {
        private static BlsConnect _instance = null;
        /// <summary>
        /// Default folder for league and score files; LoadMainFiles overwrites it when given a
        /// folder, and SaveScore falls back to it.
        /// </summary>
        public static string DataFolderPath = "C:\\CDEDATA";

        private BlsConnect() { }
        public static BlsConnect Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BlsConnect();
                }
                return _instance;
            }
        }

        private List<MainAndScoreFileModel> _mainFileList = null;
        private MainAndScoreFileModel _scoreFile = null;
        private MainAndScoreFileModel _selectedLeague = null;
        private object updateScoresLockFile = new object();

        public bool LoadMainFiles(string dataFolder = "")
        {
            if (!String.IsNullOrEmpty(dataFolder))
            {
                DataFolderPath = dataFolder;
            }
            // Reloads the whole list on each call, replacing any earlier one; the currently
            // selected league object is kept as it is.
            _mainFileList = MainFile.LoadFiles(DataFolderPath);
            return true;
        }
        public bool SaveScore(MainAndScoreFileModel scoreModel, string dataFolder = "")
        {
            var folder = dataFolder;
            if (String.IsNullOrEmpty(dataFolder))
            {
                folder = DataFolderPath;
            }
            // The file path is the folder joined with the event's file name; a dataFolder passed
            // here is used once and does not change DataFolderPath.
            return MainFile.SaveScoreFile(Path.Combine(folder, scoreModel.EventInfo.File_Name),scoreModel);
        }

        public List<string> LeagueNames
        {
            get
            {
                // Returns null, not an empty list, when nothing is loaded; entries with no
                // EventInfo are skipped.
                if (_mainFileList == null || _mainFileList.Count == 0) return null;

                return _mainFileList.Where(f => f.EventInfo is not null)
                                  .Select(f => f.EventInfo.League_name)
                                  .ToList();
            }
        }

        public string SelectLeague
        {
            get
            {
                if (_selectedLeague is null) return string.Empty;
                return _selectedLeague.EventInfo.League_name;
            }
            set
            {
                // Picks the first file whose league name equals the value; with no match the
                // selection becomes null and the getter returns an empty string.
                _selectedLeague = _mainFileList.FirstOrDefault(f => f.EventInfo.League_name == value);
            }
        }
        public MainAndScoreFileModel CurrentLeague
        {
            get
            {
                return _selectedLeague;
            }
        }
        public bool UpdateScores(NetworkGameInfo ngi, int LaneNumber)
        {
            lock (updateScoresLockFile)
            {
                
                // Only when no league is selected does the reported league name pick one, after
                // the files are reloaded. Once set, the selection stays for later calls whatever
                // league they report.
                if (_selectedLeague is null)
                {
                    // A game with no league name, or with a name not found in the reloaded files,
                    // returns false without writing anything.
                    if (ngi.NetworkOpenGame.LeagueOptions is null || ngi.NetworkOpenGame.LeagueOptions.Name == String.Empty)
                        return false;

                    LoadMainFiles();

                    if (!_mainFileList.Any(f => f.EventInfo.League_name == ngi.NetworkOpenGame.LeagueOptions.Name))
                        return false;

                    SelectLeague = ngi.NetworkOpenGame.LeagueOptions.Name;
                }
                // The score file belongs to the league selected.
                if (_scoreFile is null || _scoreFile.EventInfo.File_Name != _selectedLeague.EventInfo.File_Name)
                    _scoreFile = CreateBasicScoreFile(_selectedLeague);

                // Checked after the score file is prepared, so a report without teams still leaves
                // _scoreFile built but not saved.
                if (ngi.NetworkOpenGame.Teams is null || ngi.NetworkOpenGame.Teams.Count == 0) 
                    return false;

                bool isScoreFileUpdated = false;
                foreach (var cgps in ngi.CurrentGamePlayers)
                {
                    NetworkInitialPlayer initialPlayer = null;
                    // Look up the player's own team
                    var team = ngi.NetworkOpenGame.Teams.FirstOrDefault(t => t.TeamNumber == cgps.TeamNumber);
                    // Each current player is found in its team's roster by IndexInTeamRoster;
                    // players whose team is missing or whose index is past the end of the roster
                    // are skipped.
                    if (team is null || team.Players.Count == 0 || cgps.IndexInTeamRoster >= team.Players.Count) continue;

                    initialPlayer = team.Players[cgps.IndexInTeamRoster];

                    // Every lane entry of the player's team is visited, and CreateBasicScoreFile
                    // makes one entry per game, so a team playing 3 games gets 3 visits. The
                    // bowler is looked up or added in each entry, and the GameNumber check below
                    // decides which entry gets scores.
                    for (var i = 0;i< _scoreFile.LaneAndBowlers.Count; i++)
                    {
                        if (_scoreFile.LaneAndBowlers[i].LaneInfo.Team_number == cgps.TeamNumber)
                        {
                            var li = _scoreFile.LaneAndBowlers[i].LaneInfo;
                            Bowler_Info b = null;
                            // Added players are matched by their scoring app id, others by league
                            // secretary id; SingleOrDefault throws if two bowlers in one lane
                            // entry share the id.
                            if ((initialPlayer.Flags & NetworkInitialPlayerFlags.Added) == NetworkInitialPlayerFlags.Added)
                            {
                                b = _scoreFile.LaneAndBowlers[i].Bowlers.
                                  SingleOrDefault(b => b.TmpScoringAppId == initialPlayer.TempScoringAppId);
                            }
                            else
                            {
                                b = _scoreFile.LaneAndBowlers[i].Bowlers.SingleOrDefault(b => b.Prog_ID == initialPlayer.LeagueSecrataryId);
                            }

                            if (b is null)
                            {
                                // Create a new bowler
                                b = new Bowler_Info
                                {
                                    Record_ID = BowlerInfoRecordId.Bowler,
                                    ActualTeamNum = 0,
                                    Prog_ID = initialPlayer.LeagueSecrataryId,
                                    Initial = ' ',
                                    Initials = "   ",
                                    Score_Type = ScoreType.ByPinfall,
                                    First_name = initialPlayer.FirstName,
                                    Last_name = initialPlayer.LastName,
                                    Sex = Sex.Unknown,
                                    Packed_frame = Util.InitializeArray<Pack_Frame>(10),
                                    Pre_Bowled = Util.InitializeArray<PrebowlScoreModel>(6),
                                    TmpScoringAppId = initialPlayer.TempScoringAppId,
                                    Game = _scoreFile.LaneAndBowlers[i].LaneInfo.Game
                                };

                                _scoreFile.LaneAndBowlers[i].Bowlers.Add(b);
                            }
                            else
                            {
                                // An existing bowler's first name takes the whole reported name
                                // when the trimmed values differ.
                                if (b.First_name.Trim() != cgps.Name.Trim())
                                    b.First_name = cgps.Name;
                            }

                            b.Blr_Status = BlrStatus.Unknown;
                            // Scores are written only into the entry whose game equals the
                            // reported game.
                            if (cgps.GameNumber == li.Game)
                            {
                                b.scratch_ttl = cgps.ScratchTotal;
                                if (cgps.Status == (int)PlayerStatus.Finished)
                                {
                                    // A finished player gets the fixed pair 99 and 9 instead of
                                    // the reported next frame and ball; the skipped-game branch
                                    // below writes the same pair.
                                    b.Next_Frame = 99;
                                    b.Next_Ball = 9;
                                }
                                else
                                {
                                    b.Next_Frame = cgps.NextFrame;
                                    b.Next_Ball = (byte)cgps.NextBall;
                                }

                                // Each deserialized frame goes to the same index in Packed_frame,
                                // replacing the frame object there; a ViewSum that is not a
                                // number, such as an empty one, scores 0.
                                SerializedFrameModel sf = FrameSerializer.DeserializeFrames(cgps.SerializedPoints);
                                for (int f = 0; f < sf.Frames.Count; f++)
                                {
                                    ShareFrameModel shf = sf.Frames[f];
                                    b.Packed_frame[f] = new Pack_Frame();
                                    b.Packed_frame[f].BallModels = PointToCdeBallModel(shf);
                                    int frameScore;
                                    if (!int.TryParse(shf.ViewSum, out frameScore)) frameScore = 0;
                                    b.Packed_frame[f].Score = frameScore;
                                }
                                // A game whose scores were written keeps them when a later game is reported.
                                _scoreFile.LaneAndBowlers[i].IsScoreSet = true;
                            }
                            else
                            {
                                // An earlier game, for example game 1 when game 2 is reported, is
                                // filled with 10 frames of the same three 0x80 ball values and
                                // zero scores, unless a report for that game already set its
                                // scores.
                                if (li.Game < cgps.GameNumber && !_scoreFile.LaneAndBowlers[i].IsScoreSet)
                                {
                                    b.Next_Ball = 9;
                                    b.Next_Frame = 99;
                                    // Create an empty Ball Model;
                                    for (int f = 0; f < 10; f++)
                                    {
                                        b.Packed_frame[f] = new Pack_Frame();
                                        BallModel[] bModels = new BallModel[] { 
                                            new BallModel(0x80,0x80), 
                                            new BallModel(0x80,0x80), 
                                            new BallModel(0x80,0x80) };
                                        b.Packed_frame[f].Score = 0;
                                        b.Packed_frame[f].SetScore(bModels);
                                    }
                                }
                            }
                        }
                    }
                    // Set for any player that passed the roster check, even if no lane entry
                    // matched its team, so the file is saved.
                    isScoreFileUpdated = true;
                }
                if (isScoreFileUpdated) SaveScore(_scoreFile);
            }
            // Also true when nothing was saved; false comes only from the league and team checks
            // above.
            return true;
        }

        public static BallModel[] PointToCdeBallModel(ShareFrameModel frame)
        {
            // Unthrown balls keep the default BallModel values, and a P value of -1 marks a ball
            // as not thrown. Thrown balls are never marked split here.
            var balls = new BallModel[] { new BallModel(), new BallModel(), new BallModel() };
            if (frame.P1 != -1)
            {
                balls[0].IsThrown = true;
                balls[0].IsSplit = false;
                balls[0].IsEdited = frame.IsB1Edited;
                balls[0].IsFoul = frame.IsB1Foul;
                balls[0].StrPins = frame.B1Pins;
            }
            if (frame.P2 != -1)
            {
                balls[1].IsThrown = true;
                balls[1].IsSplit = false;
                balls[1].IsEdited = frame.IsB2Edited;
                balls[1].IsFoul = frame.IsB2Foul;
                balls[1].StrPins = frame.B2Pins;
            }
            if (frame.P3 != -1)
            {
                balls[2].IsThrown = true;
                balls[2].IsSplit = false;
                balls[2].IsEdited = frame.IsB3Edited;
                balls[2].IsFoul = frame.IsB3Foul;
                balls[2].StrPins = frame.B3Pins;
            }
            return balls;
        }

        public static MainAndScoreFileModel CreateBasicScoreFile(MainAndScoreFileModel selectedLeague)
        {
            var scoreFile = new MainAndScoreFileModel();
            // EventInfo is rebuilt from the league's string form, while EventRules and the lane
            // data are copied through JSON, so edits to the score file do not reach the league
            // model.
            scoreFile.EventInfo = new EventInfo(selectedLeague.EventInfo.ToString());
            scoreFile.EventInfo.Record_ID = EventInfoRecordId.EventInfo;
            var eventRulesJson = JsonConvert.SerializeObject(selectedLeague.EventRules);
            scoreFile.EventRules = JsonConvert.DeserializeObject<Event_Rules>(eventRulesJson);
            scoreFile.EventRules.Record_ID = EventRulesRecordId.EventRules;
            scoreFile.EXEInfo = new EXE_Info
            {
                Record_ID = selectedLeague.EXEInfo.Record_ID,
                FileDrivePathName = selectedLeague.EXEInfo.FileDrivePathName
            };
            scoreFile.ExportRevision = new ExportRevision
            {
                Record_ID = selectedLeague.ExportRevision.Record_ID,
                Revision = selectedLeague.ExportRevision.Revision
            };
            scoreFile.ApplicationInfo = new Application_info
            {
                Record_ID = selectedLeague.ApplicationInfo.Record_ID,
                Info = selectedLeague.ApplicationInfo.Info
            };

            // For each lane entry of the league, Num_Games copies are added with Game numbered
            // from 1: two lanes and 3 games give 6 entries, lane one's games 1 to 3 followed by
            // lane two's.
            foreach (var pair in selectedLeague.LaneAndBowlers)
            {
                for (int i = 0; i < selectedLeague.EventInfo.Num_Games; i++)
                {
                    var lab = new LaneAndBowlersInfo();
                    lab.LaneInfo = CloneObjectUsingJson(pair.LaneInfo);
                    lab.LaneInfo.Record_ID = LaneInfoRecordId.LaneInfo;
                    lab.LaneInfo.Game = i + 1;
                    foreach (var bowler in pair.Bowlers)
                    {
                        var bowlerCopy = CloneObjectUsingJson(bowler);
                        bowlerCopy.Record_ID = BowlerInfoRecordId.Bowler;
                        bowlerCopy.Game = i + 1;
                        // ReCreate Frames
                        bowlerCopy.Packed_frame = new Pack_Frame[10];

                        for (int j = 0; j < 10; j++)
                        {
                            bowlerCopy.Packed_frame[j] = new Pack_Frame();
                        }

                        lab.Bowlers.Add(bowlerCopy);
                    }
                    scoreFile.LaneAndBowlers.Add(lab);
                }
            }
            return scoreFile;
        }

        private static T CloneObjectUsingJson<T>(T objectToBeCopied)
        {
            // Deep copy through Newtonsoft, so only the members it serializes survive the round
            // trip.
            var copyJson = JsonConvert.SerializeObject(objectToBeCopied);
            return JsonConvert.DeserializeObject<T>(copyJson);
        }

    }
}
