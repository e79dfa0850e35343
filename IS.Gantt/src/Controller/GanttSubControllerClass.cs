/*
 * Base for sub-controllers that reach shared Gantt objects through the main controller: each
 * property casts MainController to MainGanttControllerClass and returns one of its members. Only
 * GanttControl checks for a missing parent; the other properties throw NullReferenceException when
 * the main controller is absent or is not a MainGanttControllerClass.
 */
using IS.Foundation;

namespace IS.Gantt.Controller
{
    public class GanttSubControllerClass : SubControllerFoundation
    {
        public MainGanttControllerClass GanttParentController
        {
            get
            {
                // The "as" cast yields null, not an exception, when the main controller is of
                // another type.
                return this.MainController as MainGanttControllerClass;
            }
        }

		public virtual GanttControl GanttControl
		{
			get
			{
				if (GanttParentController == null)
					return null;
				else
					return GanttParentController.GanttControl;
			}
		}

		public ModelClass Model
		{
			get
			{
				return GanttParentController.Model;
			}
		}
		
		protected virtual LayoutLogicControllerClass LayoutLogicController
		{
			get
			{
				return GanttParentController.LayoutLogicController;
			}
		}

		protected PulsedWorkerThread HistoryPulser
		{
			get { return GanttParentController.HistoryPulser; }
		}

		public ViewModelBase ViewModel
		{
			get { return GanttParentController.CurrentView; }
		}

		public ISuspensionControllerClass SuspensionController
		{
			get { return GanttParentController.SuspensionController; }
		}

    }
}
