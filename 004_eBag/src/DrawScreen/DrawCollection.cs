using System.Collections.ObjectModel;

namespace eBag.DrawScreen
{
    /// <summary>
    /// The shapes of a drawing, in painting order.
    /// </summary>
    public class DrawCollection : Collection<DShape>
    {
    }
}
