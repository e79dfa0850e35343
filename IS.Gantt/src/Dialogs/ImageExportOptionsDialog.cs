using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using IS.Foundation;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.Imaging;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs {

	/// <summary>
	/// Quick Gantt function that displays a dialog that lets you export the Quick Gantt control to an image file
	/// </summary>
	public partial class ImageExportOptionsDialog : EditFormBase {
		#region Private Fields

		private GanttDataGrid m_DataGrid;
		private ImageExportOptions m_Options;
		private bool extDirty;
		private Func<double> GetProgressValue;
		private bool m_IsRunning;
		private CancellationTokenSource m_TokenSource;
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns Dpi based on radio buttons
		/// </summary>
		public float CurrentDpi {
			get {
				if (radResolutionScreen.Checked)
					return 96;
				if (radResolutionPrint.Checked)
					return 300;
				// A custom value of 0 is not used; it falls back to 96.
				if (radResolutionOther.Checked && txtDpi.Value > 0)
					return txtDpi.Value.SafeFloat();
				return 96f;
			}
		}

		/// <summary>
		/// returns whether the filename txtFilename.Text contains a non-empty value
		/// </summary>
		private bool HasFilename {
			get { return !(txtFilename.Text.IsNullOrEmpty()); }
		}

		/// <summary>
		/// Returns the selected export option
		/// </summary>
		public ImageExportTypes SelectedExportType {
			get { return ComboBoxHelpers.SelectedEnumValue<ImageExportTypes>(cboFileType); }
		}

		/// <summary>
		/// Returns filename with ext.
		/// </summary>
		public String SelectedFilename {
			get { return txtFilename.Text.Trim(); }
		}
		#endregion

		#region Ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageExportOptionsDialog() {
			InitializeComponent();

			if (!DesignMode) {
				Font = SystemFonts.IconTitleFont;
			}

			// hide string settings stuff for this dialog
			lblTitle.Visible = false;
			txtTitle.Visible = false;

			txtDpi.Minimum = 0;
			txtDpi.Maximum = 1000000;
			txtDpi.Value = 150;


			// non-application dialog fix zoom to original and no printing/zooming stuff
			cmdApplyChanges.Visible = false;
			// the dialog sets "ok" settings, we don't need to
			SetHistoryUndoPoint = false;
			//if the user blindly goes forward, we don't need it
			PerformLayoutOnOK = false;

			// these are supposed to be set by the override event, but the tif library starts after we start OnOk, so
			// its not immediately disabled, sigh
			grpProgress.Enabled = false;

			ComboBoxHelpers.FillFromEnumEx(cboFileType, typeof (ImageExportTypes));

			// drop support for tif if the dll is not available
			if (!(GlobalSettings.UseTiffLib)) {
				List<ComboPair> cbo = cboFileType.DataSource as List<ComboPair>;
				// Index 1 is taken to be the TIFF entry of the list FillFromEnumEx built; a
				// different enum order would remove another type.
				cbo.RemoveAt(1);
				ComboBoxHelpers.Rebind(cboFileType);
			}

			tabMain.Selecting += tabMain_Selecting;
			timer_progress.Tick += timer_progress_Tick;

			radResolutionOther.CheckedChanged += Dpi_Changed;
		}


		void tabMain_Selecting(object sender, TabControlCancelEventArgs e) {
			// Tab changes are blocked while an export runs.
			if (m_IsRunning) {
				e.Cancel = true;
			}
		}
		#endregion

		#region EventSubs

		private void Dpi_Changed(object sender, EventArgs e) {
			OnDpiChanged();
		}

		public void OnDpiChanged() {
			EnableControls();
		}
		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			EnableControls();
		}
		#endregion

		#region Control FX


		public override void EnableControls() {
			base.EnableControls();

			ucOutputOptions1.EnableControls();

			txtDpi.Enabled = radResolutionOther.Checked;


			if ((cboFileType.SelectedValue == null) || (!(cboFileType.SelectedValue is ImageExportTypes))) {
				return;
			}

			ImageExportTypes type = (ImageExportTypes) cboFileType.SelectedValue;

			if (type == ImageExportTypes.TIFF) {
				radResolutionOther.Enabled = true;
			}
			else {
				// Custom DPI is allowed only for TIFF; other types fall back to screen resolution
				// (96).
				if (radResolutionOther.Checked) {
					radResolutionScreen.Checked = true;
				}
				radResolutionOther.Enabled = false;
			}

			txtDpi.Enabled = radResolutionOther.Enabled && radResolutionOther.Checked;
		}
		#endregion

		#region  IEdit Related

		/// <summary>
		/// Edit is the one and only public method to use to edit values, please set it before any value is changed
		/// (just after constructor would be great)
		/// </summary>
		public void Edit(GanttControl ganttControl, GanttDataGrid dataGrid) {
			Edit(ganttControl, dataGrid, ImageExportOptionsGlobal.ImageExportOptions);
		}

		public void Edit(GanttControl ganttControl, GanttDataGrid dataGrid, ImageExportOptions options) {
			m_DataGrid = dataGrid;
			m_Options = options;

			ucOutputOptions1.InitData(ganttControl, m_Options);

			base.Edit(ganttControl);
		}

		private void radResolutionOther_CheckedChanged(object sender, EventArgs e) {
			EnableControls();
		}

		private void cboFileType_SelectedIndexChanged(object sender, EventArgs e) {
			EnableControls();
			SetExtensionByFileType();
		}

		private void txtFilename_Leave(object sender, EventArgs e) {
			// The type is re-derived from the extension only once the user leaves the box after a
			// non-blank edit.
			if (extDirty) {
				SetFileTypeByExtension();
				extDirty = false;
			}
		}

		private void txtFilename_TextChanged(object sender, EventArgs e) {
			if (!(String.IsNullOrWhiteSpace(txtFilename.Text))) {
				extDirty = true;
			}
		}

		private void SetFileTypeByExtension() {
			string ext = Path.GetExtension(txtFilename.Text.Trim());
			SetFileTypeByExtension(ext);
		}

		private void SetFileTypeByExtension(string extension) {
			ImageExportTypes type = ImageExportOptionsGlobal.ImageExportTypeByExtension(extension);

			// An unknown extension, or one whose type is not offered in the combo, is replaced by
			// the selected type's extension.
			if ((type == ImageExportTypes._unknown) || (!ComboBoxHelpers.ContainsComboPairValue(cboFileType, type))) {
				SetExtensionByFileType();
			}
				// if type changed, then update
			else if (!(SelectedExportType.Equals(type))) {
				cboFileType.SelectedValue = type;
			}
		}

		private void SetExtensionByFileType() {
			if (cboFileType.SelectedIndex < 0 || (SelectedFilename.IsNullOrEmpty())) {
				return;
			}
			String ext = ImageExportOptionsGlobal.MapToExtension((ImageExportTypes) cboFileType.SelectedValue);
			if (!ext.IsNullOrEmpty()) {
				int dot = txtFilename.Text.LastIndexOf('.');
				// The text from the last dot on is replaced, e.g. "chart.tif" -> "chart.png". With
				// no dot in the file name, or a dot only at its first position, the extension is
				// appended, e.g. "chart" -> "chart.png".
				if (dot > txtFilename.Text.LastIndexOfAny(new[] { '\\', '/' }) + 1) {
					txtFilename.Text = txtFilename.Text.Substring(0, dot + 1) + ext;
				}
				else {
					txtFilename.Text = txtFilename.Text.Trim() + "." + ext;
				}
			}
		}

		private void cmdSelectFilename_Click(object sender, EventArgs e) {
			SelectNewFilename();
		}

		/// <summary>
		/// Launches dialog and sets selectedFilename, if OK is clicked
		/// </summary>
		private void SelectNewFilename() {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = Resources.Caption_ExportAsImage;

			StringBuilder filter = new StringBuilder();

			if (GlobalSettings.UseTiffLib)
				filter.AppendFormat("{0} (*.png;*.tif;*.tiff;*.emf)|*.png;*.tif;*.tiff;*.emf",
				                    Resources.ExportAsImageGeneral_FilterTitle);
			else
				filter.AppendFormat("{0} (*.png;*.emf)|*.png;*.emf",
				                    Resources.ExportAsImageGeneral_FilterTitle);

			filter.AppendFormat("|{0} (*.png)|*.png",
			                    Resources.ExportAsImagePng_FilterTitle);
			if (GlobalSettings.UseTiffLib)
				filter.AppendFormat("|{0} (*.tif;*.tiff)|*.tif;*.tiff",
				                    Resources.ExportAsImageTiff_FilterTitle);
			filter.AppendFormat("|{0} (*.emf)|*.emf",
			                    Resources.ExportAsImageMetafile_FilterTitle);


			dlg.Filter = filter.ToString();
			dlg.DefaultExt = ImageExportOptionsGlobal.MapToExtension((ImageExportTypes) cboFileType.SelectedValue);

			// The combo value is used as a position after the combined "all images" entry, and
			// FilterIndex is 1-based, hence the increment. Without the TIFF library the TIFF entry
			// is not in the filter, so values above 2 move down one, e.g. 3 -> 2 -> FilterIndex 3.
			int currFilterIndex = (int) cboFileType.SelectedValue;
			// we would remove the tiff option (#1) if we don't have tif lib, 
			// after button hit, set to "actual" filter index (which are is 1 based)

			if (!GlobalSettings.UseTiffLib && currFilterIndex > 2)
				currFilterIndex--;

			currFilterIndex++;

			dlg.FilterIndex = currFilterIndex;


			dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			dlg.FileName = "";

			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}

			txtFilename.Text = dlg.FileName;
			SetFileTypeByExtension();

			dlg.Dispose();

			Update();
		}

		protected override void GetValues() {
			base.GetValues();


			// this one is a bit odd, we don't want to change out the actual nature of the current m_ImageExportOptions if its not set yet
			if ((m_Options.ExportType != ImageExportTypes._unknown) &&
			    (ComboBoxHelpers.ContainsComboPairValue(cboFileType, m_Options.ExportType)))
				cboFileType.SelectedValue = m_Options.ExportType;

			chkTiffLzw.Checked = m_Options.TiffLzwCompression;


			if (m_Options.Dpi == 96)
				radResolutionScreen.Checked = true;
			else if (m_Options.Dpi == 300)
				radResolutionPrint.Checked = true;
			else if (SelectedExportType == ImageExportTypes.TIFF) {
				radResolutionOther.Checked = true;
				txtDpi.Value = m_Options.Dpi.SafeDecimal();
			}

			// Handlers are attached only after the stored values are loaded, so loading them does
			// not mark the extension dirty or rewrite the filename.
			cmdSelectFilename.Click += cmdSelectFilename_Click;
			txtFilename.TextChanged += txtFilename_TextChanged;
			txtFilename.Leave += txtFilename_Leave;

			radResolutionOther.CheckedChanged += radResolutionOther_CheckedChanged;
			cboFileType.SelectedIndexChanged += cboFileType_SelectedIndexChanged;
		}

		/// <summary>
		/// Validates the output options and the filename.
		/// </summary>
		public override bool IsValid() {
			base.IsValid();

			if (!ucOutputOptions1.IsValid()) {
				ucOutputOptions1.Focus();
				return false;
			}


			// An empty filename opens the save dialog. If it is still empty, the first tab is
			// shown so the user can enter one.
			if (!(HasFilename)) {
				SelectNewFilename();

				if (!(HasFilename)) {
					txtFilename.Focus();
					tabMain.TabPages[0].Select();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Saves values to set object(s)
		/// </summary>
		/// <returns>false indicates validation error and dialog should not close</returns>
		protected override bool SaveValues(bool FinalSave) {
			if (!(base.SaveValues(FinalSave)))
				return false;

			if (!(ucOutputOptions1.SaveValues(FinalSave)))
				return false;

			// The options are written before exporting, because the exporters are built from
			// m_Options.
			m_Options.Dpi = CurrentDpi;
			m_Options.TiffLzwCompression = chkTiffLzw.Checked;
			m_Options.Filename = SelectedFilename;

			try {
				switch (SelectedExportType) {
					case ImageExportTypes.PNG:
						SavePng();
						break;
					case ImageExportTypes.EnhancedMetafileVectorImage:
						SaveMeta();
						break;
					case ImageExportTypes.TIFF:
						SaveTiff();
						// Returning false keeps the dialog open while the TIFF export runs in the
						// background. The continuation set up in SaveTiff closes the dialog when
						// the export task ends.
						return false;
				}
			}
			catch (AggregateException exAgg) {
				Helpers.ErrMsgBox(exAgg);
				return false;
			}
			catch (Exception ex) {
				Helpers.ErrMsgBox(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// While an export runs, closing only requests cancellation and vetoes the close. The
		/// dialog closes later, when the export task's continuation calls Close.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			if (m_IsRunning) {

				if (m_TokenSource != null) {
					m_TokenSource.Cancel(true);
				}

				e.Cancel = true;
			}
			else {
				base.OnClosing(e);
			}
		}

		/// <summary>
		/// Export the gantt to a png
		/// </summary>
		protected virtual void SavePng() {
			PngExport pngExport = new PngExport(m_DataGrid, m_GanttControl, m_Options);
			pngExport.SaveToFile();
		}

		/// <summary>
		/// Export the gantt to an emf
		/// </summary>
		protected virtual void SaveMeta() {
			EmfExport pngExport = new EmfExport(m_DataGrid, m_GanttControl, m_Options);
			pngExport.SaveToFile();
		}

		void timer_progress_Tick(object sender, EventArgs e) {
			if (GetProgressValue != null) {
				// The timer is stopped while the value is read and painted, then restarted.
				timer_progress.Enabled = false;
				// ProgressBar.Value throws outside its range, so the value is clamped to 0..100
				// and then truncated, e.g. 100.7 -> 100, -3 -> 0, 42.9 -> 42.
				double progValue = Math.Max(0.0d, Math.Min(100.0d, GetProgressValue()));
				int progInt = (int) progValue;

				if (progressBar1.Value != progInt) {
					progressBar1.Value = progInt;
					progressBar1.Update();
				}

				timer_progress.Enabled = true;
			}
		}

		/// <summary>
		/// Export the gantt to a tiff with tiff specific options
		/// </summary>
		protected virtual void SaveTiff() {
			timer_progress.Enabled = true;
			TiffExport tiff = new TiffExport(m_DataGrid, m_GanttControl, m_Options);

			GetProgressValue = () => tiff.ProgressValue;

			cmdOK.Enabled = false;

			tabMain.SelectedIndex = 0;
			// Every control on the first tab except the progress group is disabled while the TIFF
			// export runs.
			foreach (Control c in tableLayoutPanel1.Controls)
				c.Enabled = c.Equals(grpProgress);

			Enabled = true;
			grpProgress.Enabled = true;

			tiff.SaveToFile();

			// The continuation runs on the UI thread's synchronization context, so it cannot start
			// before this method returns. That keeps it from running ahead of the m_IsRunning
			// assignment below, even if the task has already finished.
			tiff.ConsumerTask.ContinueWith(a => {
			                               	// This is cleared before Close so that OnClosing lets
			                               	// the close through instead of cancelling again.
			                               	m_IsRunning = false;
			                               	if (!IsDisposed && !Disposing) {
			                               		GetProgressValue = null;
			                               		progressBar1.Value = 100;
			                               		progressBar1.Update();
			                               		timer_progress.Enabled = false;
			                               	}
			                               	Close();
			                               }
			               , TaskScheduler.FromCurrentSynchronizationContext());

			m_TokenSource = tiff.TokenSource;
			m_IsRunning = true;
		}

		#endregion
	}
}
