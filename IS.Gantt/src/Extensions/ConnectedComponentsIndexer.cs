/*
 * Assigns each task a connected-component number, starting at 1, so that tasks linked by
 * dependency relations share one index. Search sets every index to zero, then starts a new
 * component at each task still at zero and fills it depth-first through predecessors and
 * successors. Zero means unvisited, and the task sequence is enumerated twice, so it must yield
 * the same items both times.
 */
#region | Imports |

using System.Collections.Generic;
using System.Linq;

#endregion

namespace IS.Gantt.Extensions
{
    public class ConnectedComponentsIndexer
    {
        private int ComponentIndex;

        public void Search(IEnumerable<TaskItem> tasks)
        {
            // Reset Task indeces
            foreach (TaskItem t in tasks) {
                t.ConnectedComponentIndex = 0;
            }
            // Search for Connected Components
            ComponentIndex = 0;
            foreach (TaskItem t in tasks) {
                if(t.ConnectedComponentIndex == 0) {
                    ComponentIndex++;
                    dfs(t, tasks);
                }
            }
        }

        void dfs(TaskItem v, IEnumerable<TaskItem> tasks)
        {
            v.ConnectedComponentIndex = ComponentIndex; // visit(v)

            //Search all Predecessors
            foreach (TaskRelation tr in v.Dependencies) {
                if (tr.Predecessor != null && tr.Predecessor.ConnectedComponentIndex == 0)
                    dfs(tr.Predecessor, tasks); // call dfs( ) recursively to the next
            }
            //Search all Successors
            foreach (TaskItem t in v.Successors.Select(tr => tr.Successor)) {
                // A successor is followed only when it still lists v as a dependency, and never
                // when it is v itself.
                if(t != null && t != v && t.ConnectedComponentIndex == 0 && t.ContainsDependency(v))
                    dfs(t, tasks); // call dfs( ) recursively to the next
            }
        }
    }
}
