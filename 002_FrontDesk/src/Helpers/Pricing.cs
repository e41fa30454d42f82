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
			var models = new List<PricingModel>();
			// Midnight today, so the equality test only matches calendar rows stored with no time
			// part.
			DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

			string startTime = "";
			string endTime = "";
			using (Db dbContext = new Db())
			{
                var pricingRow = -1;
                var priceHours = dbContext.PriceHours.ToList();
                for (var i = 0; i < priceHours.Count; i++)
				{
                    // Parsing a time alone gives today's date at that time, so it compares
                    // directly with DateTime.Now. A value not in the "09:30 PM" form throws
                    // FormatException.
                    var start = DateTime.ParseExact(priceHours[i].StartTime, "hh:mm tt",
                       System.Globalization.CultureInfo.InvariantCulture);
                    var end = DateTime.ParseExact(priceHours[i].EndTime, "hh:mm tt",
                        System.Globalization.CultureInfo.InvariantCulture);

                    // A band whose start hour is after 12 and end hour before 12 crosses midnight,
                    // so its end moves to tomorrow; 10:00 PM to 02:00 AM ends tomorrow at 02:00.
                    if (start.Hour > 12 && end.Hour < 12)
                    {
                        end = end.AddDays(1);
                    }

                    // Both bounds are exclusive. The last band also matches whenever now is before
                    // its end, whatever its start. The first match wins, so the order of
                    // PriceHours rows decides ties.
                    if ((DateTime.Now > start && DateTime.Now < end)
						|| (i == priceHours.Count - 1 && DateTime.Now < end))
					{
						pricingRow = priceHours[i].Row;
						startTime = priceHours[i].StartTime;
						endTime = priceHours[i].EndTime;
						break;
					}
				}

				if (pricingRow == -1)
				{
					throw new Exception("No pricing rule for this time");
				}

                var calendarRules = dbContext.CalendarDays.Where(cd => cd.Date == date).ToList();

                // With no calendar rule for today, one SunToSun model with priority 1 is returned,
                // and rows are taken regardless of IsEnable.
                if (calendarRules.Count == 0)
                {
                    var prices = dbContext.LanePrices.Where(lp => lp.DayType == PriceDayType.Weekday && lp.Row == pricingRow).ToList();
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
                        DayType = PriceDayType.Weekday
                    });

                    return models;
                }

				// One model per calendar rule for today, carrying that rule's priority. A rule
				// with no enabled prices still adds an all-zero model.
				foreach (var rule in calendarRules)
				{
                    var prices = dbContext.LanePrices.Where(lp => lp.Row == pricingRow && lp.IsEnable == true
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
			}

			return models;
		}
	}
}
