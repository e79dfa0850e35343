// Stands in for Microsoft Excel's automation object (ProgID "Excel.Application"), which
// ProjectPlanner's GridViewExport/MsExcelExportDialog drives late-bound. It has exactly the members the dialog
// calls (Application.ScreenUpdating/DisplayAlerts/Visible/UserControl/Workbooks/Quit,
// Workbooks.Add, Workbook.Worksheets, Sheets.Item, Worksheet.Range, Range.Value/Value2). Instead of
// showing the workbook, making the application visible saves every workbook as a CSV file in the
// folder named by the environment variable EXCEL_STANDIN_DIR (default: <temp>/ExcelStandIn).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Excel
{
    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        private readonly Workbooks m_Workbooks = new Workbooks();
        private bool m_Visible;

        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public bool UserControl { get; set; }

        public Workbooks Workbooks
        {
            get { return m_Workbooks; }
        }

        /// <summary>
        /// Where Excel would show its workbooks to the user, the stand-in saves them.
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                if (value)
                    m_Workbooks.Save();
            }
        }

        /// <summary>
        /// Ends the application; unsaved workbooks are dropped.
        /// </summary>
        public void Quit()
        {
            m_Workbooks.Clear();
        }
    }

    [ComVisible(true)]
    public class Workbooks
    {
        private readonly List<Workbook> m_Items = new List<Workbook>();

        public Workbook Add()
        {
            Workbook workbook = new Workbook();
            m_Items.Add(workbook);
            return workbook;
        }

        internal void Clear()
        {
            m_Items.Clear();
        }

        internal void Save()
        {
            string folder = Environment.GetEnvironmentVariable("EXCEL_STANDIN_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetTempPath(), "ExcelStandIn");
            Directory.CreateDirectory(folder);

            foreach (Workbook workbook in m_Items)
                workbook.Save(folder);
            m_Items.Clear();
        }
    }

    [ComVisible(true)]
    public class Workbook
    {
        private readonly Sheets m_Worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return m_Worksheets; }
        }

        /// <summary>
        /// Writes each sheet that holds cells to Book-&lt;time&gt;-&lt;sheet&gt;.csv.
        /// </summary>
        internal void Save(string folder)
        {
            string name = "Book-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture);
            for (int i = 1; i <= m_Worksheets.Count; i++)
            {
                if (m_Worksheets[i].Cells.Count > 0)
                    File.WriteAllText(Path.Combine(folder, name + "-" + i + ".csv"), m_Worksheets[i].ToCsv(), Encoding.UTF8);
            }
        }
    }

    [ComVisible(true)]
    public class Sheets
    {
        // a new workbook has one sheet
        private readonly List<Worksheet> m_Items = new List<Worksheet> { new Worksheet() };

        internal int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// The sheet by its 1-based index.
        /// </summary>
        public Worksheet this[int index]
        {
            get { return m_Items[index - 1]; }
        }
    }

    [ComVisible(true)]
    public class Worksheet
    {
        /// <summary>
        /// Cell values by 1-based (row, column).
        /// </summary>
        internal readonly Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();

        /// <summary>
        /// The cell cell1 ("B1"), or the rectangle from cell1 to cell2 ("A3", "E3").
        /// </summary>
        [IndexerName("Range")]
        public Range this[object cell1, object cell2 = null]
        {
            get
            {
                Tuple<int, int> from = ParseCell((string)cell1);
                Tuple<int, int> to = cell2 is string ? ParseCell((string)cell2) : from;
                return new Range(this, from.Item1, from.Item2, to.Item1, to.Item2);
            }
        }

        internal string ToCsv()
        {
            int rows = Cells.Keys.Max(k => k.Item1);
            int columns = Cells.Keys.Max(k => k.Item2);
            StringBuilder sb = new StringBuilder();
            for (int row = 1; row <= rows; row++)
            {
                for (int column = 1; column <= columns; column++)
                {
                    object value;
                    Cells.TryGetValue(Tuple.Create(row, column), out value);
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
                    if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                        text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    sb.Append(column > 1 ? "," : "").Append(text);
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// "AB12" gives (12, 28).
        /// </summary>
        private static Tuple<int, int> ParseCell(string cell)
        {
            int column = 0;
            int i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                column = column * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
            return Tuple.Create(int.Parse(cell.Substring(i), CultureInfo.InvariantCulture), column);
        }
    }

    [ComVisible(true)]
    public class Range
    {
        private readonly Worksheet m_Sheet;
        private readonly int m_Row1, m_Column1, m_Row2, m_Column2;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            m_Sheet = sheet;
            m_Row1 = row1;
            m_Column1 = column1;
            m_Row2 = row2;
            m_Column2 = column2;
        }

        /// <summary>
        /// Sets every cell of the range to the value.
        /// </summary>
        public object Value
        {
            set { Value2 = value; }
        }

        /// <summary>
        /// A two-dimensional array fills the range cell by cell (from its lower bounds); any other
        /// value goes into every cell.
        /// </summary>
        public object Value2
        {
            set
            {
                Array values = value as Array;
                for (int row = m_Row1; row <= m_Row2; row++)
                {
                    for (int column = m_Column1; column <= m_Column2; column++)
                    {
                        if (values != null && values.Rank == 2)
                        {
                            int r = values.GetLowerBound(0) + row - m_Row1;
                            int c = values.GetLowerBound(1) + column - m_Column1;
                            if (r > values.GetUpperBound(0) || c > values.GetUpperBound(1))
                                continue;
                            m_Sheet.Cells[Tuple.Create(row, column)] = values.GetValue(r, c);
                        }
                        else
                        {
                            m_Sheet.Cells[Tuple.Create(row, column)] = value;
                        }
                    }
                }
            }
        }
    }
}
