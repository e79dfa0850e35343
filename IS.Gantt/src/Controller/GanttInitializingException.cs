/*
 * Raised when items are added before the Gantt control has finished initializing; it always
 * reports the same fixed message.
 */
using System;

namespace IS.Gantt.Controller
{
	public class GanttInitializingException : System.InvalidOperationException
	{
		const string msg = "IS.Gantt is still initializing. It's too early to add items now. Please be patient until OnLoad() of your form.";
		public override string Message { get { return msg; } }
		public GanttInitializingException() : base(msg) { }
	}
}
