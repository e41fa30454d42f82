/*
 * Holds one calendar day's background brush, with a day-type value and a stored id.
 */
using System.Windows.Media;
using System.Windows.Controls;

namespace MyControl
{
    public class CalendarCellColor
    {
        public int Day { get; set; }
        public SolidColorBrush Color { get; set; }
		public int DayType { get; set; }
		public int DbId { get; set; }
	}
}
