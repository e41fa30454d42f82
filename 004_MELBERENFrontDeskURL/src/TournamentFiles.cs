/*
 * Gives the Tournaments folder under the user's Documents, recomputed on each read and, unlike the
 * ad paths, without a trailing backslash.
 */
using System;

namespace MELBEREN.FrontDesk.URL;

public class TournamentFiles
{
    public static string TournamentDir => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FrontDesk\\Tournaments";
}
