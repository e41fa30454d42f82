// Stand-in for the league-secretary data library, which is not in the project: it reads the league main
// files of a data folder and writes score files, both as JSON of the models below (the callers' members
// only). A main file is "<name>.main"; its score file is "<name>.score" beside it.
using MELBEREN.Inter.CDE.Models;
using Newtonsoft.Json;
using System.IO;

namespace MELBEREN.Inter.CDE
{
    public enum EventInfoRecordId { EventInfo = 1 }
    public enum EventRulesRecordId { EventRules = 2 }
    public enum LaneInfoRecordId { LaneInfo = 3 }
    public enum BowlerInfoRecordId { Bowler = 4 }
    public enum ScoreType { ByPinfall }
    public enum Sex { Unknown }
    public enum BlrStatus { Unknown }

    public static class MainFile
    {
        public static List<MainAndScoreFileModel> LoadFiles(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return new List<MainAndScoreFileModel>();
            }
            return Directory.GetFiles(folder, "*.main")
                .Select(f => JsonConvert.DeserializeObject<MainAndScoreFileModel>(File.ReadAllText(f)))
                .ToList();
        }

        public static bool SaveScoreFile(string path, MainAndScoreFileModel model)
        {
            File.WriteAllText(Path.ChangeExtension(path, ".score"), JsonConvert.SerializeObject(model));
            return true;
        }
    }
}

