/*
 * Builds a dark, orange-styled Metro tab control that holds the planner's main views. The
 * constructor creates seven tab pages with captions from the resources. It then docks the Gantt
 * split view and the task, group, resource, skill and schedule controls into their pages. The
 * Gantt view receives the MainGanttControllerClass instance exposed through Controller. Layout is
 * suspended on the tab control, on each page and on each child while they are built, and resumed
 * in one pass at the end of the constructor. Dispose releases the hosted controls and pages before
 * handing over to the base class.
 */
using System.Windows.Forms;
using System.Drawing;

using MetroFramework.Controls;

using IS.Gantt.Controller;
using System.Resources;
using System.Windows.Forms.Layout;

namespace ProjectPlanner
{
    /// <summary>
    /// Every page and child view is created in the constructor and exposed through properties with
    /// private setters, so other code can read them but cannot replace them.
    /// </summary>
    public class PppMainTab : MetroTabControl
    {

        #region " T a b   c o n t e n t s "

        /// <summary>
        /// The seven pages, declared in the same order in which the constructor adds them, which is
        /// also their order in TabPages.
        /// </summary>
        public TabPage tabGantt { get; private set; }
        public TabPage tabResourceView { get; private set; }
        public TabPage tabTasks { get; private set; }
        public TabPage tabGroups { get; private set; }
        public TabPage tabResources { get; private set; }
        public TabPage tabSkills { get; private set; }
        public TabPage tabSchedule { get; private set; }


        /// <summary>
        /// Created once in the constructor and passed to the Gantt split view; other code reaches
        /// the Gantt controller through this property.
        /// </summary>
        public MainGanttControllerClass Controller { get; private set; }
        public IS.Gantt.Dialogs.SplitViews.GanttMultiSplitView ucGantt1  { get; private set; }
        public ucTasks ucTasks1 { get; private set; }
        public ucGroups ucGroups1 { get; private set; }
        public ucResources ucResources1 { get; private set; }
        public ucSkills ucSkills1 { get; private set; }
        public ucSchedule ucSchedule1 { get;private set; }


        /// <summary>
        /// Set as the tab control's ImageList, with 32-bit colour and 16 by 16 pixel images.
        /// </summary>
        public ImageList imlTabImages { get; private set; }

        #endregion

        //===========================================================================************
        /// <summary>
        /// Set default tab options
        /// </summary>
        /// <param name="tab"></param>
        private void SetDefaultTabOptions(TabPage tab)
        {
            // Layout stays suspended until the loop at the end of the constructor resumes each
            // page; a page passed here but never added to TabPages would stay suspended, because
            // that loop would not reach it.
            tab.SuspendLayout();
            tab.Padding = new System.Windows.Forms.Padding(0);
            tab.UseVisualStyleBackColor = true;
            tab.Dock = DockStyle.Fill;
        }

        //===========================================================================************
        /// <summary>
        /// Set default options 
        /// </summary>
        /// <param name="child"></param>
        private void SetDefaultChildOptions(Control child)
        {
            // This is paired the same way as for the pages: the constructor's final loop resumes
            // every control that sits directly on a tab page.
            child.SuspendLayout();
            child.Dock = DockStyle.Fill;
        }



