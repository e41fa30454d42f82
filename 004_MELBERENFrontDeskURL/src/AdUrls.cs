/*
 * Builds absolute folder paths under the current user's Documents folder for scoring-screen
 * background and ad images. Each property is recomputed on every read and ends with a backslash,
 * so a file name can be appended directly.
 */
using System;

namespace MELBEREN.FrontDesk.URL;

public static class AdUrls
{
    public static string BackgroundImgPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Scoring\\Background\\Images\\";
    /// <summary>
    /// This is a different folder from BackgroundImgPath: it sits under SingleBackground\Image, not
    /// Background\Images.
    /// </summary>
    public static string CurrentBackgroundImgPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Scoring\\SingleBackground\\Image\\";
    public static string PindicationAdImgPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Scoring\\Ad\\Pindication\\Images\\";
    public static string CloseLaneSlideshowImgPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Scoring\\Ad\\CloseLaneSlideshow\\Images\\";
    public static string FooterAdImgPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Scoring\\Ad\\Footer\\Images\\";
}
