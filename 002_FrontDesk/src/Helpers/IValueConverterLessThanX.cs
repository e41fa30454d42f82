/*
 * One-way binding converter that reports whether an integer value is strictly below CompareTo.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FrontDesk.Helpers
{
    public class IValueConverterLessThanX : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With CompareTo set to 5, a value of 4 gives true and 5 gives false; a value that is
            // not an int throws.
            return ((int)value) < this.CompareTo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        public int CompareTo { get; set; }
    }
}
