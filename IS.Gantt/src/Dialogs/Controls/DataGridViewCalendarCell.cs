using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Text cell whose editor is a date/time picker; the value type is DateTime, and the picker
    /// format and custom format are copied onto the editor each time editing begins.
    /// </summary>
    public class DataGridViewCalendarCell : DataGridViewTextBoxCell
    {
        private DateTimePickerFormat m_PickerFormat = DateTimePickerFormat.Short;
        private string m_CustomFormat;

        /// <summary>
        /// The picker format of the cell, which determines how the date/time displays
        /// refer to <see cref="System.Windows.Forms.DateTimePickerFormat"/> for more options
        /// when using <see cref="System.Windows.Forms.DateTimePickerFormat.Custom" /> you must define a <see cref="CustomFormat" />
        /// </summary>
        [DefaultValue(DateTimePickerFormat.Short)]
        public DateTimePickerFormat PickerFormat
        {
            get { return this.m_PickerFormat; }
            set
            {
                this.m_PickerFormat = value;

                // The grid shows its own format string, not the picker's, so Custom falls back to
                // the short time pattern "t" in the cell even though the editor uses CustomFormat.
                switch (this.m_PickerFormat)
                {
                    case DateTimePickerFormat.Short:
                        this.Style.Format = "d";
                        break;
                    case DateTimePickerFormat.Long:
                        this.Style.Format = "D";
                        break;
                    case DateTimePickerFormat.Time:
                    case DateTimePickerFormat.Custom:
                        this.Style.Format = "t";
                        break;
                }
            }
        }

        /// <summary>
        /// When the <see cref="DataGridViewCalendarCell.PickerFormat" /> is set to <see cref="DateTimePickerFormat.Custom" />
        /// this format will be used for display the columns data.
        /// You can create custom formats using:
        /// For custom formats <see href="http://msdn.microsoft.com/en-us/library/8kb3ddd4.aspx"> Example: "MM/dd/yyyy hh:mm tt" </see>
        /// </summary>
        [DefaultValue(null)]
        public string CustomFormat
        {
            get { return this.m_CustomFormat; }
            set
            {
                this.m_CustomFormat = value;
            }
        }

        /// <summary>
        /// The grid creates one editing control of this type and reuses it across cells, so every
        /// picker setting must be applied again in InitializeEditingControl.
        /// </summary>
        public override Type EditType
        {
            // Return the type of the editing contol that CalendarCell uses.
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            // Return the type of the value that CalendarCell contains.
            get { return typeof(DateTime); }
        }

        /// <summary>
        /// New rows start at the current date and time, and an empty or DBNull value opens the
        /// editor at that same moment.
        /// </summary>
        public override object DefaultNewRowValue
        {
            // Use the current date and time as the default value.
            get { return DateTime.Now; }
        }

        public DataGridViewCalendarCell()
            : base()
        {
            // Initialize UI stuff
            this.Style.Format = "d";
        }

        /// <summary>
        /// The base call must run first because it attaches the grid's editing control that the
        /// lines below configure.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The cast assumes EditType; a subclass returning a different editor would make ctl
            // null and throw below.
            CalendarEditingControl ctl = this.DataGridView.EditingControl as CalendarEditingControl;

            // Sets the format for the calendar control
            ctl.Format = this.m_PickerFormat;
            ctl.CustomFormat = this.m_CustomFormat;

            // for time fields default to time up/down control
            ctl.ShowUpDown = this.m_PickerFormat == DateTimePickerFormat.Time || this.m_PickerFormat == DateTimePickerFormat.Custom;

            // Sets the value for the calendar control
            if (this.Value == null || this.Value == System.DBNull.Value)
            {
                // An unbound or blank cell would fail the DateTime cast, so it shows "now"
                // instead.
                ctl.Value = (DateTime)this.DefaultNewRowValue;
            }
            else
            {
                ctl.Value = (DateTime)this.Value;
            }
        }

        protected override object GetFormattedValue(
            object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Grid rows copy cells from the column template through Clone, so fields not copied here
        /// would be lost on new rows.
        /// </summary>
        public override object Clone()
        {
            DataGridViewCalendarCell cell =
            (DataGridViewCalendarCell)base.Clone();
            // Copy the property values from this cell to the cloned cell.
            cell.PickerFormat = this.m_PickerFormat;
            cell.CustomFormat = this.m_CustomFormat;
            return cell;
        }
    }

    /// <summary>
    /// Column whose format properties read and write the template cell, so they reach only cells
    /// cloned after the change.
    /// </summary>
    class DataGridViewCalendarColumn : DataGridViewColumn
    {
        public DataGridViewCalendarColumn()
            : base(new DataGridViewCalendarCell())
        {
        }

        public DateTimePickerFormat PickerFormat
        {
            get
            {
                // The casts assume CellTemplate is a DataGridViewCalendarCell; if it is null the
                // getter and setter throw.
                DataGridViewCalendarCell cell = (DataGridViewCalendarCell)this.CellTemplate;
                return cell.PickerFormat;
            }
            set
            {
                DataGridViewCalendarCell cell = (DataGridViewCalendarCell)this.CellTemplate;
                cell.PickerFormat = value;
            }
        }

        public string CustomFormat
        {
            get
            {
                DataGridViewCalendarCell cell = (DataGridViewCalendarCell)this.CellTemplate;
                return cell.CustomFormat;
            }
            set
            {
                DataGridViewCalendarCell cell = (DataGridViewCalendarCell)this.CellTemplate;
                cell.CustomFormat = value;
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Ensure that the cell used for the template is a CalendarCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewCalendarCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewCalendarCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// The template cell is disposed and cleared here before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.CellTemplate != null)
            {
                this.CellTemplate.Dispose();
                this.CellTemplate = null;
            }
            base.Dispose(disposing);
        }

    }
}
