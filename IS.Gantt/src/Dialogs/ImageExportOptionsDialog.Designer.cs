namespace IS.Gantt.Dialogs {
	partial class ImageExportOptionsDialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageExportOptionsDialog));
			this.tabExportOptions = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFileType = new System.Windows.Forms.Label();
			this.lblFilename = new System.Windows.Forms.Label();
			this.cboFileType = new System.Windows.Forms.ComboBox();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.cmdSelectFilename = new System.Windows.Forms.Button();
			this.grpProgress = new System.Windows.Forms.GroupBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.ucOutputOptions1 = new IS.Gantt.Dialogs.EditControls.ucOutputOptions();
			this.tabImageOptions = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.radResolutionScreen = new System.Windows.Forms.RadioButton();
			this.radResolutionPrint = new System.Windows.Forms.RadioButton();
			this.radResolutionOther = new System.Windows.Forms.RadioButton();
			this.txtDpi = new System.Windows.Forms.NumericUpDown();
			this.grpTiffCompression = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.chkTiffLzw = new System.Windows.Forms.CheckBox();
			this.timer_progress = new System.Windows.Forms.Timer(this.components);
			this.tabMain.SuspendLayout();
			this.tabExportOptions.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.grpProgress.SuspendLayout();
			this.tabImageOptions.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDpi)).BeginInit();
			this.grpTiffCompression.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabExportOptions);
			this.tabMain.Controls.Add(this.tabImageOptions);
			resources.ApplyResources(this.tabMain, "tabMain");
			// 
			// tabExportOptions
			// 
			this.tabExportOptions.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.tabExportOptions, "tabExportOptions");
			this.tabExportOptions.Name = "tabExportOptions";
			this.tabExportOptions.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblFileType, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblFilename, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cboFileType, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtFilename, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmdSelectFilename, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.grpProgress, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.ucOutputOptions1, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblFileType
			// 
			resources.ApplyResources(this.lblFileType, "lblFileType");
			this.lblFileType.Name = "lblFileType";
			// 
			// lblFilename
			// 
			resources.ApplyResources(this.lblFilename, "lblFilename");
			this.tableLayoutPanel1.SetColumnSpan(this.lblFilename, 2);
			this.lblFilename.Name = "lblFilename";
			// 
			// cboFileType
			// 
			resources.ApplyResources(this.cboFileType, "cboFileType");
			this.cboFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFileType.FormattingEnabled = true;
			this.cboFileType.Name = "cboFileType";
			// 
			// txtFilename
			// 
			resources.ApplyResources(this.txtFilename, "txtFilename");
			this.txtFilename.Name = "txtFilename";
			// 
			// cmdSelectFilename
			// 
			resources.ApplyResources(this.cmdSelectFilename, "cmdSelectFilename");
			this.cmdSelectFilename.Name = "cmdSelectFilename";
			this.cmdSelectFilename.UseVisualStyleBackColor = true;
			// 
			// grpProgress
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.grpProgress, 3);
			this.grpProgress.Controls.Add(this.progressBar1);
			resources.ApplyResources(this.grpProgress, "grpProgress");
			this.grpProgress.Name = "grpProgress";
			this.grpProgress.TabStop = false;
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// ucOutputOptions1
			// 
			resources.ApplyResources(this.ucOutputOptions1, "ucOutputOptions1");
			this.ucOutputOptions1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.ucOutputOptions1, 3);
			this.ucOutputOptions1.Name = "ucOutputOptions1";
			// 
			// tabImageOptions
			// 
			this.tabImageOptions.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.tabImageOptions, "tabImageOptions");
			this.tabImageOptions.Name = "tabImageOptions";
			this.tabImageOptions.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.grpTiffCompression, 1, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel5);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.radResolutionScreen, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.radResolutionPrint, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.radResolutionOther, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.txtDpi, 1, 2);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// radResolutionScreen
			// 
			resources.ApplyResources(this.radResolutionScreen, "radResolutionScreen");
			this.radResolutionScreen.Checked = true;
			this.tableLayoutPanel5.SetColumnSpan(this.radResolutionScreen, 2);
			this.radResolutionScreen.Name = "radResolutionScreen";
			this.radResolutionScreen.TabStop = true;
			this.radResolutionScreen.UseVisualStyleBackColor = true;
			// 
			// radResolutionPrint
			// 
			resources.ApplyResources(this.radResolutionPrint, "radResolutionPrint");
			this.tableLayoutPanel5.SetColumnSpan(this.radResolutionPrint, 2);
			this.radResolutionPrint.Name = "radResolutionPrint";
			this.radResolutionPrint.UseVisualStyleBackColor = true;
			// 
			// radResolutionOther
			// 
			resources.ApplyResources(this.radResolutionOther, "radResolutionOther");
			this.radResolutionOther.Name = "radResolutionOther";
			this.radResolutionOther.TabStop = true;
			this.radResolutionOther.UseVisualStyleBackColor = true;
			// 
			// txtDpi
			// 
			resources.ApplyResources(this.txtDpi, "txtDpi");
			this.txtDpi.Name = "txtDpi";
			// 
			// grpTiffCompression
			// 
			this.grpTiffCompression.Controls.Add(this.tableLayoutPanel6);
			resources.ApplyResources(this.grpTiffCompression, "grpTiffCompression");
			this.grpTiffCompression.Name = "grpTiffCompression";
			this.grpTiffCompression.TabStop = false;
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this.chkTiffLzw, 0, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			// 
			// chkTiffLzw
			// 
			resources.ApplyResources(this.chkTiffLzw, "chkTiffLzw");
			this.chkTiffLzw.Checked = true;
			this.chkTiffLzw.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTiffLzw.Name = "chkTiffLzw";
			this.chkTiffLzw.UseVisualStyleBackColor = true;
			// 
			// timer_progress
			// 
			this.timer_progress.Interval = 1000;
			// 
			// ImageExportOptionsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "ImageExportOptionsDialog";
			this.tabMain.ResumeLayout(false);
			this.tabExportOptions.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.grpProgress.ResumeLayout(false);
			this.tabImageOptions.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDpi)).EndInit();
			this.grpTiffCompression.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		public System.Windows.Forms.TabPage tabExportOptions;
		public System.Windows.Forms.TabPage tabImageOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label lblFileType;
		public System.Windows.Forms.RadioButton radResolutionScreen;
		public System.Windows.Forms.RadioButton radResolutionPrint;
		public System.Windows.Forms.RadioButton radResolutionOther;
		public System.Windows.Forms.NumericUpDown txtDpi;
		private System.Windows.Forms.Label lblFilename;
		public System.Windows.Forms.CheckBox chkTiffLzw;
		public System.Windows.Forms.ComboBox cboFileType;
		public System.Windows.Forms.TextBox txtFilename;
		public System.Windows.Forms.Button cmdSelectFilename;
		public System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.GroupBox grpProgress;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.GroupBox grpTiffCompression;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private IS.Gantt.Dialogs.EditControls.ucOutputOptions ucOutputOptions1;
		private System.Windows.Forms.Timer timer_progress;
	}
}
