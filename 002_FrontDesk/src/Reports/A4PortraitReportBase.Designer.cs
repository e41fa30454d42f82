#pragma warning disable 1591

namespace FrontDesk.Reports
{
    partial class A4PortraitReportBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            lblCenterName = new DevExpress.XtraReports.UI.XRLabel();
            lblReportName = new DevExpress.XtraReports.UI.XRLabel();
            lblReportDate = new DevExpress.XtraReports.UI.XRLabel();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            lbl = new DevExpress.XtraReports.UI.XRLabel();
            lblAddress = new DevExpress.XtraReports.UI.XRLabel();
            lblPhoneNumber = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            lblCopyRight = new DevExpress.XtraReports.UI.XRLabel();

            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            // ==================================
            // TopMargin
            // ==================================
            TopMargin.HeightF = 50F;
            TopMargin.Name = "TopMargin";

            // ==================================
            // BottomMargin
            // ==================================
            BottomMargin.HeightF = 50F;
            BottomMargin.Name = "BottomMargin";

            // ==================================
            // Detail
            // ==================================
            Detail.HeightF = 112.5F;
            Detail.Name = "Detail";

            // ==================================
            // ReportHeader
            // ==================================
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {lblCenterName, lblReportName, lblReportDate, xrLine1});
            ReportHeader.HeightF = 56.66667F;
            ReportHeader.Name = "ReportHeader";

            // ==================================
            // lblCenterName
            // ==================================
            lblCenterName.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            lblCenterName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            lblCenterName.Name = "lblCenterName";
            lblCenterName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblCenterName.SizeF = new System.Drawing.SizeF(789.0833F, 30F);
            lblCenterName.StylePriority.UseFont = false;
            lblCenterName.StylePriority.UseTextAlignment = false;
            lblCenterName.Text = "Center Name";
            lblCenterName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            // ==================================
            // lblReportName
            // ==================================
            lblReportName.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Double;
            lblReportName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            lblReportName.BorderWidth = 2F;
            lblReportName.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            lblReportName.LocationFloat = new DevExpress.Utils.PointFloat(295.4879F, 30F);
            lblReportName.Name = "lblReportName";
            lblReportName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblReportName.SizeF = new System.Drawing.SizeF(202.8578F, 20F);
            lblReportName.StylePriority.UseBorderDashStyle = false;
            lblReportName.StylePriority.UseBorders = false;
            lblReportName.StylePriority.UseBorderWidth = false;
            lblReportName.StylePriority.UseFont = false;
            lblReportName.StylePriority.UseTextAlignment = false;
            lblReportName.Text = "Report Name";
            lblReportName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            // ==================================
            // lblReportDate
            // ==================================
            lblReportDate.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            lblReportDate.LocationFloat = new DevExpress.Utils.PointFloat(552.7083F, 30F);
            lblReportDate.Name = "lblReportDate";
            lblReportDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblReportDate.SizeF = new System.Drawing.SizeF(236.375F, 20F);
            lblReportDate.StylePriority.UseFont = false;
            lblReportDate.StylePriority.UseTextAlignment = false;
            lblReportDate.Text = "Report Date";
            lblReportDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            // ==================================
            // xrLine1
            // ==================================
            xrLine1.LineWidth = 2;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(790F, 2.083332F);

            // ==================================
            // PageFooter
            // ==================================
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {xrLine2, lbl, lblAddress, lblPhoneNumber, xrLabel1, xrLabel21, xrPageInfo1, lblCopyRight});
            PageFooter.HeightF = 55.00003F;
            PageFooter.Name = "PageFooter";

            // ==================================
            // xrLine2
            // ==================================
            xrLine2.LineWidth = 2;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(789.0833F, 2.083333F);

            // ==================================
            // lbl
            // ==================================
            lbl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 11.33333F);
            lbl.Multiline = true;
            lbl.Name = "lbl";
            lbl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lbl.SizeF = new System.Drawing.SizeF(58.33333F, 20F);
            lbl.StylePriority.UseTextAlignment = false;
            lbl.Text = "Address:";
            lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // ==================================
            // lblAddress
            // ==================================
            lblAddress.LocationFloat = new DevExpress.Utils.PointFloat(58.33333F, 11.33331F);
            lblAddress.Name = "lblAddress";
            lblAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblAddress.SizeF = new System.Drawing.SizeF(731.6667F, 20F);
            lblAddress.StylePriority.UseTextAlignment = false;
            lblAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // ==================================
            // lblPhoneNumber
            // ==================================
            lblPhoneNumber.LocationFloat = new DevExpress.Utils.PointFloat(58.33333F, 31.33335F);
            lblPhoneNumber.Name = "lblPhoneNumber";
            lblPhoneNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblPhoneNumber.SizeF = new System.Drawing.SizeF(239.4999F, 20F);
            lblPhoneNumber.StylePriority.UseTextAlignment = false;
            lblPhoneNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // ==================================
            // xrLabel1
            // ==================================
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 31.33335F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(58.33333F, 20F);
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Phone:";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // ==================================
            // xrLabel21
            // ==================================
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(351.0417F, 31.33335F);
            xrLabel21.Multiline = true;
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new System.Drawing.SizeF(41.66669F, 23F);
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "Page:";
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // ==================================
            // xrPageInfo1
            // ==================================
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(392.7084F, 31.33335F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(41.66668F, 23F);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // ==================================
            // lblCopyRight
            // ==================================
            lblCopyRight.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblCopyRight.ForeColor = System.Drawing.Color.Blue;
            lblCopyRight.LocationFloat = new DevExpress.Utils.PointFloat(591.7916F, 31.33336F);
            lblCopyRight.Multiline = true;
            lblCopyRight.Name = "lblCopyRight";
            lblCopyRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblCopyRight.SizeF = new System.Drawing.SizeF(197.2917F, 23.66667F);
            lblCopyRight.StylePriority.UseFont = false;
            lblCopyRight.StylePriority.UseForeColor = false;
            lblCopyRight.StylePriority.UseTextAlignment = false;
            lblCopyRight.Text = "By Vendor - VENDOR.EXAMPLE";
            lblCopyRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            lblCopyRight.TextTrimming = DevExpress.Drawing.DXStringTrimming.Word;

            // ==================================
            // A4PortraitReportBase
            // ==================================
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, ReportHeader, PageFooter });
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.Margins = new DevExpress.Drawing.DXMargins(30F, 30F, 50F, 50F);
            this.Version = "23.2";

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion 

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        public DevExpress.XtraReports.UI.XRLabel lblCenterName;
        public DevExpress.XtraReports.UI.XRLabel lblReportName;
        public DevExpress.XtraReports.UI.XRLabel lblReportDate;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        public DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel lbl;
        public DevExpress.XtraReports.UI.XRLabel lblAddress;
        public DevExpress.XtraReports.UI.XRLabel lblPhoneNumber;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel lblCopyRight;
    }
}

#pragma warning restore 1591
