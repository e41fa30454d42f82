/*
 * Builds an A4 portrait DevExpress report of every game bowled by the first bowler in a result
 * model, with pin diagrams, ball marks and scores for each frame, then overall totals and a colour
 * legend. The constructor fills the page-header labels from the model and the operator settings.
 * The Detail band has no designed content: the BeforePrint handler adds all its controls at print
 * time. It stacks one game block per game by advancing a running y, and DrawGame calls DrawPins
 * and DrawFrame for each frame.
 */
using CommonLibrary;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FrontDesk.Models.Results;
using System;

namespace FrontDesk.Reports
{
    public class BowlerAllGamesPinStandingReport : A4PortraitReportBase
    {
        /// <summary>
        /// InitializeComponent must run first so the designed labels exist before their texts are
        /// set. Header values stay as designed when Bowlers is null or empty or Event is null.
        /// </summary>
        public BowlerAllGamesPinStandingReport(BowlerEventAllGamesResultModel model)
        {
            InitializeComponent();
            _model = model;
            lblReportName.Text = "Bowler Games Report";

            // A null Bowlers makes the lifted comparison null, which is treated as false, so a
            // null list and an empty list are both skipped.
            if (_model.Bowlers?.Count > 0)
            {
                lblBowlerName.Text = _model.Bowlers[0].Name;
                lblTeamName.Text = _model.Bowlers[0].TeamName;
                lblBowlerMemberId.Text = _model.Bowlers[0].MemberId;
            }

            if (model.Event != null)
            {
                lblEventName.Text = _model.Event.Name;
                lblEventNumber.Text = _model.Event.Number.ToString();
                lblReportDate.Text = _model.Event.Date.ToString("f");
                // Lanes is filled only when both an event and at least one bowler are present.
                if (_model.Bowlers?.Count > 0)
                    lblLanes.Text = _model.Bowlers[0].Lanes;
            }

            // Centre name, address and phone come from operator settings rather than the model; a
            // null ReceiptPrint leaves those labels unchanged.
            ReceiptPrint receiptPrint = OperatorSettingsManager.Instance.Settings.ReceiptPrint;
            if (receiptPrint != null)
            {
                lblCenterName.Text = receiptPrint.CenterName;
                lblAddress.Text = receiptPrint.CenterAddressLane1;
                lblPhoneNumber.Text = receiptPrint.CenterPhone;
            }
        }

        /// <summary>
        /// Wired to BeforePrint in InitializeComponent. Controls are added to the Detail band of
        /// the report that raised the event.
        /// </summary>
        private void BowlerAllGamesReport_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XtraReport report = sender as XtraReport;
            XRControlCollection controls = report.Bands[BandKind.Detail].Controls;

            // With no bowler, only a single bordered message is drawn, with no totals or legend.
            if (_model.Bowlers == null || (_model.Bowlers.Count == 0))
            {
                controls.Add(MyTools.GetLabelWithBorders("No Bowler Found", 0, 0, 100, 100));
                return;
            }

            int current_y = 0;

            int frame_X = 1;
            int frame_Height = 50;
            int frame_Width = 60;
            int pins_display_height = 60;

            int cell_width = 60;

            foreach (GameResultModel game in _model.Bowlers[0].Games)
            {
                DrawGame(controls, game,
                         frame_X,
                         current_y,
                         frame_Width, frame_Height,
                         pins_display_height);

                // Each game step is 60 + 50 + 25 + 10 = 145. DrawGame's block is only 60 + 50 + 20
                // = 130 high, so about 15 units of space separate consecutive games.
                current_y += pins_display_height + frame_Height + frame_Height / 2 + 10;
            }

            // The totals row puts a 60-wide "Total" cell at x = 1, then three 180-wide cells at x
            // = 61, 241 and 421. These line up under the three 180-wide summary cells that
            // DrawGame places from x = 61.
            int x = frame_X;
            int width = cell_width * 3;
            int y = current_y;

