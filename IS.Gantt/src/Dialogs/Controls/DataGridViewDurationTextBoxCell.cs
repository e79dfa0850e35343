/*
 * Grid cell and column that hold a TimeSpan and show it as duration text. GetFormattedValue turns
 * the value into text through Helpers.TimeSpan2String, using the cell's duration type, and
 * ParseFormattedValue turns typed text back into a TimeSpan through Helpers.TryParseDuration.
 * Rounding, duration type and the GanttControl are stored on each cell and handed to the editor in
 * InitializeEditingControl, so they must be set before editing starts. Clone copies them, so rows
 * created from the column's template inherit them. The column exposes DurationType and
 * AutomaticDurationType by reading and writing its template cell.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace IS.Gantt.Dialogs.Controls
{
    public class DataGridViewDurationTextBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// These settings are copied into the editing control each time editing starts; only
        /// m_DurationType also affects the displayed text.
        /// </summary>
        protected GranularityRoundingModes m_RoundingMode = GranularityRoundingModes.Round;
        protected Boolean m_RoundToGranularity = false;
        protected TaskItem.DurationTypes m_DurationType;
        protected bool m_AutomaticDurationType;
        protected GanttControl m_GanttControl = null;

        private DurationInputBoxEditingControl EditingDurationInputBox
        {
            get { return this.DataGridView.EditingControl as DurationInputBoxEditingControl; }
        }

        public override Type EditType
        {
            // Return the type of the editing contol that this cell uses.
            get { return typeof(DurationInputBoxEditingControl); }
        }

        public override Type ValueType
        {
            // Return the type of the value that this cell contains.
            get { return typeof(TimeSpan); }
        }

        public override Object DefaultNewRowValue
        {
            // Use the 0 time span as the default value.
            get { return TimeSpan.Zero; }
        }

        public GranularityRoundingModes RoundingMode
        {
            get { return m_RoundingMode; }
            set { m_RoundingMode = value; }
        }

        public Boolean RoundToGranularity
        {
            get { return m_RoundToGranularity; }
            set { m_RoundToGranularity = value; }
        }

        public virtual TaskItem.DurationTypes DurationType
        {
            get { return m_DurationType; }
            set { m_DurationType = value; }
        }

        public virtual bool AutomaticDurationType
        {
            get { return m_AutomaticDurationType; }
            set { m_AutomaticDurationType = value; }
        }

        public virtual GanttControl GanttControl
        {
            get { return m_GanttControl; }
            set { m_GanttControl = value; }
        }

        protected override object GetFormattedValue(
            object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {

            object o = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            // Only a TimeSpan value is turned into text, in the cell's current DurationType;
            // anything else, including null or DBNull, shows as an empty string.
            if (value != null && value is TimeSpan)
            {
                return Helpers.TimeSpan2String((TimeSpan)value, this.m_DurationType);
            }

            return "";
        }

        public override object ParseFormattedValue(object formattedValue,
        DataGridViewCellStyle cellStyle,
        System.ComponentModel.TypeConverter formattedValueTypeConverter,
        System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // Parsing never fails: null, DBNull, non-string input and text that TryParseDuration
            // rejects all become TimeSpan.Zero, so an entry that cannot be read stores a zero
            // duration.
            if (formattedValue == null || formattedValue == System.DBNull.Value)
            {
                return TimeSpan.Zero;
            }

            if (formattedValue is String)
            {
                TimeSpan span = TimeSpan.Zero;
                if (Helpers.TryParseDuration((string)formattedValue, out span))
                {
                    return span;
                }
            }

            return TimeSpan.Zero;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The editor is looked up as a DurationInputBox; if the grid's editing control is not
            // one, its settings and value are left untouched.
            DurationInputBox ctl = this.DataGridView.EditingControl as DurationInputBox;
            if (ctl != null)
            {
                ctl.DurationType = this.m_DurationType;
                ctl.AutomaticDurationType = this.m_AutomaticDurationType;
                ctl.RoundingMode = this.m_RoundingMode;
                ctl.RoundToGranularity = this.m_RoundToGranularity;
                ctl.GanttControl = this.m_GanttControl;

                // The editor starts at zero when this cell's own RowIndex is below the row being
                // edited, or when the stored value is null or DBNull; otherwise it starts at the
                // stored TimeSpan. A shared cell has RowIndex -1, so editing row 3 through a
                // shared cell gives -1 < 3 and the editor shows zero.
                if (this.RowIndex < rowIndex || this.Value == null || this.Value == System.DBNull.Value)
                {
                    ctl.Duration = TimeSpan.Zero;
                }
                else
                {
                    ctl.Duration = (TimeSpan)this.Value;
                }
            }
        }

        public override string ToString()
        {
            // Numbers are formatted with the current culture, giving for example ColumnIndex=2,
            // RowIndex=5.
            return "DataGridViewDurationTextBoxCell { ColumnIndex=" + this.ColumnIndex.ToString(CultureInfo.CurrentCulture) + ", RowIndex=" + this.RowIndex.ToString(CultureInfo.CurrentCulture) + " }";
        }

        public override void DetachEditingControl()
        {
            // The editor's undo history is cleared before the base detaches it, so an undo during
            // a later edit cannot bring back this cell's text.
            if (this.DataGridView != null && this.DataGridView.EditingControl != null)
            {
                DurationInputBoxEditingControl editBox = this.DataGridView.EditingControl as DurationInputBoxEditingControl;
                if (editBox != null)
                {
                    editBox.ClearUndo();
                }
            }

            base.DetachEditingControl();
        }

        public override object Clone()
        {
            // Fields are copied directly rather than through the virtual properties, so overrides
            // of those setters do not run on the clone.
            DataGridViewDurationTextBoxCell tb = (DataGridViewDurationTextBoxCell)base.Clone();
            tb.m_DurationType = this.m_DurationType;
            tb.m_GanttControl = this.m_GanttControl;
            tb.m_RoundingMode = this.m_RoundingMode;
            tb.m_RoundToGranularity = this.m_RoundToGranularity;
            tb.m_AutomaticDurationType = this.m_AutomaticDurationType;

            return tb;
        }
    }

    public class DataGridViewDurationTextBoxColumn : DataGridViewColumn
    {
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is accepted; any other template must be a DataGridViewDurationTextBoxCell
                // or a subclass, otherwise an InvalidCastException is thrown.
                if ((value != null) && !(value is DataGridViewDurationTextBoxCell))
                {
                    throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewDurationTextBoxCell or derive from it.");
                }
                base.CellTemplate = value;
            }
        }

        public virtual TaskItem.DurationTypes DurationType
        {
            get
            {
                // Reads and writes go only to the template. Cells already in the grid are separate
                // objects, so a change here reaches only rows created afterwards.
                DataGridViewDurationTextBoxCell cell = (DataGridViewDurationTextBoxCell)this.CellTemplate;
                return cell.DurationType;
            }
            set
            {
                DataGridViewDurationTextBoxCell cell = (DataGridViewDurationTextBoxCell)this.CellTemplate;
                cell.DurationType = value;
            }
        }

        public virtual Boolean AutomaticDurationType
        {
            get
            {
                DataGridViewDurationTextBoxCell cell = (DataGridViewDurationTextBoxCell)this.CellTemplate;
                return cell.AutomaticDurationType;
            }
            set
            {
                DataGridViewDurationTextBoxCell cell = (DataGridViewDurationTextBoxCell)this.CellTemplate;
                cell.AutomaticDurationType = value;
            }
        }

        /// <summary>
        /// The template is created here, so DurationType and AutomaticDurationType find a cell to
        /// cast until the template is replaced or cleared.
        /// </summary>
        public DataGridViewDurationTextBoxColumn()
            : base(new DataGridViewDurationTextBoxCell())
        {
        }

        public override string ToString()
        {
            // Builds text such as DataGridViewDurationTextBoxColumn { Name=Duration, Index=1 },
            // with the index formatted in the current culture.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(100);
            builder.Append("DataGridViewDurationTextBoxColumn { Name=");
            builder.Append(this.Name);
            builder.Append(", Index=");
            builder.Append(this.Index.ToString(CultureInfo.CurrentCulture));
            builder.Append(" }");
            return builder.ToString();
        }
    }
}
