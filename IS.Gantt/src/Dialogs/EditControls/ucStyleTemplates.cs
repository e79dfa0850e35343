/*
 * Edits a working copy of a set of format style templates through a filtered list and one tab page
 * of editors per style kind. InitData fills the item type combo, then builds m_Provider from
 * FormatStyleProviderFactory and clones StyleProvider's templates into it. The list shows the
 * templates whose tags pass ShowTag, sorted by text. Selecting a template first saves the open
 * editor into the previous one, then binds the matching editor to the new one, so edits live in
 * the cloned styles themselves. m_Filling silences the change handlers while code changes the
 * combo, list or title box, and SaveValues flushes the open editor and hands the copy to
 * StyleProvider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Extensions;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Edits the format style templates of a project: a list of the templates for the chosen item
    /// type, with new, copy and delete, and the editor for the selected template. All edits go to a
    /// copy made by FormatStyleProviderFactory, which replaces StyleProvider on save. Derived
    /// editors point StyleProvider, the tags and the filter at other templates.
    /// </summary>
    public class ucStyleTemplates : ucEditControlBase
    {
        /// <summary>
        /// The working copy edited here; null before InitData and after a save.
        /// </summary>
        private FormatStyleProvider m_Provider;
        /// <summary>
        /// The template shown in the editor. SaveEditor writes into it, and the list handler
        /// compares it with the list selection.
        /// </summary>
        private FormatStyleBase m_SelectedStyle;
        /// <summary>
        /// True while code fills or changes the list, combo or title box, so their change handlers
        /// do nothing.
        /// </summary>
        private bool m_Filling;

        public Label lblItemType;
        public ComboBox cboItemType;
        public ListBox lstTemplates;
        public Button cmdNew;
        public Button cmdCopy;
        public Button cmdDelete;
        public Label lblTemplateTitle;
        public TextBox txtTemplateTitle;
        public HiddenTabsTabControl tabEditors;
        public TabPage tabBarStyle;
        public TabPage tabLineStyle;
        public TabPage tabGradientLineStyle;
        public TabPage tabBackgroundStyle;
        public TabPage tabGlossyBackgroundStyle;
        public TabPage tabForegroundStyle;
        public ucBarFormatStyle ucBarFormatStyle1;
        public ucLineStyle ucLineStyle1;
        public ucGradientLineStyle ucGradientLineStyle1;
        public ucBackgroundStyle ucBackgroundStyle1;
        public ucGlossyBackgroundStyle ucGlossyBackgroundStyle1;
        public ucForegroundStyle ucForegroundStyle1;
        private TableLayoutPanel tlpStyleTemplates;

        public ucStyleTemplates()
        {
            InitializeComponent();
            cboItemType.SelectedIndexChanged += (s, e) => FillTemplateList();
            lstTemplates.SelectedIndexChanged += lstTemplates_SelectedIndexChanged;
            txtTemplateTitle.TextChanged += txtTemplateTitle_TextChanged;
            cmdNew.Click += (s, e) => AddTemplate(null);
            cmdCopy.Click += (s, e) => AddTemplate(m_SelectedStyle);
            cmdDelete.Click += cmdDelete_Click;
        }

        #region Overridables

        /// <summary>
        /// The templates being edited; the setter takes the edited copy on save.
        /// </summary>
        public virtual FormatStyleProvider StyleProvider
        {
            // Reads null without a gantt control or model, and InitData then starts with an empty
            // copy.
            get { return m_GanttControl?.Model?.FormatStyleTemplates; }
            set { m_GanttControl.Model.FormatStyleTemplates = value; }
        }

        /// <summary>
        /// Tags of a template made here: the selected item type and the mark of a user's template.
        /// </summary>
        public virtual string[] NewItemTags
        {
            // Example: a selected item type X gives the tags "{X}" and "UserDefined".
            get { return new[] { "{" + SelectedItemType + "}", "UserDefined" }; }
        }

        /// <summary>
        /// A new, empty provider of the kind StyleProvider holds.
        /// </summary>
        public virtual object FormatStyleProviderFactory()
        {
            return new FormatStyleProvider(m_GanttControl?.Model, false);
        }

        /// <summary>
        /// True for the tags whose templates are listed: those of the selected item type.
        /// </summary>
        public virtual bool ShowTag(string tag)
        {
            // Matches the braced form that NewItemTags writes, so a new template shows in the list
            // of the type it was made for.
            return tag == "{" + SelectedItemType + "}";
        }

        /// <summary>
        /// Offers the item types whose templates can be edited.
        /// </summary>
        public virtual void FillItemTypeCombo()
        {
            ComboBoxHelpers.FillFromEnumEx(cboItemType, typeof(GanttItemType));
        }

        #endregion

        private string SelectedItemType
        {
            // Null with nothing selected in the combo; the braced tag then reads "{}".
            get { return cboItemType.SelectedValue?.ToString(); }
        }

        /// <summary>
        /// Makes every opacity box read-only, so the colours keep the alpha they have.
        /// </summary>
        public void DisableOpacities()
        {
            // Goes by control name, so every NumericUpDown below this control whose name contains
            // Opacity is caught, in every editor tab.
            this.EnumerateDeepChildrenByBaseClass<NumericUpDown>()
                .Where(n => n.Name.Contains("Opacity"))
                .ForEach(n => n.ReadOnly = true);
        }

        #region Data

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            // Set so the combo's SelectedIndexChanged during the refill does not fill the list
            // yet; the list is filled once, at the end.
            m_Filling = true;
            FillItemTypeCombo();
            bool hasTypes = cboItemType.Items.Count > 0;
            // When FillItemTypeCombo offers no types, the item type label and combo are hidden.
            lblItemType.Visible = cboItemType.Visible = hasTypes;
            m_Filling = false;

            // The factory returns object, so this cast fails for anything but a
            // FormatStyleProvider.
            m_Provider = (FormatStyleProvider)FormatStyleProviderFactory();
            FormatStyleProvider source = StyleProvider;
            if (source != null)
                m_Provider.AddRangeCloned(source, m_Provider.ModelContext);
            // Cloning into the copy is not an edit, so its modified state starts cleared.
            m_Provider.ResetModified();
            FillTemplateList();
        }

        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            if (m_Provider == null || (!IsNew && !IsModified))
                return true;
            SaveEditor();
            StyleProvider = m_Provider;
            // The provider now belongs to the model; further edits start from a new copy.
            m_Provider = null;
            return true;
        }

        private void FillTemplateList()
        {
            // Skipped while filling, and before InitData has built the copy.
            if (m_Filling || m_Provider == null)
                return;
            // The open editor is saved first, because the refill below reselects a template and
            // reloads the editor.
            SaveEditor();
            m_Filling = true;
            lstTemplates.BeginUpdate();
            lstTemplates.Items.Clear();
            foreach (FormatStyleBase fs in m_Provider.Where(t => t.IsTemplate && t.TemplateAttributes.Tags.Any(ShowTag)).OrderBy(t => t.Text))
                lstTemplates.Items.Add(fs);
            lstTemplates.EndUpdate();
            m_Filling = false;
            // Selects the first template, or none when the list is empty; the direct ShowTemplate
            // call covers the case where no change event fires.
            lstTemplates.SelectedIndex = lstTemplates.Items.Count > 0 ? 0 : -1;
            ShowTemplate(lstTemplates.SelectedItem as FormatStyleBase);
        }

        /// <summary>
        /// Writes the open editor into the selected template.
        /// </summary>
        private void SaveEditor()
        {
            // Nothing to save when no template is shown or no editor tab is selected.
            if (m_SelectedStyle == null || tabEditors.SelectedTab == null)
                return;
            // Saves each editor found on the open tab, nested ones included.
            foreach (ucEditControlBase editor in tabEditors.SelectedTab.EnumerateDeepChildrenByBaseClass<ucEditControlBase>())
                editor.SaveValues(true);
        }

        private void ShowTemplate(FormatStyleBase style)
        {
            m_SelectedStyle = style;
            m_Filling = true;
            txtTemplateTitle.Text = style?.Text ?? string.Empty;
            m_Filling = false;

            // The most specific editor for the style's type; none for other styles.
            var editors = new List<KeyValuePair<Type, ucFormatStyleBase>>
            {
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(BoxFormatStyle), ucBarFormatStyle1),
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(GradientLineStyle), ucGradientLineStyle1),
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(LineStyle), ucLineStyle1),
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(GlossyBackgroundStyle), ucGlossyBackgroundStyle1),
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(BackgroundStyle), ucBackgroundStyle1),
                new KeyValuePair<Type, ucFormatStyleBase>(typeof(ForegroundStyle), ucForegroundStyle1),
            };
            // Order matters: the first listed type the style is an instance of wins, so a type
            // listed earlier takes precedence when a style is an instance of both.
            ucFormatStyleBase target = style == null ? null : editors.FirstOrDefault(kv => kv.Key.IsInstanceOfType(style)).Value;
            // The whole editor area is hidden when nothing is selected or the style's type has no
            // editor.
            tabEditors.Visible = target != null;
            if (target != null)
            {
                target.FormatStyle = style;
                // The editor gets this control's new flag; ucBackgroundStyle, for one, saves its
                // values when new even if unmodified.
                target.IsNew = IsNew;
                target.InitData(m_GanttControl, m_Item);
                // Each editor sits directly on its tab page, so its Parent is the page to show.
                tabEditors.SelectedTab = (TabPage)target.Parent;
            }
            EnableControls();
        }

        #endregion

        #region Actions

        private void lstTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while filling, and when the selection is already the shown template, as when
            // the title's list item is replaced.
            if (m_Filling || ReferenceEquals(lstTemplates.SelectedItem, m_SelectedStyle))
                return;
            SaveEditor();
            ShowTemplate(lstTemplates.SelectedItem as FormatStyleBase);
        }

        private void txtTemplateTitle_TextChanged(object sender, EventArgs e)
        {
            if (m_Filling || m_SelectedStyle == null)
                return;
            // The title goes straight into the cloned template.
            m_SelectedStyle.Text = txtTemplateTitle.Text;
            // Re-adding the item makes the list show the new text.
            m_Filling = true;
            int index = lstTemplates.SelectedIndex;
            // Replacing the item keeps the same object selected; m_Filling stops the list handler
            // from saving and reloading the editor.
            lstTemplates.Items[index] = m_SelectedStyle;
            m_Filling = false;
            SetModified();
        }

        /// <summary>
        /// Adds a user template: a copy of the given template, or a new bar style.
        /// </summary>
        private void AddTemplate(FormatStyleBase source)
        {
            if (m_Provider == null)
                return;
            SaveEditor();
            FormatStyleBase fs;
            if (source != null)
            {
                // The clone gets the working provider's model context so it belongs to the copy
                // being edited.
                fs = (FormatStyleBase)source.Clone(m_Provider.ModelContext);
                fs.Text = Resources.CopyOfPrefixString + source.Text;
            }
            else
            {
                fs = new BarFormatStyle(m_Provider.ModelContext);
                fs.Text = Resources.DefaultFormatStyleTitle;
            }
            // A new GUID key keeps the copy apart from its source, and the source's template
            // attributes are cleared before SetTemplate applies NewItemTags.
            fs.Key = Guid.NewGuid().ToString();
            fs.TemplateAttributes = null;
            fs.SetTemplate(NewItemTags);
            m_Provider.Add(fs);
            FillTemplateList();
            // Selecting the added template runs the list handler, which shows it in the editor; it
            // is in the list only if ShowTag accepts one of NewItemTags.
            lstTemplates.SelectedItem = fs;
            SetModified();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            FormatStyleBase fs = m_SelectedStyle;
            // Default templates cannot be deleted.
            if (fs == null || fs.TemplateAttributes.IsDefaultTemplate)
                return;
            // Cleared first so the refill's SaveEditor does not write into the removed template.
            m_SelectedStyle = null;
            m_Provider.Remove(fs);
            FillTemplateList();
            SetModified();
        }

        public override void EnableControls()
        {
            base.EnableControls();
            bool selected = m_SelectedStyle != null;
            cmdCopy.Enabled = selected;
            // Matches the guard in cmdDelete_Click, so the button is off exactly when a click
            // would do nothing.
            cmdDelete.Enabled = selected && !m_SelectedStyle.TemplateAttributes.IsDefaultTemplate;
            txtTemplateTitle.Enabled = selected;
        }

        #endregion

        private void InitializeComponent()
        {
            lblItemType = new Label { Name = "lblItemType", Text = "Item type:" };
            cboItemType = new ComboBox { Name = "cboItemType", DropDownStyle = ComboBoxStyle.DropDownList };
            lstTemplates = new ListBox { Name = "lstTemplates", IntegralHeight = false };
            cmdNew = new Button { Name = "cmdNew", Text = "New", UseVisualStyleBackColor = true };
            cmdCopy = new Button { Name = "cmdCopy", Text = "Copy", UseVisualStyleBackColor = true };
            cmdDelete = new Button { Name = "cmdDelete", Text = "Delete", UseVisualStyleBackColor = true };
            lblTemplateTitle = new Label { Name = "lblTemplateTitle", Text = "Name:" };
            txtTemplateTitle = new TextBox { Name = "txtTemplateTitle" };
            tabEditors = new HiddenTabsTabControl { Name = "tabEditors" };
            tabBarStyle = new TabPage { Name = "tabBarStyle" };
            tabLineStyle = new TabPage { Name = "tabLineStyle" };
            tabGradientLineStyle = new TabPage { Name = "tabGradientLineStyle" };
            tabBackgroundStyle = new TabPage { Name = "tabBackgroundStyle" };
            tabGlossyBackgroundStyle = new TabPage { Name = "tabGlossyBackgroundStyle" };
            tabForegroundStyle = new TabPage { Name = "tabForegroundStyle" };
            ucBarFormatStyle1 = new ucBarFormatStyle { Name = "ucBarFormatStyle1" };
            ucLineStyle1 = new ucLineStyle { Name = "ucLineStyle1" };
            ucGradientLineStyle1 = new ucGradientLineStyle { Name = "ucGradientLineStyle1" };
            ucBackgroundStyle1 = new ucBackgroundStyle { Name = "ucBackgroundStyle1" };
            ucGlossyBackgroundStyle1 = new ucGlossyBackgroundStyle { Name = "ucGlossyBackgroundStyle1" };
            ucForegroundStyle1 = new ucForegroundStyle { Name = "ucForegroundStyle1" };

            SuspendLayout();
            tabEditors.SuspendLayout();
            TabPage[] pages = { tabBarStyle, tabLineStyle, tabGradientLineStyle, tabBackgroundStyle, tabGlossyBackgroundStyle, tabForegroundStyle };
            Control[] editors = { ucBarFormatStyle1, ucLineStyle1, ucGradientLineStyle1, ucBackgroundStyle1, ucGlossyBackgroundStyle1, ucForegroundStyle1 };
            string[] texts = { "Bar", "Line", "Gradient line", "Background", "Glossy background", "Text" };
            for (int i = 0; i < pages.Length; i++)
            {
                editors[i].Dock = DockStyle.Fill;
                pages[i].UseVisualStyleBackColor = true;
                pages[i].Text = texts[i];
                pages[i].Controls.Add(editors[i]);
                tabEditors.TabPages.Add(pages[i]);
            }
            tabEditors.ResumeLayout(false);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "flpButtons", AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            buttons.Controls.AddRange(new Control[] { cmdNew, cmdCopy, cmdDelete });
            foreach (Button b in buttons.Controls)
                b.AutoSize = true;

            tlpStyleTemplates = TableLayoutHelpers.CreateTable(40, 0, 60);
            tlpStyleTemplates.Name = "tlpStyleTemplates";
            tlpStyleTemplates.AddRow(lblItemType, null, null);
            tlpStyleTemplates.AddRow(cboItemType, lblTemplateTitle, txtTemplateTitle);
            tlpStyleTemplates.AddFillRow(100, lstTemplates, tabEditors);
            tlpStyleTemplates.AddRow(buttons);
            tlpStyleTemplates.SetColumnSpan(buttons, 1);
            buttons.Dock = DockStyle.None;
            Controls.Add(tlpStyleTemplates);
            Name = "ucStyleTemplates";
            Size = new Size(560, 360);
            ResumeLayout(false);
        }
    }
}
