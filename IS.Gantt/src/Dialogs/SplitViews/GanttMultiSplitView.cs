using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.SplitViews
{
    /// <summary>
    /// The plan view: the data grid beside the chart of a controller. The chart area can be split
    /// into the master chart and a second, slave chart of the same controller, side by side
    /// (Vertical: both show the same rows, each its own period) or one above the other
    /// (Horizontal: each scrolls its own rows). A SplitViewControllerClass registered with the
    /// controller keeps the two charts in step and passes the controller's messages back here.
    /// </summary>
    public class GanttMultiSplitView : UserControl
    {
        private readonly MainGanttControllerClass m_Controller;
        private readonly SplitViewControllerClass m_SplitViewController;
        private SplitViewControllerClass.SplitViewModes m_SplitOrientation = SplitViewControllerClass.SplitViewModes.None;

        public GanttSplitContainer splitContainerGrid;
        public GanttSplitContainer splitContainerGantt;

        public GanttMultiSplitView(MainGanttControllerClass controller)
        {
            m_Controller = controller;
            InitializeComponent();

            m_SplitViewController = new SplitViewControllerClass(this);
            m_Controller.AddSubcontroller(m_SplitViewController);
        }

        #region Properties

        /// <summary>
        /// The master chart; the controller's own.
        /// </summary>
        [Browsable(false)]
        public GanttControl GanttControl { get; private set; }

        /// <summary>
        /// The second chart, made the first time the view is split.
        /// </summary>
        [Browsable(false)]
        public GanttControl SlaveGanttControl { get; private set; }

        [Browsable(false)]
        public GanttDataGrid GanttDataGrid { get; private set; }

        /// <summary>
        /// How the chart area is split; None shows the master chart alone.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SplitViewControllerClass.SplitViewModes SplitOrientation
        {
            get { return m_SplitOrientation; }
            set
            {
                if (m_SplitOrientation == value)
                    return;
                m_SplitOrientation = value;

                splitContainerGantt.SuspendLayout();
                if (value == SplitViewControllerClass.SplitViewModes.None)
                {
                    splitContainerGantt.Panel2Collapsed = true;
                    m_SplitViewController.InitSlaveControl(SlaveGanttControl, GanttControl, value);
                }
                else
                {
                    if (SlaveGanttControl == null)
                    {
                        SlaveGanttControl = new GanttControl(m_Controller);
                        SlaveGanttControl.Name = "SlaveGanttControl";
                        SlaveGanttControl.Dock = DockStyle.Fill;
                        splitContainerGantt.Panel2.Controls.Add(SlaveGanttControl);
                    }
                    splitContainerGantt.Orientation = value == SplitViewControllerClass.SplitViewModes.Vertical
                        ? Orientation.Vertical : Orientation.Horizontal;
                    splitContainerGantt.Panel2Collapsed = false;
                    int size = value == SplitViewControllerClass.SplitViewModes.Vertical ? splitContainerGantt.Width : splitContainerGantt.Height;
                    if (size > 2 * splitContainerGantt.Panel1MinSize)
                        splitContainerGantt.SplitterDistance = size / 2;
                    m_SplitViewController.InitSlaveControl(SlaveGanttControl, GanttControl, value);
                    m_SplitViewController.UpdateSlaveControl();
                }
                splitContainerGantt.ResumeLayout();
                m_Controller.OnSplitViewChanged();
            }
        }

        #endregion

        /// <summary>
        /// Messages of the controller, passed on by the split view controller: after the data or
        /// the view changed, the slave chart takes the master's period, zoom and position again.
        /// </summary>
        public void OnNext(MainControllerMessage value)
        {
            if (value == null || SlaveGanttControl == null || m_SplitOrientation == SplitViewControllerClass.SplitViewModes.None)
                return;
            switch (value.Subject)
            {
                case "AfterLoadProject":
                case "AfterClearData":
                case "ViewModeChanged":
                case "DiagramTypeChanged":
                case "GranularityChanged":
                    this.SafeBeginInvoke(view =>
                    {
                        if (!view.IsDisposed)
                            view.m_SplitViewController.UpdateSlaveControl();
                    });
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_SplitViewController.StopSlavery();
                m_SplitViewController.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            GanttControl = new GanttControl(m_Controller) { Name = "GanttControl", Dock = DockStyle.Fill };
            GanttDataGrid = new GanttDataGrid(GanttControl) { Name = "GanttDataGrid", Dock = DockStyle.Fill };
            // The chart moves the grid's rows with its own, whoever scrolls.
            GanttControl.ScrollBuddy = GanttDataGrid;

            splitContainerGrid = new GanttSplitContainer { Name = "splitContainerGrid", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, SplitterColor = SystemColors.Control };
            splitContainerGantt = new GanttSplitContainer { Name = "splitContainerGantt", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, SplitterColor = SystemColors.Control };

            SuspendLayout();
            splitContainerGrid.SuspendLayout();
            splitContainerGantt.SuspendLayout();
            splitContainerGantt.Panel1.Controls.Add(GanttControl);
            splitContainerGantt.Panel2Collapsed = true;
            splitContainerGrid.Panel1.Controls.Add(GanttDataGrid);
            splitContainerGrid.Panel2.Controls.Add(splitContainerGantt);
            splitContainerGrid.FixedPanel = FixedPanel.Panel1;
            Controls.Add(splitContainerGrid);
            Name = "GanttMultiSplitView";
            Size = new Size(800, 500);
            splitContainerGantt.ResumeLayout(false);
            splitContainerGrid.ResumeLayout(false);
            // The grid starts at a third of the width.
            splitContainerGrid.Size = ClientSize;
            splitContainerGrid.SplitterDistance = ClientSize.Width / 3;
            ResumeLayout(false);
        }
    }
}
