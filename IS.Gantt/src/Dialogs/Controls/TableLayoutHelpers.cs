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
        /// An empty last row takes the height no fill row takes, so the rows stay at the top.
        /// </summary>
        public static TableLayoutPanel CreateTable(params float[] columnPercents)
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = columnPercents.Length;
            tlp.RowCount = 1;
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            foreach (float p in columnPercents)
                tlp.ColumnStyles.Add(p > 0 ? new ColumnStyle(SizeType.Percent, p) : new ColumnStyle(SizeType.AutoSize));
            return tlp;
        }

        /// <summary>
        /// Adds a row of auto height; a null skips a column and the last control spans the rest.
        /// Boxes of one line stretch across their cell, larger controls fill it.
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
            tlp.RowStyles[tlp.RowCount - 1].SizeType = SizeType.Absolute;
            tlp.RowStyles[tlp.RowCount - 1].Height = 0;
            AddRow(tlp, new RowStyle(SizeType.Percent, percent), controls);
        }

        private static void AddRow(TableLayoutPanel tlp, RowStyle style, Control[] controls)
        {
            int row = tlp.RowCount - 1;
            tlp.RowStyles.Insert(row, style);
            tlp.RowCount++;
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
                else if (c is ComboBox || c is DateTimePicker || c is UpDownBase || (c is TextBox && !((TextBox)c).Multiline))
                {
                    c.Anchor = AnchorStyles.Left | AnchorStyles.Right;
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
