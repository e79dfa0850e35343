using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Api;
using IS.Gantt.Calendars;

namespace IS.Gantt
{
    public static class GanttViewModelExtensions
    {      
        /// <summary>
        /// Offsets are read as cumulative row bottoms. The method reports true as soon as any step
        /// from the previous offset, starting from 0, differs from defaultRowHeight. For example,
        /// with a default of 20, the offsets 20, 40, 65 give true at 65. An empty list gives false.
        /// </summary>
        public static bool HasVariableRowHeights(this BinarySortedList<int> rowoffsets, int defaultRowHeight)
        {
            int last = 0;
            for (int i = 0; i < rowoffsets.Count; i++)
            {
                if (rowoffsets[i] - last != defaultRowHeight) return true;
                last = rowoffsets[i];
            }

            return false;
        }
    }
}
