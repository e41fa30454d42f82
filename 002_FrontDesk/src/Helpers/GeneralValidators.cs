/*
 * Checks text for characters other than the digits 0 to 9.
 */
using System.Text.RegularExpressions;

namespace FrontDesk.Helpers
{
    public static class GeneralValidators
    {
        private static readonly Regex _regex = new Regex("[^0-9]");

        /// <summary>
        /// Returns true when any character is not 0 to 9. Empty text gives false.
        /// </summary>
        public static bool IsAnyCheracter(string str)
        {
            return _regex.IsMatch(str);
        }
    }
}
