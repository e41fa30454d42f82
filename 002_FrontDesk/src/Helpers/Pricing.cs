using CommonLibrary;
using FrontDesk.Models;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Helpers
{
	public static class Pricing
	{
        /// <summary>
        /// Returns Current price
        /// </summary>
        /// <returns>the current pricing; throws if no pricing rule matches the current time</returns>
        public static List<PricingModel> GetCurrentPrices()
		{
			using (Db dbContext = new Db())
			{
				var today = DateTime.Today;
				return GetPrices(DateTime.Now, dbContext.PriceHours.ToList(), dbContext.LanePrices.ToList(),
					dbContext.CalendarDays.Where(cd => cd.Date == today).ToList(), PublicHolidayHelper.IsTodayPublicHoliday());
			}
		}

		/// <summary>
		/// The prices of the band that holds the moment: one model per calendar rule of that day, or
		/// else one for the day type (holiday from the calendar's holidays, weekend, weekday).
		/// </summary>
		public static List<PricingModel> GetPrices(DateTime moment, List<DbPriceHour> priceHours, List<DbLanePrice> lanePrices,
			List<DbLanePriceCalendarDay> calendarRules, bool isHoliday)
		{
			var models = new List<PricingModel>();
			var band = GetBand(priceHours, moment);
			var pricingRow = band.Row;
			string startTime = band.StartTime;
			string endTime = band.EndTime;

                // With no calendar rule for the day, one model of the day's type with priority 1 is
                // returned, and rows are taken regardless of IsEnable.
                if (calendarRules.Count == 0)
                {
                    var dayType = GetDayType(moment, isHoliday);
                    var prices = lanePrices.Where(lp => lp.DayType == dayType && lp.Row == pricingRow).ToList();
                    // A price type with no row becomes 0 rather than an error.
                    var priceGame = prices.FirstOrDefault(p => p.Per == PricePer.Game);
                    var priceTime = prices.FirstOrDefault(p => p.Per == PricePer.Time);
                    var priceHalfSession = prices.FirstOrDefault(p => p.Per == PricePer.HalfSession);
                    var priceFullSession = prices.FirstOrDefault(p => p.Per == PricePer.FullSession);

                    models.Add(new PricingModel
                    {
						Priority = 1,
                        GamePrice = priceGame?.Price ?? 0,
                        TimePrice = priceTime?.Price ?? 0,
                        HalfSession = priceHalfSession?.Price ?? 0,
                        FullSession = priceFullSession?.Price ?? 0,
                        StartTime = startTime,
                        EndTime = endTime,
                        DayType = dayType
                    });

                    return models;
                }

				// One model per calendar rule for the day, carrying that rule's priority. A rule
				// with no enabled prices still adds an all-zero model.
				foreach (var rule in calendarRules)
				{
                    var prices = lanePrices.Where(lp => lp.Row == pricingRow && lp.IsEnable == true
							&& lp.DayType == rule.DayType).ToList();

                    var priceGame = prices.FirstOrDefault(p => p.Per == PricePer.Game);
                    var priceTime = prices.FirstOrDefault(p => p.Per == PricePer.Time);
                    var priceHalfSession = prices.FirstOrDefault(p => p.Per == PricePer.HalfSession);
                    var priceFullSession = prices.FirstOrDefault(p => p.Per == PricePer.FullSession);

                    models.Add(new PricingModel 
					{
						Priority = rule.Priority,
						GamePrice = priceGame?.Price ?? 0,
						TimePrice = priceTime?.Price ?? 0,
						HalfSession = priceHalfSession?.Price ?? 0,
						FullSession = priceFullSession?.Price ?? 0,
						StartTime = startTime,
						EndTime = endTime,
						DayType = rule.DayType
					});
				}

			return models;
		}

		/// <summary>
		/// Bands hold whole minutes, both ends included; a band that ends before it starts runs past
		/// midnight. A moment in no band takes the last band when it is before that band's end.
		/// </summary>
		public static DbPriceHour GetBand(List<DbPriceHour> priceHours, DateTime moment)
		{
			var now = new TimeSpan(moment.Hour, moment.Minute, 0);
			var band = priceHours.FirstOrDefault(h => ToTime(h.StartTime) <= ToTime(h.EndTime)
				? now >= ToTime(h.StartTime) && now <= ToTime(h.EndTime)
				: now >= ToTime(h.StartTime) || now <= ToTime(h.EndTime));
			var last = priceHours.LastOrDefault();
			if (band == null && last != null && (ToTime(last.EndTime) < ToTime(last.StartTime) || now < ToTime(last.EndTime)))
				band = last;
			return band ?? throw new Exception("No pricing rule for this time");
		}

		/// <summary>
		/// A value not in the "09:30 PM" form throws FormatException.
		/// </summary>
		private static TimeSpan ToTime(string time)
		{
			return DateTime.ParseExact(time, "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
		}

		public static PriceDayType GetDayType(DateTime moment, bool isHoliday)
		{
			if (isHoliday)
				return PriceDayType.Holiday;
			return moment.DayOfWeek == DayOfWeek.Saturday || moment.DayOfWeek == DayOfWeek.Sunday ? PriceDayType.Weekend : PriceDayType.Weekday;
		}

		/// <summary>
		/// By game every bowler pays each game; by time the lane's minutes are paid.
		/// </summary>
		public static decimal GetPrice(PricingModel price, bool isByGame, int value, int players)
		{
			return isByGame ? price.GamePrice * value * players : price.TimePrice * value;
		}
	}
}
