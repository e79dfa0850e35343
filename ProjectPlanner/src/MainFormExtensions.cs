/*
 * Finds controls of a given type beneath a control and selects every page of each tab control
 * found, letting each page redraw before the next is selected.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Extensions;

#endregion

namespace ProjectPlanner
{
    /// <summary>
    /// Helps with MainForm automation.
    /// </summary>
    public static class MainFormExtensions
    {
        #region Methods: Public

        /// <summary>
        /// Breadth first enumeration by type.
        /// </summary>
        public static IEnumerable<T> EnumerateDeepChildrenByBaseClassBreadthFirstSearch<T>(this Control control)
            where T : Control
        {
            foreach (Control c in control.Controls)
            {
                // Checking the runtime type with IsAssignableFrom lets subclasses of T match as
                // well as T itself.
                if (typeof (T).IsAssignableFrom(c.GetType()))
                {
                    yield return (T) c;
                }

                // Children with no controls of their own need no nested search.
                if (c.Controls.Count <= 0)
                {
                    continue;
                }

                // Matches from this child's subtree come before the next sibling is checked.
                foreach (T d in c.EnumerateDeepChildrenByBaseClass<T>())
                    yield return d;
            }
        }

        /// <summary>
        /// Step through through the tab controls.
        /// </summary>
        public static void StepThroughTabControls(this Form form)
        {
            form.EnumerateDeepChildrenByBaseClassBreadthFirstSearch<TabControl>().ForEach(
                tab =>
                    {
                        foreach (TabPage t in tab.TabPages)
                        {
                            // After the loop, each tab control is left showing its last page.
                            tab.SelectedTab = t;
                            tab.Invalidate();
                            // Handles pending window messages, including the repaint that
                            // Invalidate requested, so each page is drawn before the next one is
                            // selected.
                            Application.DoEvents();
                        }
                    });
        }

        #endregion
    }
}
