/*
 * Runs a genetic scheduling solver from an options dialog and writes each better schedule it finds
 * back into the Gantt control while it runs. Options are loaded from the control's SolverSettings
 * and saved back to them. Pressing Run saves the options and records view and global state. It
 * then starts two tasks: one calls RunGeneration on the solver, and the other (ThreadRun) takes
 * best scores from the solver queue, posts status text to the UI thread and swaps the model
 * contents through CopyTopScorer. The same button then acts as Stop: it shuts down the solver and
 * queue, waits for both tasks, restores the saved state and closes the form. m_Running is the
 * shared flag that picks the branch in cmdRun_Click, SolverDialog_KeyDown and FormClosing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Extensions;
using IS.Gantt.Properties;

namespace IS.Gantt.Solver
{
    /// <summary>
    /// Holds the solver, its two tasks and the values saved at Run, so that Stop and FormClosing
    /// can put those values back.
    /// </summary>
    public class SolverDialog : Form
    {
        /// <summary>
        /// Created in Load and disposed in Dispose. Its icons are in the same order as the items
        /// added to lvTaskStatus, so image index i belongs to the i-th item.
        /// </summary>
        ImageList imlTaskStatus;
        /// <summary>
        /// StartSolver creates a new solver for each run, and Stop disposes it and sets it to null.
        /// ThreadRun checks it for null and IsDisposed on every pass.
        /// </summary>
        private GeneticSolver m_Solver = null;
        /// <summary>
        /// Task that runs RunGeneration. Stop waits up to 5 s for it, but only while its status is
        /// Running.
        /// </summary>
        private Task m_SolverTask = null;
        /// <summary>
        /// Task that runs ThreadRun. Stop waits up to 2 s for it, but only while its status is
        /// Running.
        /// </summary>
        private Task m_UiTask = null;
        /// <summary>
        /// Only the Stop path sets this. ThreadRun uses it to skip its closing 2 s wait.
        /// </summary>
        private readonly ManualResetEventSlim m_Mse = new ManualResetEventSlim();
        /// <summary>
        /// Created in StartSolver only when InitializePopulation returns a score. Its token ends
        /// the ThreadRun loop, and the UI posts from that loop check it again.
        /// </summary>
        private CancellationTokenSource m_TokenSource;
        /// <summary>
        /// m_Running picks Run or Stop in cmdRun_Click, stops Escape from closing the form and
        /// makes FormClosing turn a close into a Stop. m_HasResults becomes true once any non-null
        /// score has been dequeued.
        /// </summary>
        bool m_Running = false, m_HasResults = false;
        /// <summary>
        /// Set when Run is pressed; timer1_Tick shows the elapsed time from it. ThreadRun keeps its
        /// own start time for the rate.
        /// </summary>
        private DateTime StartTime;
        private GanttControl m_GanttControl;
        /// <summary>
        /// The view's AllowEdit value from before the constructor turned editing off.
        /// </summary>
        private bool bOldAllowEdit;
        /// <summary>
        /// The ResourceViewModel sort comparer that was in place before the run; Stop puts it back.
        /// </summary>
        private IComparer<GanttItem> m_OldComparer = null;
        /// <summary>
        /// TaskItem.AllowUnitsAbove100Percent is a static setting. Its value at Run is kept here
        /// and restored in FormClosing.
        /// </summary>
        private bool m_OldAllowUnitsAbove100Percent;
        private IContainer components;
        private Panel panelOptions;
        private Label label1;
        private Panel panelStatus;
        private Label label2;
        private PictureBox dnaBig;
        private ProgressDisk.ProgressDisk progressDisk1;
        private PictureBox dnaSmall;
        private NumericUpDown txtPopulationSize;
        private Label lblPopulationSize;
        private NumericUpDown txtSelectionSize;
        private Label lblSelectionSize;
        private CheckBox chkAllowResourceReallocation;
        private Label lblOptimizeStatus;
        private GroupBox grpProjectTracking;
        private CheckBox chkAvoidTaskOverdue;
        private GroupBox grpResourceReallocation;
        private CheckBox chkAllowChangeUnits;
        private Button cmdTaskStatusNone;
        private Button cmdTaskStatusAll;
        private Label lblFitnessCaption;
        private Label lblGenerationCaption;
        private Label lblFitnessStatus;
        private Label lblGenerationStatus;
        private Label lblResourceOverlaps;
        private PictureBox picResourceOverlaps;
        private GroupBox grpEmphasis;
        private RadioButton radFitnessQuadratic;
        private RadioButton radFitnessLinear;
        private ListView lvTaskStatus;
        private System.Windows.Forms.Timer timer1;
        private TableLayoutPanel tlpOptimizeStatus;
        private TableLayoutPanel tlpPopulationSize;
        private TableLayoutPanel tlpEmphasis;
        private TableLayoutPanel tlpResourceReallocation;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlpStatus;
        private TableLayoutPanel tlpOptions;
        private Panel panelProgress;
        private Button cmdRun;
        private Label lblRunningTime;
        private Label lblDuration;
        private Label lblDurationStatus;
        private Label lblCost;
        private Label lblCostStatus;
        private Label lblIterationsPerSecond;


        /// <summary>
        /// The control must have a CurrentView, because editing on it is switched off at once,
        /// before the form is even shown.
        /// </summary>
        public SolverDialog(GanttControl ganttControl)
        {
            m_GanttControl = ganttControl;
            InitializeComponent();
            if (!DesignMode)
            {
                // Set after InitializeComponent so that it replaces the font from the designer. It
                // is skipped in design mode.
                Font = SystemFonts.IconTitleFont;
            }
            bOldAllowEdit = m_GanttControl.CurrentView.AllowEdit;
            // Editing is blocked while the dialog is open and restored to its previous value in
            // FormClosing.
            m_GanttControl.CurrentView.AllowEdit = false;
            // InitializeComponent sets KeyPreview, so this KeyDown handler sees Escape before the
            // child controls do.
            FormClosing += SolverDialog_FormClosing;
            KeyDown += SolverDialog_KeyDown;
            // The disk stays hidden until Run, which shows it in place of dnaBig.
            progressDisk1.Visible = false;
        }

        /// <summary>
        /// Escape closes the form only when no run is active.
        /// </summary>
        private void SolverDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && !m_Running)
                Close();
        }

        private void SolverDialog_Load(object sender, EventArgs e)
        {
            lblIterationsPerSecond.Text = "";
            // The population must be at least 3 and the selection at least 2. The selection count
            // has no upper bound tied to the population.
            txtPopulationSize.Minimum = 3;
            // The population ceiling follows the task count but is never below 5. With 2 tasks the
            // maximum is 5; with 40 tasks it is 40.
            txtPopulationSize.Maximum = Math.Max(5, m_GanttControl.Tasks.Count);
            txtSelectionSize.Minimum = 2;
            txtSelectionSize.Maximum = int.MaxValue;
            //Build ImageList of task status icons:
            imlTaskStatus = BuiltIn.Icons.CreateImageList(
                new BuiltInIcons[] { BuiltInIcons.StatusSteady, BuiltInIcons.StatusRunning, BuiltInIcons.StatusWaiting, BuiltInIcons.StatusPaused, BuiltInIcons.StatusApproval }
            );

            // BeginUpdate and EndUpdate group the five additions into a single repaint.
            lvTaskStatus.BeginUpdate();
            lvTaskStatus.View = View.SmallIcon;
            lvTaskStatus.SmallImageList = imlTaskStatus;
            // The resource string is split on '|' into captions. It must have at least seven
            // entries, because index 6 is read below.
            string[] tips = Resources.Enum_TaskStates.Split('|');
            // i is the image index. It goes up by one for each item, in the same order as the
            // icons passed to CreateImageList.
            int i = 0;
            lvTaskStatus.Items.Add(TaskItem.TaskStates.Steady.ToString(), tips[0], i++);
            lvTaskStatus.Items.Add(TaskItem.TaskStates.Running.ToString(), tips[1], i++);
            lvTaskStatus.Items.Add(TaskItem.TaskStates.Waiting.ToString(), tips[2], i++);
            lvTaskStatus.Items.Add(TaskItem.TaskStates.Paused.ToString(), tips[3], i++);
            // The Approval caption is taken from entry 6 of the pipe-separated resource string,
            // not entry 4, so the tips index does not follow the image index here.
            lvTaskStatus.Items.Add(TaskItem.TaskStates.Approval.ToString(), tips[6], i++);
            lvTaskStatus.EndUpdate();
            lvTaskStatus.SelectedIndexChanged += lvTaskStatus_SelectedIndexChanged;
            lblIterationsPerSecond.Visible = false;
            lblIterationsPerSecond.Text = "iter/sec.: .";
            lblIterationsPerSecond.ForeColor = Color.SlateGray;
            // LoadSettings must come after the items are created, because it finds them by key to
            // set their check boxes.
            LoadSettings();
            EnableControls();
        }

        private void LoadSettings()
        {
            // p is the settings object held by the control. Rebuilding StatusFilter below changes
            // the list inside those settings.
            SolverSettings p = m_GanttControl.GanttSettings.SolverSettings;
            // The filter holds one flag per TaskStates name. If the stored count differs from the
            // enum, the filter is rebuilt with every state on except the fifth and sixth.
            if (p.StatusFilter.Count != Enum.GetNames(typeof(TaskItem.TaskStates)).Count())
            {
                p.StatusFilter.Clear();
                Enum.GetNames(typeof(TaskItem.TaskStates)).ForEach(a => p.StatusFilter.Add(true));
                p.StatusFilter[4] = false;
                p.StatusFilter[5] = false;
            }

            // Flags are matched to states by position in Enum.GetValues order. States with no list
            // item still advance i, so indices stay aligned with SaveSettings.
            int i = 0;
            ((TaskItem.TaskStates[])Enum.GetValues(typeof(TaskItem.TaskStates))).ForEach(ts =>
            {
                if (lvTaskStatus.Items.ContainsKey(ts.ToString()))
                    lvTaskStatus.Items[ts.ToString()].Checked = p.StatusFilter[i];

                i++;
            });

            chkAllowResourceReallocation.Checked = p.AllowResourceReallocation;
            chkAllowChangeUnits.Checked = p.AllowChangeUnits;
            chkAvoidTaskOverdue.Checked = p.AvoidTaskOverdue;

            // Any value other than linear selects the quadratic button.
            if (p.FitnessFunction == FitnessFunctions.linear)
                radFitnessLinear.Checked = true;
            else
                radFitnessQuadratic.Checked = true;

            try
            {
                // The stored values are clamped to the upper bound only. A value below Minimum
                // makes NumericUpDown throw, and the catch then falls back to 16 and 4.
                txtPopulationSize.Value = Math.Min(txtPopulationSize.Maximum, p.PopulationSize);
                txtSelectionSize.Value = Math.Min(txtSelectionSize.Maximum, p.SelectionCount);
            }
            catch (Exception ex)
            {
                txtPopulationSize.Value = 16;
                txtSelectionSize.Value = 4;
                Logging.LogError(ex);
            }
        }

        /// <summary>
        /// SaveSettings writes the controls back into the control's SolverSettings. cmdRun_Click
        /// calls it before a run, and StartSolver then writes the two sizes into the same object
        /// again.
        /// </summary>
        private void SaveSettings()
        {
            SolverSettings p = m_GanttControl.GanttSettings.SolverSettings;

            // This writes exactly one flag per enum value, false for states not shown in the list,
            // so LoadSettings finds a matching count next time.
            p.StatusFilter.Clear();
            ((TaskItem.TaskStates[])Enum.GetValues(typeof(TaskItem.TaskStates))).ForEach(ts =>
            {
                bool bol = false;
                if (lvTaskStatus.Items.ContainsKey(ts.ToString()))
                    bol = lvTaskStatus.Items[ts.ToString()].Checked;
                p.StatusFilter.Add(bol);
            });

            p.AllowResourceReallocation = chkAllowResourceReallocation.Checked;
            p.AllowChangeUnits = chkAllowChangeUnits.Checked;
            p.AvoidTaskOverdue = chkAvoidTaskOverdue.Checked;
            // When linear is not checked, the quadratic choice is stored as squared.
            if (radFitnessLinear.Checked)
                p.FitnessFunction = FitnessFunctions.linear;
            else
                p.FitnessFunction = FitnessFunctions.squared;
            p.PopulationSize = (int)txtPopulationSize.Value;
            p.SelectionCount = (int)txtSelectionSize.Value;

        }

        private void lvTaskStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is used only for its check boxes, so any selection is discarded at once.
            lvTaskStatus.SelectedIndices.Clear();
        }

        private void EnableControls()
        {
        }

        /// <summary>
        /// At least one task state must be checked before a run may start.
        /// </summary>
        private bool CheckValidSettings()
        {
            bool bTask = false;
            foreach (ListViewItem i in lvTaskStatus.Items)
            {
                if (i.Checked)
                {
                    bTask = true;
                    break;
                }
            }
            if (!bTask)
            {
                // The user is told, and focus moves to the list so a state can be ticked.
                Helpers.ErrMsgBox(Resources.SolverSelectStatus);
                lvTaskStatus.Focus();
                return false;
            }
            return true;
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            // Stopping happens in a fixed order. First the solver queue and the solver are
            // stopped, waiting up to 5 s. Then the token and m_Mse release the UI loop, which is
            // given up to 2 s. The queue is cleared and the solver disposed only after both tasks
            // have had a chance to leave.
            if (m_Running)
            {
                Helpers.CursorWait();
                try
                {
                    m_Solver.SolverQueue.Quit();
                    m_Solver.Cancel();
                    // A task that is still waiting to start, or has already finished, is not
                    // waited on.
                    if (m_SolverTask != null && m_SolverTask.Status == TaskStatus.Running)
                        m_SolverTask.Wait(5000);
                }
                catch (AggregateException ex)
                {
                    Logging.LogError(ex);
                    // A predicate that always returns true marks every inner exception as handled,
                    // so none is rethrown.
                    ex.Handle(x => true);
                }
                // Cancelling the token ends the ThreadRun loop, and setting m_Mse ends its final
                // wait early instead of after the 2 s timeout.
                if (m_TokenSource != null)
                    m_TokenSource.Cancel();
                m_Mse.Set();
                try
                {
                    if (m_UiTask != null && m_UiTask.Status == TaskStatus.Running)
                        m_UiTask.Wait(2000);
                    m_Solver.SolverQueue.Clear();
                }
                catch (AggregateException ex)
                {
                    Logging.LogError(ex);
                    ex.Handle(x => true);
                }
                catch (Exception ex)
                {
                    Logging.LogError(ex);
                }
                m_Solver.Dispose();
                // m_Solver is set to null so that Dispose does not dispose the solver a second
                // time.
                m_Solver = null;
                // Puts back the comparer that was saved when the run started.
                m_GanttControl.Controller.ResourceViewModel.SortComparer = m_OldComparer;
                // If CopyTopScorer left the model inside BeginLoadData, the load is closed here.
                // Otherwise the model is finalized and change tracking is switched back on.
                if (m_GanttControl.Model.IsCriticalSection)
                    m_GanttControl.Model.EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
                else if (!m_GanttControl.Disposing)
                {
                    m_GanttControl.SuspendItemLayout();
                    m_GanttControl.Model.FinalizeDeSerialization();
                    m_GanttControl.ResumeItemLayout(false);
                    m_GanttControl.Model.TrackChanges = true;
                }
                m_Running = false;
                // m_Running is already false here, so FormClosing takes the branch that restores
                // sleep, the units rule and AllowEdit. The dialog closes once this click is over.
                BeginInvoke(new Action(Close));
            }
            else
            {
                // If no state is checked, the dialog stays idle and nothing has been changed.
                if (!CheckValidSettings())
                    return;
                // The settings are saved first because StartSolver reads the same SolverSettings
                // object.
                SaveSettings();
                // These saved values are restored when stopping or closing, because the solver run
                // changes global and view state.
                m_OldAllowUnitsAbove100Percent = TaskItem.AllowUnitsAbove100Percent;
                TaskItem.AllowUnitsAbove100Percent = false;
                m_OldComparer = m_GanttControl.Controller.ResourceViewModel.SortComparer;
                m_GanttControl.Controller.ResourceViewModel.SortComparer = new SolverViewGanttItemComparer();
                // While running, Escape triggers cmdRun, which means Stop. SolverDialog_KeyDown
                // ignores Escape during a run, so it does not close the form directly.
                CancelButton = cmdRun;
                // The options are locked during the run. The status panel stays enabled so that
                // cmdRun can act as Stop.
                panelOptions.Enabled = false;
                dnaBig.Visible = false;
                progressDisk1.Visible = true;
                progressDisk1.Value = 0;
                StartTime = DateTime.Now;
                lblRunningTime.Visible = true;
                // timer1 ticks every 1000 ms to refresh lblRunningTime.
                timer1.Enabled = true;
                // The undo point is set before any schedule is replaced, so one undo step returns
                // to the pre-solver plan.
                m_GanttControl.HistorySetUndoPoint();
                m_HasResults = false;
                m_Running = true;
                // The caption now reads Stop, and the next click takes the m_Running branch.
                cmdRun.Text = Resources.CaptionStop;
                // Sleep is prevented for the whole run and allowed again only in FormClosing.
                NativeMethods.PreventSleep(true);
                // StartSolver runs on the UI thread, so InitializePopulation holds up the dialog
                // until it returns.
                StartSolver();
            }
        }

        /// <summary>
        /// Builds the solver and scores the starting population. Only if that returns a score does
        /// it start the display task and the generation task.
        /// </summary>
        private void StartSolver()
        {
            // The current total span is captured before anything changes. It is the 100% base for
            // the duration percentage in ThreadRun.
            TimeSpan initialDuration = m_GanttControl.Tasks.TotalTimeSpan;
            SolverSettings options = m_GanttControl.GanttSettings.SolverSettings;
            // The sizes are written from the controls into the shared options again, after
            // SaveSettings has already stored the same values.
            options.PopulationSize = (int)txtPopulationSize.Value;
            options.SelectionCount = (int)txtSelectionSize.Value;
            m_Solver = new GeneticSolver(m_GanttControl);
            m_Solver.SolverOptions = options;
            this.SafeInvoke(dlg => { dlg.lblGenerationStatus.Text = Resources.InitializingGeneticSolverStatus; dlg.lblIterationsPerSecond.Visible = true; });
            GeneticSolver.Score InitialScore = m_Solver.InitializePopulation();
            // If the initial score is null, no task is started. Stop still works in that case
            // because it checks m_TokenSource and both tasks for null.
            if (InitialScore != null)
            {
                m_TokenSource = new CancellationTokenSource();
                // StartNew is given the token, so a task whose token is cancelled before it starts
                // never runs.
                m_UiTask = Task.Factory.StartNew(() =>
                {
                    // The UI culture is handed to the worker so that currency and number formats
                    // in the status labels match the dialog.
                    ThreadRun(initialDuration, InitialScore, Thread.CurrentThread.CurrentUICulture);
                }, m_TokenSource.Token);

                // Task.Run puts RunGeneration on the thread pool. This task is not tied to
                // m_TokenSource; Stop ends it through m_Solver.Cancel.
                m_SolverTask = Task.Run(() =>
                {
                    m_Solver.RunGeneration();
                });
            }
        }

        /// <summary>
        /// Runs on a pool thread. It takes scores from the queue, formats the status text off the
        /// UI thread, posts the text with SafeBeginInvoke and applies scores that have results
        /// through CopyTopScorer.
        /// </summary>
        private void ThreadRun(TimeSpan initialDuration, GeneticSolver.Score InitialScore, CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
            long lGenTotal = 0;
            // This local start time is separate from the StartTime field that the timer uses.
            DateTime startTime = DateTime.Now;
            DateTime dt;
            // One pass of this loop takes one best score from the queue and shows it. lGenTotal
            // counts these passes, not solver generations.
            while (m_Solver != null && !m_Solver.IsDisposed && !m_TokenSource.IsCancellationRequested)
            {
                lGenTotal++;
                GeneticSolver.Score TopScore = null;
                try
                {
                    // Dequeue fills TopScore by reference. Any exception is logged and treated as
                    // a null score, which ends the loop below.
                    m_Solver.SolverQueue.Dequeue(ref TopScore);
                    m_HasResults |= (TopScore != null);
                }
                catch (AggregateException ex)
                {
                    Logging.LogError(ex);
                    TopScore = null;
                }
                catch (Exception ex)
                {
                    Logging.LogError(ex);
                    TopScore = null;
                }
                // A null score from the queue, or a solver that is gone or cancelled, ends the
                // loop.
                if ((TopScore == null) || m_Solver == null || m_Solver.IsDisposed || m_Solver.TokenSource.Token.IsCancellationRequested)
                    break;
                double dCostPct = 0.0;
                // If the initial cost or duration is zero the percentage stays 0, which avoids
                // division by zero. For example, 750 against 1000 gives 75.0%.
                if (InitialScore.Cost > 0)
                    dCostPct = (double)TopScore.Cost * 100 / (double)InitialScore.Cost;
                double dDurationPct = 0.0;
                if (initialDuration > TimeSpan.Zero)
                    dDurationPct = TopScore.Duration.TotalHours * 100 / initialDuration.TotalHours;
                dt = DateTime.Now;
                // The 0.1 s added to elapsed time keeps the first pass from dividing by zero. For
                // example, 50 passes in 9.9 s gives 50 / 10.0 = 5.00.
                double ips = lGenTotal / ((dt - startTime).TotalSeconds + 0.1);
                // The cost is shown as currency with two decimals, followed by its percentage. For
                // example, a cost of 1234.5 at 82.3% shows as "$1,234.50   (82.3%)" in an en-US
                // culture.
                string costlabelText = ((decimal)TopScore.Cost).ToString("c2") + "   (" + dCostPct.ToString("n1") + "%)";
                string durationStatusText = TopScore.Duration + "   (" + dDurationPct.ToString("n1") + "%)";
                // Sci(15) formats the fitness, and the score's Tag follows after five spaces. A
                // non-empty ErrorMessage replaces the whole text.
                string fitnessText = TopScore.Fitness.Sci(15) + "     " + TopScore.Tag;
                if (!TopScore.ErrorMessage.IsNullOrEmpty())
                    fitnessText = TopScore.ErrorMessage;
                string iterationsPerSecondText = string.Format("iter/sec.: {0}", ips.ToString("n2"));
                // n0 shows the pass count with group separators, for example 12,345.
                string generationStatusText = lGenTotal.ToString("n0");
                try
                {
                    // Once disposal starts, no further UI posts or model copies are made. Inside a
                    // while loop, continue re-tests the loop condition.
                    if (Disposing)
                        continue;
                    // SafeBeginInvoke posts the update without waiting, so several updates can
                    // queue up. Each one captures the strings declared in its own loop pass.
                    this.SafeBeginInvoke(dlg =>
                    {
                        try
                        {
                            // The cancellation and disposal checks are repeated because this
                            // delegate runs later on the UI thread, after the state may have
                            // changed.
                            if (!m_TokenSource.IsCancellationRequested && !dlg.Disposing && TopScore != null)
                            {
                                dlg.lblGenerationStatus.Text = generationStatusText;
                                dlg.lblFitnessStatus.Text = fitnessText;
                                dlg.lblDurationStatus.Text = durationStatusText;
                                dlg.lblCostStatus.Text = costlabelText;
                                dlg.picResourceOverlaps.Visible = TopScore.HasOverlaps;
                                dlg.lblResourceOverlaps.Visible = TopScore.HasOverlaps;
                                dlg.lblIterationsPerSecond.Text = iterationsPerSecondText;
                                // The disk advances one slice per shown score and wraps at
                                // SliceCount.
                                dlg.progressDisk1.Value = (progressDisk1.Value + 1) % progressDisk1.SliceCount;
                                // A minimized dialog is brought back so that an error message is
                                // seen.
                                if (!TopScore.ErrorMessage.IsNullOrEmpty() && dlg.WindowState == FormWindowState.Minimized)
                                    dlg.WindowState = FormWindowState.Normal;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.LogError(ex);
                        }
                    });
                    // CopyTopScorer runs on this worker thread; only its final steps are passed
                    // back to the control's thread.
                    if (!m_TokenSource.IsCancellationRequested && !Disposing && TopScore != null && TopScore.HasResults)
                        CopyTopScorer(TopScore);
                }
                catch (AggregateException ex)
                {
                    Logging.LogError(ex);
                    ex.Handle(x => true);
                }
                catch (Exception ex)
                {
                    Logging.LogError(ex);
                }


            }

            // m_Mse is set only by the Stop path, so without a stop this waits the full 2 s before
            // the task ends.
            if (m_Mse != null && !m_Mse.IsSet)
                m_Mse.Wait(2000);
            Thread.Sleep(100);
        }

        /// <summary>
        /// Replaces the control's tasks and resources with the items in the score. It is called
        /// from ThreadRun, so the model work runs off the UI thread while the section opened by
        /// BeginLoadData stays open.
        /// </summary>
        public void CopyTopScorer(GeneticSolver.Score score)
        {
            // Scores still queued after Stop are ignored, and so are scores arriving after the
            // Gantt control is gone.
            if (m_GanttControl.IsDisposed || !m_Running)
                return;

            try
            {
                // BeginLoadData opens the critical section that EndCriticalSection closes below on
                // the UI thread. It must stay open until the collections are swapped and
                // finalized.
                m_GanttControl.Model.BeginLoadData(false);
                // Selections are cleared before the items they refer to are removed.
                m_GanttControl.Controller.ClearAllSelections();
                // Format styles are copied from the live items onto the matching solver items by
                // key. Keys with no live item keep their own styles.
                score.Resources.ForEach(t =>
                {
                    ResourceItem item = m_GanttControl.Resources.FindItemByKey(t.Key);
                    if (item == null)
                        return;
                    item.CloneFormatStyles(t);
                });
                score.Tasks.ForEach(t =>
                {
                    TaskItem item = m_GanttControl.Tasks.FindItemByKey(t.Key);
                    if (item == null)
                        return;
                    item.CloneFormatStyles(t);
                });

                // ModelContext is detached before clearing, so the live items are removed without
                // model side effects. The solver copies then become the model contents.
                m_GanttControl.Model.m_Groups.ModelContext = null;
                m_GanttControl.Model.m_Tasks.ModelContext = null;
                m_GanttControl.Model.m_Resources.ModelContext = null;
                m_GanttControl.Model.m_Tasks.Clear();
                m_GanttControl.Model.m_Resources.Clear();
                m_GanttControl.Model.m_Tasks.AddRange(score.Tasks);
                m_GanttControl.Model.m_Resources.AddRange(score.Resources);
                // The score's lists are emptied after the hand-over, so the moved items belong
                // only to the model.
                score.Tasks.Clear();
                score.Resources.Clear();
                m_GanttControl.Model.FinalizeDeSerialization();
                m_GanttControl.Model.Resources.ForEach(t => { t.Collapse(); });
            }
            catch (Exception ex)
            {
                // A failure here is only logged. The invoke below still runs, so the critical
                // section is closed even after an exception.
                Logging.LogError(ex);
            }
            // Layout resume and the end of the critical section must run on the control's thread.
            // This is a synchronous invoke so the next score cannot begin loading first.
            m_GanttControl.SafeInvoke(gantt =>
                {                        
                    try
                    {
                        gantt.Controller.LayoutLogicController.NeedsItemsUpdate();
                        gantt.Controller.SuspensionController.ResumeItemLayout(false);
                    }
                    catch (Exception ex)
                    {
                        Logging.LogError(ex);
                    }
                    finally
                    {
                        // This is in finally, so EndCriticalSection runs even when resuming the
                        // layout throws.
                        gantt.Controller.EndCriticalSection();
                        gantt.Controller.ClearStatusStack();
                        gantt.Model.SetupCollectionEvents();
                        // The best fitness is recorded only after the schedule has been applied.
                        GeneticSolver.LastSolverFitness = score.Fitness;
                    }
                });
            // Zoom is posted asynchronously so the worker does not wait for it.
            m_GanttControl.SafeBeginInvoke(gantt =>
            {
                gantt.ZoomToFit();
            });
        }

        /// <summary>
        /// Closing during a run is cancelled and turned into a Stop. Stop then calls Close again
        /// with m_Running false.
        /// </summary>
        private void SolverDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops on every close attempt, including one that is cancelled, because
            // Stop closes the form right after.
            timer1.Enabled = false;
            if (m_Running)
            {
                // PerformClick runs the Stop branch synchronously, before e.Cancel is set.
                cmdRun.PerformClick();
                e.Cancel = true;
            }
            else
            {
                // Restores the sleep setting, the static units rule and the view's edit flag that
                // were saved earlier.
                NativeMethods.AllowSleep();
                TaskItem.AllowUnitsAbove100Percent = m_OldAllowUnitsAbove100Percent;
                m_GanttControl.CurrentView.AllowEdit = bOldAllowEdit;
            }
        }

        /// <summary>
        /// Ticks every state item. CheckValidSettings needs at least one to be checked.
        /// </summary>
        private void cmdTaskStatusAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem i in lvTaskStatus.Items)
            {
                i.Checked = true;
            }
        }

        /// <summary>
        /// With every item unchecked, Run refuses to start until at least one state is checked
        /// again.
        /// </summary>
        private void cmdTaskStatusNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem i in lvTaskStatus.Items)
            {
                i.Checked = false;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The fractional seconds are cut off. For example, "00:01:05.1234567" becomes
            // "00:01:05".
            string s = (DateTime.Now - StartTime).ToString();
            int idx = s.LastIndexOf('.');
            if (idx >= 0)
                s = s.Remove(s.LastIndexOf('.'));
            lblRunningTime.Text = s;
        }

        /// <summary>
        /// Disposes the solver if it was not already released by Stop, along with the reset event,
        /// the designer components and the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Solver != null)
                    m_Solver.Dispose();
                if (m_Mse != null)
                    m_Mse.Dispose();
                if (components != null)
                    components.Dispose();
                if (imlTaskStatus != null)
                    imlTaskStatus.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. Most sizes, positions and texts come from the form's resource file
        /// through ApplyResources. The handlers wired here are the two status buttons, cmdRun,
        /// timer1 and Load. AcceptButton is cmdRun, so Enter also starts a run or stops one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolverDialog));
            this.panelOptions = new System.Windows.Forms.Panel();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPopulationSize = new System.Windows.Forms.TableLayoutPanel();
            this.lblPopulationSize = new System.Windows.Forms.Label();
            this.txtPopulationSize = new System.Windows.Forms.NumericUpDown();
            this.lblSelectionSize = new System.Windows.Forms.Label();
            this.txtSelectionSize = new System.Windows.Forms.NumericUpDown();
            this.tlpOptimizeStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lvTaskStatus = new System.Windows.Forms.ListView();
            this.lblOptimizeStatus = new System.Windows.Forms.Label();
            this.cmdTaskStatusNone = new System.Windows.Forms.Button();
            this.cmdTaskStatusAll = new System.Windows.Forms.Button();
            this.grpEmphasis = new System.Windows.Forms.GroupBox();
            this.tlpEmphasis = new System.Windows.Forms.TableLayoutPanel();
            this.radFitnessQuadratic = new System.Windows.Forms.RadioButton();
            this.radFitnessLinear = new System.Windows.Forms.RadioButton();
            this.grpProjectTracking = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAvoidTaskOverdue = new System.Windows.Forms.CheckBox();
            this.grpResourceReallocation = new System.Windows.Forms.GroupBox();
            this.tlpResourceReallocation = new System.Windows.Forms.TableLayoutPanel();
            this.chkAllowChangeUnits = new System.Windows.Forms.CheckBox();
            this.chkAllowResourceReallocation = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.tlpStatus = new System.Windows.Forms.TableLayoutPanel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.dnaBig = new System.Windows.Forms.PictureBox();
            this.progressDisk1 = new ProgressDisk.ProgressDisk();
            this.dnaSmall = new System.Windows.Forms.PictureBox();
            this.lblGenerationCaption = new System.Windows.Forms.Label();
            this.lblGenerationStatus = new System.Windows.Forms.Label();
            this.lblFitnessCaption = new System.Windows.Forms.Label();
            this.lblFitnessStatus = new System.Windows.Forms.Label();
            this.lblRunningTime = new System.Windows.Forms.Label();
            this.picResourceOverlaps = new System.Windows.Forms.PictureBox();
            this.cmdRun = new System.Windows.Forms.Button();
            this.lblResourceOverlaps = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblDurationStatus = new System.Windows.Forms.Label();
            this.lblCost = new System.Windows.Forms.Label();
            this.lblCostStatus = new System.Windows.Forms.Label();
            this.lblIterationsPerSecond = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelOptions.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.tlpPopulationSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPopulationSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectionSize)).BeginInit();
            this.tlpOptimizeStatus.SuspendLayout();
            this.grpEmphasis.SuspendLayout();
            this.tlpEmphasis.SuspendLayout();
            this.grpProjectTracking.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpResourceReallocation.SuspendLayout();
            this.tlpResourceReallocation.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.tlpStatus.SuspendLayout();
            this.panelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dnaBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dnaSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picResourceOverlaps)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.BackColor = System.Drawing.SystemColors.Control;
            this.panelOptions.Controls.Add(this.tlpOptions);
            this.panelOptions.Controls.Add(this.label1);
            resources.ApplyResources(this.panelOptions, "panelOptions");
            this.panelOptions.Name = "panelOptions";
            // 
            // tlpOptions
            // 
            resources.ApplyResources(this.tlpOptions, "tlpOptions");
            this.tlpOptions.Controls.Add(this.tlpPopulationSize, 0, 0);
            this.tlpOptions.Controls.Add(this.tlpOptimizeStatus, 4, 0);
            this.tlpOptions.Controls.Add(this.grpEmphasis, 0, 1);
            this.tlpOptions.Controls.Add(this.grpProjectTracking, 2, 1);
            this.tlpOptions.Controls.Add(this.grpResourceReallocation, 2, 0);
            this.tlpOptions.Name = "tlpOptions";
            // 
            // tlpPopulationSize
            // 
            resources.ApplyResources(this.tlpPopulationSize, "tlpPopulationSize");
            this.tlpPopulationSize.Controls.Add(this.lblPopulationSize, 0, 0);
            this.tlpPopulationSize.Controls.Add(this.txtPopulationSize, 0, 1);
            this.tlpPopulationSize.Controls.Add(this.lblSelectionSize, 0, 2);
            this.tlpPopulationSize.Controls.Add(this.txtSelectionSize, 0, 3);
            this.tlpPopulationSize.Name = "tlpPopulationSize";
            // 
            // lblPopulationSize
            // 
            resources.ApplyResources(this.lblPopulationSize, "lblPopulationSize");
            this.lblPopulationSize.Name = "lblPopulationSize";
            // 
            // txtPopulationSize
            // 
            resources.ApplyResources(this.txtPopulationSize, "txtPopulationSize");
            this.txtPopulationSize.Name = "txtPopulationSize";
            // 
            // lblSelectionSize
            // 
            resources.ApplyResources(this.lblSelectionSize, "lblSelectionSize");
            this.lblSelectionSize.Name = "lblSelectionSize";
            // 
            // txtSelectionSize
            // 
            resources.ApplyResources(this.txtSelectionSize, "txtSelectionSize");
            this.txtSelectionSize.Name = "txtSelectionSize";
            // 
            // tlpOptimizeStatus
            // 
            resources.ApplyResources(this.tlpOptimizeStatus, "tlpOptimizeStatus");
            this.tlpOptimizeStatus.Controls.Add(this.lvTaskStatus, 0, 1);
            this.tlpOptimizeStatus.Controls.Add(this.lblOptimizeStatus, 0, 0);
            this.tlpOptimizeStatus.Controls.Add(this.cmdTaskStatusNone, 1, 2);
            this.tlpOptimizeStatus.Controls.Add(this.cmdTaskStatusAll, 0, 2);
            this.tlpOptimizeStatus.Name = "tlpOptimizeStatus";
            this.tlpOptions.SetRowSpan(this.tlpOptimizeStatus, 2);
            // 
            // lvTaskStatus
            // 
            this.lvTaskStatus.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvTaskStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lvTaskStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvTaskStatus.CheckBoxes = true;
            this.tlpOptimizeStatus.SetColumnSpan(this.lvTaskStatus, 2);
            resources.ApplyResources(this.lvTaskStatus, "lvTaskStatus");
            this.lvTaskStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTaskStatus.MultiSelect = false;
            this.lvTaskStatus.Name = "lvTaskStatus";
            this.lvTaskStatus.UseCompatibleStateImageBehavior = false;
            this.lvTaskStatus.View = System.Windows.Forms.View.SmallIcon;
            // 
            // lblOptimizeStatus
            // 
            resources.ApplyResources(this.lblOptimizeStatus, "lblOptimizeStatus");
            this.tlpOptimizeStatus.SetColumnSpan(this.lblOptimizeStatus, 2);
            this.lblOptimizeStatus.Name = "lblOptimizeStatus";
            // 
            // cmdTaskStatusNone
            // 
            resources.ApplyResources(this.cmdTaskStatusNone, "cmdTaskStatusNone");
            this.cmdTaskStatusNone.Name = "cmdTaskStatusNone";
            this.cmdTaskStatusNone.UseVisualStyleBackColor = true;
            this.cmdTaskStatusNone.Click += new System.EventHandler(this.cmdTaskStatusNone_Click);
            // 
            // cmdTaskStatusAll
            // 
            resources.ApplyResources(this.cmdTaskStatusAll, "cmdTaskStatusAll");
            this.cmdTaskStatusAll.Name = "cmdTaskStatusAll";
            this.cmdTaskStatusAll.UseVisualStyleBackColor = true;
            this.cmdTaskStatusAll.Click += new System.EventHandler(this.cmdTaskStatusAll_Click);
            // 
            // grpEmphasis
            // 
            resources.ApplyResources(this.grpEmphasis, "grpEmphasis");
            this.grpEmphasis.Controls.Add(this.tlpEmphasis);
            this.grpEmphasis.Name = "grpEmphasis";
            this.grpEmphasis.TabStop = false;
            // 
            // tlpEmphasis
            // 
            resources.ApplyResources(this.tlpEmphasis, "tlpEmphasis");
            this.tlpEmphasis.Controls.Add(this.radFitnessQuadratic, 0, 1);
            this.tlpEmphasis.Controls.Add(this.radFitnessLinear, 0, 0);
            this.tlpEmphasis.Name = "tlpEmphasis";
            // 
            // radFitnessQuadratic
            // 
            resources.ApplyResources(this.radFitnessQuadratic, "radFitnessQuadratic");
            this.radFitnessQuadratic.Name = "radFitnessQuadratic";
            this.radFitnessQuadratic.UseVisualStyleBackColor = true;
            // 
            // radFitnessLinear
            // 
            resources.ApplyResources(this.radFitnessLinear, "radFitnessLinear");
            this.radFitnessLinear.Checked = true;
            this.radFitnessLinear.Name = "radFitnessLinear";
            this.radFitnessLinear.TabStop = true;
            this.radFitnessLinear.UseVisualStyleBackColor = true;
            // 
            // grpProjectTracking
            // 
            resources.ApplyResources(this.grpProjectTracking, "grpProjectTracking");
            this.grpProjectTracking.Controls.Add(this.tableLayoutPanel1);
            this.grpProjectTracking.Name = "grpProjectTracking";
            this.grpProjectTracking.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkAvoidTaskOverdue, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkAvoidTaskOverdue
            // 
            resources.ApplyResources(this.chkAvoidTaskOverdue, "chkAvoidTaskOverdue");
            this.chkAvoidTaskOverdue.Name = "chkAvoidTaskOverdue";
            this.chkAvoidTaskOverdue.UseVisualStyleBackColor = true;
            // 
            // grpResourceReallocation
            // 
            resources.ApplyResources(this.grpResourceReallocation, "grpResourceReallocation");
            this.grpResourceReallocation.Controls.Add(this.tlpResourceReallocation);
            this.grpResourceReallocation.Name = "grpResourceReallocation";
            this.grpResourceReallocation.TabStop = false;
            // 
            // tlpResourceReallocation
            // 
            resources.ApplyResources(this.tlpResourceReallocation, "tlpResourceReallocation");
            this.tlpResourceReallocation.Controls.Add(this.chkAllowChangeUnits, 0, 1);
            this.tlpResourceReallocation.Controls.Add(this.chkAllowResourceReallocation, 0, 0);
            this.tlpResourceReallocation.Name = "tlpResourceReallocation";
            // 
            // chkAllowChangeUnits
            // 
            resources.ApplyResources(this.chkAllowChangeUnits, "chkAllowChangeUnits");
            this.chkAllowChangeUnits.Name = "chkAllowChangeUnits";
            this.chkAllowChangeUnits.UseVisualStyleBackColor = true;
            // 
            // chkAllowResourceReallocation
            // 
            resources.ApplyResources(this.chkAllowResourceReallocation, "chkAllowResourceReallocation");
            this.chkAllowResourceReallocation.Name = "chkAllowResourceReallocation";
            this.chkAllowResourceReallocation.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Name = "label1";
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.tlpStatus);
            this.panelStatus.Controls.Add(this.label2);
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Name = "panelStatus";
            // 
            // tlpStatus
            // 
            resources.ApplyResources(this.tlpStatus, "tlpStatus");
            this.tlpStatus.Controls.Add(this.panelProgress, 0, 0);
            this.tlpStatus.Controls.Add(this.lblGenerationCaption, 2, 1);
            this.tlpStatus.Controls.Add(this.lblGenerationStatus, 3, 1);
            this.tlpStatus.Controls.Add(this.lblFitnessCaption, 2, 2);
            this.tlpStatus.Controls.Add(this.lblFitnessStatus, 3, 2);
            this.tlpStatus.Controls.Add(this.lblRunningTime, 6, 0);
            this.tlpStatus.Controls.Add(this.picResourceOverlaps, 3, 0);
            this.tlpStatus.Controls.Add(this.cmdRun, 3, 6);
            this.tlpStatus.Controls.Add(this.lblResourceOverlaps, 4, 0);
            this.tlpStatus.Controls.Add(this.lblDuration, 2, 3);
            this.tlpStatus.Controls.Add(this.lblDurationStatus, 3, 3);
            this.tlpStatus.Controls.Add(this.lblCost, 2, 4);
            this.tlpStatus.Controls.Add(this.lblCostStatus, 3, 4);
            this.tlpStatus.Controls.Add(this.lblIterationsPerSecond, 6, 6);
            this.tlpStatus.Name = "tlpStatus";
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.dnaBig);
            this.panelProgress.Controls.Add(this.progressDisk1);
            this.panelProgress.Controls.Add(this.dnaSmall);
            resources.ApplyResources(this.panelProgress, "panelProgress");
            this.panelProgress.Name = "panelProgress";
            this.tlpStatus.SetRowSpan(this.panelProgress, 7);
            // 
            // dnaBig
            // 
            resources.ApplyResources(this.dnaBig, "dnaBig");
            this.dnaBig.Image = global::IS.Gantt.Properties.Resources.dna128;
            this.dnaBig.Name = "dnaBig";
            this.dnaBig.TabStop = false;
            // 
            // progressDisk1
            // 
            this.progressDisk1.BackGroundColor = System.Drawing.Color.Transparent;
            this.progressDisk1.BlockSize = ProgressDisk.BlockSize.Medium;
            resources.ApplyResources(this.progressDisk1, "progressDisk1");
            this.progressDisk1.Name = "progressDisk1";
            this.progressDisk1.SquareSize = 124;
            // 
            // dnaSmall
            // 
            this.dnaSmall.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dnaSmall, "dnaSmall");
            this.dnaSmall.Image = global::IS.Gantt.Properties.Resources.dna48;
            this.dnaSmall.Name = "dnaSmall";
            this.dnaSmall.TabStop = false;
            // 
            // lblGenerationCaption
            // 
            resources.ApplyResources(this.lblGenerationCaption, "lblGenerationCaption");
            this.lblGenerationCaption.Name = "lblGenerationCaption";
            // 
            // lblGenerationStatus
            // 
            resources.ApplyResources(this.lblGenerationStatus, "lblGenerationStatus");
            this.tlpStatus.SetColumnSpan(this.lblGenerationStatus, 4);
            this.lblGenerationStatus.Name = "lblGenerationStatus";
            // 
            // lblFitnessCaption
            // 
            resources.ApplyResources(this.lblFitnessCaption, "lblFitnessCaption");
            this.lblFitnessCaption.Name = "lblFitnessCaption";
            // 
            // lblFitnessStatus
            // 
            resources.ApplyResources(this.lblFitnessStatus, "lblFitnessStatus");
            this.tlpStatus.SetColumnSpan(this.lblFitnessStatus, 4);
            this.lblFitnessStatus.Name = "lblFitnessStatus";
            // 
            // lblRunningTime
            // 
            resources.ApplyResources(this.lblRunningTime, "lblRunningTime");
            this.lblRunningTime.Name = "lblRunningTime";
            // 
            // picResourceOverlaps
            // 
            this.picResourceOverlaps.Image = global::IS.Gantt.Properties.Resources.warning16;
            resources.ApplyResources(this.picResourceOverlaps, "picResourceOverlaps");
            this.picResourceOverlaps.Name = "picResourceOverlaps";
            this.picResourceOverlaps.TabStop = false;
            // 
            // cmdRun
            // 
            this.tlpStatus.SetColumnSpan(this.cmdRun, 2);
            resources.ApplyResources(this.cmdRun, "cmdRun");
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // lblResourceOverlaps
            // 
            resources.ApplyResources(this.lblResourceOverlaps, "lblResourceOverlaps");
            this.lblResourceOverlaps.Name = "lblResourceOverlaps";
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.Name = "lblDuration";
            // 
            // lblDurationStatus
            // 
            resources.ApplyResources(this.lblDurationStatus, "lblDurationStatus");
            this.tlpStatus.SetColumnSpan(this.lblDurationStatus, 4);
            this.lblDurationStatus.Name = "lblDurationStatus";
            // 
            // lblCost
            // 
            resources.ApplyResources(this.lblCost, "lblCost");
            this.lblCost.Name = "lblCost";
            // 
            // lblCostStatus
            // 
            resources.ApplyResources(this.lblCostStatus, "lblCostStatus");
            this.tlpStatus.SetColumnSpan(this.lblCostStatus, 4);
            this.lblCostStatus.Name = "lblCostStatus";
            // 
            // lblIterationsPerSecond
            // 
            resources.ApplyResources(this.lblIterationsPerSecond, "lblIterationsPerSecond");
            this.lblIterationsPerSecond.Name = "lblIterationsPerSecond";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.ForestGreen;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label2.Name = "label2";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SolverDialog
            // 
            this.AcceptButton = this.cmdRun;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PaleGreen;
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.panelOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SolverDialog";
            this.Load += new System.EventHandler(this.SolverDialog_Load);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.tlpPopulationSize.ResumeLayout(false);
            this.tlpPopulationSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPopulationSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectionSize)).EndInit();
            this.tlpOptimizeStatus.ResumeLayout(false);
            this.tlpOptimizeStatus.PerformLayout();
            this.grpEmphasis.ResumeLayout(false);
            this.grpEmphasis.PerformLayout();
            this.tlpEmphasis.ResumeLayout(false);
            this.tlpEmphasis.PerformLayout();
            this.grpProjectTracking.ResumeLayout(false);
            this.grpProjectTracking.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpResourceReallocation.ResumeLayout(false);
            this.grpResourceReallocation.PerformLayout();
            this.tlpResourceReallocation.ResumeLayout(false);
            this.tlpResourceReallocation.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.tlpStatus.ResumeLayout(false);
            this.tlpStatus.PerformLayout();
            this.panelProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dnaBig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dnaSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picResourceOverlaps)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
