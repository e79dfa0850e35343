/*
 * Shows a modal form that loads a SearchSettings object into its controls when constructed and
 * writes the controls back into it only when Search is clicked. The constructor builds the
 * controls, sets the font, hooks the Search click, stores the settings and calls GetValues.
 * cmdSearch_Click runs SetValues, sets the OK result and closes, and the caller reads the result
 * through the SearchSettings property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IS.Foundation;

namespace IS.Gantt.Search {
    /// <summary>
    /// Modal dialog that edits the given SearchSettings in place. The settings are written back
    /// only when Search is pressed.
    /// </summary>
    public class SearchDialog : Form {
        private SearchSettings m_SearchSettings;
        private IContainer components;
        private Button cmdSearch;
        private Button cmdCancel;
        private Label label1;
        private CheckBox chkCaseSensitive;
        private GroupBox grpSearchOptions;
        private RadioButton radSearchWholeWord;
        private RadioButton radSearchBeginning;
        private RadioButton radSearchPartly;
        private ComboBox cboSearch;
        private GroupBox grpSearchIn;
        private CheckBox chkSearchInProperties;
        private CheckBox chkSearchInDescription;
        private CheckBox chkSearchInName;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlpOptions;
        private TableLayoutPanel tlpSearchIn;
        private TableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// Assigning a new object here after construction does not refresh the controls, because
        /// GetValues runs only in the constructor.
        /// </summary>
        public SearchSettings SearchSettings {
            get { return m_SearchSettings; }
            set { m_SearchSettings = value; }
        }



        /// <summary>
        /// searchSettings must not be null, because GetValues reads it right away.
        /// </summary>
        public SearchDialog(SearchSettings searchSettings) {
            InitializeComponent();
            if (!DesignMode) {
                // Outside the designer the form uses the system icon title font, and
                // AutoScaleMode.Font then scales the layout to that font.
                Font = System.Drawing.SystemFonts.IconTitleFont;
            }
            // Cancel closes through its designer DialogResult and never calls SetValues, so
            // cancelling leaves the settings untouched.
            cmdSearch.Click += cmdSearch_Click;
            this.m_SearchSettings = searchSettings;
            GetValues();
        }

        void cmdSearch_Click(object sender, EventArgs e) {
            SetValues();
            // ShowDialog returns this OK result, which lets the caller tell a confirmed search
            // from Cancel or Esc.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void GetValues() {
            // Binding the list selects its first item, which replaces Text. That is why
            // SearchString is assigned after the binding.
            cboSearch.DataSource = m_SearchSettings.LastSearches;
            // The same history list feeds both the drop-down items and the suggest-append
            // completion that InitializeComponent sets up.
            cboSearch.AutoCompleteCustomSource = m_SearchSettings.LastSearches;
            cboSearch.Text = m_SearchSettings.SearchString;
            // Selecting the text lets typing replace the previous search.
            cboSearch.SelectAll();
            chkCaseSensitive.Checked = m_SearchSettings.CaseSensitive;
            chkSearchInName.Checked = m_SearchSettings.SearchInName;
            chkSearchInDescription.Checked = m_SearchSettings.SearchInDescription;
            chkSearchInProperties.Checked = m_SearchSettings.SearchInProperties;

            // A value not listed here leaves the designer default, Partly, checked.
            switch (m_SearchSettings.SearchOptions) {
                case SearchOptions.Partly:
                    radSearchPartly.Checked = true;
                    break;
                case SearchOptions.Beginning:
                    radSearchBeginning.Checked = true;
                    break;
                case SearchOptions.WholeWord:
                    radSearchWholeWord.Checked = true;
                    break;
            }
        }

        private void SetValues() {
            // An empty string is still stored as the search string, but it is not added to the
            // history.
            m_SearchSettings.SearchString = cboSearch.Text;

            if (cboSearch.Text != "") {
                // Removing the entry before inserting it keeps the history free of duplicates and
                // ordered most recent first.
                if (m_SearchSettings.LastSearches.Contains(cboSearch.Text)) {
                    m_SearchSettings.LastSearches.Remove(cboSearch.Text);
                }
                // For example, a history of b, a followed by a search for a becomes b after the
                // removal and a, b after this insert.
                m_SearchSettings.LastSearches.Insert(0, cboSearch.Text);
            }

            m_SearchSettings.CaseSensitive = chkCaseSensitive.Checked;
            m_SearchSettings.SearchInName = chkSearchInName.Checked;
            m_SearchSettings.SearchInDescription = chkSearchInDescription.Checked;
            m_SearchSettings.SearchInProperties = chkSearchInProperties.Checked;

            // The three radio buttons share one container, so only one is checked, and anything
            // other than Partly or Beginning is saved as WholeWord.
            if (radSearchPartly.Checked) {
                m_SearchSettings.SearchOptions = SearchOptions.Partly;
            } else if (radSearchBeginning.Checked) {
                m_SearchSettings.SearchOptions = SearchOptions.Beginning;
            } else {
                m_SearchSettings.SearchOptions = SearchOptions.WholeWord;
            }
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the form's resources through ApplyResources. AcceptButton
        /// makes Enter run cmdSearch_Click, and CancelButton together with cmdCancel's Cancel
        /// result makes Esc close the dialog without SetValues.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchDialog));
            this.cmdSearch = new Button();
            this.cmdCancel = new Button();
            this.label1 = new Label();
            this.chkCaseSensitive = new CheckBox();
            this.grpSearchOptions = new GroupBox();
            this.tlpOptions = new TableLayoutPanel();
            this.radSearchWholeWord = new RadioButton();
            this.radSearchPartly = new RadioButton();
            this.radSearchBeginning = new RadioButton();
            this.cboSearch = new ComboBox();
            this.grpSearchIn = new GroupBox();
            this.tlpSearchIn = new TableLayoutPanel();
            this.chkSearchInProperties = new CheckBox();
            this.chkSearchInName = new CheckBox();
            this.chkSearchInDescription = new CheckBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.grpSearchOptions.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.grpSearchIn.SuspendLayout();
            this.tlpSearchIn.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSearch
            // 
            resources.ApplyResources(this.cmdSearch, "cmdSearch");
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // chkCaseSensitive
            // 
            resources.ApplyResources(this.chkCaseSensitive, "chkCaseSensitive");
            this.tableLayoutPanel1.SetColumnSpan(this.chkCaseSensitive, 2);
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // grpSearchOptions
            // 
            resources.ApplyResources(this.grpSearchOptions, "grpSearchOptions");
            this.grpSearchOptions.Controls.Add(this.tlpOptions);
            this.grpSearchOptions.Name = "grpSearchOptions";
            this.grpSearchOptions.TabStop = false;
            // 
            // tlpOptions
            // 
            resources.ApplyResources(this.tlpOptions, "tlpOptions");
            this.tlpOptions.Controls.Add(this.radSearchWholeWord, 0, 2);
            this.tlpOptions.Controls.Add(this.radSearchPartly, 0, 0);
            this.tlpOptions.Controls.Add(this.radSearchBeginning, 0, 1);
            this.tlpOptions.Name = "tlpOptions";
            // 
            // radSearchWholeWord
            // 
            resources.ApplyResources(this.radSearchWholeWord, "radSearchWholeWord");
            this.radSearchWholeWord.Name = "radSearchWholeWord";
            this.radSearchWholeWord.UseVisualStyleBackColor = true;
            // 
            // radSearchPartly
            // 
            resources.ApplyResources(this.radSearchPartly, "radSearchPartly");
            this.radSearchPartly.Checked = true;
            this.radSearchPartly.Name = "radSearchPartly";
            this.radSearchPartly.TabStop = true;
            this.radSearchPartly.UseVisualStyleBackColor = true;
            // 
            // radSearchBeginning
            // 
            resources.ApplyResources(this.radSearchBeginning, "radSearchBeginning");
            this.radSearchBeginning.Name = "radSearchBeginning";
            this.radSearchBeginning.UseVisualStyleBackColor = true;
            // 
            // cboSearch
            // 
            resources.ApplyResources(this.cboSearch, "cboSearch");
            this.cboSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.tableLayoutPanel1.SetColumnSpan(this.cboSearch, 2);
            this.cboSearch.FormattingEnabled = true;
            this.cboSearch.Name = "cboSearch";
            // 
            // grpSearchIn
            // 
            resources.ApplyResources(this.grpSearchIn, "grpSearchIn");
            this.grpSearchIn.Controls.Add(this.tlpSearchIn);
            this.grpSearchIn.Name = "grpSearchIn";
            this.grpSearchIn.TabStop = false;
            // 
            // tlpSearchIn
            // 
            resources.ApplyResources(this.tlpSearchIn, "tlpSearchIn");
            this.tlpSearchIn.Controls.Add(this.chkSearchInProperties, 0, 2);
            this.tlpSearchIn.Controls.Add(this.chkSearchInName, 0, 0);
            this.tlpSearchIn.Controls.Add(this.chkSearchInDescription, 0, 1);
            this.tlpSearchIn.Name = "tlpSearchIn";
            // 
            // chkSearchInProperties
            // 
            resources.ApplyResources(this.chkSearchInProperties, "chkSearchInProperties");
            this.chkSearchInProperties.Name = "chkSearchInProperties";
            this.chkSearchInProperties.UseVisualStyleBackColor = true;
            // 
            // chkSearchInName
            // 
            resources.ApplyResources(this.chkSearchInName, "chkSearchInName");
            this.chkSearchInName.Checked = true;
            this.chkSearchInName.CheckState = CheckState.Checked;
            this.chkSearchInName.Name = "chkSearchInName";
            this.chkSearchInName.UseVisualStyleBackColor = true;
            // 
            // chkSearchInDescription
            // 
            resources.ApplyResources(this.chkSearchInDescription, "chkSearchInDescription");
            this.chkSearchInDescription.Name = "chkSearchInDescription";
            this.chkSearchInDescription.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpSearchIn, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboSearch, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpSearchOptions, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkCaseSensitive, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cmdSearch, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmdCancel, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // SearchDialog
            // 
            this.AcceptButton = this.cmdSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.ShowInTaskbar = false;
            this.grpSearchOptions.ResumeLayout(false);
            this.grpSearchOptions.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.grpSearchIn.ResumeLayout(false);
            this.grpSearchIn.PerformLayout();
            this.tlpSearchIn.ResumeLayout(false);
            this.tlpSearchIn.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
