/*
 * Locations of the scoring UI folder and its executable, fixed under the application base
 * directory.
 */
using System;

namespace FrontDesk.Helpers
{
    public static class FixPaths
    {
        public static readonly string ScoringUiDir = $"{AppDomain.CurrentDomain.BaseDirectory}/SUI";
        public static readonly string ScoringUiExe = $"{ScoringUiDir}/ui.exe";
    }
}
