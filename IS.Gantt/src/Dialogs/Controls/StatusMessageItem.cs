/*
 * Immutable pair of a status text and whether a wait cursor goes with it.
 */
namespace IS.Gantt.Dialogs.Controls
{
	internal class StatusMessageItem
	{
		public string Status { get; private set; }
		public bool WaitCursor { get; private set; }
		public StatusMessageItem(string status, bool waitcursor)
		{
			Status = status;
			WaitCursor = waitcursor;
		}
	}
}
