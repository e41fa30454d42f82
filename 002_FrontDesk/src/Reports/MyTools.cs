/*
 * Builds DevExpress report controls at fixed positions: bold Arial labels with or without a black
 * border, outlined rectangles and circular pins. DrawPins takes a DrawPinsModel and lays ten pins
 * out as a triangle with rows of 4, 3, 2 and 1 inside the model's box. It also adds a transparent
 * outline of that box to the given control collection. Each pin is filled black, gray or white
 * depending on the model's boolean arrays.
 */
using System.Drawing;

using DevExpress.Drawing;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.UI;

namespace FrontDesk.Reports;

/// <summary>
/// Input for DrawPins. X, Y, Width and Height give the box in report units, and in each pin array a
/// false entry marks that pin as hit.
/// </summary>
public class DrawPinsModel
{
    public bool[] B1Pins { get; set; }
    public bool[] B2Pins { get; set; }
    public bool[] B3Pins { get; set; }

    public int X { get; set; }
    public int Y { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
}

public static class MyTools
{
    /// <summary>
    /// Draws a 1-wide black border on all four sides and centers the text both ways.
    /// </summary>
    public static XRLabel GetLabelWithBorders(string text, int x, int y, int width, int height)
    {
        XRLabel label = new XRLabel();

        label.LocationF = new PointF(x, y);
        label.SizeF = new SizeF(width, height);
        label.Text = text;

        label.BorderColor = Color.Black;
        label.Borders = DevExpress.XtraPrinting.BorderSide.Left
            | DevExpress.XtraPrinting.BorderSide.Right
            | DevExpress.XtraPrinting.BorderSide.Top
            | DevExpress.XtraPrinting.BorderSide.Bottom;
        label.BorderWidth = 1;

        label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

        label.Font = new DXFont("Arial", 10, DXFontStyle.Bold);

        return label;
    }

    /// <summary>
    /// Uses the same sizing and font as GetLabelWithBorders, but with no border and the text
    /// anchored at the top left.
    /// </summary>
    public static XRLabel GetLabel(string text, int x, int y, int width, int height)
    {
        XRLabel label = new XRLabel();

        label.LocationF = new PointF(x, y);
        label.SizeF = new SizeF(width, height);
        label.Text = text;

        label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

        label.Font = new DXFont("Arial", 10, DXFontStyle.Bold);

        return label;
    }

    public static XRShape GetRectangle(int x, int y, int width, int height, Color backGround)
    {
        XRShape rectangle = new XRShape();
        rectangle.LocationF = new PointF(x, y);
        rectangle.SizeF = new SizeF(width, height);
        rectangle.ForeColor = Color.Black;
        rectangle.LineWidth = 1;

        rectangle.Shape = new ShapeRectangle() { };
        rectangle.FillColor = backGround;

        return rectangle;
    }

    /// <summary>
    /// Draws nothing at all when B1Pins is null. Any length other than 10 still gets the outline
    /// but no pins.
    /// </summary>
    public static void DrawPins(XRControlCollection controls, DrawPinsModel m)
    {
        if (m.B1Pins == null)
            return;

        if (m.B1Pins.Length == 10)
            _draw_10_Pins(controls, m);

        controls.Add(MyTools.GetRectangle(m.X, m.Y, m.Width, m.Height, Color.Transparent));
    }

    /// <summary>
    /// Pins are square and a fifth of the box width. For example, Width 100 gives 20-unit pins, so
    /// the 4-pin row is 80 wide and starts at X + 10, which centers it. Rows go down from Y + 5,
    /// each pinHeight + 1 below the last, and pinIndex walks the arrays 0-3, 4-6, 7-8, then 9.
    /// </summary>
    private static void _draw_10_Pins(XRControlCollection controls, DrawPinsModel m)
    {
        int pinWidth = m.Width / 5;
        int pinHeight = pinWidth;
        int pinY = m.Y + 5;

        int pinIndex = 0;
        for (int i = 0; i < 4; i++)
        {
            bool isHitOn1st = !(m.B1Pins[pinIndex]);
            bool isHitOn2nd = false;
            // B2Pins is only read for pins still standing after B1Pins. When it is non-null, it
            // needs an entry at every index read, up to 9.
            if (isHitOn1st == false && m.B2Pins != null)
                isHitOn2nd = !m.B2Pins[pinIndex];
            pinIndex++;
            int pinX = m.X + (m.Width - (pinWidth * 4)) / 2;
            controls.Add(GetPin(pinX + (i * pinWidth), pinY, pinWidth, pinHeight, isHitOn1st, isHitOn2nd));
        }

        pinY = pinY + pinHeight + 1;
        for (int i = 0; i < 3; i++)
        {
            bool isHitOn1st = !(m.B1Pins[pinIndex]);
            bool isHitOn2nd = false;
            if (isHitOn1st == false && m.B2Pins != null)
                isHitOn2nd = !m.B2Pins[pinIndex];
            pinIndex++;
            int pinX = m.X + (m.Width - (pinWidth * 3)) / 2;
            controls.Add(GetPin(pinX + (i * pinWidth), pinY, pinWidth, pinHeight, isHitOn1st, isHitOn2nd));
        }

        pinY = pinY + pinHeight + 1;
        for (int i = 0; i < 2; i++)
        {
            bool isHitOn1st = !(m.B1Pins[pinIndex]);
            bool isHitOn2nd = false;
            if (isHitOn1st == false && m.B2Pins != null)
                isHitOn2nd = !m.B2Pins[pinIndex];
            pinIndex++;
            int pinX = m.X + (m.Width - (pinWidth * 2)) / 2;
            controls.Add(GetPin(pinX + (i * pinWidth), pinY, pinWidth, pinHeight, isHitOn1st, isHitOn2nd));
        }

        pinY = pinY + pinHeight + 1;

        {
            // The last pin needs no index increment and sits at the horizontal center of the box.
            bool isHitOn1st = !(m.B1Pins[pinIndex]);
            bool isHitOn2nd = false;
            if (isHitOn1st == false && m.B2Pins != null)
                isHitOn2nd = !m.B2Pins[pinIndex];
            int pinX = m.X + (m.Width - pinWidth) / 2;
            controls.Add(GetPin(pinX, pinY, pinWidth, pinHeight, isHitOn1st, isHitOn2nd));
        }
    }

    /// <summary>
    /// A hit on the first array takes priority over the second: black first, then gray, otherwise
    /// white.
    /// </summary>
    public static XRShape GetPin(int x, int y, int width, int height, bool isHitOn1st, bool isHitOn2nd)
    {
        Color fillColor;
        if (isHitOn1st)
            fillColor = Color.Black;
        else if (isHitOn2nd)
            fillColor = Color.Gray;
        else
            fillColor = Color.White;

        return GetPin(x, y, width, height, fillColor);
    }

    /// <summary>
    /// Draws an ellipse with a black 1-wide outline that fills the given box.
    /// </summary>
    public static XRShape GetPin(int x, int y, int width, int height, Color fillColor)
    {
        XRShape pin = new XRShape();
        pin.LocationF = new PointF(x, y);
        pin.SizeF = new SizeF(width, height);
        pin.ForeColor = Color.Black;
        pin.LineWidth = 1;

        pin.Shape = new ShapeEllipse() { };
        pin.FillColor = fillColor;

        return pin;
    }
}
