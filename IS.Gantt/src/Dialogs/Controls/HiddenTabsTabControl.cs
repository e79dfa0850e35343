/*
 * Tab control that hides its tab strip outside design mode by answering TCM_ADJUSTRECT itself,
 * swallows key presses, and offers nested suspension of redrawing through WM_SETREDRAW.
 */
using System.Drawing;
using System;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
	[ToolboxBitmap(typeof(TabControl))]
	public class HiddenTabsTabControl : TabControl
	{
		private const int TCM_ADJUSTRECT = 0x1328;

		#region Constructor

		public HiddenTabsTabControl()
			: base()
		{

		}

		#endregion

		#region Overrides

		protected override void WndProc(ref Message m)
		{
			// Returning 1 without the base handler skips the control's own display-rectangle
			// adjustment; in the designer tabs stay visible.
			if ((m.Msg == TCM_ADJUSTRECT && !base.DesignMode))
			{
				m.Result = (IntPtr)1;
			}
			else
			{
				base.WndProc(ref m);
			}
		}
		/// <summary>
		/// Empty override, so key presses never reach the base handler.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs ke)
		{
		}

		#endregion

		#region SuspendDrawing/Resume

		/// <summary>
		/// Nesting depth: only the first Suspend and the matching last Resume send WM_SETREDRAW.
		/// </summary>
		private int m_SuspendCounter;

		public void SuspendDrawing()
		{
			if ((m_SuspendCounter == 0))
			{
				NativeMethods.SendMessage(this.Handle, NativeMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
			}

			m_SuspendCounter += 1;
		}

		public void ResumeDrawing(bool Refresh)
		{
			// Extra Resume calls are ignored and the counter is held at zero.
			if (m_SuspendCounter <= 0)
			{
				m_SuspendCounter = 0;
				return;
			}

			m_SuspendCounter -= 1;

			if ((m_SuspendCounter == 0))
			{
				NativeMethods.SendMessage(this.Handle, NativeMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

				if (Refresh)
				{
					this.Refresh();
				}
			}
		}
		#endregion
	}
}
