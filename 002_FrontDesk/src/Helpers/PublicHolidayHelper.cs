namespace FrontDesk.Helpers;
public static class PublicHolidayHelper
{
    /// <summary>
    /// Null means nothing has been cached yet. Otherwise it holds the last second of the day the
    /// cached answer belongs to.
    /// </summary>
    private static DateTime? validUntil = null;
    private static bool _isTodayPublicHoliday;

    /// <summary>
    /// Sprawdza, czy dzisiaj jest święto.
    /// Sprawdza bazę danych i cache'uje wynik do końca dnia.
    /// </summary>
    /// <returns>true, jeśli dziś jest święto; w przeciwnym razie false.</returns>
    public static bool IsTodayPublicHoliday()
    {
        // Jeżeli cache jest zainicjowany i nie minął okres ważności, zwróć cache
        if (validUntil != null && validUntil >= DateTime.Now)
            return _isTodayPublicHoliday;

        // Cache wygasł lub nie jest zainicjowany — zapytaj bazę danych
        validUntil = DateTime.Today.AddDays(1).AddSeconds(-1);

        // The expiry is set before the query. If the query throws, the cache counts as valid until
        // midnight while still holding the previous answer.
        using (var db = new MyDatabase.Db())
        {
            // Only an exact match on the Date column counts, so stored dates must carry no time
            // part.
            _isTodayPublicHoliday = db.Holidays.Any(x => x.Date == DateTime.Today);
        }
        return _isTodayPublicHoliday;
    }
}
