namespace FrontDesk.Models
{
    /// <summary>
    /// One name and its value, as a row of a two-column list.
    /// </summary>
    public class NameValueModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
