/*
 * A DataGridView column that keeps no numeric settings of its own: each property reads or writes
 * the column's CellTemplate, cast to DataGridViewNumericUpDownCell, so a value set here holds for
 * the template and not for cells that already exist.
 */
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Column of DataGridViewNumericUpDownCell. Its settings go to the template, which the rows'
    /// cells are cloned from.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// The base constructor installs a new cell as CellTemplate, which the Template cast relies
        /// on; replacing CellTemplate with a cell of another type would make every property throw
        /// InvalidCastException.
        /// </summary>
        public DataGridViewNumericUpDownColumn()
            : base(new DataGridViewNumericUpDownCell())
        {
        }

        private DataGridViewNumericUpDownCell Template
        {
            get { return (DataGridViewNumericUpDownCell)CellTemplate; }
        }

        public int DecimalPlaces
        {
            get { return Template.DecimalPlaces; }
            set { Template.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return Template.Increment; }
            set { Template.Increment = value; }
        }

        public decimal Minimum
        {
            get { return Template.Minimum; }
            set { Template.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return Template.Maximum; }
            set { Template.Maximum = value; }
        }

        public bool ThousandsSeparator
        {
            get { return Template.ThousandsSeparator; }
            set { Template.ThousandsSeparator = value; }
        }
    }
}