            controls.Add(MyTools.GetLabelWithBorders("Total",
                x, y,
                cell_width, frame_Height / 2));

            x += cell_width;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].ScratchTotal.ToString(),
                        x, y,
                        width, frame_Height / 2));

            x += width;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].SumOfHandicapOfAllGames.ToString(),
                        x, y,
                        width, frame_Height / 2));


            x += width;
            controls.Add(MyTools.GetLabelWithBorders(_model.Bowlers[0].HandicapTotal.ToString(),
                        x, y,
                        width, frame_Height / 2));

            // The legend starts 50 below the top of the totals row. Its three rows sit 20 apart
            // and pair a black, gray or white pin with its meaning.
            y = current_y + 50;

            controls.Add(MyTools.GetPin(frame_X + 5, y, 15, 15, System.Drawing.Color.Black));
            controls.Add(MyTools.GetLabel("Pins knocked down on the 1st ball", frame_X + 25, y, 250, 20));

            y += 20;

            controls.Add(MyTools.GetPin(frame_X + 5, y, 15, 15, System.Drawing.Color.Gray));
            controls.Add(MyTools.GetLabel("Pins knocked down on the 2nd ball", frame_X + 25, y, 250, 20));

            y += 20;

            controls.Add(MyTools.GetPin(frame_X + 5, y, 15, 15, System.Drawing.Color.White));
            controls.Add(MyTools.GetLabel("Pins left", frame_X + 25, y, 200, 20));
        }

        /// <summary>
        /// Pins are drawn in the top pinsHeight strip, and the ball and sum boxes sit below it at
        /// frame_y. sumHeight is (int)(50 / 2.5) = 20, so the game label on the left spans 50 + 20
        /// = 70.
        /// </summary>
        private void DrawGame(XRControlCollection controls, GameResultModel game, int x, int y
            , int frameWidth, int frameHeight, int pinsHeight)
        {
            int frame_y = y + pinsHeight;
            int pins_y = y;

            int sumHeight = (int)(frameHeight / 2.5);
            controls.Add(MyTools.GetLabelWithBorders($"Game {game.GameNumber}",
                x, frame_y,
                frameWidth, frameHeight + sumHeight));

            // Frames start just right of the game label. sum_x keeps that x so the summary cells
            // align with the first frame.
            x += frameWidth;
            int sum_x = x;
            // x advances by one frame width per frame. A HasB3 frame draws three widths, so it
            // fits without overlap only as the last frame.
            foreach (FrameResultModel frame in game.Frames)
            {
                DrawPins(controls, frame, x, pins_y, frameWidth, pinsHeight);
                DrawFrame(controls, frame, x, frame_y, frameWidth, frameHeight);
                x += frameWidth;
            }

            // The three summary cells, each three frames wide (180), sit directly under the frame
            // boxes.
            int cellWidth = frameWidth * 3;
            int cellY = frame_y + frameHeight;
            controls.Add(MyTools.GetLabelWithBorders($"Scratch Total:{game.ScratchTotal}",
                sum_x, cellY, cellWidth, sumHeight));
            sum_x += cellWidth;
            controls.Add(MyTools.GetLabelWithBorders("HDCP:" + game.Handicap,
                sum_x, cellY, cellWidth, sumHeight));
            sum_x += cellWidth;
            controls.Add(MyTools.GetLabelWithBorders($"HDCP Total:{game.HandicapTotal}",
                sum_x, cellY, cellWidth, sumHeight));
            sum_x += cellWidth;
        }

        /// <summary>
        /// A frame with a third ball gets three side-by-side diagrams, each with only B1Pins set,
        /// one per ball. Otherwise a single diagram shows the first and second ball together.
        /// </summary>
        private void DrawPins(XRControlCollection controls,
                              FrameResultModel frame,
                              int x, int y, int width, int height)
        {
            if (frame.HasB3)
            {
                var pins_1 = Util.PinStringToBoolArray(frame.B1Pins);
                var pins_2 = Util.PinStringToBoolArray(frame.B2Pins);
                var pins_3 = Util.PinStringToBoolArray(frame.B3Pins);

                MyTools.DrawPins(controls, new()
                {
                    B1Pins = pins_1,
                    X = x,
                    Y = y,
                    Width = width,
                    Height = height
                });
                x += width;


                MyTools.DrawPins(controls, new()
                {
                    B1Pins = pins_2,
                    X = x,
                    Y = y,
                    Width = width,
                    Height = height
                });
                x += width;

                MyTools.DrawPins(controls, new()
                {
                    B1Pins = pins_3,
                    X = x,
                    Y = y,
                    Width = width,
                    Height = height
                });
            }
            else
            {
                var pins1 = Util.PinStringToBoolArray(frame.B1Pins);
                var pins2 = Util.PinStringToBoolArray(frame.B2Pins);
                MyTools.DrawPins(controls, new()
                {
                    B1Pins = pins1,
                    B2Pins = pins2,
                    X = x,
                    Y = y,
                    Width = width,
                    Height = height
                });
            }
        }



        /// <summary>
        /// Width is tripled for a third-ball frame, so each ball cell keeps the original width.
        /// With width 60, a normal frame has two 30-wide cells under a 60-wide sum. A HasB3 frame
        /// has three 60-wide cells under a 180-wide sum. Cells are half the height tall, 25 each.
        /// </summary>
        private void DrawFrame(XRControlCollection controls, FrameResultModel frame,
                               int x, int y, int width, int height)
        {
            if (frame.HasB3)
            {
                width *= 3;
            }
            int cell_width = frame.HasB3 ? width / 3 : width / 2;
            int cell_height = height / 2;

            controls.Add(MyTools.GetLabelWithBorders(frame.ViewB1,
                x, y, cell_width, cell_height));

            controls.Add(MyTools.GetLabelWithBorders(frame.ViewB2,
                x + cell_width, y, cell_width, cell_height));

            if (frame.HasB3)
            {
                controls.Add(MyTools.GetLabelWithBorders(frame.ViewB3,
                x + cell_width * 2, y, cell_width, cell_height));
            }

            // The sum box fills the lower half across the frame's full, possibly tripled, width.
            controls.Add(MyTools.GetLabelWithBorders(frame.ViewSum,
                x, y + cell_height, width, cell_height));
        }

        /// <summary>
        /// Disposes the designer container before the base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designed

        /// <summary>
        /// Assigned in the constructor and read again by the BeforePrint handler. Both dereference
        /// it without a null check.
        /// </summary>
        private FrontDesk.Models.Results.BowlerEventAllGamesResultModel _model;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel lblBowlerName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel lblEventName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel lblBowlerMemberId;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel lblTeamName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel lblEventNumber;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel lblLanes;
        private DevExpress.XtraReports.UI.XRLine xrLine3;

        /// <summary>
        /// Creates the page-header band with fixed-position caption labels on the left and value
        /// labels on the right, separated from the detail by a dotted line. It registers the Detail
        /// and PageHeader bands and subscribes the BeforePrint handler that fills Detail.
        /// </summary>
        private void InitializeComponent()
        {
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            lblBowlerName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            lblEventName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            lblBowlerMemberId = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            lblTeamName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            lblEventNumber = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            lblLanes = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // lblCenterName
            // 
            lblCenterName.StylePriority.UseFont = false;
            lblCenterName.StylePriority.UseTextAlignment = false;
            // 
            // lblReportName
            // 
            lblReportName.StylePriority.UseBorderDashStyle = false;
            lblReportName.StylePriority.UseBorders = false;
            lblReportName.StylePriority.UseBorderWidth = false;
            lblReportName.StylePriority.UseFont = false;
            lblReportName.StylePriority.UseTextAlignment = false;
            // 
            // lblReportDate
            // 
            lblReportDate.StylePriority.UseFont = false;
            lblReportDate.StylePriority.UseTextAlignment = false;
            // 
            // lblAddress
            // 
            lblAddress.StylePriority.UseTextAlignment = false;
            // 
            // lblPhoneNumber
            // 
            lblPhoneNumber.StylePriority.UseTextAlignment = false;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine3, xrLabel6, lblBowlerName, xrLabel2, lblEventName, xrLabel7, lblBowlerMemberId, xrLabel8, lblTeamName, xrLabel3, lblEventNumber, xrLabel5, lblLanes });
            PageHeader.HeightF = 57.5F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLine3
            // 
            xrLine3.LineStyle = DevExpress.Drawing.DXDashStyle.Dot;
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(750F, 2F);
            // 
            // xrLabel6
            // 
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Bowler:";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblBowlerName
            // 
            lblBowlerName.Font = new DevExpress.Drawing.DXFont("Arial", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            lblBowlerName.LocationFloat = new DevExpress.Utils.PointFloat(83.33334F, 0F);
            lblBowlerName.Multiline = true;
            lblBowlerName.Name = "lblBowlerName";
            lblBowlerName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblBowlerName.SizeF = new System.Drawing.SizeF(166.6667F, 23F);
            lblBowlerName.StylePriority.UseFont = false;
            lblBowlerName.StylePriority.UseTextAlignment = false;
            lblBowlerName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.00001F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Event Name:";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblEventName
            // 
            lblEventName.LocationFloat = new DevExpress.Utils.PointFloat(83.33334F, 23.00001F);
            lblEventName.Multiline = true;
            lblEventName.Name = "lblEventName";
            lblEventName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblEventName.SizeF = new System.Drawing.SizeF(166.6667F, 23F);
            lblEventName.StylePriority.UseTextAlignment = false;
            lblEventName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(294.1667F, 0F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Member ID:";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblBowlerMemberId
            // 
            lblBowlerMemberId.LocationFloat = new DevExpress.Utils.PointFloat(377.5F, 0F);
            lblBowlerMemberId.Multiline = true;
            lblBowlerMemberId.Name = "lblBowlerMemberId";
            lblBowlerMemberId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblBowlerMemberId.SizeF = new System.Drawing.SizeF(124.1669F, 23F);
            lblBowlerMemberId.StylePriority.UseTextAlignment = false;
            lblBowlerMemberId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(294.1667F, 22.99999F);
            xrLabel8.Multiline = true;
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "Team:";
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblTeamName
            // 
            lblTeamName.LocationFloat = new DevExpress.Utils.PointFloat(377.5F, 23.00002F);
            lblTeamName.Multiline = true;
            lblTeamName.Name = "lblTeamName";
            lblTeamName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblTeamName.SizeF = new System.Drawing.SizeF(124.1669F, 23F);
            lblTeamName.StylePriority.UseTextAlignment = false;
            lblTeamName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(570.3333F, 23.00003F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(83.33334F, 23F);
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Event No:";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblEventNumber
            // 
            lblEventNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.6666F, 23.00003F);
            lblEventNumber.Multiline = true;
            lblEventNumber.Name = "lblEventNumber";
            lblEventNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblEventNumber.SizeF = new System.Drawing.SizeF(96.33337F, 23F);
            lblEventNumber.StylePriority.UseTextAlignment = false;
            lblEventNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(527.8333F, 0F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(125.8333F, 23F);
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Lanes:";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblLanes
            // 
            lblLanes.LocationFloat = new DevExpress.Utils.PointFloat(653.6666F, 0F);
            lblLanes.Multiline = true;
            lblLanes.Name = "lblLanes";
            lblLanes.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblLanes.SizeF = new System.Drawing.SizeF(96.33344F, 23F);
            lblLanes.StylePriority.UseTextAlignment = false;
            lblLanes.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // BowlerAllGamesPinStandingReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, PageHeader });
            Version = "23.2";
            BeforePrint += BowlerAllGamesReport_BeforePrint;
            Controls.SetChildIndex(PageHeader, 0);
            Controls.SetChildIndex(Detail, 0);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
        #endregion
    }
}
