/*
 * Plain data holder carrying a file name, error text, speed and percentage, all as strings.
 */
namespace FrontDesk.Helpers
{
    /// <summary>
    /// 파일 다운로드 이벤트
    /// </summary>
    public class DownloadEventArgs
    {
        public string FileName { get; set; }

        public string ErrorMsg { get; set; }

        public string Speed { get; set; }
        public string Percentage { get; set; }
    }
}
