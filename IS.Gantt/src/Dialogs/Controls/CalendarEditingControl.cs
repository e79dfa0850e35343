/*
 * Lets a grid cell be edited with a date picker. The grid hands it the cell's text and style,
 * reads back the text in the picker's format and asks it which keys it keeps. Whenever the date
 * changes, the control tells the grid through NotifyCurrentCellDirty. The grid, row index and
 * changed flag are stored for the grid to set and read, and the picker starts in the short date
 * format.
 */
using System;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Date/time picker hosted as the in-cell editor of a DataGridViewCalendarCell.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set by the grid when the control is hosted; it may still be null, which OnValueChanged
        /// allows for.
        /// </summary>
        private DataGridView m_DataGridView;
        /// <summary>
        /// Set on every date change; the grid reads and resets it through
        /// EditingControlValueChanged.
        /// </summary>
        private bool m_ValueChanged;
        private int m_RowIndex;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        #region IDataGridViewEditingControl

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set
            {
                // Text the cell hands over is parsed; unreadable text keeps the current value.
                DateTime dt;
                if (value is string && DateTime.TryParse((string)value, out dt))
                    Value = dt;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The text follows the picker's Format, so the grid parses the same shape the picker
            // shows. For example, Short gives ToShortDateString, and Custom with no CustomFormat
            // falls back to the full ToString.
            switch (Format)
            {
                case DateTimePickerFormat.Long: return Value.ToLongDateString();
                case DateTimePickerFormat.Time: return Value.ToShortTimeString();
                case DateTimePickerFormat.Custom: return string.IsNullOrEmpty(CustomFormat) ? Value.ToString() : Value.ToString(CustomFormat);
                default: return Value.ToShortDateString();
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            // Only the font and the drop-down calendar colours follow the cell style; the box
            // itself keeps its own colours.
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The picker keeps the keys it uses to move between and change the date parts.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                // Any other key stays with the picker only when the grid does not want it.
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            // The picker stays where the grid placed it when the date changes.
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return m_DataGridView; }
            set { m_DataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return m_ValueChanged; }
            set { m_ValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        #endregion

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Tells the grid that the cell changed, so the value is committed.
            m_ValueChanged = true;
            m_DataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
