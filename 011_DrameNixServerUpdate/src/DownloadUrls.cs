/*
 * Base download location and the version list path built from it.
 */
namespace DrameNix.Server.Update
{
    public static class DownloadUrls
    {
        public static string DownloadUrl = "http://downloads.example/bss/v3";

        /// <summary>
        /// Set once when the type initializes, so later changes to DownloadUrl don't update it.
        /// </summary>
        public static string JsonVersionFilePath = DownloadUrl + "/version.json";
    }
}
