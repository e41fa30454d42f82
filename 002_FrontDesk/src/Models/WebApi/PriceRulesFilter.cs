namespace FrontDesk.Models.WebApi
{
    /// <summary>
    /// Request body of the web API's price rule filter.
    /// </summary>
    public class PriceRulesFilter
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int? ProductType { get; set; }
    }
}
