/*
 * Base dialog for editing one titled item, or settings of a GanttControl when no item is given.
 * Edit stores the control and item, flags a null item as new, and fills the child edit controls
 * through GetValues; OnShown then clears the modified state and subscribes to the children's
 * changes. Every phase (enable, init, validate, save, reset) fans out over the ucEditControlBase
 * descendants returned by EditControls. OK validates, sets an undo point, saves and refreshes the
 * chart. Apply saves into an isolated history that OK turns into an undo point and Cancel rolls
 * back. The window size is stored per DialogKey through Globals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.Extensions;
using System.Windows.Forms.Layout;
using IS.Gantt.Properties;
using GanttInfoControl = IS.Gantt.Dialogs.Controls.GanttInfoControl;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Summary description for EditFormBase.
    /// </summary>
    public class
        EditFormBase : Form
    {
        /// <summary>
        /// Set only on a completed OK, so callers can tell it from Cancel or closing.
        /// </summary>
        public bool OkPressed;
        bool m_SetHistoryUndoPoint = true;
        bool m_TitleVisible = true;
        bool m_ApplyButtonVisible = true;
        protected bool m_PerformLayoutOnOK = true;
        protected bool m_IsNew;
        protected FoundationItemText m_Item;
        protected GanttControl m_GanttControl;
        /// <summary>
        /// Dirty flag for changes that neither the title box nor a child control tracks itself; it
        /// is raised by SetModified.
        /// </summary>
        bool bDirty;
        /// <summary>
        /// When true, OK recalculates the tasks before the layout update.
        /// </summary>
        protected bool m_CalendarChanged;
        /// <summary>
        /// Set by the first successful Apply. It decides whether OK turns the isolated history into
        /// the undo point and whether Cancel rolls changes back.
        /// </summary>
        protected bool m_ApplyCalled;

        /// <summary>
        /// Prefix of the stored size settings; an empty key turns size persistence off in both
        /// OnLoad and OnClosing.
        /// </summary>
        protected string DialogKey = "";

        /// <summary>
        /// When lines are created with add dialogs, the position is recalculated and line is centered around new calculated position (from start to end of day)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool PerformLayoutOnOK
        {
            get { return m_PerformLayoutOnOK; }
            set { m_PerformLayoutOnOK = value; }
        }

        public FoundationItemText Item
        {
            get { return m_Item; }
        }

        public GanttControl GanttControl
        {
            get { return m_GanttControl; }
        }

        public bool CalendarChanged
        {
            get { return m_CalendarChanged; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SetHistoryUndoPoint
        {
            get { return m_SetHistoryUndoPoint; }
            set { m_SetHistoryUndoPoint = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected bool TitleVisible
        {
            get { return m_TitleVisible; }
            set
            {
                // Unchanged values return early, so the layout is not suspended needlessly.
                if (m_TitleVisible == value)
                    return;
                m_TitleVisible = value;
                SuspendLayout();
                lblTitle.Visible = m_TitleVisible;
                txtTitle.Visible = m_TitleVisible;
                ResumeLayout(false);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected bool ApplyButtonVisible
        {
            get { return m_ApplyButtonVisible; }
            set
            {
                // The button's real visibility is compared too, because Edit and subclasses set
                // cmdApplyChanges.Visible directly, so the field and the button can differ.
                if (m_ApplyButtonVisible != value || cmdApplyChanges.Visible != value)
                {
                    m_ApplyButtonVisible = value;
                    SuspendLayout();
                    cmdApplyChanges.Visible = m_ApplyButtonVisible;
                    ResumeLayout(false);
                }
            }
        }

        public virtual bool Modified
        {
            get
            {
                // Also true when any child edit control reports a change.
                if (bDirty || txtTitle.Modified)
                    return true;

                return EditControls().Any(c => c.Modified);
            }
        }

        public void ShowInfo(string text, GanttInfoControl.InfoTypes infoType,
            GanttInfoControl.InfoSizes infoSize = GanttInfoControl.InfoSizes.Size32)
        {
            InfoControl.InfoType = infoType;
            InfoControl.InfoSize = infoSize;
            InfoControl.Text = text;
            InfoControl.Visible = true;
        }


        /// <summary>
        /// Size after OnLoad restored any stored size; OnClosing saves only when the size differs
        /// from it, meaning the user resized the window.
        /// </summary>
        Size m_InitialSize = Size.Empty;

        public EditFormBase()
            : base()
        {
            // The font is set before InitializeComponent runs.
            if (!DesignMode)
                Font = SystemFonts.IconTitleFont;

            InitializeComponent();

            if (!DesignMode)
            {
                SuspendLayout();

                // Fixed-size dialogs lose the size grip and get 6 pixels of bottom padding.
                if (FormBorderStyle != FormBorderStyle.Sizable)
                {
                    SizeGripStyle = SizeGripStyle.Hide;
                    Padding = new Padding(0, 0, 0, 6);
                }

                ResumeLayout(false);
            }
        }

        #region form Events

        protected override void OnLoad(EventArgs e)
        {
            if (Globals.GetSetting != null && !string.IsNullOrEmpty(DialogKey))
            {
                int width;
                int height;

                // Both values must parse and be positive, otherwise the designer size stays.
                // Example: "640" and "0" are ignored.
                if (int.TryParse(Globals.GetSetting(DialogKey + "Width"), out width) &&
                    int.TryParse(Globals.GetSetting(DialogKey + "Height"), out height) &&
                    width > 0 && height > 0)
                {
                    SuspendLayout();
                    Size = new Size(width, height);
                    ResumeLayout(false);
                }
            }

            m_InitialSize = Size;

            base.OnLoad(e);
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            if (m_InitialSize != Size && Globals.SaveSetting != null && !string.IsNullOrEmpty(DialogKey))
            {
                Globals.SaveSetting(DialogKey + "Width", Size.Width.ToString());
                Globals.SaveSetting(DialogKey + "Height", Size.Height.ToString());
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// In resource dialog with WindStGridForControl child control the WindStGridForControl
        /// causes tables left pane size to be much smaller if OnLayout is called before onShow
        /// Therefore overriding to not do tlpMain.OnLayout before onShow
        /// </summary>
        /// <param name="levent"></param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (Created && IsHandleCreated)
            {
                base.OnLayout(levent);
            }
        }

        protected IEnumerable<ucEditControlBase> EditControls()
        {
            // The tree is walked again on each call, so the sequence is never cached.
            return GanttWinFormsExtensions.EnumerateDeepChildrenByBaseClass<ucEditControlBase>(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            Cursor = Cursors.Default;

            if (m_IsNew)
            {
                txtTitle.Focus();
                txtTitle.SelectAll();
            }

            // Values loaded by Edit must not count as user changes, so the state is reset once the
            // dialog is on screen. Handlers are attached only after that reset, so later child
            // edits can enable Apply.
            ResetModified();

            EditControls().ForEach(c => c.ModifiedChanged += EditControl_ModifiedChanged);
        }

        protected virtual void SetCaption()
        {
        }

        #endregion

        #region form logic

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Calls made to EnableControls before the handle exists do nothing, so this catches
            // them up.
            EnableControls();
        }

        public virtual void EnableControls()
        {
            if (IsHandleCreated)
            {
                SuspendLayout();

                EditControls().ForEach(c =>
                {
                    c.SuspendLayout();
                    c.EnableControls();
                    c.ResumeLayout(false);
                });

                ResumeLayout(false);
            }
        }


        public virtual void Edit(GanttControl GanttControl)
        {
            Edit(GanttControl, null);
        }

        public virtual void Edit(GanttControl GanttControl, FoundationItemText Item)
        {
            m_GanttControl = GanttControl;

            if (Item != null)
                m_Item = Item;
            else
                m_Item = null;

            // A null item means creation, and the flag is pushed to every child control.
            m_IsNew = (m_Item == null);

            SuspendLayout();

            EditControls().ForEach(c => c.IsNew = m_IsNew);

            // Apply is offered only for existing items.
            cmdApplyChanges.Visible = m_ApplyButtonVisible && !m_IsNew;
            SetCaption();
            GetValues();

            ResumeLayout(false);
        }

        protected virtual void GetValues()
        {
            // Show initial values only on foundation item
            if (m_Item != null || m_GanttControl == null)
            {
                if (m_Item != null)
                    txtTitle.Text = m_Item.Text;

                InitData();
                EnableControls();
                ResetModified();
            }
        }

        protected void InitData()
        {
            EditControls().ForEach(c =>
            {
                c.SuspendLayout();
                c.InitData(m_GanttControl, m_Item);
                c.ResumeLayout(false);
            });
        }

        protected virtual bool SaveValues(bool FinalSave)
        {
            // Without an item there is nothing to store. An unchanged existing item is skipped as
            // well.
            if (m_Item == null)
                return true;

            if (!m_IsNew && !Modified)
                return true;

            // The title is stored trimmed, matching the blank-title check in IsValid.
            m_Item.Text = txtTitle.Text.Trim();

            EditControls().ForEach(c => c.SaveValues(FinalSave));

            return true;
        }

        public virtual bool IsValid()
        {
            // Without an item everything counts as valid.
            if (m_Item == null)
                return true;

            if (txtTitle.Visible && txtTitle.Text.Trim() == "")
            {
                txtTitle.Focus();
                Globals.ErrMsgBox(Resources.Message_EnterTitle);
                return false;
            }

            // Any stops at the first invalid child, so later children are not validated.
            if (EditControls().Any(c => !c.IsValid()))
                return false;

            return true;
        }


        public virtual void ResetModified()
        {
            bDirty = false;
            txtTitle.Modified = false;

            EditControls().ForEach(ec =>
            {
                ec.ResetModified();
                // The children's IsNew is set again here along with their modified state.
                ec.IsNew = m_IsNew;
            });

            if (m_ApplyButtonVisible)
                cmdApplyChanges.Enabled = false;
        }

        public virtual void SetModified()
        {
            bDirty = true;

            if (m_ApplyButtonVisible)
            {
                cmdApplyChanges.SuspendLayout();
                cmdApplyChanges.Enabled = true;
                // Layout is performed only once a window handle exists.
                cmdApplyChanges.ResumeLayout(IsHandleCreated);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Moving focus to OK first makes the focused editor leave, before its value is read.
            cmdOK.Focus();

            if (!IsValid())
                return;

            // The undo point is taken before SaveValues, so it holds the state before the changes.
            // After an Apply, the isolated history is used for it instead.
            if (m_IsNew || Modified)
            {
                if (m_SetHistoryUndoPoint && m_GanttControl != null)
                {
                    if (m_ApplyCalled)
                        m_GanttControl.Model.HistorySetUndoPointFromIsolated();
                    else
                        m_GanttControl.HistorySetUndoPoint();
                }
                if (m_Item != null)
                    m_Item.Modified = true;

                // A failed save leaves the dialog open, with DialogResult unset.
                if (!SaveValues(true))
                    return;
            }

            OkPressed = true;
            DialogResult = DialogResult.OK;

            if (m_GanttControl != null)
            {
                if (m_CalendarChanged)
                    m_GanttControl.RecalculateTasks();

                if (m_PerformLayoutOnOK)
                    m_GanttControl.Controller.LayoutLogicController.PerformItemsAndRowsUpdate(null);

                // A newly created resource is scrolled into view in the resources view.
                if (m_GanttControl.ViewMode == GanttControl.ViewModes.Resources && m_IsNew && m_Item != null && m_Item is ResourceItem)
                    m_GanttControl.EnsureItemVisible((ResourceItem) m_Item);

                m_GanttControl.Model.HistoryClearIsolated();
                // an OK is a history change: a store that takes changes at once (collaboration) gets them now
                m_GanttControl.Controller.OnHistoryChanged();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Changes made through Apply are already in the model, so Cancel rolls them back.
            if (m_ApplyCalled)
                CancelChanges();
            DialogResult = DialogResult.Cancel;
        }

        void EditControl_ModifiedChanged(object sender, EventArgs e)
        {
            // This only enables Apply; it never disables it.
            if (m_ApplyButtonVisible && ((ucEditControlBase)sender).Modified)
                cmdApplyChanges.Enabled = true;
        }

        private void cmdApplyChanges_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                cmdApplyChanges.Focus();
                ApplyChanges();
                // The dialog stays dirty after Apply, so a later OK still sets the undo point. The
                // button is then disabled until the next change.
                SetModified();
                cmdApplyChanges.Enabled = false;
                if (m_GanttControl != null)
                    m_GanttControl.Controller.RaiseItemsChanged();
            }
        }

        public virtual void ApplyChanges()
        {
            // The isolated history is opened only at the first Apply; later Applies add to it.
            if (!m_ApplyCalled && m_GanttControl != null)
                m_GanttControl.Model.HistorySetIsolated();

            // An unchanged existing item is not saved but still counts as applied. After a save,
            // GetValues reloads the controls from the stored values.
            if ((!m_IsNew && !Modified) || SaveValues(false))
            {
                m_ApplyCalled = true;
                GetValues();
            }
        }

        public virtual void CancelChanges()
        {
            if (m_GanttControl != null)
            {
                // Calls RedoIsolated and drops the isolated history, then notifies the controller
                // and repaints the chart.
                m_GanttControl.RedoIsolated();
                m_GanttControl.Model.HistoryClearIsolated();
                m_GanttControl.Controller.RaiseItemsChanged();
                m_GanttControl.Invalidate();
            }
        }

        #endregion

        #region  form auto code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditFormBase));
            this.cmdApplyChanges = new Button();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.tabMain = new TabControl();
            this.txtTitle = new TextBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelTab = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            InfoControl = new IS.Gantt.Dialogs.Controls.GanttInfoControl();
            this.tlpMain.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdApplyChanges
            // 
            resources.ApplyResources(this.cmdApplyChanges, "cmdApplyChanges");
            this.tlpMain.SetColumnSpan(this.cmdApplyChanges, 2);
            this.cmdApplyChanges.Name = "cmdApplyChanges";
            this.cmdApplyChanges.UseVisualStyleBackColor = true;
            this.cmdApplyChanges.Click += new System.EventHandler(this.cmdApplyChanges_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tabMain
            // 
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.HotTrack = true;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.tlpMain.SetColumnSpan(this.txtTitle, 3);
            this.txtTitle.Name = "txtTitle";
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.cmdApplyChanges, 0, 2);
            this.tlpMain.Controls.Add(this.txtTitle, 1, 0);
            this.tlpMain.Controls.Add(this.cmdCancel, 3, 2);
            this.tlpMain.Controls.Add(this.cmdOK, 2, 2);
            this.tlpMain.Controls.Add(this.panelTab, 0, 1);
            this.tlpMain.Controls.Add(this.lblTitle, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // panelTab
            // 
            this.tlpMain.SetColumnSpan(this.panelTab, 4);
            this.panelTab.Controls.Add(this.tabMain);
            resources.ApplyResources(this.panelTab, "panelTab");
            this.panelTab.Name = "panelTab";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // InfoControl
            // 
            InfoControl.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.InfoControl, "InfoControl");
            this.InfoControl.ForeColor = System.Drawing.SystemColors.InfoText;
            this.InfoControl.Name = "InfoControl";
            // 
            // EditFormBase
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(InfoControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFormBase";
            this.ShowInTaskbar = false;
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.panelTab.ResumeLayout(false);
            this.ResumeLayout(false)
            ;
        }
        #endregion

        public Button cmdCancel;
        public Button cmdOK;
        public Button cmdApplyChanges;
        IContainer components;
        public TabControl tabMain;
        public System.Windows.Forms.TextBox txtTitle;
        /// <summary>
        /// Child controls are scaled together with the form during auto-scaling.
        /// </summary>
        protected override bool ScaleChildren { get { return true; } }
        
        public System.Windows.Forms.TableLayoutPanel tlpMain;
        public System.Windows.Forms.Panel panelTab;
        public System.Windows.Forms.Label lblTitle;
        public GanttInfoControl InfoControl;
        #endregion
    }
}
