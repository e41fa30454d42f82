namespace FrontDesk.Models
{
    /// <summary>
    /// One lane computer in the lane settings list; Number is one-based.
    /// </summary>
    public class LineViewSettings
    {
        public int Number { get; set; }
        public string IP { get; set; }
        public bool IsSelected { get; set; }
        public string Status { get; set; }
        public string CoreVersion { get; set; }
        public string UiVersion { get; set; }
        public string CoreMessage { get; set; }
        public string UiMessage { get; set; }
        public bool IsCoreNeedUpdate { get; set; }
        public bool IsUiNeedUpdate { get; set; }
        public int LaneUpdateProgress { get; set; }
    }
}
