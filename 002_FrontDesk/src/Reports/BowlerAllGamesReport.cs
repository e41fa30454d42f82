/*
 * Builds a landscape report of one bowler's games in an event. The constructor fills the
 * page-header labels from the model's first bowler, its event and the operator's receipt print
 * settings. When printing begins, the BeforePrint handler draws the score grid into the detail
 * band. Each game becomes a row of bordered labels: the game number, one cell per frame, then
 * scratch total, handicap and handicap total. A last row holds the bowler's overall totals, and
 * only the first bowler in the list is ever shown.
 */
using CommonLibrary;
using DevExpress.XtraReports.UI;
using FrontDesk.Models.Results;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FrontDesk.Reports
{
    public class BowlerAllGamesReport : A5LandscapeReportBase
    {
        /// <summary>
        /// Set once in the constructor and read again by the BeforePrint handler when the grid is
        /// drawn.
        /// </summary>
        private BowlerEventAllGamesResultModel _model;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel lblBowlerName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel lblBowlerMemberId;
        private DevExpress.XtraReports.UI.XRLabel lblTeamName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel lblLanes;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel lblEventNumber;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel lblEventName;

        private System.ComponentModel.IContainer components = null;

        public BowlerAllGamesReport(BowlerEventAllGamesResultModel model)
        {
            InitializeComponent();
            _model = model;
            this.lblReportName.Text = "Bowler Games Report";
            // A null list makes the comparison false, so a null or empty bowler list leaves these
            // labels as designed.
            if (_model.Bowlers?.Count > 0)
            {
                lblBowlerName.Text = _model.Bowlers[0].Name;
                lblTeamName.Text = _model.Bowlers[0].TeamName;
                lblBowlerMemberId.Text = _model.Bowlers[0].MemberId;
            }

            // The lanes label is filled only when both an event and at least one bowler exist.
            if (model.Event != null)
            {
                lblEventName.Text = _model.Event.Name;
                lblEventNumber.Text = _model.Event.Number.ToString();
                // The "f" format is the full date with a short time, in the current culture.
                this.lblReportDate.Text = _model.Event.Date.ToString("f");
                if (_model.Bowlers?.Count > 0)
                {
                    lblLanes.Text = _model.Bowlers[0].Lanes;
                }
            }

            // Center name, address and phone come from the operator settings, not the model, and
            // stay unset when there are no receipt print settings.
            ReceiptPrint printData = OperatorSettingsManager.Instance.Settings.ReceiptPrint;
            if (printData != null)
            {
                this.lblCenterName.Text = printData.CenterName;
                this.lblAddress.Text = printData.CenterAddressLane1;
                this.lblPhoneNumber.Text = printData.CenterPhone;

            }
        }

        /// <summary>
        /// Builds the grid at print time by adding controls straight into the report's detail band.
        /// </summary>
        private void BowlerAllGamesReport_BeforePrint(object sender, CancelEventArgs e)
        {
            XRControl detail = (sender as XtraReport).Bands[BandKind.Detail];
            XRControlCollection controls = detail.Controls;

            if (_model.Bowlers == null || _model.Bowlers.Count == 0)
            {
                // With no bowler, the band holds only this 100 by 100 message label.
                controls.Add(MyTools.GetLabelWithBorders("No Bowler Found", 0, 0, 100, 100));
                return;
            }

            int y = 0;
            int x = 5;
            int frameHeight = 50;
            int frameWidth = 48;

            foreach (var game in _model.Bowlers[0].Games)
            {
                DrawGame(controls, game, x, y, frameWidth, frameHeight);
                // Rows are 3 units apart, so game n (counting from 0) starts at y = 53n; the third
                // game starts at 106.
                y += frameHeight + 3;
            }

            // Totals row starts under the first frame column after the game label, assuming every
            // game has NumberOfFrames frames; e.g. 10 frames gives 5 + 48 * 10 = 485. A model with
            // no event takes the frame count of the bowler's first game.
            int labelX = x + frameWidth * (_model.Event?.NumberOfFrames ?? _model.Bowlers[0].Games.FirstOrDefault()?.Frames?.Count ?? 0);
            int labelY = y;
            // With 10 frames the total cells sit at 485, 533, 629 and 677, which lines the
            // scratch, handicap and handicap-total values up under the matching columns of the
            // game rows.
            controls.Add(MyTools.GetLabelWithBorders("Total", labelX, labelY, frameWidth, frameHeight / 2));
            labelX += frameWidth;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].ScratchTotal.ToString(), labelX, labelY, frameWidth * 2, frameHeight / 2));
            labelX += frameWidth * 2;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].SumOfHandicapOfAllGames.ToString(), labelX, labelY, frameWidth, frameHeight / 2));
            labelX += frameWidth;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].HandicapTotal.ToString(), labelX, labelY, frameWidth * 2, frameHeight / 2));
        }

        /// <summary>
        /// Lays out one row from left to right, moving x on by each cell's width. A game of N
        /// frames spans N + 6 frame widths; 10 frames gives 16 × 48 = 768, ending at 773.
        /// </summary>
        private void DrawGame(XRControlCollection controls, GameResultModel game, int x, int y, int frameWidth, int frameHeight)
        {
            controls.Add(MyTools.GetLabelWithBorders($"Game {game.GameNumber}", x, y, frameWidth, frameHeight));
            x += frameWidth;

            foreach (var frame in game.Frames)
            {
                // Height is passed before width here, matching the order of DrawFrame's
                // parameters.
                DrawFrame(controls, frame, x, y, frameHeight, frameWidth);
                x += frameWidth;
            }

            // Each summary column puts its caption in the top half of the row and its value in the
            // bottom half.
            controls.Add(MyTools.GetLabelWithBorders("Scratch Total", x, y, frameWidth * 2, frameHeight / 2));
            controls.Add(MyTools.GetLabelWithBorders(game.ScratchTotal.ToString(), x, y + frameHeight / 2, frameWidth * 2, frameHeight / 2));
            x += frameWidth * 2;

            controls.Add(MyTools.GetLabelWithBorders("HDCP", x, y, frameWidth, frameHeight / 2));
            controls.Add(MyTools.GetLabelWithBorders(game.Handicap.ToString(), x, y + frameHeight / 2, frameWidth, frameHeight / 2));
            x += frameWidth;
            
            controls.Add(MyTools.GetLabelWithBorders("HDCP Total", x, y, frameWidth * 2, frameHeight / 2));
            controls.Add(MyTools.GetLabelWithBorders(game.HandicapTotal.ToString(), x, y + frameHeight / 2, frameWidth * 2, frameHeight / 2));
        }

        private void DrawFrame(XRControlCollection controls, FrameResultModel frame, int x, int y, int height, int width)
        {
            // Integer division: a 48-wide frame gives 16 per ball cell with a third ball, or 24
            // with two.
            int b1b2Width = frame.HasB3 ? width / 3 : width / 2;
            int cellHeight = height / 2;
            controls.Add(MyTools.GetLabelWithBorders(frame.ViewB1, x, y, b1b2Width, cellHeight));
            controls.Add(MyTools.GetLabelWithBorders(frame.ViewB2, x + b1b2Width, y, b1b2Width, cellHeight));

            if (frame.HasB3)
            {
                controls.Add(MyTools.GetLabelWithBorders(frame.ViewB3, x + b1b2Width * 2, y, b1b2Width, cellHeight));
            }
            // The running value spans the frame's full width in the lower half.
            controls.Add(MyTools.GetLabelWithBorders(frame.ViewSum, x, y + cellHeight, width, cellHeight));
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base report disposes the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout of the page header labels at fixed positions; the BeforePrint wiring at
        /// the end is what triggers the grid drawing.
        /// </summary>
        private void InitializeComponent()
        {
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.lblTeamName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBowlerMemberId = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBowlerName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.lblLanes = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEventNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEventName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.lblReportDate.StylePriority.UseFont = false;
            this.lblReportDate.StylePriority.UseTextAlignment = false;
            this.lblReportName.StylePriority.UseFont = false;
            this.lblReportName.StylePriority.UseTextAlignment = false;
            this.lblCenterName.StylePriority.UseFont = false;
            this.lblCenterName.StylePriority.UseTextAlignment = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblTeamName,
            this.xrLabel8,
            this.lblBowlerMemberId,
            this.xrLabel7,
            this.lblBowlerName,
            this.xrLabel6,
            this.xrLine3,
            this.lblLanes,
            this.xrLabel5,
            this.lblEventNumber,
            this.xrLabel3,
            this.lblEventName,
            this.xrLabel2});
            this.PageHeader.HeightF = 57.08333F;
            this.PageHeader.Name = "PageHeader";
            // 
            // lblTeamName
            // 
            this.lblTeamName.LocationFloat = new DevExpress.Utils.PointFloat(377.5F, 23.00002F);
            this.lblTeamName.Multiline = true;
            this.lblTeamName.Name = "lblTeamName";
            this.lblTeamName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTeamName.SizeF = new System.Drawing.SizeF(124.1669F, 23F);
            this.lblTeamName.StylePriority.UseTextAlignment = false;
            this.lblTeamName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(294.1667F, 22.99999F);
            this.xrLabel8.Multiline = true;
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "Team:";
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblBowlerMemberId
            // 
            this.lblBowlerMemberId.LocationFloat = new DevExpress.Utils.PointFloat(377.5F, 0F);
            this.lblBowlerMemberId.Multiline = true;
            this.lblBowlerMemberId.Name = "lblBowlerMemberId";
            this.lblBowlerMemberId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblBowlerMemberId.SizeF = new System.Drawing.SizeF(124.1669F, 23F);
            this.lblBowlerMemberId.StylePriority.UseTextAlignment = false;
            this.lblBowlerMemberId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(294.1667F, 0F);
            this.xrLabel7.Multiline = true;
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "Member ID:";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblBowlerName
            // 
            this.lblBowlerName.Font = new DevExpress.Drawing.DXFont("Arial", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.lblBowlerName.LocationFloat = new DevExpress.Utils.PointFloat(83.33334F, 0F);
            this.lblBowlerName.Multiline = true;
            this.lblBowlerName.Name = "lblBowlerName";
            this.lblBowlerName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblBowlerName.SizeF = new System.Drawing.SizeF(166.6667F, 23F);
            this.lblBowlerName.StylePriority.UseFont = false;
            this.lblBowlerName.StylePriority.UseTextAlignment = false;
            this.lblBowlerName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel6.Multiline = true;
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = "Bowler:";
            this.xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLine3
            // 
            this.xrLine3.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(777F, 2F);
            // 
            // lblLanes
            // 
            this.lblLanes.LocationFloat = new DevExpress.Utils.PointFloat(693.6666F, 0F);
            this.lblLanes.Multiline = true;
            this.lblLanes.Name = "lblLanes";
            this.lblLanes.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblLanes.SizeF = new System.Drawing.SizeF(83.33356F, 23F);
            this.lblLanes.StylePriority.UseTextAlignment = false;
            this.lblLanes.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(567.8333F, 0F);
            this.xrLabel5.Multiline = true;
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new System.Drawing.SizeF(125.8333F, 23F);
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = "Lanes:";
            this.xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblEventNumber
            // 
            this.lblEventNumber.LocationFloat = new DevExpress.Utils.PointFloat(693.6667F, 22.99998F);
            this.lblEventNumber.Multiline = true;
            this.lblEventNumber.Name = "lblEventNumber";
            this.lblEventNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblEventNumber.SizeF = new System.Drawing.SizeF(83.33337F, 23F);
            this.lblEventNumber.StylePriority.UseTextAlignment = false;
            this.lblEventNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(610.3333F, 22.99998F);
            this.xrLabel3.Multiline = true;
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = "Event No:";
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblEventName
            // 
            this.lblEventName.LocationFloat = new DevExpress.Utils.PointFloat(83.33334F, 23.00001F);
            this.lblEventName.Multiline = true;
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblEventName.SizeF = new System.Drawing.SizeF(166.6667F, 23F);
            this.lblEventName.StylePriority.UseTextAlignment = false;
            this.lblEventName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.00001F);
            this.xrLabel2.Multiline = true;
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "Event Name:";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // BowlerAllGamesReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.PageHeader});
            this.Version = "23.2";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.BowlerAllGamesReport_BeforePrint);
            this.Controls.SetChildIndex(this.PageHeader, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
