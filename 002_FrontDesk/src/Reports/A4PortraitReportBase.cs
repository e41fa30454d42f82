/*
 * Base report whose constructor builds the shared header, detail and page-footer bands.
 */
using DevExpress.XtraReports.UI;

namespace FrontDesk.Reports
{
    public partial class A4PortraitReportBase : XtraReport
    {
        public A4PortraitReportBase()
        {
            InitializeComponent();
        }
    }
}
