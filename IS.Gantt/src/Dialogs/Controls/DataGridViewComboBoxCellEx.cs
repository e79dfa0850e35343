using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Combo cell that lets the column pick the editor's DropDownStyle, for example DropDownList to
    /// block free text. It also maps a stored value to its display text and a chosen text back to
    /// its value through DisplayMember and ValueMember, which Mono's combo cell leaves undone.
    /// </summary>
    public class DataGridViewComboBoxCellEx : DataGridViewComboBoxCell
    {
        private ComboBoxStyle m_DropDownStyle = ComboBoxStyle.DropDown;
        public ComboBoxStyle DropDownStyle
        {
            get { return m_DropDownStyle; }
            set { m_DropDownStyle = value; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The shared editing control keeps the last style it was given, so the style is set
            // again on every edit.
            DataGridViewComboBoxEditingControl ctl = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            ctl.DropDownStyle = m_DropDownStyle;
            // Mono selects nothing for a bound list, so the entry showing the cell's text is
            // selected here. For an empty cell Mono moves the list to its first entry and selects
            // that, which a second setting no longer does.
            int index = ctl.FindStringExact(Convert.ToString(initialFormattedValue));
            ctl.SelectedIndex = index;
            ctl.SelectedIndex = index;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            foreach (object item in ListItems())
                if (Equals(MemberOf(item, ValueMember), value))
                    return Convert.ToString(MemberOf(item, DisplayMember));
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            foreach (object item in ListItems())
                if (Equals(Convert.ToString(MemberOf(item, DisplayMember)), formattedValue))
                    return MemberOf(item, ValueMember);
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        private IEnumerable ListItems()
        {
            return (DataSource as IEnumerable) ?? Items;
        }

        private static object MemberOf(object item, string member)
        {
            if (string.IsNullOrEmpty(member))
                return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[member];
            return property == null ? item : property.GetValue(item);
        }

        /// <summary>
        /// The style has to be copied by hand, otherwise rows cloned from the template fall back to
        /// the default, DropDown.
        /// </summary>
        public override object Clone()
        {
            DataGridViewComboBoxCellEx cell = (DataGridViewComboBoxCellEx)base.Clone();
            cell.DropDownStyle = this.m_DropDownStyle;
            return cell;
        }
    }
}
