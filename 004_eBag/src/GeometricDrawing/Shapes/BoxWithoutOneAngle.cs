namespace eBag.GeometricDrawing.Shapes
{
    /// <summary>
    /// The shape every board tool creates: a box whose content UserData paints by imageType.
    /// </summary>
    public class BoxWithoutOneAngle : Shape
    {
    }
}
