using System;

namespace Node.Draw
{
    /// <summary>Which of the selected objects a property change reaches.</summary>
    [Flags]
    public enum CPropertyModifierChoice
    {
        Primary = 1, Secondary = 2, RegularNodes = 4, Links = 8, SubGraphs = 0x10, Ports = 0x20, Nested = 0x40, Other = 0x80,
        All = Primary | Secondary | RegularNodes | Links | SubGraphs | Ports | Nested | Other
    }

    /// <summary>Which part of a pen or brush property a change sets; All sets the whole pen or brush.</summary>
    public enum CPropertyModifierPart
    {
        All, Color, ForeColor, MidColor, BrushStyle, HatchStyle, Width, DashStyle, DashOffset, LineJoin, MiterLimit,
        MidFraction, StartPoint, EndPoint, FocusPoint, FocusScales
    }

    /// <summary>The units a ruler can count in (CDrawUnits converts them).</summary>
    public enum CDrawUnit { None, Pixel, Point, Inch, Foot, Yard, Millimeter, Centimeter, Meter }

    /// <summary>The angle in degrees a ruler turns its numbers by.</summary>
    public enum CRulerTextOrientation { Normal = 0, BottomUp = 270 }

    /// <summary>One component of a colour model, as a CColorSlider shows it.</summary>
    public enum CColorComponent
    {
        RgbRed, RgbGreen, RgbBlue, HsbBrightness, HslLuminance, CmyCyan, CmyMagenta, CmyYellow, CmykCyan, CmykMagenta, CmykYellow, CmykKey
    }

    /// <summary>Text properties; Align names the spots a text is aligned on.</summary>
    public static class CTextInfo
    {
        public enum Align { Left = Spot.MiddleLeft, Center = Spot.Middle, Right = Spot.MiddleRight }
    }

    /// <summary>The property ids (change hints) that the property controls edit.</summary>
    public static class CPropertyId
    {
        public const int Pen = 1101;
    }

    public static class CHandledProperty
    {
        public const int FONT_SIZE = 1503;
    }

    /// <summary>A control or form that edits the properties of a view's selection through a CPropertyModifier.</summary>
    public interface IPropertyControl
    {
        CPropertyModifier PropertyModifier { get; set; }
        CView View { get; set; }
    }
}
