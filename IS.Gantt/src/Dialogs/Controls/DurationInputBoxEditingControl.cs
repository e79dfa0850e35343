/*
 * Lets a DurationInputBox act as the in-cell editor of a DataGridView. The grid reads the cell's
 * text through Helpers.TimeSpan2String and writes it back through Helpers.TryParseDuration, while
 * the box's inherited Modified flag doubles as the grid's value-changed flag. Every text change
 * marks the current cell dirty, so the grid must assign EditingControlDataGridView before any text
 * is changed. Key routing sends arrows, Home, End and Delete to the box while they still have work
 * to do inside the text.
 */
using System;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls {
    public class DurationInputBoxEditingControl : DurationInputBox, IDataGridViewEditingControl {
        private DataGridView dataGridView;
        private int rowIndex;

        /* IDataGridViewEditingControl implementation */

        public virtual DataGridView EditingControlDataGridView {
            get { return dataGridView; }
            set { dataGridView = value; }
        }
        public virtual object EditingControlFormattedValue {
            get {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set {
                // Values that are not strings leave Duration untouched, and a string that fails to
                // parse resets Duration to zero instead of keeping the previous value.
                if (value is string) {
                    TimeSpan ts = TimeSpan.Zero;
                    if (Helpers.TryParseDuration((string)value, out ts)) {
                        Duration = ts;
                    } else {
                        Duration = TimeSpan.Zero;
                    }
                }
            }
        }
        public virtual int EditingControlRowIndex {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        public virtual bool EditingControlValueChanged {
            get { return Modified; }
            set { Modified = value; }
        }
        public virtual Cursor EditingPanelCursor {
            get { return Cursors.Default; }
        }
        public virtual bool RepositionEditingControlOnValueChange {
            get { return false; }
        }
        public DurationInputBoxEditingControl() {
            // Keeps the editor out of the tab order, so focus reaches it only through the grid.
            TabStop = false;
        }
        protected override void OnTextChanged(EventArgs e) {
            // Marking the cell dirty lets the grid treat the cell as edited before the editor is
            // committed.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            Font = dataGridViewCellStyle.Font;
            BackColor = dataGridViewCellStyle.BackColor;
            ForeColor = dataGridViewCellStyle.ForeColor;
            // The grid's content alignment is mapped to a horizontal text alignment through
            // TranslateAlignment.
            TextAlign = DataGridViewNumericUpDownCell.TranslateAlignment(dataGridViewCellStyle.Alignment);
        }
        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
            // Let the editing control handle the keys listed.
            switch (keyData & Keys.KeyCode) {
            case Keys.Right:
                // Right stays in the box unless the caret sits with no selection at the logical
                // end of the text (the start in right-to-left). For example, with text "2d" in
                // left-to-right, no selection and the caret at 2, the method falls through and the
                // grid can move to the next cell.
                if ((RightToLeft == System.Windows.Forms.RightToLeft.No && !(SelectionLength == 0 && SelectionStart == Text.Length)) ||
                    (RightToLeft == System.Windows.Forms.RightToLeft.Yes && !(SelectionLength == 0 && SelectionStart == 0))) {

                    return true;
                }
                break;
            case Keys.Left:
                if ((RightToLeft == System.Windows.Forms.RightToLeft.No && !(SelectionLength == 0 && SelectionStart == 0)) ||
                    (RightToLeft == System.Windows.Forms.RightToLeft.Yes && !(SelectionLength == 0 && SelectionStart == Text.Length))) {

                    return true;
                }
                break;
            case Keys.Down:
            case Keys.Up:
                // Up and Down are never kept by the box and always take the final rule.
                break;
            case Keys.Home:
            case Keys.End:
                // Home and End move the caret unless the whole text is already selected.
                if (SelectionLength != Text.Length) {
                    return true;
                }
                break;
            case Keys.Delete:
                // Delete is kept while there is a selection or a character after the caret.
                if (SelectionLength > 0 || SelectionStart < Text.Length) {
                    return true;
                }
                break;
            }

            // Any other key goes to the box only when the grid does not want it.
            return !dataGridViewWantsInputKey;
        }
        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            // The context is ignored, and the text is rebuilt from Duration and DurationType
            // rather than taken from the typed text.
            return Helpers.TimeSpan2String(Duration, DurationType);
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll) {
            if (selectAll) {
                SelectAll();
            } else {
                // Without selectAll, the caret is placed after the last character with nothing
                // selected.
                SelectionStart = Text.Length;
            }
        }
    }
}
