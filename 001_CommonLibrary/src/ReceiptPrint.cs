/*
 * Holds the exact printer name plus the center's contact details and footer memo for a printed
 * receipt; every property is a plain settable string with no validation.
 */
namespace CommonLibrary
{
    public class ReceiptPrint
    {
        public string ExactPrinterName { get; set; }
        public string CenterName { get; set; }
        public string CenterAddressLane1 { get; set; }
        public string CenterAddressLane2 { get; set; }
        public string CenterPhone { get; set; }
        public string CenterWebsiteAddress { get; set; }
        public string CenterEmailAddress { get; set; }
        public string FooterMemo { get; set; }
    }
}
