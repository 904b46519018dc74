namespace Node
{
    /// <summary>
    /// How a shape's brush is made from its colours. A hatch style is Hatch plus the
    /// System.Drawing.Drawing2D.HatchStyle value (CShape.ToBrushStyle/ToHatchStyle).
    /// </summary>
    public enum CBrushStyle
    {
        None = 0, Solid,
        SimpleGradientVertical, SimpleGradientHorizontal, SimpleGradientForwardDiagonal, SimpleGradientBackwardDiagonal,
        MiddleGradientVertical, MiddleGradientHorizontal, MiddleGradientForwardDiagonal, MiddleGradientBackwardDiagonal,
        ShapeSimpleGradient, ShapeHighlightGradient,
        Hatch = 0x100, HatchBackwardDiagonal = Hatch + System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal
    }
}
