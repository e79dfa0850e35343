using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Builds the form layouts of the editors that set up their controls in code: a table of
    /// labelled rows that fills its parent.
    /// </summary>
    internal static class TableLayoutHelpers
    {
        /// <summary>
        /// A table docked to fill its parent; each column width is a percentage, 0 for auto size.
        /// </summary>
        public static TableLayoutPanel CreateTable(params float[] columnPercents)
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = columnPercents.Length;
            tlp.RowCount = 0;
            foreach (float p in columnPercents)
                tlp.ColumnStyles.Add(p > 0 ? new ColumnStyle(SizeType.Percent, p) : new ColumnStyle(SizeType.AutoSize));
            return tlp;
        }

        /// <summary>
        /// Adds a row of auto height; a null skips a column and the last control spans the rest.
        /// </summary>
        public static void AddRow(this TableLayoutPanel tlp, params Control[] controls)
        {
            AddRow(tlp, new RowStyle(SizeType.AutoSize), controls);
        }

        /// <summary>
        /// Adds a row that takes the given share of the remaining height.
        /// </summary>
        public static void AddFillRow(this TableLayoutPanel tlp, float percent, params Control[] controls)
        {
            AddRow(tlp, new RowStyle(SizeType.Percent, percent), controls);
        }

        private static void AddRow(TableLayoutPanel tlp, RowStyle style, Control[] controls)
        {
            int row = tlp.RowCount++;
            tlp.RowStyles.Add(style);
            for (int col = 0; col < controls.Length; col++)
            {
                Control c = controls[col];
                if (c == null)
                    continue;
                if (c is Label || c is CheckBox || c is RadioButton || c is Button)
                {
                    c.AutoSize = true;
                    c.Anchor = AnchorStyles.Left;
                }
                else
                {
                    c.Dock = DockStyle.Fill;
                }
                tlp.Controls.Add(c, col, row);
                if (col == controls.Length - 1 && tlp.ColumnCount - col > 1)
                    tlp.SetColumnSpan(c, tlp.ColumnCount - col);
            }
        }
    }
}
