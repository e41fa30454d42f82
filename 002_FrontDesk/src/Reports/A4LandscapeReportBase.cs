/*
 * Builds an A4 landscape report shell that derived reports fill in. InitializeComponent lays out
 * fixed header and footer bands. SetHeader writes the title, period and centre details from
 * operator settings, and AddColumns adds a bordered column header with matching data-bound detail
 * cells. Both helpers use controls the constructor creates, so they must run after it.
 */
using System.ComponentModel;
using System.Drawing;
using CommonLibrary;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace FrontDesk.Reports
{
    public class A4LandscapeReportBase : XtraReport
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLine xrLine1;
        private PageFooterBand PageFooter;
        private XRLine xrLine2;
        public XRLabel lblReportName;
        public XRLabel lblCenterName;
        public XRLabel lblReportDate;
        public DetailBand Detail;
        private XRLabel xrLabel1;
        private XRLabel lbl;
        public XRLabel lblAddress;
        public XRLabel lblPhoneNumber;
        private XRLabel xrLabel21;
        private XRPageInfo xrPageInfo1;
        private XRLabel lblCopyRight;

        public A4LandscapeReportBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the report name and period in the header and the centre's receipt details, when
        /// saved, in the header and footer.
        /// </summary>
        protected void SetHeader(string reportName, string reportDate)
        {
            this.lblReportName.Text = reportName;
            this.lblReportDate.Text = reportDate;
            // When no receipt settings are saved, the centre, address and phone labels keep their
            // designer text: "Center Name" for the centre, and blank address and phone.
            ReceiptPrint printData = OperatorSettingsManager.Instance.Settings.ReceiptPrint;
            if (printData != null)
            {
                this.lblCenterName.Text = printData.CenterName;
                this.lblAddress.Text = printData.CenterAddressLane1;
                this.lblPhoneNumber.Text = printData.CenterPhone;
            }
        }

        /// <summary>
        /// Adds a page header with one caption per column and fills the detail band with one cell
        /// per column, bound to the row field of the same column, laid side by side from the left.
        /// </summary>
        protected void AddColumns(params (string Caption, string Field, float Width)[] columns)
        {
            PageHeaderBand header = new PageHeaderBand() { HeightF = 25F, Name = "PageHeader" };
            // x is the running left edge of the next column. Widths 100 and 150, for example, put
            // the columns at 0 and 100.
            float x = 0F;
            foreach (var (caption, field, width) in columns)
            {
                // Positions and sizes are cut to int, so a width of 80.5 draws 80 wide while x
                // still moves on by 80.5.
                header.Controls.Add(MyTools.GetLabelWithBorders(caption, (int)x, 0, (int)width, 25));
                XRLabel cell = MyTools.GetLabelWithBorders("", (int)x, 0, (int)width, 20);
                cell.Font = new DXFont("Arial", 9F);
                // Before printing, the cell's Text is set from the current row's field, named in
                // brackets.
                cell.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", "[" + field + "]"));
                this.Detail.Controls.Add(cell);
                x += width;
            }
            // Shrinks the designer's 231.67 detail height to the 20-high cells, so each data row
            // takes 20 units.
            this.Detail.HeightF = 20F;
            this.Bands.Add(header);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page is 1169 by 827 with 50 margins on each side. That leaves 1069 units across,
        /// which holds the 1000-wide lines and centre label.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.Detail = new DetailBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLine1 = new XRLine();
            this.PageFooter = new PageFooterBand();
            this.xrLine2 = new XRLine();
            this.lblReportName = new XRLabel();
            this.lblCenterName = new XRLabel();
            this.lblReportDate = new XRLabel();
            this.xrLabel1 = new XRLabel();
            this.lbl = new XRLabel();
            this.lblAddress = new XRLabel();
            this.lblPhoneNumber = new XRLabel();
            this.xrLabel21 = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.lblCopyRight = new XRLabel();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 50F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 50F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.HeightF = 231.6667F;
            this.Detail.Name = "Detail";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] {
                this.lblReportName,
                this.lblCenterName,
                this.lblReportDate,
                this.xrLine1});
            this.ReportHeader.HeightF = 52.08334F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLine1
            // 
            this.xrLine1.LineWidth = 2F;
            this.xrLine1.LocationFloat = new PointFloat(6.357829E-05F, 50F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(1000F, 2.083336F);
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
                this.xrLabel1,
                this.lbl,
                this.lblAddress,
                this.lblPhoneNumber,
                this.xrLabel21,
                this.xrPageInfo1,
                this.lblCopyRight,
                this.xrLine2});
            this.PageFooter.HeightF = 67.16667F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrLine2
            // 
            this.xrLine2.LineWidth = 2F;
            this.xrLine2.LocationFloat = new PointFloat(0F, 2.083333F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(1000F, 2.083336F);
            // 
            // lblReportName
            // 
            this.lblReportName.BorderDashStyle = BorderDashStyle.Double;
            this.lblReportName.Borders = BorderSide.All;
            this.lblReportName.BorderWidth = 2F;
            this.lblReportName.Font = new DXFont("Arial", 10F);
            this.lblReportName.LocationFloat = new PointFloat(397.988F, 30F);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblReportName.SizeF = new SizeF(202.8578F, 20F);
            this.lblReportName.StylePriority.UseBorderDashStyle = false;
            this.lblReportName.StylePriority.UseBorders = false;
            this.lblReportName.StylePriority.UseBorderWidth = false;
            this.lblReportName.StylePriority.UseFont = false;
            this.lblReportName.StylePriority.UseTextAlignment = false;
            this.lblReportName.Text = "Report Name";
            this.lblReportName.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // lblCenterName
            // 
            this.lblCenterName.Font = new DXFont("Arial", 10F, DXFontStyle.Bold);
            this.lblCenterName.LocationFloat = new PointFloat(0F, 0F);
            this.lblCenterName.Name = "lblCenterName";
            this.lblCenterName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCenterName.SizeF = new SizeF(1000F, 30F);
            this.lblCenterName.StylePriority.UseFont = false;
            this.lblCenterName.StylePriority.UseTextAlignment = false;
            this.lblCenterName.Text = "Center Name";
            this.lblCenterName.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // lblReportDate
            // 
            this.lblReportDate.Font = new DXFont("Arial", 10F);
            this.lblReportDate.LocationFloat = new PointFloat(763.6251F, 30F);
            this.lblReportDate.Name = "lblReportDate";
            this.lblReportDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblReportDate.SizeF = new SizeF(236.375F, 20F);
            this.lblReportDate.StylePriority.UseFont = false;
            this.lblReportDate.StylePriority.UseTextAlignment = false;
            this.lblReportDate.Text = "Report Date";
            this.lblReportDate.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel1
            // 
            this.xrLabel1.LocationFloat = new PointFloat(6.357829E-05F, 25.08336F);
            this.xrLabel1.Multiline = true;
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(58.33333F, 20F);
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "Phone:";
            this.xrLabel1.TextAlignment = TextAlignment.MiddleRight;
            // 
            // lbl
            // 
            this.lbl.LocationFloat = new PointFloat(0F, 5.083364F);
            this.lbl.Multiline = true;
            this.lbl.Name = "lbl";
            this.lbl.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbl.SizeF = new SizeF(58.33333F, 20F);
            this.lbl.StylePriority.UseTextAlignment = false;
            this.lbl.Text = "Address:";
            this.lbl.TextAlignment = TextAlignment.MiddleRight;
            // 
            // lblAddress
            // 
            this.lblAddress.LocationFloat = new PointFloat(58.33333F, 5.083364F);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAddress.SizeF = new SizeF(718.6667F, 20F);
            this.lblAddress.StylePriority.UseTextAlignment = false;
            this.lblAddress.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.LocationFloat = new PointFloat(58.33333F, 25.08336F);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPhoneNumber.SizeF = new SizeF(239.4999F, 20F);
            this.lblPhoneNumber.StylePriority.UseTextAlignment = false;
            this.lblPhoneNumber.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel21
            // 
            this.xrLabel21.LocationFloat = new PointFloat(462.7083F, 25.08336F);
            this.xrLabel21.Multiline = true;
            this.xrLabel21.Name = "xrLabel21";
            this.xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel21.SizeF = new SizeF(41.66669F, 23F);
            this.xrLabel21.StylePriority.UseTextAlignment = false;
            this.xrLabel21.Text = "Page:";
            this.xrLabel21.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.LocationFloat = new PointFloat(504.3751F, 25.08336F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(41.66668F, 23F);
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.Font = new DXFont("Arial", 9F);
            this.lblCopyRight.ForeColor = Color.Blue;
            this.lblCopyRight.LocationFloat = new PointFloat(802.7083F, 21.41668F);
            this.lblCopyRight.Multiline = true;
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCopyRight.SizeF = new SizeF(197.2917F, 23.66667F);
            this.lblCopyRight.StylePriority.UseFont = false;
            this.lblCopyRight.StylePriority.UseForeColor = false;
            this.lblCopyRight.StylePriority.UseTextAlignment = false;
            this.lblCopyRight.Text = "By Vendor - vendor.example";
            this.lblCopyRight.TextAlignment = TextAlignment.MiddleRight;
            this.lblCopyRight.TextTrimming = DXStringTrimming.Word;
            // 
            // A4LandscapeReportBase
            // 
            this.Bands.AddRange(new Band[] {
                this.TopMargin,
                this.BottomMargin,
                this.Detail,
                this.ReportHeader,
                this.PageFooter});
            this.Font = new DXFont("Arial", 9.75F);
            this.Landscape = true;
            this.Margins = new DXMargins(50F, 50F, 50F, 50F);
            this.PageHeight = 827;
            this.PageWidth = 1169;
            this.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            this.Version = "23.2";
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
