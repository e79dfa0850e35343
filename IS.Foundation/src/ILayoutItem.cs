using System.Drawing;

namespace IS.Foundation
{
    /// <summary>
    /// An item with bounds that a <see cref="QuadTree"/> can index.
    /// </summary>
    public interface ILayoutItem
    {
        RectangleF Bounds { get; }
    }
}
