/*
 * Holds the view model that renderers draw from and supplies empty SetupStyles and InitRendering
 * hooks for subclasses. Releasing unmanaged resources sets View to null.
 */
using IS.Foundation;
using System.Drawing.Drawing2D;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer
{
    public abstract class RendererBase : DisposableObject
    {
        public ViewModelBase View { get; private set; }

        public RendererBase(ViewModelBase view)
        {
            View = view;
        }

        public virtual void SetupStyles(GanttControl gantt)
        {

        }

        protected virtual void InitRendering(GanttControl gantt)
        {

        }

        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
        }

        protected override void CleanupUnmanagedResources()
        {
            View = null;
            base.CleanupUnmanagedResources();
        }
    }
}
