/*
 * Extension helpers for the Gantt control, its items and WinForms controls. Flag changes suspend
 * flag-provider events and item layout, apply the change, then resume both, so events are not
 * raised for each item. The color, hatch and hatch-style getters read the item's own override from
 * its format style wrapper and fall back to the bar format style when no override is set. The
 * remaining helpers test date overlap, copy per-item styling to another item, and walk or measure
 * WinForms controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Foundation;
using IS.Gantt.Dialogs;
using IS.Gantt.FormatStyles;

namespace IS.Gantt.Extensions
{
	public static class GanttControlExtensions
	{
		/// <summary>
		/// This extension will show the ImageExportOptionsDialog
		/// </summary>
		public static void ShowImageExportDialog(this GanttControl gantt, GanttDataGrid dataGrid)
		{
			// The dialog is modal with the gantt as owner and is disposed only after ShowDialog
			// returns, so Edit must load its values before it is shown.
			ImageExportOptionsDialog dialog = new ImageExportOptionsDialog();
			dialog.Edit(gantt, dataGrid);
			dialog.ShowDialog(gantt);
			dialog.Dispose();
			dialog = null;
		}

		/// <summary>
		/// Extension method to change the flag of selected items
		/// </summary>
		public static void FlagSelectedItems(this GanttControl gantt, GanttFlagStates flag) {
			if (gantt.LastSelectedItem == null)
				return;
			gantt.Model.ItemFlagsProvider.SuspendEvents(); // suspend event so that it doesn't raise for each item
			gantt.SuspendItemLayout();

			// The type of the last selected item decides what is flagged: a group flags only that
			// item, while resources and tasks flag the whole selection of that kind; any other
			// type changes nothing but still resumes.
			switch (gantt.LastSelectedItem.ItemType) {
				case GanttItemType.GroupItem:
					gantt.Model.ItemFlagsProvider.SetFlag(gantt.LastSelectedItem, flag);
					break;
				case GanttItemType.ResourceItem:
					gantt.SelectedResources.ForEach(resource => {
						gantt.Model.ItemFlagsProvider.SetFlag(resource, flag);
					});
					break;
				case GanttItemType.TaskItem:
					gantt.SelectedTasks.ForEach(task => {
						task.FlagStatus = flag;
					});
					break;
			}
			gantt.ResumeItemLayout(false);
			gantt.Model.ItemFlagsProvider.ResumeEvents(false);
		}

		/// <summary>
		/// Extension method to remove the flag of selected items
		/// </summary>
		public static void UnflagSelectedItems(this GanttControl gantt) {
			// Unlike FlagSelectedItems, every selected item of any type is reset to NoFlag, and
			// the guard checks the selection count instead of the last selected item.
			if (gantt.SelectedItemsCount > 0) {

				gantt.Model.ItemFlagsProvider.SuspendEvents();
				gantt.SuspendItemLayout();
				gantt.SelectedItems.ForEach(item => {
					item.FlagStatus = GanttFlagStates.NoFlag;
				});
				gantt.ResumeItemLayout(false);
				gantt.Model.ItemFlagsProvider.ResumeEvents(false);
			}
		}

		public static void ClearItemFlags(this GanttControl gantt)
		{
			// Flags are cleared inside a layout suspension, and the controller is told once
			// through OnFlagsChanged after layout resumes.
			gantt.SuspendItemLayout(true);
			gantt.Model.ItemFlagsProvider.Clear();
			gantt.ResumeItemLayout(false);
			gantt.Controller.OnFlagsChanged();
		}
	}

	public static class GanttItemExtensions
	{
		public static RowInfo RowInfo(this GanttItem item, ViewModelBase view) {
			return view.RowInfoByRowIndex(item.RowIndex);
		}

		/// <summary>
		/// Returns true if the item has been cloned during a drag and drop operation
		/// </summary>
		public static bool IsClonedMovingItem(this GanttItem item) {
			return item.ModelContext != null &&
				item.ModelContext is ClonedItemsModelContext;
		}

		#region | BackColor Extensions |

		/// <summary>
		/// An empty override falls back to the bar style's background color; an opaque result takes
		/// the given alpha, and an already translucent one is returned unchanged. Example: opaque
		/// red with opacity 128 gives red at A=128, while a color at A=200 stays at 200.
		/// </summary>
		public static Color GetBackColor(this GanttItem item, byte opacity) {
			Color color = item.FormatStyleWrapper.BackColor;
			if (color == Color.Empty) {
				color = (item.FormatStyleWrapper.FormatStyle as BarFormatStyle).BackgroundStyle.Color;
			}
			if (color.A == 255) {
				return Color.FromArgb(opacity, color);
			}
			else
				return color;
		}
		public static void SetBackColor(this GanttItem item, Color value) {
			item.FormatStyleWrapper.BackColor = value;
		}

		#endregion

		#region | ForeColor Extensions |

		/// <summary>
		/// Same fallback as GetBackColor, taken from the foreground style, but no opacity is
		/// applied.
		/// </summary>
		public static Color GetForeColor(this GanttItem item) {
			Color color = item.FormatStyleWrapper.ForeColor;
			if (color == Color.Empty) {
				color = (item.FormatStyleWrapper.FormatStyle as BarFormatStyle).ForegroundStyle.Color;
			}
			return color;
		}
		public static void SetForeColor(this GanttItem item, Color value) {
			item.FormatStyleWrapper.ForeColor = value;
		}

		#endregion

		#region | ColorEffect Extensions |

		/// <summary>
		/// Follows GetBackColor's rule, reading ColorEffect from the override or from the bar
		/// background style.
		/// </summary>
		public static Color GetColorEffect(this GanttItem item, byte opacity)
		{
			Color color = item.FormatStyleWrapper.ColorEffect;
			if (color == Color.Empty) {
				color = (item.FormatStyleWrapper.FormatStyle as BarFormatStyle).BackgroundStyle.ColorEffect;
			}
			if (color.A == 255) {
				return Color.FromArgb(opacity, color);
			}
			else
				return color;
		}
		public static void SetColorEffect(this GanttItem item, Color value) {
			item.FormatStyleWrapper.ColorEffect = value;
		}

		#endregion

		#region | Hatch Extensions |

		/// <summary>
		/// True and False on the wrapper override the style; any other tri-state value defers to
		/// the bar background style's Hatch.
		/// </summary>
		public static bool GetHatch(this GanttItem item) {
			switch (item.FormatStyleWrapper.Hatch) {
				case TriStateValue.True: return true;
				case TriStateValue.False: return false;
				default: return (item.FormatStyleWrapper.FormatStyle as BarFormatStyle).BackgroundStyle.Hatch;
			}
		}
		public static void SetHatch(this GanttItem item, TriStateValue value) {
			item.FormatStyleWrapper.Hatch = value;
		}

		#endregion

		#region | HatchStyle Extensions |

		public static System.Drawing.Drawing2D.HatchStyle GetHatchStyle(this GanttItem item) {

			TriStateValue test = item.FormatStyleWrapper.Hatch;

			// The wrapper's HatchStyle is used only when Hatch is explicitly True or False;
			// otherwise the style's HatchStyle is returned, even if the wrapper holds one.
			switch (test) {
				case TriStateValue.True:
				case TriStateValue.False:
					return item.FormatStyleWrapper.HatchStyle;
			}
			return (item.FormatStyleWrapper.FormatStyle as BarFormatStyle).BackgroundStyle.HatchStyle;
		}
		public static void SetHatchStyle(this GanttItem item, System.Drawing.Drawing2D.HatchStyle value) {
			item.FormatStyleWrapper.HatchStyle = value;
		}

		#endregion

		public static void SetTemplateFormatStyleKey(this GanttItem item, string Key) {
			item.FormatStyleWrapper = new TemplateFormatStyleWrapper(item, Key);
		}

		public static void SetTemplateFormatStyle(this GanttItem item, DefaultFormatStyles defaultStyle) {
			item.FormatStyleWrapper = new TemplateFormatStyleWrapper(item, defaultStyle.ToKnownFormatStyleGuid());
		}

		/// <summary>
		/// The comparisons are strict, so ranges that only touch do not overlap: an item ending at
		/// 10:00 and one starting at 10:00 give false, while 09:00-10:30 against 10:00-11:00 gives
		/// true.
		/// </summary>
		public static bool IntersectsWith(this GanttItem @this, GanttItem item) {
			return @this.EndDate > item.StartDate && @this.StartDate < item.EndDate;
		}

		/// <summary>
		/// Tests for an intersection with the given item. If one exists, it returns true
		/// </summary>
		public static bool IntersectsOnSameRowWith(this GanttItem @this, GanttItem item) {
			return @this.RowIndex == item.RowIndex && IntersectsWith(@this, item);
		}

		/// <summary>
		/// A null target does nothing. Each style is copied by calling Clone on the source's
		/// object; where the source has none, the target's existing style is disposed and cleared.
		/// </summary>
		public static void CloneFormatStyles(this GanttItem source, GanttItem target) {
			if (target == null)
				return;

			target.ImageKey = source.ImageKey;
			// An empty source icon list becomes null on the target rather than an empty list;
			// otherwise each image is cloned into a new list sized to the source's count.
			if (source.Icons.IsNullOrEmpty()) {
				target.Icons = null;
			}
			else {
				target.Icons = new List<Image>(source.Icons.Count);
				source.Icons.ForEach(img => {
					target.Icons.Add(img.Clone() as Image);
				});
			}
			#region | Clone Format Style |
			if (source.FormatStyleWrapper == null) {
				target.FormatStyleWrapper = null;
			}
			else {
				target.FormatStyleWrapper = source.FormatStyleWrapper.Clone();
			}
			#endregion

			if (source.RowBackgroundStyle != null) {
				target.RowBackgroundStyle = source.RowBackgroundStyle.Clone() as GlossyBackgroundStyle;
			}
			else if (target.RowBackgroundStyle != null) {
				target.RowBackgroundStyle.Dispose();
				target.RowBackgroundStyle = null;
			}

			if (source.DataGridRowBackgroundStyle != null) {
				target.DataGridRowBackgroundStyle = source.DataGridRowBackgroundStyle.Clone() as GlossyBackgroundStyle;
			}
			else if (target.DataGridRowBackgroundStyle != null) {
				target.DataGridRowBackgroundStyle.Dispose();
				target.DataGridRowBackgroundStyle = null;
			}

			if (source.DataGridRowForegroundStyle != null) {
				target.DataGridRowForegroundStyle = source.DataGridRowForegroundStyle.Clone() as ForegroundStyle;
			}
			else if (target.DataGridRowForegroundStyle != null) {
				target.DataGridRowForegroundStyle.Dispose();
				target.DataGridRowForegroundStyle = null;
			}
		}
	}

	public static class GanttWinFormsExtensions
	{
		/// <summary>
		/// The client rectangle is shrunk by the padding: a client area of 0,0,200x100 with padding
		/// 5 on every side gives 5,5,190x90.
		/// </summary>
		public static Rectangle GetPaddedRectangle(this Control control) {
			Rectangle rect = control.ClientRectangle;
			Padding pad = control.Padding;
			return new Rectangle(rect.X + pad.Left, rect.Y + pad.Top,
								 rect.Width - (pad.Left + pad.Right),
								 rect.Height - (pad.Top + pad.Bottom));
		}

		/// <summary>
		/// Padding is a struct, so the caller must use the returned copy.
		/// </summary>
		public static Padding SetBottom(this Padding pad, int Bottom)
		{
			return new Padding(pad.Left, pad.Top, pad.Right, Bottom);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static IEnumerable<Control> EnumerateDeepChildrenByType<T>(this Control control) where T : Control
		{
			// Results come depth-first, with a control's matching descendants yielded before the
			// control itself.
			foreach (Control c in control.Controls) {
				if (c.Controls.Count > 0) {
					foreach (var ctrl in c.EnumerateDeepChildrenByType<T>())
						yield return ctrl;
				}
				if (c is T)
					yield return (Control)c;
			}
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static IEnumerable<T> EnumerateDeepChildrenByBaseClass<T>(this Control control) where T : Control
		{
			foreach (Control c in control.Controls) {
				if (c.Controls.Count > 0) {
					foreach (var cc in c.EnumerateDeepChildrenByBaseClass<T>())
						yield return cc;
				}
				// Yields in the same descendants-first order as EnumerateDeepChildrenByType, but
				// the results are typed as T.
				if (typeof(T).IsAssignableFrom(c.GetType()))
					yield return (T)(Control)c;
			}
		}

		/// <summary>
		/// Measures the text wrapped to the label's current width with unbounded height, then adds
		/// vertical padding and margin to get the height the label needs.
		/// </summary>
		public static int PreferredHeightWordBreak(this Label label)
		{
			Size proposedSize = new Size(label.Width, int.MaxValue);

			return TextRenderer.MeasureText(label.Text, label.Font,
				proposedSize, TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl).Height +
				label.Padding.Top + label.Padding.Bottom +
				label.Margin.Top + label.Margin.Bottom;
		}

		/// <summary>
		/// Reflection reaches DoubleBuffered, which Control exposes only as a protected property.
		/// </summary>
		public static void DoubleBuffered<T>(this T obj, bool isDoubleBuffered)
		{
			var prop = obj.GetType().GetProperty("DoubleBuffered",
				System.Reflection.BindingFlags.Instance
				| System.Reflection.BindingFlags.NonPublic
				| System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.SetProperty);

			prop.SetValue(obj, isDoubleBuffered, null);
		}
	}
}
