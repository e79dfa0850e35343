using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Column of DataGridViewNumericUpDownCell. Its settings go to the template and to the cells
    /// already in the grid.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn()
            : base(new DataGridViewNumericUpDownCell())
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is DataGridViewNumericUpDownCell))
                    throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewNumericUpDownCell or derive from it.");
                base.CellTemplate = value;
            }
        }

        private DataGridViewNumericUpDownCell Template
        {
            get { return (DataGridViewNumericUpDownCell)CellTemplate; }
        }

        public int DecimalPlaces
        {
            get { return Template.DecimalPlaces; }
            set { Apply(c => c.DecimalPlaces = value); }
        }

        public decimal Increment
        {
            get { return Template.Increment; }
            set { Apply(c => c.Increment = value); }
        }

        public decimal Minimum
        {
            get { return Template.Minimum; }
            set { Apply(c => c.Minimum = value); }
        }

        public decimal Maximum
        {
            get { return Template.Maximum; }
            set { Apply(c => c.Maximum = value); }
        }

        public bool ThousandsSeparator
        {
            get { return Template.ThousandsSeparator; }
            set { Apply(c => c.ThousandsSeparator = value); }
        }

        private void Apply(Action<DataGridViewNumericUpDownCell> set)
        {
            set(Template);
            if (DataGridView == null)
                return;
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                DataGridViewNumericUpDownCell cell = row.Cells[Index] as DataGridViewNumericUpDownCell;
                if (cell != null)
                    set(cell);
            }
            DataGridView.InvalidateColumn(Index);
        }
    }
}
