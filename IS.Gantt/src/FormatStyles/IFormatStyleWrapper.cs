using IS.Gantt.Extensions;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IS.Gantt.FormatStyles
{
	/// <summary>
	/// This class wraps an <see cref="IFormatStyle" /> to allow the format styles modification
	/// without affecting a shared format style (like the templates).
	/// </summary>
	public interface IFormatStyleWrapper : IDisposable
	{
		/// <summary>
		/// The item this wrapper belongs to; a template wrapper is shared and must not be edited
		/// through one item.
		/// </summary>
		GanttItem Owner { get; set; }
		IFormatStyle FormatStyle { get; set; }
		string Key { get; set; }
		bool Modified { get; set; }
		bool IsTemplate { get; }

		#region Attribute redirection

		Color BackColor { get; set; }
		Color ForeColor { get; set; }
		Color ColorEffect { get; set; }
		/// <summary>
		/// NotSet defers hatching to the wrapped style, so only True or False override a template.
		/// </summary>
		TriStateValue Hatch { get; set; }
		HatchStyle HatchStyle { get; set; }
		#endregion

		/// <summary>
		/// Clone gives an item its own wrapper, so later edits leave the shared style untouched.
		/// </summary>
		IFormatStyleWrapper Clone();

		/// <summary>
		/// Copies this wrapper's settings into target, overwriting what target held before.
		/// </summary>
		void CopyTo(IFormatStyleWrapper target);
	}
}
