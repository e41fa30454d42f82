/*
 * Downloads the JSON version list and turns it into entries, which can be filtered by app name,
 * and builds download locations for files. A failed status, an empty body or any exception gives
 * null instead of an error.
 */
using DrameNix.Server.Update.Model;

namespace DrameNix.Server.Update
{
    public class UpdateServer
    {
        public static async Task<List<ServerVersionFileModel>?> GetLastVersions()
        {
            using var client = new HttpClient();
            try
            {
                var response = await client.GetAsync(DownloadUrls.JsonVersionFilePath);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                var responseJson = await response.Content.ReadAsStringAsync();
                if (string.IsNullOrEmpty(responseJson))
                {
                    return null;
                }
                // Deserialization can still return null, for example when the body is the JSON
                // literal null.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ServerVersionFileModel>>(responseJson);
            }
            catch (Exception)
            {

            }
            return null;
        }

        public static async Task<List<ServerVersionFileModel>?> GetLastVersions(string appName)
        {
            var lastVersions = await GetLastVersions();
            if (lastVersions == null)
            {
                return null;
            }

            // Case-insensitive substring match, so appName "serv" keeps an entry whose App is
            // "MyServer".
            return lastVersions.Where(sv => sv.App.ToLower().Contains(appName.ToLower())).ToList();
        }

        public static string GetDownloadUrl(string fileName)
        {
            // Adds one slash between the base and fileName, which is used as given.
            return DownloadUrls.DownloadUrl + "/" + fileName;
        }
    }
}
