using System.Collections.Generic;
using System.Drawing;

namespace IS.Gantt
{
    /// <summary>
    /// A named palette the color cycler hands out colors from.
    /// </summary>
    public interface IColorList
    {
        string Name { get; }
        List<Color> Colors { get; }
    }
}
