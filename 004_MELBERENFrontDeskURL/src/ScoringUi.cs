/*
 * Gives the SUI folder and the ui.exe path under the application base directory, both fixed once
 * at type initialization.
 */
using System;

namespace MELBEREN.FrontDesk.URL
{
    public static class ScoringUi
    {
        public static readonly string ScoringUiDir = $"{AppDomain.CurrentDomain.BaseDirectory}/SUI";
        public static readonly string ScoringUiExe = $"{ScoringUiDir}/ui.exe";
    }
}
