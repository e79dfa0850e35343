/*
 * Combo column that keeps its DropDownStyle on its DataGridViewComboBoxCellEx template. The cells
 * the grid clones from that template for new rows carry the style, because the cell's Clone copies
 * it. The constructor installs the template and Dispose releases it.
 */
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    public class DataGridViewComboBoxColumnEx : DataGridViewComboBoxColumn
    {
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                DataGridViewComboBoxCellEx cell = (DataGridViewComboBoxCellEx)this.CellTemplate;
                // With no template the getter reports DropDown, and the setter does nothing.
                if (cell == null) return ComboBoxStyle.DropDown;
                else return cell.DropDownStyle;
            }
            set
            {
                DataGridViewComboBoxCellEx cell = (DataGridViewComboBoxCellEx)this.CellTemplate;
                if (cell != null)
                {
                    cell.DropDownStyle = value;
                }
            }
        }

        public DataGridViewComboBoxColumnEx()
        {
            this.CellTemplate = new DataGridViewComboBoxCellEx();
        }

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
