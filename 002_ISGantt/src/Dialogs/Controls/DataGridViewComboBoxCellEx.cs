using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Combo cell that lets the column pick the editor's DropDownStyle, for example DropDownList to
    /// block free text.
    /// </summary>
    public class DataGridViewComboBoxCellEx : DataGridViewComboBoxCell
    {
        private ComboBoxStyle m_DropDownStyle;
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
        }

        /// <summary>
        /// The style has to be copied by hand, otherwise rows cloned from the template fall back to
        /// the enum default, Simple.
        /// </summary>
        public override object Clone()
        {
            DataGridViewComboBoxCellEx cell = (DataGridViewComboBoxCellEx)base.Clone();
            cell.DropDownStyle = this.m_DropDownStyle;
            return cell;
        }
    }
}
