/*
 * Edits the Gantt control's calendar list through a cloned working copy, with a tree view listing
 * the calendars and a detail editor for the selected one. InitData clones the live list and hands
 * the copy to the tree. The tree's add and delete events record calendar keys in two dictionaries.
 * Changing the selection first writes the editor's values back into the copy. SaveValues then adds
 * new calendars to the live list, copies edits onto existing ones, removes deleted ones and clears
 * the recorded keys.
 */
using IS.Gantt.Calendars;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.EditControls
{


    /// <summary>
    /// edit a calendarlist
    /// </summary>
    public class ucCalendarListEdit : ucEditControlBase
    {
        private CalendarCollection m_CalendarCopy;
        /// <summary>
        /// True only while the tree is updated for an inheritance change, so any CalendarSelected
        /// event raised during that update returns at once without validating or reloading the
        /// editor.
        /// </summary>
        private bool bSetInheritanceFlag;

        /// <summary>
        /// Keys of calendars added in the tree since the last save; SaveValues inserts these into
        /// the live list instead of copying onto an existing one. Dictionary.Add throws if the same
        /// key is added twice.
        /// </summary>
        private Dictionary<string, bool> AddedCalendarKeys = new Dictionary<string, bool>(); // Store added Calendar keys
        private Dictionary<string, bool> DeletedCalendarKeys = new Dictionary<string, bool>(); // store Deleted Calendar keys

        public ucCalendarListEdit()
        {
            InitializeComponent();
            ucCalendarEdit1.TitleChanged += new ucCalendarEdit.TitleChangedEventHandler(ucCalendarEdit1_TitleChanged);
            ucCalendarEdit1.InheritedCalendarKeyChanged += new ucCalendarEdit.InheritedCalendarKeyChangedEventHandler(ucCalendarEdit1_InheritedCalendarKeyChanged);
            ucCalendarListTreeView1.CalendarSelected += new ucCalendarListTreeView.CalendarSelectedEventHandler(ucCalendarListTreeView1_CalendarSelected);
            ucCalendarListTreeView1.CalendarAdded += new ucCalendarListTreeView.CalendarAddedEventHandler(ucCalendarListTreeView1_CalendarAdded);
            ucCalendarListTreeView1.CalendarDeleted += new ucCalendarListTreeView.CalendarDeletedEventHandler(ucCalendarListTreeView1_CalendarDeleted);
        }

        /// <summary>
        /// Also reports pending edits still held in the detail editor, not only changes flagged on
        /// this control.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (base.Modified) return true;
                return ucCalendarEdit1.Modified;
            }
        }

        private void ucCalendarEdit1_TitleChanged(object sender, CalendarEventArgs e)
        {
            ucCalendarListTreeView1.SetTitle(e.Calendar.Key, e.Calendar.Text);
        }

        private void ucCalendarEdit1_InheritedCalendarKeyChanged(object sender, CalendarEventArgs e)
        {
            SetModified();
            bSetInheritanceFlag = true;
            ucCalendarListTreeView1.SetItemInheritedKey(e.Calendar.Key, e.Calendar.InheritedCalendarKey);
            bSetInheritanceFlag = false;
        }

        /// <summary>
        /// Runs before the tree selection moves; setting e.Cancel keeps the current node selected
        /// while the editor holds invalid values.
        /// </summary>
        private void ucCalendarListTreeView1_CalendarSelected(object sender, CalendarCancelEventArgs e)
        {
            if (bSetInheritanceFlag) return;
            if (!ucCalendarEdit1.IsValid())
            {
                e.Cancel = true;
                return;
            }
            if (ucCalendarEdit1.Modified)
            {
                SetModified();
            }
            ucCalendarEdit1.SaveValues(true); // must save or new values will be copied back when other nodes are changed
            if (e.Calendar == null)
            {
                ucCalendarEdit1.Enabled = false;
            }
            else
            {
                ucCalendarEdit1.Enabled = true;
                ucCalendarEdit1.InitData(m_GanttControl, e.Calendar);
            }
        }
        private void ucCalendarListTreeView1_CalendarAdded(object sender, CalendarEventArgs e)
        {
          AddedCalendarKeys.Add(e.Calendar.Key, true);
        }

        private void ucCalendarListTreeView1_CalendarDeleted(object sender, CalendarEventArgs e)
        {
            // A calendar added and then deleted before saving leaves the added set, so SaveValues
            // will not insert it.
            if (AddedCalendarKeys.ContainsKey(e.Calendar.Key)) // check if node is deleted from other list
            {
                AddedCalendarKeys.Remove(e.Calendar.Key);
            }
            if (!DeletedCalendarKeys.ContainsKey(e.Calendar.Key)) // add it to the deleted list
            {
                DeletedCalendarKeys.Add(e.Calendar.Key, true);
            }
        }


        public override void InitData(GanttControl ganttControl, IS.Foundation.FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            // The editors work on this copy, so the live list is untouched until SaveValues.
            m_CalendarCopy = new CalendarCollection(m_GanttControl.Model, true);

            m_CalendarCopy.AddRangeCloned(m_GanttControl.CalendarList, m_GanttControl.Model); 
            ucCalendarListTreeView1.CalenderCollection = m_CalendarCopy;
        }

        public override bool SaveValues(bool FinalSave)
        {
            // Returns false without applying anything to the live list when the editor's values
            // are invalid.
            if (!ucCalendarEdit1.IsValid()) return false;
            ucCalendarEdit1.SaveValues(FinalSave, m_CalendarCopy);

            foreach (Calendar item in m_CalendarCopy)
            {
              if (AddedCalendarKeys.ContainsKey(item.Key))
              {
                m_GanttControl.CalendarList.Add(item);
              }
              else{ // item exists already in calendarlist. so copy changes from copy.
                // Copy and live list are matched by key. A key missing from the live list is
                // skipped, and a live object that is the same instance as the copy needs no
                // copying.
                Calendar live = m_GanttControl.CalendarList.FindItemByKey(item.Key);
                if (live != null)
                {
                  if (live != item)
                  {
                    item.CopyTo(live, live.ModelContext);
                  }
                }
              }
            }
            //Remove the calendar node from other calendar list also while deletion
            foreach (string item in DeletedCalendarKeys.Keys){
                Calendar CalendarItem = m_GanttControl.CalendarList.FindItemByKey(item);
                // A calendar whose key is the empty GUID string is never removed.
                if ((CalendarItem != null) && (CalendarItem.Key != System.Guid.Empty.ToString()))
                {
                    m_GanttControl.CalendarList.Remove(CalendarItem);
                }
            }
            // Clearing the records makes a later SaveValues treat every calendar as existing and
            // remove nothing more.
            AddedCalendarKeys.Clear();
            DeletedCalendarKeys.Clear();

            return true;
        }

        #region Windows Form Designer generated code

        private IContainer components;

        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ucCalendarEdit1 = new ucCalendarEdit();
            this.ucCalendarListTreeView1 = new ucCalendarListTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ucCalendarListTreeView1);
            this.splitContainer1.Panel1MinSize = 198;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.ucCalendarEdit1);
            this.splitContainer1.Size = new System.Drawing.Size(691, 319);
            this.splitContainer1.SplitterDistance = 211;
            this.splitContainer1.TabIndex = 0;
            // 
            // ucCalendarEdit1
            // 
            this.ucCalendarEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.ucCalendarEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCalendarEdit1.Location = new System.Drawing.Point(0, 0);
            this.ucCalendarEdit1.Name = "ucCalendarEdit1";
            this.ucCalendarEdit1.Size = new System.Drawing.Size(476, 319);
            this.ucCalendarEdit1.TabIndex = 0;
            // 
            // ucCalendarListTreeView1
            // 
            this.ucCalendarListTreeView1.BackColor = System.Drawing.SystemColors.Window;
            this.ucCalendarListTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCalendarListTreeView1.Location = new System.Drawing.Point(0, 0);
            this.ucCalendarListTreeView1.Name = "ucCalendarListTreeView1";
            this.ucCalendarListTreeView1.Size = new System.Drawing.Size(211, 319);
            this.ucCalendarListTreeView1.TabIndex = 0;
            // 
            // ucCalendarListEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ucCalendarListEdit";
            this.Size = new System.Drawing.Size(691, 319);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public SplitContainer splitContainer1;
        public ucCalendarListTreeView ucCalendarListTreeView1;
        public ucCalendarEdit ucCalendarEdit1;
        #endregion
    }
}
