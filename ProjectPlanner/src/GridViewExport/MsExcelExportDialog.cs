/*
 * Exports rows of a GanttDataGridView into a new spreadsheet in a late-bound Excel instance.
 * OnLoad fills the column list and the row-count captions. On OK, SaveValues fixes the column set,
 * creates a GridSelectionReader scoped to all or to selected rows, and starts an asynchronous
 * read. The reader's callback, ProcessReader, writes an optional header row and then one worksheet
 * row per record, touching the form only through SafeInvoke calls. m_Running blocks every close
 * until FinalizeExcelExport reports the outcome and closes the dialog; Cancel asks the reader to
 * stop, and Excel is then quit instead of shown.
 */
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Dialogs;
using IS.Gantt.Dialogs.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ProjectPlanner.GridViewExport
{
    public class MsExcelExportDialog : EditFormBase
    {
        /// <summary>
        /// Set in SaveValues before the read starts and cleared only in FinalizeExcelExport or
        /// after a failed start; while it is true, OnFormClosing cancels every close.
        /// </summary>
        private bool m_Running;
        /// <summary>
        /// Rebuilt on each export; ProcessReader reads only DataHeaderString from it, where "on"
        /// means a header row is written.
        /// </summary>
        private CSVExportOptions m_Options;
        /// <summary>
        /// Number of data rows written to the sheet. It is reset per export and reported in the
        /// success message.
        /// </summary>
        private int m_ExportedLines;
        /// <summary>
        /// Export columns in grid order, rebuilt by InitializeExport. Each entry carries the grid
        /// column index that Reader.GetValue is called with, and the value type name that picks the
        /// cell formatting in ProcessReader.
        /// </summary>
        private List<CSVExportColumnDefinition> ExportColumnKeys;

        /// <summary>
        /// Grid to export, set once by the constructor; OnLoad and SaveValues throw when it is
        /// null.
        /// </summary>
        public GanttDataGridView GRD { get; private set; } = null;
        /// <summary>
        /// Created anew by each SaveValues call. It is null before the first export and after a
        /// failed start, and cmdCancel_Click acts only while it is set.
        /// </summary>
        public GridSelectionReader Reader { get; private set; } = null;

        public MsExcelExportDialog(GanttDataGridView grd)
        {
            this.GRD = grd;

            InitializeComponent();

            this.DialogKey = this.GetType().Name;
            this.Text = ProjectPlanner.Properties.Resources.MsExcelExportCaption;

            this.TitleVisible = false;
            this.InfoControl.Text = ProjectPlanner.Properties.Resources.MsExcelExportInfo;
            this.InfoControl.Visible = true;

            this.ApplyButtonVisible = false;

            this.flowLayoutPanel1.Layout += this.flowLayoutPanel1_Layout;
            this.cmdAll.Click += this.cmdAll_Click;
            this.cmdNone.Click += this.cmdNone_Click;
            this.cmdCancel.Click += this.cmdCancel_Click;
            // OK of the base starts the export through SaveValues before it sets DialogResult, so
            // that OnFormClosing already sees the export running.
            this.m_IsNew = true;
        }
        /// <summary>
        /// Stretches the column group to the panel's inner height so the checked list takes up the
        /// free space. Example: panel height 225, padding 4 top and bottom, group margins 3 and 3
        /// gives 225 - 4 - 4 - 3 - 3 = 211.
        /// </summary>
        private void flowLayoutPanel1_Layout(object sender, LayoutEventArgs e)
        {
            this.grpColumnOptions.Height = flowLayoutPanel1.Height - flowLayoutPanel1.Padding.Top - flowLayoutPanel1.Padding.Bottom - this.grpColumnOptions.Margin.Top - this.grpColumnOptions.Margin.Bottom;
        }
        /// <summary>
        /// During an export, the reader is asked to stop and DialogResult is reset to None so the
        /// dialog stays open. ProcessReader then ends, and FinalizeExcelExport closes the form.
        /// Before any export, this handler does nothing.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            if (this.Reader != null)
            {
                this.Reader.Cancel();
                this.DialogResult = DialogResult.None;
                this.OnStatusInfoChange(ProjectPlanner.Properties.Resources.StatusCancelling);
            }
        }

        /// <summary>
        /// Starts at -1 so that the first progress value always differs and gets pushed to the bar.
        /// </summary>
        private int m_OldTotalProgressValue = -1;
        /// <summary>
        /// Called once per exported row. The bar is updated only when the normalized value changes,
        /// so a long export causes at most one UI invoke per distinct value instead of one per row.
        /// </summary>
        protected void OnTotalProgressChange(int PercentDone)
        {
            var newValue = PercentDone.SafeProgressValue();

            if (newValue != this.m_OldTotalProgressValue)
            {
                this.m_OldTotalProgressValue = newValue;
                this.SafeInvoke<MsExcelExportDialog>((frm) =>
                {
                    frm.progressBar1.Value = newValue;
                });
            }
        }
        /// <summary>
        /// Used at the start, while the reader's row total may not be known yet. ProcessReader
        /// switches to continuous as soon as TotalRows is positive, or at the very end when it is
        /// negative.
        /// </summary>
        protected void SetTotalProgressMarque()
        {
            this.SafeInvoke<MsExcelExportDialog>((frm) =>
            {
                frm.progressBar1.Style = ProgressBarStyle.Marquee;
                frm.progressBar1.MarqueeAnimationSpeed = 100;
            });
        }
        protected void SetTotalProgressContinuous()
        {
            this.SafeInvoke<MsExcelExportDialog>((frm) =>
            {
                frm.progressBar1.Style = ProgressBarStyle.Continuous;
            });
        }

        /// <summary>
        /// Time of the last record-count update. ProcessReader moves it back by a minute before its
        /// final call so that the closing count passes the throttle.
        /// </summary>
        private DateTime m_LastRecordCountStatusUpdate = DateTime.Now;

        /// <summary>
        /// Throttled to at most one UI dispatch per second. The asynchronous SafeBeginInvoke lets
        /// the export loop continue without waiting for the UI thread.
        /// </summary>
        protected void OnRecordCountChange(string RecCount)
        {
            var diff = (DateTime.Now - this.m_LastRecordCountStatusUpdate).TotalSeconds;
            if (diff >= 1)
            {
                this.m_LastRecordCountStatusUpdate = DateTime.Now;
                this.SafeBeginInvoke<MsExcelExportDialog>(a =>
                {
                });
            }
        }
        protected void OnStatusInfoChange(string StatusInfo)
        {
            this.SafeInvoke<MsExcelExportDialog>(a =>
            {
            });
        }
        /// <summary>
        /// Lists only columns that have a DataPropertyName, pre-checked when the column is visible,
        /// and appends row counts to the row-scope captions. "n0" uses the current culture, so
        /// 12345 shows as " (12,345)" under an English culture; a negative RowCount shows as "
        /// (?)".
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.GRD == null)
                throw new Exception("Property 'CrmGrid' must be set.");

            for (int i = 0; i < this.GRD.Columns.Count; i++)
            {
                if (string.IsNullOrEmpty(this.GRD.Columns[i].DataPropertyName)) continue;
                this.LBColumns.Items.Add(new CSVExportColumnItem(this.GRD.Columns[i].HeaderText, this.GRD.Columns[i].DataPropertyName), this.GRD.Columns[i].Visible);
            }

            this.radAllRows.Checked = true;

            var RowCount = this.GRD.RowCount;

            if (RowCount < 0)
                this.radAllRows.Text += " (?)";
            else
                this.radAllRows.Text += $" ({RowCount.ToString("n0")})";

            // When every cell is selected, "selected rows" would mean all rows, so that option
            // shows the full count and is disabled.
            if (this.GRD.AreAllCellsSelected(includeInvisibleCells: true) == true)
            {
                this.radSelectedRows.Text += $" ({this.GRD.RowCount.ToString("n0")})";
                this.radSelectedRows.Enabled = false;
            }
            else
            {
                var SelectedRowCount = 0;
                SelectedRowCount = this.GRD.SelectedRowCount;

                this.radSelectedRows.Text += $" ({SelectedRowCount.ToString("n0")})";
                // Selected Rows is pre-chosen only when more than one row is selected. Example:
                // with 1 selected row the option is enabled but All Rows stays checked; with 0
                // selected rows it is disabled.
                this.radSelectedRows.Checked = SelectedRowCount > 1;
                this.radSelectedRows.Enabled = SelectedRowCount > 0;
            }
        }

        private void cmdCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.LBColumns.Items.Count; i++)
            {
                this.LBColumns.SetItemChecked(i, true);
            }
        }

        private void cmdCheckNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.LBColumns.Items.Count; i++)
            {
                this.LBColumns.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// The checked list and its all/none buttons only matter in Selected Columns mode, so they
        /// are enabled only then.
        /// </summary>
        private void optColumnsChecked_CheckedChanged(object sender, EventArgs e)
        {
            this.LBColumns.Enabled = this.radSelectedColumns.Checked;
            this.cmdAll.Enabled = this.radSelectedColumns.Checked;
            this.cmdNone.Enabled = this.radSelectedColumns.Checked;
        }

        private void cmdAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.LBColumns.Items.Count; i++)
            {
                this.LBColumns.SetItemChecked(i, true);
            }
        }

        private void cmdNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.LBColumns.Items.Count; i++)
            {
                this.LBColumns.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Returns false without starting anything when IsValid fails. InitializeExport runs before
        /// the reader is created so that ExportColumnKeys is final before ProcessReader can read
        /// it. m_Running is set before InitReadAsync, so a close cannot slip in while the read is
        /// under way.
        /// </summary>
        protected override bool SaveValues(bool FinalSave)
        {
            base.SaveValues(FinalSave);

            if (this.IsValid() == false) return false;

            if (this.GRD == null)
                throw new Exception("CrmGrid must not be null.");

            this.progressBar1.Visible = true;
            this.m_ExportedLines = 0;
            this.m_Running = true;

            this.EnableGUI(false);
            this.SetTotalProgressMarque();
            this.InitializeExport();

            this.m_Options = new CSVExportOptions();
            if (this.chkColumnHeaders.Checked == true) this.m_Options.DataHeaderString = "on";

            this.m_Options.AllRows = this.radAllRows.Checked;
            // The row counts and virtual mode are recorded here, but ProcessReader does not read
            // them.
            this.m_Options.RowCount = this.GRD.RowCount;
            this.m_Options.VirtualMode = this.GRD.VirtualMode;
            this.m_Options.SelectedRowCount = this.GRD.SelectedRowCount;

            this.Reader = new GridSelectionReader(this.GRD);
            if (radAllRows.Checked)
            {
                this.Reader.Scope = GridSelectionReaderScopes.AllRows;
            }
            else
            {
                this.Reader.Scope = GridSelectionReaderScopes.SelectedRows;
            }

            // If the read cannot start, the reader is disposed and cleared, the error is shown,
            // and the dialog closes with Cancel. The method still returns true in that case.
            try
            {
                this.Reader.InitReadAsync(new AsyncCallback(ProcessReader));
            }
            catch (Exception e)
            {
                try { this.Reader.Dispose(); }
                catch (Exception) { /*do nothing*/ }
                finally { this.Reader = null; }

                e.Message.ErrMsgBox();
                this.m_Running = false;
                this.EnableGUI(true);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            return true;
        }

        /// <summary>
        /// Maps a 1-based column number to at most two letters. Examples: 1 gives "A"; 26 gives
        /// iAlpha 0 and remainder 26, so "Z"; 27 gives iAlpha 1 and remainder 1, so "AA"; 28 gives
        /// "AB".
        /// </summary>
        private string ExcelColumnIndexToLetter(int iCol)
        {
            if (iCol <= 0) throw new Exception("ExcelColumnIndexToLetter: Col must be > 0");
            int iAlpha = (iCol - 1) / 26;
            int iRemainder = (iCol - 1) % 26 + 1;
            string strChar = "";
            if (iAlpha > 0)
                strChar += ((char)(iAlpha + 64)).ToString();
            if (iRemainder > 0)
                strChar += ((char)(iRemainder + 64)).ToString();
            return strChar;
        }

        /// <summary>
        /// Completion callback passed to InitReadAsync. If the reader already reports an error, the
        /// read is finalized and the error is shown on the UI thread without starting Excel.
        /// </summary>
        protected void ProcessReader(IAsyncResult result)
        {
            if (this.Reader.LastError != "")
            {
                this.SafeInvoke<MsExcelExportDialog>((ctl) =>
                {
                    ctl.Reader.FinalizeRead();
                    ctl.FinalizeExcelExport(result);
                });
                return;
            }

            if (this.Reader.TotalRows > 0)
            {
                this.SetTotalProgressContinuous();
            }

            // Held as locals so that the catch and finally blocks can quit or release the COM
            // objects whatever step failed.
            object xlApp = null;
            object xlWorkBook = null;
            object xlWorkSheets = null;
            object xlActiveSheet = null;
            object xlSelection = null;
            object xlRange = null;

            int iRow = 1;
            int iCol = 1;
            string rangeColName = "";

            try
            {
                var options = this.m_Options;

                // The spreadsheet application is driven by late binding through its ProgID, so no
                // interop assembly is referenced. A null object means the application is not
                // installed.
                object tXl = null;
                try { tXl = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application"); }
                catch (Exception) { /*not installed*/ }

                if (tXl == null)
                    throw new Exception(ProjectPlanner.Properties.Resources.MsExcelNotFound);

                xlApp = tXl;

                // Turned off for the bulk writes; the finally block turns it back on when the
                // workbook is handed to the user.
                xlApp.GetType().InvokeMember("ScreenUpdating", BindingFlags.SetProperty, null, xlApp, new object[] { false });

                // The calls chain as follows: the Workbooks collection, Add creating a new
                // workbook, that workbook's Worksheets collection, and Item(1) as its first sheet.
                // xlSelection ends up holding that first sheet, and every Range call targets it.
                xlWorkBook = xlApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, xlApp, null);
                xlWorkSheets = xlWorkBook.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, xlWorkBook, null);
                xlActiveSheet = xlWorkSheets.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, xlWorkSheets, null);
                xlSelection = xlActiveSheet.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, xlActiveSheet, new object[] { 1 });

                iRow = 1;
                iCol = 1;

                // The header row writes one cell per export column, in ExportColumnKeys order,
                // using each definition's Key; data rows then start at row 2 instead of row 1.
                if (options.DataHeaderString == "on")
                {
                    for (int i = 0; i < this.ExportColumnKeys.Count; i++)
                    {
                        var colDef = this.ExportColumnKeys[i];
                        rangeColName = ExcelColumnIndexToLetter(iCol) + iRow.ToString();
                        xlRange = xlSelection.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, xlSelection, new object[] { rangeColName, System.Reflection.Missing.Value });
                        xlRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, xlRange, new object[] { colDef.Key });
                        iCol++;
                    }
                    iRow++;
                }

                // Stops at the end of the data or as soon as the reader reports an error.
                while (this.Reader.Read()
                    && this.Reader.LastError == "")
                {
                    // One row is built as a 1×n array so it can be written with a single
                    // Range.Value2 assignment instead of one COM call per cell.
                    object[,] FormattedValues = new object[1, this.ExportColumnKeys.Count];
                    iCol = 1;
                    int c = 0;
                    foreach (var colDef in ExportColumnKeys)
                    {
                        var val = this.Reader.GetValue(colDef.Index);

                        switch (colDef.TypeName)
                        {
                            // A DateTime that fails IsDefined leaves the cell empty; other dates
                            // are written as invariant-culture text. A value that is not a date
                            // falls back to its string form.
                            case "System.DateTime":
                                if (val.IsDate())
                                {
                                    if (((DateTime)val).IsDefined() == false)
                                        FormattedValues[0, c] = null;
                                    else
                                        FormattedValues[0, c] = val.SafeDateTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                    FormattedValues[0, c] = val.SafeString();
                                break;
                            case "System.TimeSpan":
                                // A Duration column is written as total hours, so 1 day 6 hours
                                // becomes 30. Any other TimeSpan uses its default text, for
                                // example "1.06:00:00".
                                if (colDef.Key == "Duration")
                                    FormattedValues[0, c] = ((TimeSpan)val).TotalHours.ToString();
                                else
                                    FormattedValues[0, c] = ((TimeSpan)val).ToString();
                                break;
                            case "System.String":
                                FormattedValues[0, c] = val.SafeString();
                                break;
                            // Numeric types are passed through unchanged so Excel stores them as
                            // numbers rather than text.
                            case "System.Int32":
                            case "System.Int16":
                            case "System.Double":
                            case "System.Single":
                            case "System.Decimal":
                                FormattedValues[0, c] = val;
                                break;
                            // Byte columns are converted through SafeBool with false as the
                            // fallback and written as "True" or "False".
                            case "System.Byte":
                                FormattedValues[0, c] = val.SafeBool(false).ToString();
                                break;
                            default:
                                FormattedValues[0, c] = val.SafeString();
                                break;
                        }
                        c++;
                    }

                    // Target range for the current row. Example: 3 columns at row 5 gives "A5" to
                    // "C5".
                    var vals = new object[] { "A" + iRow.ToString(), this.ExcelColumnIndexToLetter(this.ExportColumnKeys.Count) + iRow.ToString() };

                    xlRange = xlSelection.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, xlSelection, vals);
                    xlRange.GetType().InvokeMember("Value2", BindingFlags.SetProperty, null, xlRange, new object[] { FormattedValues });

                    iRow++;

                    this.m_ExportedLines++;

                    // The count text passes the one-second throttle; the progress value is
                    // filtered by change.
                    OnRecordCountChange(this.Reader.CurrentRow.ToString("n0") + " / " + this.Reader.TotalRowsFormatted);
                    this.OnTotalProgressChange(this.Reader.PercentDone);
                }
            }
            catch (Exception ex)
            {
                // On a failure, Excel is quit without save prompts and the references are dropped.
                // Setting xlApp to null keeps the finally block from touching Excel again.
                if (xlApp != null)
                {
                    try
                    {
                        xlSelection = null;
                        xlWorkBook = null;
                        xlWorkSheets = null;
                        xlActiveSheet = null;
                        xlRange = null;

                        xlApp.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, xlApp, new object[] { false });
                        xlApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, xlApp, null);
                    }
                    catch (Exception)
                    {
                        // NOP
                    }
                    finally { xlApp = null; }
                }

                // The message goes into the reader's LastError so that FinalizeExcelExport shows
                // it as the outcome. The return skips the completion steps below; the finally
                // block still runs first.
                this.SafeInvoke<MsExcelExportDialog>((ctl) =>
                {
                    if (ctl.Reader != null)
                    {
                        ctl.Reader.LastError = ex.Message;
                        ctl.Reader.FinalizeRead();
                    }
                    else
                        ex.Message.ErrMsgBox();
                    ctl.FinalizeExcelExport(result);
                });
                return;
            }
            finally
            {
                // After a cancelled read, Excel quits and discards the workbook. Otherwise it is
                // made visible and handed over to the user with screen updating restored.
                if (xlApp != null)
                {
                    try
                    {
                        if (this.Reader.IsCancelled)
                        {
                            xlApp.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, xlApp, new object[] { false });
                            xlApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, xlApp, null);
                        }
                        else
                        {
                            xlApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, xlApp, new object[] { true });
                            xlApp.GetType().InvokeMember("UserControl", BindingFlags.SetProperty, null, xlApp, new object[] { true });
                            xlApp.GetType().InvokeMember("ScreenUpdating", BindingFlags.SetProperty, null, xlApp, new object[] { true });
                        }
                    }
                    catch (Exception)
                    {
                        // NOP
                    }
                    finally { xlApp = null; }
                }

                xlSelection = null;
                xlWorkBook = null;
                xlWorkSheets = null;
                xlActiveSheet = null;
                xlRange = null;
                // Clearing the references and forcing a collection lets the runtime release the
                // dropped COM wrappers sooner.
                GC.Collect();
            }

            // If the total never became known, the bar is still in marquee mode, so it is switched
            // to continuous before being set to 100.
            if (this.Reader.TotalRows < 0) this.SetTotalProgressContinuous();
            this.OnTotalProgressChange(100);

            // Moved back a minute so the final count is not dropped by the one-second throttle.
            this.m_LastRecordCountStatusUpdate = DateTime.Now.AddMinutes(-1);
            this.OnRecordCountChange(this.Reader.CurrentRow.ToString("n0") + " / " + this.Reader.TotalRowsFormatted);
            this.OnStatusInfoChange("-");

            // Finalizing and closing run on the UI thread because they show message boxes and
            // close the form.
            this.SafeInvoke<MsExcelExportDialog>((frm) =>
            {
                frm.Reader.FinalizeRead();
                frm.FinalizeExcelExport(result);
            });
        }

        /// <summary>
        /// Disables OK, the grid itself, so it cannot change while the reader walks it, and all
        /// option groups.
        /// </summary>
        private void EnableGUI(bool bEnable)
        {
            this.cmdOK.Enabled = bEnable;

            this.GRD.Enabled = bEnable;

            this.flowLayoutPanel1.Enabled = bEnable;
        }

        /// <summary>
        /// The counter i advances for every grid column, including skipped ones, so each stored
        /// index matches the column's position in GRD.Columns. Columns without a DataPropertyName,
        /// or with the name "row", are never exported. A column with no ValueType is treated as
        /// System.String.
        /// </summary>
        private void InitializeExport()
        {
            this.ExportColumnKeys = new List<CSVExportColumnDefinition>();

            int i = 0;
            foreach (System.Windows.Forms.DataGridViewColumn col in this.GRD.Columns)
            {
                if (!string.IsNullOrEmpty(col.DataPropertyName) && col.DataPropertyName != "row")
                {
                    bool IsIncluded = false;
                    if (this.radAllColumns.Checked)
                        IsIncluded = true;
                    else if (this.radVisibleColumns.Checked)
                        IsIncluded = this.GRD.Columns[i].Visible;
                    else if (this.radSelectedColumns.Checked)
                        IsIncluded = this.LBColumns.CheckedItems.OfType<CSVExportColumnItem>().FirstOrDefault(p => p.Key == col.DataPropertyName) != null;
                    if (IsIncluded)
                    {
                        string val = "";
                        val = col.ValueType == null ? "System.String" : col.ValueType.FullName;
                        ExportColumnKeys.Add(new CSVExportColumnDefinition(col.DataPropertyName, i, val));
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Cancels every close while an export runs, including Cancel and the window's close box,
        /// so the reader and Excel are never left without the form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.m_Running == true)
            {
                e.Cancel = true;
            }
            else
            {
                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Reports either the reader's error or the number of exported rows. m_Running is cleared
        /// before Close, because OnFormClosing would otherwise cancel the close. The dialog ends
        /// with OK in both cases.
        /// </summary>
        private void FinalizeExcelExport(IAsyncResult result)
        {
            if (this.Reader != null && this.Reader.LastError != "")
            {
                this.Reader.LastError.ErrMsgBox();
            }
            else
            {
                string.Format(ProjectPlanner.Properties.Resources.CSVExportSuccess, this.m_ExportedLines.ToString("n0")).InfoMsgBox();
            }
            this.m_Running = false;
            this.EnableGUI(true);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Component-designer
        private IContainer components = null;
        private TabPage tabPage1;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupBox grpColumnOptions;
        private TableLayoutPanel tableLayoutPanel1;
        private RadioButton radAllColumns;
        private RadioButton radVisibleColumns;
        private RadioButton radSelectedColumns;
        private CheckedListBox LBColumns;
        private Button cmdAll;
        private Button cmdNone;
        private GroupBox grpRows;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton radAllRows;
        private RadioButton radSelectedRows;
        private GroupBox grpOptions;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox chkColumnHeaders;
        private ProgressBar progressBar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds the export page to the inherited tab control. The progress bar starts hidden and is
        /// shown by SaveValues.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage1 = new TabPage();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.grpColumnOptions = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.radAllColumns = new RadioButton();
            this.radVisibleColumns = new RadioButton();
            this.radSelectedColumns = new RadioButton();
            this.cmdAll = new Button();
            this.cmdNone = new Button();
            this.LBColumns = new CheckedListBox();
            this.grpRows = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.radAllRows = new RadioButton();
            this.radSelectedRows = new RadioButton();
            this.grpOptions = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.chkColumnHeaders = new CheckBox();
            this.progressBar1 = new ProgressBar();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.grpColumnOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpRows.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Size = new System.Drawing.Size(434, 289);
            // 
            // InfoControl
            // 
            this.InfoControl.Size = new System.Drawing.Size(450, 52);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(426, 261);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MS-Excel Export";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.grpColumnOptions);
            this.flowLayoutPanel1.Controls.Add(this.grpRows);
            this.flowLayoutPanel1.Controls.Add(this.grpOptions);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(4);
            this.flowLayoutPanel1.Size = new Size(426, 225);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // grpColumnOptions
            // 
            this.grpColumnOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpColumnOptions.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.SetFlowBreak(this.grpColumnOptions, true);
            this.grpColumnOptions.Location = new Point(7, 7);
            this.grpColumnOptions.Name = "grpColumnOptions";
            this.grpColumnOptions.Size = new Size(197, 202);
            this.grpColumnOptions.TabIndex = 1;
            this.grpColumnOptions.TabStop = false;
            this.grpColumnOptions.Text = "Columns";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.radAllColumns, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radVisibleColumns, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radSelectedColumns, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmdAll, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmdNone, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.LBColumns, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(191, 180);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // radAllColumns
            // 
            this.radAllColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radAllColumns.AutoSize = true;
            this.radAllColumns.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.radAllColumns, 3);
            this.radAllColumns.Location = new Point(8, 3);
            this.radAllColumns.Margin = new Padding(8, 3, 3, 3);
            this.radAllColumns.Name = "radAllColumns";
            this.radAllColumns.Size = new Size(180, 19);
            this.radAllColumns.TabIndex = 0;
            this.radAllColumns.TabStop = true;
            this.radAllColumns.Text = "All Columns";
            this.radAllColumns.UseVisualStyleBackColor = true;
            // 
            // radVisibleColumns
            // 
            this.radVisibleColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radVisibleColumns.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.radVisibleColumns, 3);
            this.radVisibleColumns.Location = new Point(8, 28);
            this.radVisibleColumns.Margin = new Padding(8, 3, 3, 3);
            this.radVisibleColumns.Name = "radVisibleColumns";
            this.radVisibleColumns.Size = new Size(180, 19);
            this.radVisibleColumns.TabIndex = 1;
            this.radVisibleColumns.Text = "Visible Columns";
            this.radVisibleColumns.UseVisualStyleBackColor = true;
            // 
            // radSelectedColumns
            // 
            this.radSelectedColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radSelectedColumns.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.radSelectedColumns, 3);
            this.radSelectedColumns.Location = new Point(8, 53);
            this.radSelectedColumns.Margin = new Padding(8, 3, 3, 3);
            this.radSelectedColumns.Name = "radSelectedColumns";
            this.radSelectedColumns.Size = new Size(180, 19);
            this.radSelectedColumns.TabIndex = 2;
            this.radSelectedColumns.Text = "Selected Columns..";
            this.radSelectedColumns.UseVisualStyleBackColor = true;
            // 
            // cmdAll
            // 
            this.cmdAll.Location = new Point(32, 154);
            this.cmdAll.Name = "cmdAll";
            this.cmdAll.Size = new Size(75, 23);
            this.cmdAll.TabIndex = 4;
            this.cmdAll.Text = "all";
            this.cmdAll.UseVisualStyleBackColor = true;
            // 
            // cmdNone
            // 
            this.cmdNone.Location = new Point(113, 154);
            this.cmdNone.Name = "cmdNone";
            this.cmdNone.Size = new Size(75, 23);
            this.cmdNone.TabIndex = 5;
            this.cmdNone.Text = "none";
            this.cmdNone.UseVisualStyleBackColor = true;
            // 
            // LBColumns
            // 
            this.LBColumns.BorderStyle = BorderStyle.None;
            this.tableLayoutPanel1.SetColumnSpan(this.LBColumns, 3);
            this.LBColumns.Dock = DockStyle.Fill;
            this.LBColumns.FormattingEnabled = true;
            this.LBColumns.Location = new Point(5, 83);
            this.LBColumns.Margin = new Padding(5, 8, 5, 5);
            this.LBColumns.Name = "LBColumns";
            this.LBColumns.Size = new Size(181, 63);
            this.LBColumns.TabIndex = 3;
            // 
            // grpRows
            // 
            this.grpRows.AutoSize = true;
            this.grpRows.Controls.Add(this.tableLayoutPanel2);
            this.grpRows.Location = new Point(210, 7);
            this.grpRows.Name = "grpRows";
            this.grpRows.Size = new Size(118, 72);
            this.grpRows.TabIndex = 2;
            this.grpRows.TabStop = false;
            this.grpRows.Text = "Rows";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.radAllRows, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radSelectedRows, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(112, 50);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // radAllRows
            // 
            this.radAllRows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radAllRows.AutoSize = true;
            this.radAllRows.Checked = true;
            this.radAllRows.Location = new Point(8, 3);
            this.radAllRows.Margin = new Padding(8, 3, 4, 3);
            this.radAllRows.Name = "radAllRows";
            this.radAllRows.Size = new Size(100, 19);
            this.radAllRows.TabIndex = 0;
            this.radAllRows.TabStop = true;
            this.radAllRows.Text = "All Rows";
            this.radAllRows.UseVisualStyleBackColor = true;
            // 
            // radSelectedRows
            // 
            this.radSelectedRows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radSelectedRows.AutoSize = true;
            this.radSelectedRows.Location = new Point(8, 28);
            this.radSelectedRows.Margin = new Padding(8, 3, 4, 3);
            this.radSelectedRows.Name = "radSelectedRows";
            this.radSelectedRows.Size = new Size(100, 19);
            this.radSelectedRows.TabIndex = 1;
            this.radSelectedRows.TabStop = true;
            this.radSelectedRows.Text = "Selected Rows";
            this.radSelectedRows.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            this.grpOptions.AutoSize = true;
            this.grpOptions.Controls.Add(this.tableLayoutPanel3);
            this.grpOptions.Location = new Point(210, 85);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new Size(154, 47);
            this.grpOptions.TabIndex = 3;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.chkColumnHeaders, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel3.Size = new Size(148, 25);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // chkColumnHeaders
            // 
            this.chkColumnHeaders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkColumnHeaders.AutoSize = true;
            this.chkColumnHeaders.Checked = true;
            this.chkColumnHeaders.CheckState = CheckState.Checked;
            this.chkColumnHeaders.Location = new Point(8, 3);
            this.chkColumnHeaders.Margin = new Padding(8, 3, 4, 3);
            this.chkColumnHeaders.Name = "chkColumnHeaders";
            this.chkColumnHeaders.Size = new Size(136, 19);
            this.chkColumnHeaders.TabIndex = 0;
            this.chkColumnHeaders.Text = "Add column headers";
            this.chkColumnHeaders.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = DockStyle.Bottom;
            this.progressBar1.Location = new Point(0, 225);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(426, 36);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // MsExcelExportDialog
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 429);
            this.Cursor = Cursors.Default;
            this.Name = "MsExcelExportDialog";
            this.Text = "ExcelExportDialog";
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.grpColumnOptions.ResumeLayout(false);
            this.grpColumnOptions.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpRows.ResumeLayout(false);
            this.grpRows.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
