using System;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace FrontDesk.Reports
{
    /// <summary>
    /// The A4 landscape frame on A5 paper: each header and footer control is cut to the narrower
    /// page and moved in from the right edge where it would stick out.
    /// </summary>
    public class A5LandscapeReportBase : A4LandscapeReportBase
    {
        private const float PrintableWidth = 777F;

        public A5LandscapeReportBase()
        {
            this.Margins = new DXMargins(25F, 25F, 25F, 25F);
            this.PageHeight = 583;
            this.PageWidth = 827;
            this.PaperKind = DXPaperKind.A5;
            foreach (Band band in this.Bands)
            {
                foreach (XRControl control in band.Controls)
                {
                    float width = Math.Min(control.SizeF.Width, PrintableWidth);
                    control.SizeF = new SizeF(width, control.SizeF.Height);
                    control.LocationFloat = new PointFloat(Math.Min(control.LocationFloat.X, PrintableWidth - width), control.LocationFloat.Y);
                }
            }
        }
    }
}
