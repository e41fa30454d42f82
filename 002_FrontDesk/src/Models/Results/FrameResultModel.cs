/*
 * Holds one frame's pins for up to three balls and the marks shown for it. The marks default to
 * "1", "/", a blank and "10".
 */
namespace FrontDesk.Models.Results;
public class FrameResultModel {
    public bool HasB3 { get; set; }
    public string? B1Pins { get; set; }
    public string? B2Pins { get; set; }
    public string? B3Pins { get; set; }
    public string ViewB1 { get; set; } = "1";
    public string ViewB2 { get; set; } = "/";
    public string ViewB3 { get; set; } = " ";
    public string ViewSum { get; set; } = "10";
}
