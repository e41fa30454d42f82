using System;

namespace FrontDesk.Models
{
    /// <summary>
    /// The MCU of a control box, told by the major firmware version: 2 is F105, 3 is F103.
    /// </summary>
    public enum ControlBoxMcuModel
    {
        F105,
        F103,
    }

    /// <summary>
    /// One relay box in the control box list; Number is the odd lane number of its lane pair.
    /// </summary>
    public class ControlBoxViewSettings
    {
        public int Number { get; set; }
        public string IP { get; set; }
        public string Status { get; set; }
        public string AppVersion { get; set; }
        public Version CurrentAppVersion { get; set; }
        public ControlBoxMcuModel McuModel { get; set; }
        public string Message { get; set; }
        public bool IsNeedUpdate { get; set; }
        public int ComparedVersionStatus { get; set; }
        public int LaneUpdateProgMax { get; set; }
        public int LaneUpdateProgress { get; set; }
    }
}