        //===========================================================================************
        /// <summary>
        /// Constructor
        /// </summary>
        public PppMainTab()
        {

            // Suspended so that the docking and page additions below do not each trigger a layout
            // pass; resumed as the very last step.
            this.SuspendLayout();

            #region " s t y l e "

            Dock = DockStyle.Fill;
            // Tab headers are drawn by owner code instead of by the system, and every tab gets the
            // same fixed size.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            HotTrack = true;
            Name = "tabMain";
            Style = MetroFramework.MetroColorStyle.Orange;
            Theme = MetroFramework.MetroThemeStyle.Dark;
            UseSelectable = true;

            #endregion

            #region " t a b s "
            // Any pages already present are removed, so the resume and dispose loops see only the
            // seven pages created below.
            this.TabPages.Clear();

            tabGantt = new TabPage(Properties.Resources.tabGanttCaption);
            SetDefaultTabOptions(tabGantt);
            tabGantt.Name = "tabGantt";
            // Adding a TabPage to a TabControl's Controls collection also places it in TabPages,
            // which is the collection the later loops iterate.
            Controls.Add(tabGantt);

            tabResourceView = new TabPage(Properties.Resources.tabResourceViewCaption);
            SetDefaultTabOptions(tabResourceView);
            tabResourceView.Name = "tabResourceView";
            Controls.Add(tabResourceView);

            tabTasks = new TabPage(Properties.Resources.tabTasksCaption);
            SetDefaultTabOptions(tabTasks);
            tabTasks.Name = "tabTasks";
            Controls.Add(tabTasks);

            tabGroups = new TabPage(Properties.Resources.tabGroupsCaption);
            SetDefaultTabOptions(tabGroups);
            tabGroups.Name = "tabGroups";
            Controls.Add(tabGroups);

            tabResources = new TabPage(Properties.Resources.tabResourcesCaption);
            SetDefaultTabOptions(tabResources);
            tabResources.Name = "tabResources";
            Controls.Add(tabResources);

            tabSkills = new TabPage(Properties.Resources.tabSkillsCaption);
            SetDefaultTabOptions(tabSkills);
            tabSkills.Name = "tabSkills";
            Controls.Add(tabSkills);

            tabSchedule = new TabPage(Properties.Resources.tabScheduleCaption);
            SetDefaultTabOptions(tabSchedule);
            tabSchedule.Name = "tabSchedule";
            Controls.Add(tabSchedule);

            #endregion

            #region " c h i l d r e n "

            // The controller must exist before the Gantt view, whose constructor takes it as its
            // argument.
            Controller = new MainGanttControllerClass();

            ucGantt1 = new IS.Gantt.Dialogs.SplitViews.GanttMultiSplitView(Controller);
            SetDefaultChildOptions(ucGantt1);
            this.ucGantt1.Name = "ucGantt1";
            this.tabGantt.Controls.Add(this.ucGantt1);

            ucTasks1 = new ucTasks();
            SetDefaultChildOptions(this.ucTasks1);
            this.ucTasks1.Name = "ucTasks1";
            this.tabTasks.Controls.Add(this.ucTasks1);

            ucGroups1 = new ucGroups();
            SetDefaultChildOptions(this.ucGroups1);
            this.ucGroups1.Name = "ucGroups1";
            this.tabGroups.Controls.Add(this.ucGroups1);

            ucResources1 = new ucResources();
            SetDefaultChildOptions(this.ucResources1);
            this.ucResources1.Name = "ucResources1";
            this.tabResources.Controls.Add(this.ucResources1);

            ucSkills1 = new ucSkills();
            SetDefaultChildOptions(this.ucSkills1);
            this.ucSkills1.Name = "ucSkills1";
            this.tabSkills.Controls.Add(this.ucSkills1);

            ucSchedule1 = new ucSchedule();
            SetDefaultChildOptions(this.ucSchedule1);
            this.ucSchedule1.Name = "ucSchedule1";
            this.tabSchedule.Controls.Add(this.ucSchedule1);

            #endregion

            #region " I m a g e s "

            // The list is created empty here; images have to be added to it before tabs can show
            // them through an ImageIndex.
            imlTabImages = new ImageList();
            imlTabImages.ColorDepth = ColorDepth.Depth32Bit;
            imlTabImages.ImageSize = new Size(16, 16);
            this.ImageList = imlTabImages;

            #endregion

            // Resumes layout from the inside out: each direct child of a page, then the page, and
            // finally the tab control itself, matching the SuspendLayout calls made by the two
            // helpers and at the top of the constructor.
            for (int i = 0; i < TabPages.Count; i++)
            {
                var t = TabPages[i];
                if (t != null)
                {
                    for (int j = 0; j < t.Controls.Count; j++)
                        t.Controls[j]?.ResumeLayout();
                    t.ResumeLayout();
                }
            }
            this.ResumeLayout();

        }






        /// <summary>
        /// When disposing is true, this releases the controls on each page, then the page, then the
        /// tab image list; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {

                
                for(int i=0; i<TabPages.Count; i++)
                {
                    var t = TabPages[i];
                    if (t == null) continue;
                    for(int j=0;j<t.Controls.Count;j++)
                    {
                        var c = t.Controls[j];
                        if (c != null)
                            if (!c.Disposing || c.IsDisposed)
                                c.Dispose();
                    }
                    if (!t.Disposing || t.IsDisposed)
                        t.Dispose();
                }

                // The image list is not a child control, so it is released here explicitly.
                if (imlTabImages != null)
                {
                    imlTabImages.Dispose();
                }

            }
            base.Dispose(disposing);
        }
        

    }
}
