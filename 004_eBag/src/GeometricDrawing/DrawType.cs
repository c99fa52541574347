namespace eBag.GeometricDrawing
{
    /// <summary>
    /// What a board tool draws. The number of each value is written into 投屏.json as
    /// ShapeData.type and read by the student devices, so values keep their order; new ones go at
    /// the end.
    /// </summary>
    public enum DrawType
    {
        None,
        Path,
        Eraser,
        Line,
        DashLine,
        Retangle,
        Ellipse,
        Circle,
        Square,
        RightAngleTriangle,
        IsoscelesTriangle,
        EquilateralTriangle,
        SingleArrow,
        DoubleArrow,
        SinCurve,
        Arc,
        Angle,
        Compasses,
        Ruler,
        TriangleRuler,
        TriangleRulerSecond,
        Protractor,
        Image,
        Cylinder,
        Cuboid,
        Cube,
        Apple,
        Pear,
        Banana,
        Tree,
        Ball,
        Egg,
        Car,
        OneStick,
        AnlyStick,
        GeoAngle,
        GeoArc,
        GeoTriangle,
        Quadrilateral,
        Parallelogram,
        Diamond,
        IsoscelesTrapezoid,
        Pentagon,
        RegularPentagon,
        RegularHexagonal,
        RegularHeptagon,
        RegularOctagon,
        CrossLine,
        Pingyin,
        EnglishLine
    }
}
