using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Numeric cell edited with an up-down box; it shows its value with DecimalPlaces decimals and,
    /// if set, a thousands separator, and keeps entered values between Minimum and Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        private int m_DecimalPlaces;
        private decimal m_Increment = decimal.One;
        private decimal m_Minimum = decimal.Zero;
        private decimal m_Maximum = 100m;
        private bool m_ThousandsSeparator;

        #region Properties

        public int DecimalPlaces
        {
            get { return m_DecimalPlaces; }
            set { m_DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return m_Increment; }
            set { m_Increment = value; }
        }

        public decimal Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; }
        }

        public decimal Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; }
        }

        public bool ThousandsSeparator
        {
            get { return m_ThousandsSeparator; }
            set { m_ThousandsSeparator = value; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return base.ValueType ?? typeof(decimal); }
        }

        public override object DefaultNewRowValue
        {
            get { return m_Minimum; }
        }

        #endregion

        #region Editing

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDown nud = DataGridView.EditingControl as NumericUpDown;
            if (nud == null)
                return;

            nud.DecimalPlaces = m_DecimalPlaces;
            nud.Increment = m_Increment;
            nud.Minimum = m_Minimum;
            nud.Maximum = m_Maximum;
            nud.ThousandsSeparator = m_ThousandsSeparator;
            nud.Value = Constrain(ToDecimal(GetValue(rowIndex)));
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            decimal d;
            if (!decimal.TryParse(formattedValue as string, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                d = m_Minimum;
            d = Constrain(d);
            // The value goes back in the type of the bound column, e.g. int for a counter.
            Type t = Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            return t == typeof(decimal) || t == typeof(object) ? (object)d : Convert.ChangeType(d, t, CultureInfo.CurrentCulture);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            string format = (m_ThousandsSeparator ? "N" : "F") + m_DecimalPlaces.ToString(CultureInfo.InvariantCulture);
            return ToDecimal(value).ToString(format, CultureInfo.CurrentCulture);
        }

        private decimal Constrain(decimal value)
        {
            return Math.Max(m_Minimum, Math.Min(m_Maximum, Math.Round(value, m_DecimalPlaces)));
        }

        private static decimal ToDecimal(object value)
        {
            try
            {
                return value == null || value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return decimal.Zero;
            }
        }

        #endregion

        /// <summary>
        /// The horizontal part of a cell alignment, for text boxes hosted in a cell.
        /// </summary>
        public static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Rows copy their cells from the column template through Clone.
        /// </summary>
        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.m_DecimalPlaces = m_DecimalPlaces;
            cell.m_Increment = m_Increment;
            cell.m_Minimum = m_Minimum;
            cell.m_Maximum = m_Maximum;
            cell.m_ThousandsSeparator = m_ThousandsSeparator;
            return cell;
        }
    }

    /// <summary>
    /// Up-down box hosted as the editor of a DataGridViewNumericUpDownCell.
    /// </summary>
    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private DataGridView m_DataGridView;
        private bool m_ValueChanged;
        private int m_RowIndex;

        public DataGridViewNumericUpDownEditingControl()
        {
            // Tab moves between grid cells, not into the editor.
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return m_DataGridView; }
            set { m_DataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set { Text = value as string; }
        }

        public int EditingControlRowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return m_ValueChanged; }
            set { m_ValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            BackColor = dataGridViewCellStyle.BackColor;
            ForeColor = dataGridViewCellStyle.ForeColor;
            TextAlign = DataGridViewNumericUpDownCell.TranslateAlignment(dataGridViewCellStyle.Alignment);
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // Reading Text would not yet include a value being typed; Value would drop it.
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                Select(0, Text.Length);
        }

        private void NotifyChanged()
        {
            m_ValueChanged = true;
            m_DataGridView?.NotifyCurrentCellDirty(true);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            NotifyChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled)
                NotifyChanged();
        }
    }
}
