// Tests of the lane price lookup (Helpers/Pricing), on data the test builds.
using FrontDesk.Helpers;
using FrontDesk.Models;
using MyDatabase;
using Xunit;

/// <summary>
/// Each assertion reads the band and day type back from the returned prices, since a game price of
/// 10 × day type + band names both at once: 22 is Holiday (2) in band 2.
/// </summary>
public class PricingTests
{
    // The seed's bands; the last runs past midnight.
    private static readonly List<DbPriceHour> Hours =
    [
        new() { Row = 0, StartTime = "07:00 AM", EndTime = "11:00 AM" },
        new() { Row = 1, StartTime = "11:01 AM", EndTime = "02:00 PM" },
        new() { Row = 2, StartTime = "02:01 PM", EndTime = "06:00 PM" },
        new() { Row = 3, StartTime = "06:01 PM", EndTime = "01:00 AM" },
    ];

    // A game costs 10 x day type + band, a minute a tenth of that; Special's game price is switched off.
    private static readonly List<DbLanePrice> Prices = Enum.GetValues(typeof(PriceDayType)).Cast<PriceDayType>()
        .SelectMany(d => Enumerable.Range(0, 4).SelectMany(r => new[]
        {
            new DbLanePrice { DayType = d, Row = r, Per = PricePer.Game, Price = 10 * (int)d + r, IsEnable = d != PriceDayType.Special },
            new DbLanePrice { DayType = d, Row = r, Per = PricePer.Time, Price = (10 * (int)d + r) / 10m, IsEnable = true },
        })).ToList();

    // 2026-12-11 is a Friday.
    private static PricingModel At(string moment, bool isHoliday = false, List<DbLanePriceCalendarDay> rules = null) =>
        Pricing.GetPrices(DateTime.Parse("2026-12-" + moment), Hours, Prices, rules ?? [], isHoliday).Single();

    [Fact]
    public void A_moment_takes_its_band_by_the_minute_also_past_midnight()
    {
        // At 11:00:45 the seconds are dropped, so the moment still falls in band 0, which ends at
        // 11:00 AM.
        Assert.Equal(0, At("11 11:00:45").GamePrice);
        Assert.Equal(1, At("11 11:01").GamePrice);
        Assert.Equal(3, At("11 23:30").GamePrice);
        // 03:00 lies after band 3's 01:00 AM end and before band 0 opens, and the test still
        // expects band 3.
        Assert.Equal(3, At("11 03:00").GamePrice);
        // A band past midnight that is not the last one.
        var night = new List<DbPriceHour> { new() { Row = 5, StartTime = "10:00 PM", EndTime = "02:00 AM" }, new() { Row = 6, StartTime = "02:01 AM", EndTime = "06:00 AM" } };
        // 00:30 falls inside 10:00 PM to 02:00 AM, so a band that wraps past midnight matches even
        // when it is not the last one.
        Assert.Equal(5, Pricing.GetBand(night, new DateTime(2026, 12, 11, 0, 30, 0)).Row);
        // Noon is in neither night band, and GetBand must then throw exactly Exception, as
        // Assert.Throws does not accept subclasses.
        Assert.Throws<Exception>(() => Pricing.GetBand(night, new DateTime(2026, 12, 11, 12, 0, 0)));
    }

    [Fact]
    public void The_day_type_is_holiday_then_weekend_then_weekday()
    {
        var friday = At("11 15:00");
        // Band 2 on a weekday gives 0 × 10 + 2 = 2 and a time price of 0.2, and with no calendar
        // rule the priority is 1.
        Assert.Equal((PriceDayType.Weekday, 2m, 0.2m, 1), (friday.DayType, friday.GamePrice, friday.TimePrice, friday.Priority));
        Assert.Equal((PriceDayType.Weekend, 12m), (At("12 15:00").DayType, At("12 15:00").GamePrice));
        Assert.Equal(PriceDayType.Weekend, At("13 15:00").DayType);
        // With isHoliday set, a Monday gives 22, so Holiday outranks the day of the week.
        Assert.Equal((PriceDayType.Holiday, 22m), (At("14 15:00", true).DayType, At("14 15:00", true).GamePrice));
    }

    [Fact]
    public void A_special_day_takes_its_calendar_rule_and_only_enabled_prices()
    {
        var special = At("14 15:00", true, [new DbLanePriceCalendarDay { DayType = PriceDayType.Special, Priority = 5 }]);
        // Special is 3: its time price is (30 + 2) / 10 = 3.2, its disabled game price reads as 0,
        // and the priority comes from the rule.
        Assert.Equal((PriceDayType.Special, 5, 0m, 3.2m), (special.DayType, special.Priority, special.GamePrice, special.TimePrice));
    }
}
