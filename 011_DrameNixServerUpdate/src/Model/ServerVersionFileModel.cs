/*
 * One entry of the version list, filled by JSON deserialization.
 */
namespace DrameNix.Server.Update.Model
{
    public class ServerVersionFileModel
    {
        public string App { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }
    }
}
