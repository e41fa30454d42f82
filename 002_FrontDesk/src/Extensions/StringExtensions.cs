using System.Text.RegularExpressions;

namespace FrontDesk.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// One @ with a name before it and a dotted domain after it, no spaces: "a@b.com" passes,
        /// "a@b" and "a b@c.com" do not.
        /// </summary>
        public static bool IsValidEmail(this string email)
        {
            return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
