using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

using IS.Foundation;

using IS.Gantt.Calendars;
using IS.Gantt.Controller.Model;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Tree view showing all calendars available
    /// The basic event model is:
    /// Beforeselect notifies the parent, if no confirmation is asked when changing nodes, the user will be informed if data can not be saved for some reason
    /// - Cancel goes back to ShowData
    /// - Yes save data and go to the node requested
    /// </summary>
    public class ucCalendarListTreeView : ucEditControlBase
    {
        #region fields
        /// <summary>
        /// Handler to be set if there is a parent which can handle changing Calendarlist selection
        /// Basically notifies the control that data is going to change
        /// </summary>
        public delegate void CalendarSelectedEventHandler(object sender, CalendarCancelEventArgs e);

        /// <summary>
        /// event for changing calendar selection
        /// </summary>
        public event CalendarSelectedEventHandler CalendarSelected;

        public delegate void CalendarDeletedEventHandler(object sender, CalendarEventArgs e);

        /// <summary>
        /// event for removing a calendar
        /// </summary>
        public event CalendarDeletedEventHandler CalendarDeleted;

        public delegate void CalendarAddedEventHandler(object sender, CalendarEventArgs e);

        /// <summary>
        /// event for adding a calendar
        /// </summary>
        public event CalendarAddedEventHandler CalendarAdded;
        #endregion

        #region constructor
        public ucCalendarListTreeView()
        {
            InitializeComponent();
            // Subscribed here, not in OnLoad, so the root stays expanded from the first ShowData
            // on.
            TV.BeforeCollapse += new TreeViewCancelEventHandler(TV_BeforeCollapse);
        }

        private void TV_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // don't collapse root node
            if (e.Node.Parent == null)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region properties
        protected MiniCalendarModel m_CalendarModel = null;

        /// <summary>
        /// List of available calendars, designer serialize visibility hidden since this list can not be created on its own
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CalendarCollection CalenderCollection
        {
            // the actual calendar list is in the model!
            get { return ((m_CalendarModel == null) ? null : m_CalendarModel.CalendarList); }
            set
            {
                // Ignored until InitData has created the model; the list lives in the model, not
                // in this control.
                if ((m_CalendarModel != null && m_CalendarModel.CalendarList != value))
                {
                    m_CalendarModel.CalendarList = value;
                }
            }
        }
        #endregion

        #region overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed after base.OnLoad so that selection made during designer setup raises no
            // host events.
            TV.BeforeSelect += new TreeViewCancelEventHandler(TV_BeforeSelect);
            TV.AfterSelect += new TreeViewEventHandler(TV_AfterSelect);
        }

        private void TV_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!bLoading && (CalendarSelected != null))
            {
                // While ShowData rebuilds the tree, bLoading suppresses this, so programmatic
                // selection during loading never asks the host. Setting e.Cancel from the host's
                // answer keeps the current node when the host cannot leave it.
                CalendarCancelEventArgs Args = new CalendarCancelEventArgs(CalenderCollection.FindItemByKey(e.Node.Name));
                CalendarSelected(this, Args);
                e.Cancel = Args.Cancel;
            }
        }
        private void TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // don't do if initialisation is on speaking
            if (!bLoading)
            {
                EnableControls();
            }
        }

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            // The model must exist before base.InitData and ShowData, since CalenderCollection
            // reads from it and returns null without it.
            m_CalendarModel = new MiniCalendarModel(ganttControl.Model);
            base.InitData(ganttControl, item);
            ShowData();
        }
        #endregion

        #region actions
        TreeNode FindNode(string key)
        {
            TreeNode[] nodes = TV.Nodes.Find(key, true);
            if (nodes.Length == 0)
            {
                return null;
            }
            return nodes[0];
        }

        /// <summary>
        /// Adds a calendar below its inherited calendar, adding ancestors first so a child never
        /// lands before its parent. Returns the existing node for keys already shown, which keeps a
        /// calendar listed once even though ShowData visits ancestors again. A missing or unknown
        /// parent key places the calendar under the root node, which must already exist.
        /// </summary>
        TreeNode AddCalendarRecursive(Calendar calendar)
        {
            if (calendar == null)
            {
                return null;
            }
            // don't add if it already exists
            TreeNode ExistingNode = FindNode(calendar.Key);
            if (ExistingNode != null)
            {
                return ExistingNode;
            }
            TreeNode NewNode = null;
            if (calendar.InheritedCalendarKey != null)
            {
                // NewNode here is the parent's node; the calendar's own node is created below it.
                NewNode = AddCalendarRecursive(CalenderCollection.FindItemByKey(calendar.InheritedCalendarKey));
            }
            if (NewNode == null)
            {
                // no parent so add to root
                NewNode = TV.Nodes[0];
            }
            return NewNode.Nodes.Add(calendar.Key, calendar.Text);
        }

        public void ShowData()
        {
            bLoading = true;
            // empty the tree
            TV.Nodes.Clear();
            if (CalenderCollection == null)
            {
                return;
            }
            TreeNode Root = null;
            // The root calendar is the one keyed by Guid.Empty; without it there is no root node,
            // and AddCalendarRecursive would fail indexing TV.Nodes[0].
            Calendar root = CalenderCollection.FindItemByKey(Guid.Empty.ToString());
            if (root != null)
            {
                Root = TV.Nodes.Add("All Calendars");
                Root.Name = root.Key;
                Root.Text = root.Text;
            }
            foreach (Calendar calendar in this.CalenderCollection)
            {
                // Resource calendars are not shown in this tree.
                if (!(calendar is ResourceCalendar))
                {
                    AddCalendarRecursive(calendar);
                }
            }
            TV.ExpandAll();
            if (Root != null)
            {
                Root.EnsureVisible();
                TV.SelectedNode = Root;
            }
            bLoading = false;

            // to reset tabpages we need to call selected event so the object knows about the current selection. Collections will receive selection.
            if (CalendarSelected != null)
            {
                // Runs after bLoading is cleared so the host always learns the current selection
                // after a rebuild, even though selecting the root above raised no CalendarSelected
                // call. This assumes a root node exists; with no root calendar SelectedNode stays
                // null.
                CalendarSelected(this, new CalendarCancelEventArgs(CalenderCollection.FindItemByKey(TV.SelectedNode.Name)));
            }
        }
        #endregion

        #region events
        private void cmdNewCalendar_Click(object sender, System.EventArgs e)
        {
            if (TV.SelectedNode != null)
            {
                // create a new calendar
                Calendar newCalendar = new Calendar(m_CalendarModel);
                // NewCount only grows within this panel's lifetime, giving successive names with
                // suffix 1, 2, 3 and so on; it is not checked against existing names.
                NewCount++;
                newCalendar.Text = IS.Gantt.Properties.Resources.NewCalendarPrefixString + " " + NewCount;
                newCalendar.ModelContext = m_CalendarModel;
                // inherit based on which node selected
                newCalendar.InheritedCalendarKey = TV.SelectedNode.Name;
                // add to the calendar list
                this.CalenderCollection.Add(newCalendar);
                // add to the nodes to display
                TreeNode NewNode = TV.SelectedNode.Nodes.Add(newCalendar.Key, newCalendar.Text);
                // Selecting the new node raises BeforeSelect, so the host may cancel and keep the
                // previous selection.
                TV.SelectedNode = NewNode;
                if (CalendarAdded != null)
                {
                    CalendarAdded(this, new CalendarCancelEventArgs(newCalendar));
                }
                SetModified();
            }
        }

        void cmdDeleteCalendar_Click(object sender, EventArgs e)
        {
            // The root node and the calendar keyed by Guid.Empty can never be deleted; the
            // confirmation box is shown only after those checks pass.
            if ((TV.SelectedNode == null) || (TV.SelectedNode.Parent == null) || (TV.SelectedNode.Name == Guid.Empty.ToString()) || (Helpers.QuestionMsgBox(IS.Gantt.Properties.Resources.Question_DeleteCalendar) != DialogResult.Yes))
            {
                return;
            }
            
            Calendar calendarremove = CalenderCollection.FindItemByKey(TV.SelectedNode.Name);
            if (calendarremove == null)
            {
                return;
            }

            string ParentCalendarKey = null;
            if (TV.SelectedNode.Parent != null)
            {
                ParentCalendarKey = TV.SelectedNode.Parent.Name;
            }
            // rewire the inheritance so that they don't get deleted
            bool bChanged = false;
            // Children are reattached to the deleted calendar's parent before removal, so no
            // calendar is left pointing at a key that no longer exists.
            foreach (Calendar calendar in this.CalenderCollection)
            {
                if ((calendar != calendarremove) && (calendar.InheritedCalendarKey == calendarremove.Key))
                {
                    calendar.InheritedCalendarKey = ParentCalendarKey;
                    bChanged = true;
                }
            }
            this.CalenderCollection.Remove(calendarremove);
            TV.Nodes.Remove(TV.SelectedNode);
            if (bChanged)
            {
                // The selected node was just removed from the tree, so this may be null or a
                // detached node; ShowData then rebuilds every node and reselects the root.
                TreeNode SelNode = TV.SelectedNode;
                string SelKey = (SelNode == null) ? null : SelNode.Name;
                ShowData();
                SelNode = string.IsNullOrEmpty(SelKey) ? null : FindNode(SelKey);
                if (SelNode != null)
                {
                    SelNode.EnsureVisible();
                    TV.SelectedNode = SelNode;
                }
            }
            SetModified();
            if (CalendarDeleted != null)
            {
                CalendarDeleted(this, new CalendarCancelEventArgs(calendarremove));
            }
        }
        #endregion

        #region inherited methods
        public override bool SaveValues(bool FinalSave)
        {
            return base.SaveValues(FinalSave);
        }
        #endregion

        #region implementation of ucEditControlBase
        public override void EnableControls()
        {
            base.EnableControls();

            TreeNode selectedNode = TV.SelectedNode;
            // Mirrors the checks in cmdDeleteCalendar_Click so the button is disabled for the
            // root. Assumes a node is selected.
            cmdDeleteCalendar.Enabled = ((selectedNode.Name != Guid.Empty.ToString()) && (selectedNode.Parent != null));
        }
        #endregion

        #region public interface
        /// <summary>
        /// Used by activitiesdlg tp quickly pass on title change
        /// </summary>
        /// <param name="CalendarKey"></param>
        /// <param name="Title"></param>
        public void SetTitle(string CalendarKey, string Title)
        {
            TreeNode TN = FindNode(CalendarKey);
            if (TN != null)
            {
                TN.Text = Title;
            }
        }

        /// <summary>
        /// Sets the inheritance of a given key to the inherited key indicated, completely reorganisationalize the tree.
        /// By doing this recursive inheritance might be possible but at this point it won't protect against that scenario
        /// </summary>
        /// <param name="CalendarKey"></param>
        /// <param name="InheritedCalendarKey"></param>
        public void SetItemInheritedKey(string CalendarKey, string InheritedCalendarKey)
        {
            TreeNode TN = FindNode(CalendarKey);
            TreeNode NewParent = FindNode(InheritedCalendarKey);
            if (TN == null || NewParent == null)
            {
                return;
            }
            // move all your children to the parent first
            List<TreeNode> children = new List<TreeNode>();
            // Children are copied to a list first because removing nodes while enumerating
            // TN.Nodes would change the collection being iterated.
            foreach (TreeNode child in TN.Nodes)
            {
                children.Add(child);
            }
            foreach (TreeNode child in children)
            {
                child.Remove();
                // Children move to TN's current parent, so this assumes TN is not the root node;
                // the matching calendars must exist in the collection.
                TN.Parent.Nodes.Add(child);
                Calendar calchild = this.CalenderCollection.FindItemByKey(child.Name);
                calchild.InheritedCalendarKey = TN.Parent.Name;
            }
            // now move yourself to the new parent
            TN.Remove();
            NewParent.Nodes.Add(TN);
            TN.EnsureVisible();
            TV.SelectedNode = TN;
        }
        #endregion 

        #region fields
        bool bLoading = false;
        int NewCount = 0;
        #endregion

        #region designer
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// make sure model is disposed off
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // This control owns m_CalendarModel, created in InitData, and disposes it with
                // itself.
                if (m_CalendarModel != null)
                {
                    m_CalendarModel.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        public Panel panel2;
        public Button cmdNewCalendar;
        public TreeView TV;
        public Button cmdDeleteCalendar;
        private TableLayoutPanel tlpButtons;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCalendarListTreeView));
            this.cmdDeleteCalendar = new System.Windows.Forms.Button();
            this.cmdNewCalendar = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TV = new System.Windows.Forms.TreeView();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.panel2.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdDeleteCalendar
            // 
            resources.ApplyResources(this.cmdDeleteCalendar, "cmdDeleteCalendar");
            this.cmdDeleteCalendar.Name = "cmdDeleteCalendar";
            this.cmdDeleteCalendar.UseVisualStyleBackColor = true;
            this.cmdDeleteCalendar.Click += new System.EventHandler(this.cmdDeleteCalendar_Click);
            // 
            // cmdNewCalendar
            // 
            resources.ApplyResources(this.cmdNewCalendar, "cmdNewCalendar");
            this.cmdNewCalendar.Name = "cmdNewCalendar";
            this.cmdNewCalendar.UseVisualStyleBackColor = true;
            this.cmdNewCalendar.Click += new System.EventHandler(this.cmdNewCalendar_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.TV);
            this.panel2.Controls.Add(this.tlpButtons);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // TV
            // 
            resources.ApplyResources(this.TV, "TV");
            this.TV.HideSelection = false;
            this.TV.Name = "TV";
            this.TV.ShowNodeToolTips = true;
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.cmdDeleteCalendar, 1, 0);
            this.tlpButtons.Controls.Add(this.cmdNewCalendar, 0, 0);
            this.tlpButtons.Name = "tlpButtons";
            // 
            // ucCalendarListTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "ucCalendarListTreeView";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
