/*
 * Defines a landscape A5 scoresheet that prints one bound row per player: the player's id and
 * name, two ball cells for each of frames 1–9, three for frame 10, a running sum under each frame,
 * then handicap and total score. Each detail row is a grid of small one-row tables. The top half,
 * at y 0, holds the ball marks and the bottom half, at y 25, holds the frame sums. The page header
 * carries the center name from operator settings. The footer shows the creation date, the game
 * mode and the page number.
 */
using System;
using CommonLibrary;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace FrontDesk.Reports
{
    public partial class ScoresReport : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel lblCreateDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRTable xrTable21;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        /// <summary>
        /// Only frame 10 gets three ball cells (ViewP1 to ViewP3), squeezed into the same 60-wide
        /// column as the two-cell frames. Frame n sits at x = 100 + 60·(n−1), so frame 10 starts at
        /// 640.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable25;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTable xrTable26;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        /// <summary>
        /// Total score sits at x 700 under the 81-wide xrShape1 box, so the row ends at 781. That
        /// equals the page width 827 minus the margins 25 and 21, so widening it pushes the row
        /// past the printable area.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable27;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTable xrTable28;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow28;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTable xrTable29;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTable xrTable30;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTable xrTable31;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTable xrTable32;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTable xrTable33;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTable xrTable34;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTable xrTable35;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTable xrTable36;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTable xrTable37;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTable xrTable38;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTable xrTable39;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTable xrTable40;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        private DevExpress.XtraReports.UI.XRTable xrTable41;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell58;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        private DevExpress.XtraReports.UI.XRTable xrTable42;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell60;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell61;
        private DevExpress.XtraReports.UI.XRTable xrTable43;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow43;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell62;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell63;
        private DevExpress.XtraReports.UI.XRTable xrTable44;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell64;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell65;
        private DevExpress.XtraReports.UI.XRTable xrTable45;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell66;
        private DevExpress.XtraReports.UI.XRTable xrTable46;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell67;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell68;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRShape xrShape1;
        /// <summary>
        /// Bound in InitializeComponent to become visible when (CurrentRowIndex + 1) % 4 == 0. Row
        /// indexes 3, 7, 11 and so on therefore end a page, which keeps four players per sheet.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageBreak xrPageBreak1;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        /// <summary>
        /// Header label for the center name; the constructor sets its text, or collapses it to zero
        /// height when there are no receipt settings.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lblClubName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel lblGameMode;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        /// <summary>
        /// Player name column, placed right after the 30.4-wide id column. Together they span x 0
        /// to 100, which is where frame 1 begins.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        
        
        /// <summary>
        /// Builds the layout first and then fills the values that are not data-bound: game mode,
        /// creation time and center name.
        /// </summary>
        public ScoresReport()
        {
            // Must run before anything else, because the labels used below are only created inside
            // InitializeComponent.
            InitializeComponent();

            // Settings are read once, at construction, so later changes to the operator settings
            // do not reach a report that has already been created.
            ReceiptPrint setting = OperatorSettingsManager.Instance.Settings.ReceiptPrint;

            lblGameMode.Text = "10 Frames Game";

            // Stamped when the report is constructed, not when it prints, using local time in the
            // current culture's default format.
            lblCreateDate.Text = DateTime.Now.ToString();

       
            // With no receipt settings, the header label's height is set to 0 rather than left
            // showing its designer text.
            if (setting == null)
            {
                lblClubName.Height = 0;
            }
            else
            {
                // An empty or null center name leaves the label with the text given in
                // InitializeComponent.
                if (!string.IsNullOrEmpty(setting.CenterName))
                {
                    lblClubName.Text = setting.CenterName;
                }
            }
        }

        #region Designer generated code
        
        /// <summary>
        /// Creates every band and control and binds cells to data fields by expression at
        /// BeforePrint, such as [Frame3.ViewSum] or [PlayerId]. It then sets the A5 landscape page.
        /// The BeginInit/EndInit pairs around the tables and the report defer layout until all
        /// properties are assigned.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable21 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow21 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell35 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable25 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow25 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable26 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow26 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable27 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow27 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable28 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow28 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable29 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow29 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable30 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow30 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell43 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable31 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow31 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell44 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable32 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow32 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell45 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable33 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow33 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell46 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable34 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow34 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable35 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow35 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable36 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow36 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable37 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow37 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable38 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow38 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell53 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable39 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow39 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable40 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow40 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell56 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell57 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable41 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow41 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell58 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell59 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable42 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow42 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell60 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell61 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable43 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow43 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell62 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell63 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable44 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow44 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell64 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell65 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable45 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow45 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell66 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable46 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow46 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell67 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell68 = new DevExpress.XtraReports.UI.XRTableCell();
            xrShape1 = new DevExpress.XtraReports.UI.XRShape();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            lblGameMode = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            lblCreateDate = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            lblClubName = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 15F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 0.8334351F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Borders = DevExpress.XtraPrinting.BorderSide.All;
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1, xrPageBreak1, xrLabel4, xrTable21, xrTable25, xrTable26, xrTable27, xrTable28, xrTable29, xrTable30, xrTable31, xrTable32, xrTable33, xrTable34, xrTable35, xrTable36, xrTable37, xrTable38, xrTable39, xrTable40, xrTable41, xrTable42, xrTable43, xrTable44, xrTable45, xrTable46, xrShape1 });
            Detail.HeightF = 82.00152F;
            Detail.Name = "Detail";
            Detail.StylePriority.UseBorders = false;
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(30.37744F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            xrTable1.SizeF = new System.Drawing.SizeF(69.62256F, 50F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PlayerName]") });
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "xrTableCell1";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell1.Weight = 1D;
            // 
            // xrPageBreak1
            // 
            xrPageBreak1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "([DataSource.CurrentRowIndex] + 1) % 4 == 0 And ([DataSource.CurrentRowIndex] !=0)") });
            xrPageBreak1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 72.96438F);
            xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrLabel4
            // 
            xrLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel4.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(701.2733F, 1.52777F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(30.38196F, 8.611106F);
            xrLabel4.StylePriority.UseBorders = false;
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.Text = "HDCP";
            // 
            // xrTable21
            // 
            xrTable21.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable21.Name = "xrTable21";
            xrTable21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable21.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow21 });
            xrTable21.SizeF = new System.Drawing.SizeF(30.37745F, 50F);
            // 
            // xrTableRow21
            // 
            xrTableRow21.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell35 });
            xrTableRow21.Name = "xrTableRow21";
            xrTableRow21.Weight = 1D;
            // 
            // xrTableCell35
            // 
            xrTableCell35.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PlayerId]") });
            xrTableCell35.Multiline = true;
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.Text = "xrTableCell1";
            xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell35.Weight = 1D;
            // 
            // xrTable25
            // 
            xrTable25.LocationFloat = new DevExpress.Utils.PointFloat(640F, 0F);
            xrTable25.Name = "xrTable25";
            xrTable25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable25.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow25 });
            xrTable25.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow25
            // 
            xrTableRow25.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell36, xrTableCell37, xrTableCell38 });
            xrTableRow25.Name = "xrTableRow25";
            xrTableRow25.Weight = 1D;
            // 
            // xrTableCell36
            // 
            xrTableCell36.CanGrow = false;
            xrTableCell36.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame10.ViewP1]") });
            xrTableCell36.Multiline = true;
            xrTableCell36.Name = "xrTableCell36";
            xrTableCell36.StylePriority.UseTextAlignment = false;
            xrTableCell36.Text = "xrTableCell29";
            xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell36.Weight = 0.5571794152404758D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.CanGrow = false;
            xrTableCell37.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame10.ViewP2]") });
            xrTableCell37.Multiline = true;
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.Text = "xrTableCell30";
            xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell37.Weight = 0.5571794152404757D;
            // 
            // xrTableCell38
            // 
            xrTableCell38.CanGrow = false;
            xrTableCell38.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame10.ViewP3]") });
            xrTableCell38.Multiline = true;
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.Text = "xrTableCell31";
            xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell38.Weight = 0.5571794152404759D;
            // 
            // xrTable26
            // 
            xrTable26.LocationFloat = new DevExpress.Utils.PointFloat(701.2733F, 8.437503F);
            xrTable26.Name = "xrTable26";
            xrTable26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable26.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow26 });
            xrTable26.SizeF = new System.Drawing.SizeF(78.5116F, 14.99999F);
            // 
            // xrTableRow26
            // 
            xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell39 });
            xrTableRow26.Name = "xrTableRow26";
            xrTableRow26.Weight = 1D;
            // 
            // xrTableCell39
            // 
            xrTableCell39.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell39.CanGrow = false;
            xrTableCell39.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Handicap]") });
            xrTableCell39.Multiline = true;
            xrTableCell39.Name = "xrTableCell39";
            xrTableCell39.StylePriority.UseBorders = false;
            xrTableCell39.StylePriority.UseTextAlignment = false;
            xrTableCell39.Text = "xrTableCell4";
            xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell39.Weight = 1D;
            // 
            // xrTable27
            // 
            xrTable27.LocationFloat = new DevExpress.Utils.PointFloat(700F, 24.99999F);
            xrTable27.Name = "xrTable27";
            xrTable27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable27.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow27 });
            xrTable27.SizeF = new System.Drawing.SizeF(81F, 25F);
            // 
            // xrTableRow27
            // 
            xrTableRow27.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell40 });
            xrTableRow27.Name = "xrTableRow27";
            xrTableRow27.Weight = 1D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.CanGrow = false;
            xrTableCell40.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TotalScore]") });
            xrTableCell40.Multiline = true;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "xrTableCell4";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell40.Weight = 1D;
            // 
            // xrTable28
            // 
            xrTable28.LocationFloat = new DevExpress.Utils.PointFloat(640F, 25F);
            xrTable28.Name = "xrTable28";
            xrTable28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable28.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow28 });
            xrTable28.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow28
            // 
            xrTableRow28.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell41 });
            xrTableRow28.Name = "xrTableRow28";
            xrTableRow28.Weight = 1D;
            // 
            // xrTableCell41
            // 
            xrTableCell41.CanGrow = false;
            xrTableCell41.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame10.ViewSum]") });
            xrTableCell41.Multiline = true;
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrTableCell41.Text = "xrTableCell4";
            xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell41.Weight = 1.2D;
            // 
            // xrTable29
            // 
            xrTable29.LocationFloat = new DevExpress.Utils.PointFloat(580F, 25F);
            xrTable29.Name = "xrTable29";
            xrTable29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable29.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow29 });
            xrTable29.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow29
            // 
            xrTableRow29.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell42 });
            xrTableRow29.Name = "xrTableRow29";
            xrTableRow29.Weight = 1D;
            // 
            // xrTableCell42
            // 
            xrTableCell42.CanGrow = false;
            xrTableCell42.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame9.ViewSum]") });
            xrTableCell42.Multiline = true;
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.StylePriority.UseTextAlignment = false;
            xrTableCell42.Text = "xrTableCell4";
            xrTableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell42.Weight = 1.2D;
            // 
            // xrTable30
            // 
            xrTable30.LocationFloat = new DevExpress.Utils.PointFloat(520F, 25F);
            xrTable30.Name = "xrTable30";
            xrTable30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable30.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow30 });
            xrTable30.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow30
            // 
            xrTableRow30.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell43 });
            xrTableRow30.Name = "xrTableRow30";
            xrTableRow30.Weight = 1D;
            // 
            // xrTableCell43
            // 
            xrTableCell43.CanGrow = false;
            xrTableCell43.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame8.ViewSum]") });
            xrTableCell43.Multiline = true;
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.Text = "xrTableCell4";
            xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell43.Weight = 1.2D;
            // 
            // xrTable31
            // 
            xrTable31.LocationFloat = new DevExpress.Utils.PointFloat(460F, 25F);
            xrTable31.Name = "xrTable31";
            xrTable31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable31.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow31 });
            xrTable31.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow31
            // 
            xrTableRow31.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell44 });
            xrTableRow31.Name = "xrTableRow31";
            xrTableRow31.Weight = 1D;
            // 
            // xrTableCell44
            // 
            xrTableCell44.CanGrow = false;
            xrTableCell44.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame7.ViewSum]") });
            xrTableCell44.Multiline = true;
            xrTableCell44.Name = "xrTableCell44";
            xrTableCell44.StylePriority.UseTextAlignment = false;
            xrTableCell44.Text = "xrTableCell4";
            xrTableCell44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell44.Weight = 1.2D;
            // 
            // xrTable32
            // 
            xrTable32.LocationFloat = new DevExpress.Utils.PointFloat(400F, 25F);
            xrTable32.Name = "xrTable32";
            xrTable32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable32.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow32 });
            xrTable32.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow32
            // 
            xrTableRow32.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell45 });
            xrTableRow32.Name = "xrTableRow32";
            xrTableRow32.Weight = 1D;
            // 
            // xrTableCell45
            // 
            xrTableCell45.CanGrow = false;
            xrTableCell45.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame6.ViewSum]") });
            xrTableCell45.Multiline = true;
            xrTableCell45.Name = "xrTableCell45";
            xrTableCell45.StylePriority.UseTextAlignment = false;
            xrTableCell45.Text = "xrTableCell4";
            xrTableCell45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell45.Weight = 1.2D;
            // 
            // xrTable33
            // 
            xrTable33.LocationFloat = new DevExpress.Utils.PointFloat(340F, 25F);
            xrTable33.Name = "xrTable33";
            xrTable33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable33.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow33 });
            xrTable33.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow33
            // 
            xrTableRow33.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell46 });
            xrTableRow33.Name = "xrTableRow33";
            xrTableRow33.Weight = 1D;
            // 
            // xrTableCell46
            // 
            xrTableCell46.CanGrow = false;
            xrTableCell46.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame5.ViewSum]") });
            xrTableCell46.Multiline = true;
            xrTableCell46.Name = "xrTableCell46";
            xrTableCell46.StylePriority.UseTextAlignment = false;
            xrTableCell46.Text = "xrTableCell4";
            xrTableCell46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell46.Weight = 1.2D;
            // 
            // xrTable34
            // 
            xrTable34.LocationFloat = new DevExpress.Utils.PointFloat(280F, 25F);
            xrTable34.Name = "xrTable34";
            xrTable34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable34.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow34 });
            xrTable34.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow34
            // 
            xrTableRow34.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell47 });
            xrTableRow34.Name = "xrTableRow34";
            xrTableRow34.Weight = 1D;
            // 
            // xrTableCell47
            // 
            xrTableCell47.CanGrow = false;
            xrTableCell47.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame4.ViewSum]") });
            xrTableCell47.Multiline = true;
            xrTableCell47.Name = "xrTableCell47";
            xrTableCell47.StylePriority.UseTextAlignment = false;
            xrTableCell47.Text = "xrTableCell4";
            xrTableCell47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell47.Weight = 1.2D;
            // 
            // xrTable35
            // 
            xrTable35.LocationFloat = new DevExpress.Utils.PointFloat(220F, 25F);
            xrTable35.Name = "xrTable35";
            xrTable35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable35.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow35 });
            xrTable35.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow35
            // 
            xrTableRow35.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell48 });
            xrTableRow35.Name = "xrTableRow35";
            xrTableRow35.Weight = 1D;
            // 
            // xrTableCell48
            // 
            xrTableCell48.CanGrow = false;
            xrTableCell48.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame3.ViewSum]") });
            xrTableCell48.Multiline = true;
            xrTableCell48.Name = "xrTableCell48";
            xrTableCell48.StylePriority.UseTextAlignment = false;
            xrTableCell48.Text = "xrTableCell4";
            xrTableCell48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell48.Weight = 1.2D;
            // 
            // xrTable36
            // 
            xrTable36.LocationFloat = new DevExpress.Utils.PointFloat(160F, 25F);
            xrTable36.Name = "xrTable36";
            xrTable36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable36.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow36 });
            xrTable36.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow36
            // 
            xrTableRow36.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell49 });
            xrTableRow36.Name = "xrTableRow36";
            xrTableRow36.Weight = 1D;
            // 
            // xrTableCell49
            // 
            xrTableCell49.CanGrow = false;
            xrTableCell49.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame2.ViewSum]") });
            xrTableCell49.Multiline = true;
            xrTableCell49.Name = "xrTableCell49";
            xrTableCell49.StylePriority.UseTextAlignment = false;
            xrTableCell49.Text = "xrTableCell4";
            xrTableCell49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell49.Weight = 1.2D;
            // 
            // xrTable37
            // 
            xrTable37.LocationFloat = new DevExpress.Utils.PointFloat(580F, 0F);
            xrTable37.Name = "xrTable37";
            xrTable37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable37.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow37 });
            xrTable37.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow37
            // 
            xrTableRow37.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell50, xrTableCell51 });
            xrTableRow37.Name = "xrTableRow37";
            xrTableRow37.Weight = 1D;
            // 
            // xrTableCell50
            // 
            xrTableCell50.CanGrow = false;
            xrTableCell50.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame9.ViewP1]") });
            xrTableCell50.Multiline = true;
            xrTableCell50.Name = "xrTableCell50";
            xrTableCell50.StylePriority.UseTextAlignment = false;
            xrTableCell50.Text = "xrTableCell2";
            xrTableCell50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell50.Weight = 0.2523554561233262D;
            // 
            // xrTableCell51
            // 
            xrTableCell51.CanGrow = false;
            xrTableCell51.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame9.ViewP2]") });
            xrTableCell51.Multiline = true;
            xrTableCell51.Name = "xrTableCell51";
            xrTableCell51.StylePriority.UseTextAlignment = false;
            xrTableCell51.Text = "xrTableCell3";
            xrTableCell51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell51.Weight = 0.25235546994455726D;
            // 
            // xrTable38
            // 
            xrTable38.LocationFloat = new DevExpress.Utils.PointFloat(520F, 0F);
            xrTable38.Name = "xrTable38";
            xrTable38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable38.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow38 });
            xrTable38.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow38
            // 
            xrTableRow38.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell52, xrTableCell53 });
            xrTableRow38.Name = "xrTableRow38";
            xrTableRow38.Weight = 1D;
            // 
            // xrTableCell52
            // 
            xrTableCell52.CanGrow = false;
            xrTableCell52.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame8.ViewP1]") });
            xrTableCell52.Multiline = true;
            xrTableCell52.Name = "xrTableCell52";
            xrTableCell52.StylePriority.UseTextAlignment = false;
            xrTableCell52.Text = "xrTableCell2";
            xrTableCell52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell52.Weight = 0.2523554561233262D;
            // 
            // xrTableCell53
            // 
            xrTableCell53.CanGrow = false;
            xrTableCell53.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame8.ViewP2]") });
            xrTableCell53.Multiline = true;
            xrTableCell53.Name = "xrTableCell53";
            xrTableCell53.StylePriority.UseTextAlignment = false;
            xrTableCell53.Text = "xrTableCell3";
            xrTableCell53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell53.Weight = 0.25235546994455726D;
            // 
            // xrTable39
            // 
            xrTable39.LocationFloat = new DevExpress.Utils.PointFloat(460F, 0F);
            xrTable39.Name = "xrTable39";
            xrTable39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable39.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow39 });
            xrTable39.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow39
            // 
            xrTableRow39.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell54, xrTableCell55 });
            xrTableRow39.Name = "xrTableRow39";
            xrTableRow39.Weight = 1D;
            // 
            // xrTableCell54
            // 
            xrTableCell54.CanGrow = false;
            xrTableCell54.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame7.ViewP1]") });
            xrTableCell54.Multiline = true;
            xrTableCell54.Name = "xrTableCell54";
            xrTableCell54.StylePriority.UseTextAlignment = false;
            xrTableCell54.Text = "xrTableCell2";
            xrTableCell54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell54.Weight = 0.2523554561233262D;
            // 
            // xrTableCell55
            // 
            xrTableCell55.CanGrow = false;
            xrTableCell55.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame7.ViewP2]") });
            xrTableCell55.Multiline = true;
            xrTableCell55.Name = "xrTableCell55";
            xrTableCell55.StylePriority.UseTextAlignment = false;
            xrTableCell55.Text = "xrTableCell3";
            xrTableCell55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell55.Weight = 0.25235546994455726D;
            // 
            // xrTable40
            // 
            xrTable40.LocationFloat = new DevExpress.Utils.PointFloat(400F, 0F);
            xrTable40.Name = "xrTable40";
            xrTable40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable40.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow40 });
            xrTable40.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow40
            // 
            xrTableRow40.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell56, xrTableCell57 });
            xrTableRow40.Name = "xrTableRow40";
            xrTableRow40.Weight = 1D;
            // 
            // xrTableCell56
            // 
            xrTableCell56.CanGrow = false;
            xrTableCell56.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame6.ViewP1]") });
            xrTableCell56.Multiline = true;
            xrTableCell56.Name = "xrTableCell56";
            xrTableCell56.StylePriority.UseTextAlignment = false;
            xrTableCell56.Text = "xrTableCell2";
            xrTableCell56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell56.Weight = 0.2523554561233262D;
            // 
            // xrTableCell57
            // 
            xrTableCell57.CanGrow = false;
            xrTableCell57.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame6.ViewP2]") });
            xrTableCell57.Multiline = true;
            xrTableCell57.Name = "xrTableCell57";
            xrTableCell57.StylePriority.UseTextAlignment = false;
            xrTableCell57.Text = "xrTableCell3";
            xrTableCell57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell57.Weight = 0.25235546994455726D;
            // 
            // xrTable41
            // 
            xrTable41.LocationFloat = new DevExpress.Utils.PointFloat(340F, 0F);
            xrTable41.Name = "xrTable41";
            xrTable41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable41.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow41 });
            xrTable41.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow41
            // 
            xrTableRow41.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell58, xrTableCell59 });
            xrTableRow41.Name = "xrTableRow41";
            xrTableRow41.Weight = 1D;
            // 
            // xrTableCell58
            // 
            xrTableCell58.CanGrow = false;
            xrTableCell58.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame5.ViewP1]") });
            xrTableCell58.Multiline = true;
            xrTableCell58.Name = "xrTableCell58";
            xrTableCell58.StylePriority.UseTextAlignment = false;
            xrTableCell58.Text = "xrTableCell2";
            xrTableCell58.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell58.Weight = 0.2523554561233262D;
            // 
            // xrTableCell59
            // 
            xrTableCell59.CanGrow = false;
            xrTableCell59.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame5.ViewP2]") });
            xrTableCell59.Multiline = true;
            xrTableCell59.Name = "xrTableCell59";
            xrTableCell59.StylePriority.UseTextAlignment = false;
            xrTableCell59.Text = "xrTableCell3";
            xrTableCell59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell59.Weight = 0.25235546994455726D;
            // 
            // xrTable42
            // 
            xrTable42.LocationFloat = new DevExpress.Utils.PointFloat(280F, 0F);
            xrTable42.Name = "xrTable42";
            xrTable42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable42.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow42 });
            xrTable42.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow42
            // 
            xrTableRow42.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell60, xrTableCell61 });
            xrTableRow42.Name = "xrTableRow42";
            xrTableRow42.Weight = 1D;
            // 
            // xrTableCell60
            // 
            xrTableCell60.CanGrow = false;
            xrTableCell60.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame4.ViewP1]") });
            xrTableCell60.Multiline = true;
            xrTableCell60.Name = "xrTableCell60";
            xrTableCell60.StylePriority.UseTextAlignment = false;
            xrTableCell60.Text = "xrTableCell2";
            xrTableCell60.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell60.Weight = 0.2523554561233262D;
            // 
            // xrTableCell61
            // 
            xrTableCell61.CanGrow = false;
            xrTableCell61.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame4.ViewP2]") });
            xrTableCell61.Multiline = true;
            xrTableCell61.Name = "xrTableCell61";
            xrTableCell61.StylePriority.UseTextAlignment = false;
            xrTableCell61.Text = "xrTableCell3";
            xrTableCell61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell61.Weight = 0.25235546994455726D;
            // 
            // xrTable43
            // 
            xrTable43.LocationFloat = new DevExpress.Utils.PointFloat(220F, 0F);
            xrTable43.Name = "xrTable43";
            xrTable43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable43.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow43 });
            xrTable43.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow43
            // 
            xrTableRow43.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell62, xrTableCell63 });
            xrTableRow43.Name = "xrTableRow43";
            xrTableRow43.Weight = 1D;
            // 
            // xrTableCell62
            // 
            xrTableCell62.CanGrow = false;
            xrTableCell62.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame3.ViewP1]") });
            xrTableCell62.Multiline = true;
            xrTableCell62.Name = "xrTableCell62";
            xrTableCell62.StylePriority.UseTextAlignment = false;
            xrTableCell62.Text = "xrTableCell2";
            xrTableCell62.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell62.Weight = 0.2523554561233262D;
            // 
            // xrTableCell63
            // 
            xrTableCell63.CanGrow = false;
            xrTableCell63.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame3.ViewP2]") });
            xrTableCell63.Multiline = true;
            xrTableCell63.Name = "xrTableCell63";
            xrTableCell63.StylePriority.UseTextAlignment = false;
            xrTableCell63.Text = "xrTableCell3";
            xrTableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell63.Weight = 0.25235546994455726D;
            // 
            // xrTable44
            // 
            xrTable44.LocationFloat = new DevExpress.Utils.PointFloat(160F, 0F);
            xrTable44.Name = "xrTable44";
            xrTable44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable44.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow44 });
            xrTable44.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow44
            // 
            xrTableRow44.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell64, xrTableCell65 });
            xrTableRow44.Name = "xrTableRow44";
            xrTableRow44.Weight = 1D;
            // 
            // xrTableCell64
            // 
            xrTableCell64.CanGrow = false;
            xrTableCell64.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame2.ViewP1]") });
            xrTableCell64.Multiline = true;
            xrTableCell64.Name = "xrTableCell64";
            xrTableCell64.StylePriority.UseTextAlignment = false;
            xrTableCell64.Text = "xrTableCell2";
            xrTableCell64.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell64.Weight = 0.2523554561233262D;
            // 
            // xrTableCell65
            // 
            xrTableCell65.CanGrow = false;
            xrTableCell65.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame2.ViewP2]") });
            xrTableCell65.Multiline = true;
            xrTableCell65.Name = "xrTableCell65";
            xrTableCell65.StylePriority.UseTextAlignment = false;
            xrTableCell65.Text = "xrTableCell3";
            xrTableCell65.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell65.Weight = 0.25235546994455726D;
            // 
            // xrTable45
            // 
            xrTable45.LocationFloat = new DevExpress.Utils.PointFloat(100F, 25F);
            xrTable45.Name = "xrTable45";
            xrTable45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable45.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow45 });
            xrTable45.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow45
            // 
            xrTableRow45.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell66 });
            xrTableRow45.Name = "xrTableRow45";
            xrTableRow45.Weight = 1D;
            // 
            // xrTableCell66
            // 
            xrTableCell66.CanGrow = false;
            xrTableCell66.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame1.ViewSum]") });
            xrTableCell66.Multiline = true;
            xrTableCell66.Name = "xrTableCell66";
            xrTableCell66.StylePriority.UseTextAlignment = false;
            xrTableCell66.Text = "xrTableCell4";
            xrTableCell66.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell66.Weight = 1.2D;
            // 
            // xrTable46
            // 
            xrTable46.LocationFloat = new DevExpress.Utils.PointFloat(100F, 0F);
            xrTable46.Name = "xrTable46";
            xrTable46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable46.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow46 });
            xrTable46.SizeF = new System.Drawing.SizeF(60F, 25F);
            // 
            // xrTableRow46
            // 
            xrTableRow46.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell67, xrTableCell68 });
            xrTableRow46.Name = "xrTableRow46";
            xrTableRow46.Weight = 1D;
            // 
            // xrTableCell67
            // 
            xrTableCell67.CanGrow = false;
            xrTableCell67.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame1.ViewP1]") });
            xrTableCell67.Multiline = true;
            xrTableCell67.Name = "xrTableCell67";
            xrTableCell67.StylePriority.UseTextAlignment = false;
            xrTableCell67.Text = "xrTableCell2";
            xrTableCell67.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell67.Weight = 0.2523554561233262D;
            // 
            // xrTableCell68
            // 
            xrTableCell68.CanGrow = false;
            xrTableCell68.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Frame1.ViewP2]") });
            xrTableCell68.Multiline = true;
            xrTableCell68.Name = "xrTableCell68";
            xrTableCell68.StylePriority.UseTextAlignment = false;
            xrTableCell68.Text = "xrTableCell3";
            xrTableCell68.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell68.Weight = 0.25235546994455726D;
            // 
            // xrShape1
            // 
            xrShape1.BorderWidth = 0.5F;
            xrShape1.LocationFloat = new DevExpress.Utils.PointFloat(700F, 0F);
            xrShape1.Name = "xrShape1";
            xrShape1.Shape = shapeRectangle2;
            xrShape1.SizeF = new System.Drawing.SizeF(81.00006F, 24.99999F);
            xrShape1.StylePriority.UseBorderWidth = false;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine2, lblGameMode, xrLabel2, xrLabel1, xrPageInfo1, lblCreateDate, xrLabel3 });
            PageFooter.HeightF = 69.73793F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLine2
            // 
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(1.38354F, 0F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(778.4014F, 23F);
            // 
            // lblGameMode
            // 
            lblGameMode.LocationFloat = new DevExpress.Utils.PointFloat(473.9885F, 23.00001F);
            lblGameMode.Multiline = true;
            lblGameMode.Name = "lblGameMode";
            lblGameMode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblGameMode.SizeF = new System.Drawing.SizeF(181.6668F, 23F);
            lblGameMode.StylePriority.UseTextAlignment = false;
            lblGameMode.Text = "lblGameMode";
            lblGameMode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(373.9885F, 23.00001F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Game Mode :";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel1
            // 
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(678.7848F, 23.00001F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(47.66675F, 23F);
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Page";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(726.4515F, 23.00001F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(53.33331F, 23F);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblCreateDate
            // 
            lblCreateDate.LocationFloat = new DevExpress.Utils.PointFloat(88.71078F, 23.00001F);
            lblCreateDate.Multiline = true;
            lblCreateDate.Name = "lblCreateDate";
            lblCreateDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblCreateDate.SizeF = new System.Drawing.SizeF(243.6165F, 20.83333F);
            lblCreateDate.StylePriority.UseTextAlignment = false;
            lblCreateDate.Text = "lblCreateDate";
            lblCreateDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(3.988495F, 23.00001F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(84.72227F, 20.83333F);
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "CreateDate :";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPanel1, xrLabel7, xrLabel6, xrLabel5, lblClubName });
            PageHeader.HeightF = 92.12952F;
            PageHeader.Name = "PageHeader";
            // 
            // xrPanel1
            // 
            xrPanel1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(1.383565F, 7.5F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new System.Drawing.SizeF(778.4012F, 75F);
            xrPanel1.StylePriority.UseBorders = false;
            // 
            // xrLabel7
            // 
            xrLabel7.CanGrow = false;
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(268.3332F, 44.16667F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(90F, 23F);
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Team name :";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.CanGrow = false;
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(10F, 44.16667F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(90F, 23F);
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Tournament :";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(694.6111F, 44.16667F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(76.38889F, 23F);
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Game 1/1";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblClubName
            // 
            lblClubName.LocationFloat = new DevExpress.Utils.PointFloat(268.3332F, 9.407314F);
            lblClubName.Multiline = true;
            lblClubName.Name = "lblClubName";
            lblClubName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblClubName.SizeF = new System.Drawing.SizeF(281.6667F, 23F);
            lblClubName.StylePriority.UseTextAlignment = false;
            lblClubName.Text = "lblClubName";
            lblClubName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ScoresReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageFooter, PageHeader });
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(25F, 21F, 15F, 0.8334351F);
            PageHeight = 583;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A5;
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
