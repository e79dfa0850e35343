/*
 * Holds one candidate schedule for a genetic search: its own SolverModelContext with cloned tasks
 * and resources, plus the rates and flags that steer how it is varied. ProcessRecombinateAndMutate
 * is the per-generation entry point: it resets the individual, then either recombines from a
 * parent in Population or mutates a clone of a random population member, and then applies a
 * top-slacker move. Every move shifts tasks through FindFreeSlotForTask, which puts a task into
 * the first resource allocation range it fits and may then pull its successors or its connected
 * component to the left. CalcFitness scores the result, and lower fitness is preferred: failures
 * get decimal.MaxValue, and LoadDataFromPopulationSelective weights members by MaxFitness -
 * Fitness. Population must be set, and must hold at least SolverOptions.SelectionCount members,
 * before the population-based methods run.
 */
using IS.Foundation;
using IS.Gantt.Extensions;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.Gantt.Solver
{
    /// <summary>
    /// One possible solution
    /// </summary>
    [Serializable]
    public class Individual : DisposableObject
    {
        /// <summary>
        /// Used only as a probability threshold against ThreadSafeRandom.NextDouble(). A test "&lt;
        /// golden_ratio" passes on about 38.2% of draws, and "&gt; golden_ratio" passes on about
        /// 61.8%.
        /// </summary>
        private const double golden_ratio = 0.382;

        /// <summary>
        /// Appears in the TaskStatus text. In Mutate it is the upper bound of the random draw that
        /// sets how many mutations to attempt, so a larger value allows more moves per call, up to
        /// the cap of 3.
        /// </summary>
        public int MutationIteration = 0;

        #region public properties

        /// <summary>
        /// indicator if this individual was among the top fitness.
        /// </summary>
        public bool Winner { get; set; }

        #region public controller vars ...

        /// <summary>
        /// the fintness function to process. default is 'squared'
        /// </summary>
        public FitnessFunctions FitnessFunction { get; set; }

        /// <summary>
        /// a value > 1 to widen the scope of Mutation
        /// </summary>
        public double MutationRate { get; set; }

        /// <summary>
        /// a value > 1 to widen the scope of Recombination
        /// </summary>
        public double RecombinationRate { get; set; }

        /// <summary>
        /// specifying if the recombination should be done within the bottom 50% of the popuulation, or with all.
        /// </summary>
        public bool IsQueerFellow { get; set; }

        /// <summary>
        /// usually some other individual in the poulaition to perofrom the recombination with.
        /// </summary>
        public Individual OtherIndividual { get; set; }

        /// <summary>
        /// the original population. is used for recombination
        /// </summary>
        public List<Individual> Population { get; set; }

        #endregion """controller vars"""

        /// <summary>
        /// Gets the tasks.
        /// </summary>
        /// <value>The tasks.</value>
        public TaskItemCollection Tasks
        {
            // Reads through SolverContext, so after InitIndividual replaces the context this
            // returns the new context's collection.
            get { return SolverContext.Tasks; }
        }

        /// <summary>
        /// Gets the resources.
        /// </summary>
        /// <value>The resources.</value>
        public ResourceItemCollection Resources
        {
            get { return SolverContext.Resources; }
        }

        private SolverSettings solverOptions;

        /// <summary>
        /// Gets the solver options.
        /// </summary>
        /// <value>The solver options.</value>
        public SolverSettings SolverOptions
        {
            get => solverOptions;
            set
            {
                solverOptions = value;
            }
        }

        private SolverModelContext solverContext;
        /// <summary>
        /// Gets the SolverModelContext
        /// </summary>
        public SolverModelContext SolverContext
        {
            get => solverContext;
            protected set => solverContext = value;
        }

        /// <summary>
        /// Gets the fitness.
        /// </summary>
        /// <value>The fitness.</value>
        public BigDecimal Fitness { get; protected set; }

        /// <summary>
        /// Gets the last error message.
        /// </summary>
        /// <value>The last error message.</value>
        public string LastErrorMessage { get; protected set; }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public BigDecimal Distance { get; protected set; }

        /// <summary>
        /// Gets the cost.
        /// </summary>
        /// <value>The cost.</value>
        public BigDecimal Cost { get; protected set; }

        /// <summary>
        /// Gets the fitness overlap.
        /// </summary>
        /// <value>The fitness overlap.</value>
        public BigDecimal FitnessOverlap { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance has overlapsprivate.
        /// </summary>
        /// <value><c>true</c> if this instance has overlapsprivate; otherwise, <c>false</c>.</value>
        public bool HasOverlapsprivate { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance has overlaps.
        /// </summary>
        /// <value><c>true</c> if this instance has overlaps; otherwise, <c>false</c>.</value>
        public bool HasOverlaps { get; protected set; }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public TimeSpan Duration { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors { get; protected set; }

        /// <summary>
        /// Gets or sets the average cost per hour
        /// </summary>
        public BigDecimal AverageCostPerHour { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Allocation changes are off whenever SolverOptions.IsImproved is set. Otherwise they are
        /// on if either resource reallocation or unit changes are allowed.
        /// </summary>
        private bool CanMutateAllocations
        {
            get
            {
                if (SolverOptions.IsImproved)
                    return false;

                if (SolverOptions.AllowResourceReallocation)
                    return true;

                if (SolverOptions.AllowChangeUnits)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Current Task Status of the individual
        /// </summary>
        public string TaskStatus { get; set; }

        #endregion

        #region public methods ...

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Returns the individual to an empty state before a new child is built into it.
            // ProcessRecombinateAndMutate calls this first, so the later load steps start from
            // empty collections.
            HasErrors = false;
            LastErrorMessage = string.Empty;
            Winner = false;

            // The worst possible score. If nothing recomputes the fitness afterwards, the
            // individual ranks last.
            Fitness = new BigDecimal(decimal.MaxValue);

            // clear tasks
            Tasks.TrackChanges = false;
            // Change tracking and item clean-up are switched off before Clear. AddClonedTasks and
            // AddClonedResources set the same pair before they clear.
            Tasks.CleanUpAndDisposeItems = false;
            Tasks.Clear();

            // clear resources
            Resources.TrackChanges = false;
            Resources.CleanUpAndDisposeItems = false;
            Resources.Clear();
        }

        void PerformTaskLayout()
        {
            // After disposal the context may be gone, so no layout is attempted.
            if (IsDisposed)
                return;
            SolverContext.PerformTaskLayout(SolverContext.Tasks, null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Individual" /> class.
        /// </summary>
        public Individual(IGanttModelContext model)
        {
            // Builds the context and default controller values. Text then marks the individual as
            // not yet produced by any move.
            InitIndividual(model);
            Text = "FRESHLY CREATED";
        }

        /// <summary>
        /// Inits the individual.
        /// </summary>
        /// <param name="model">The model.</param>
        public void InitIndividual(IGanttModelContext model)
        {
            // init
            SolverContext = new SolverModelContext(Guid.NewGuid().ToString(), model);
            // Both collections are bound to this individual's own context. Clones added later
            // therefore belong to it and not to the source model.
            SolverContext.Tasks = new TaskItemCollection(this.SolverContext, true);
            SolverContext.Resources = new ResourceItemCollection(this.SolverContext, true);

            // A negative fitness is the "never calculated" marker. ProcessRecombinateAndMutate
            // treats any Fitness < 0 left after a cycle as an error.
            Fitness = -1.0m;
            FitnessOverlap = -1;
            Winner = false;

            // controller vars init ...
            FitnessFunction = FitnessFunctions.squared;
            MutationRate = 1;
            RecombinationRate = 1;

            IsQueerFellow = false;
            // By default the recombination partner is the individual itself.
            OtherIndividual = this;
            Population = null;
            SolverOptions = new SolverSettings();
            this.LastErrorMessage = "";
            Distance = 0;

            Cost = 0;
            AverageCostPerHour = 50.0m;

            // Stays true until CalcFitness has measured the overlap penalty.
            HasOverlaps = true;
            Duration = TimeSpan.Zero;
        }

        /// <summary>
        /// adds the cloned items
        /// </summary>
        /// <param name="newTasks">The new tasks.</param>
        void AddClonedTasks(TaskItemCollection newTasks)
        {
            // Replaces the task list with clones of newTasks. Each clone is created against this
            // individual's SolverContext, so edits never touch the source individual's tasks.
            Tasks.TrackChanges = false;
            Tasks.CleanUpAndDisposeItems = false;

            if (Tasks.Count > 0)
                Tasks.Clear();

            // Events stay suspended while the clones are added one by one. The min and max dates
            // are recalculated once before events resume.
            SolverContext.Tasks.SuspendEvents();
            newTasks.ForEach(t => SolverContext.Tasks.Add(t.Clone(this.SolverContext, false) as TaskItem));
            SolverContext.Tasks.CalcMinMaxDate();
            SolverContext.Tasks.ResumeEvents();
        }

        /// <summary>
        /// adds the cloned items
        /// </summary>
        /// <param name="newResources">The new resources.</param>
        void AddClonedResources(ResourceItemCollection newResources)
        {
            // Same replacement for resources. Events are suspended before the clones are added.
            Resources.TrackChanges = false;
            Resources.CleanUpAndDisposeItems = false;

            if (Resources.Count > 0)
                Resources.Clear();

            // Each resource is cloned into this SolverContext in the order of newResources.
            Resources.SuspendEvents();
            newResources.ForEach(t => Resources.Add(t.Clone(this.SolverContext, false) as ResourceItem));
        }

        /// <summary>
        /// Load from a randomized configuration
        /// </summary>
        /// <param name="AddRandomizedTasks">The randomized actual tasks.</param>
        /// <param name="AddRandomizedResources">The randomized actual resources.</param>
        /// <param name="AddRandomizedASAP">if set to <c>true</c> [randomized asap].</param>
        public void AddRandomized(TaskItemCollection AddRandomizedTasks, ResourceItemCollection AddRandomizedResources, bool AddRandomizedASAP)
        {
            this.TaskStatus = "Busy (AddRandomized). " + MutationIteration.ToString();
            // Loads clones of the given tasks and resources inside a BeginLoadData/EndLoadData
            // bracket. It then moves every movable task to its earliest allowed start and scores
            // the result with a full layout.
            SolverContext.BeginLoadData();

            this.AddClonedTasks(AddRandomizedTasks);
            this.AddClonedResources(AddRandomizedResources);

            SolverContext.EndLoadData();

            // move all tasks to absolute min.
            foreach (var t in SolverContext.Tasks)
            {
                // Tasks whose status is switched off in StatusFilter keep their dates.
                if (!SolverOptions.StatusFilter[(int)t.Status])
                    continue;

                // With AddRandomizedASAP set, every movable task starts from MinDate. Otherwise it
                // starts from its current start date.
                DateTime start = AddRandomizedASAP ? SolverOptions.MinDate : t.StartDate;
                // With overdue avoidance on, the start is raised only to MinOverDueDate and is not
                // compared with MinDate. With it off, the start is raised to MinDate. Example:
                // MinDate is day 5, the task starts on day 3 and overdue avoidance is off, so the
                // task moves to day 5.
                if (SolverOptions.AvoidTaskOverdue)
                {
                    if (start < t.MinOverDueDate)
                        start = t.MinOverDueDate;
                }
                else if (start < SolverOptions.MinDate)
                {
                    start = SolverOptions.MinDate;
                }
                t.BeginEdit();
                t.StartDate = start;
                t.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, true);
            }
            // The task dates have just changed, so the project min and max are recomputed before
            // the resources update their child items and the fitness is calculated.
            Tasks.CalcMinMaxDate();

            foreach (var r in Resources)
            {
                r.UpdateChildItems();
            }

            // An individual labelled "ORIGINAL" keeps that label. Any other label is replaced.
            if (Text != "ORIGINAL")
            {
                Text = "RANDOMIZED";
            }
            CalcFitness(true);
        }

        bool CanMove(TaskItem task)
        {
            // A task is movable only if it exists and its status is enabled in StatusFilter. The
            // random moves below use this filter to decide which tasks they may shift.
            return task != null && SolverOptions.StatusFilter[(int)task.Status];
        }

        void PrintResourceAllocations(ResourceItem r)
        {
            r.ChildItemsTree.ForEach((IResourceAllocation a) =>
            {
            });
        }

        /// <summary>
        /// Prints the good levels.
        /// </summary>
        /// <param name="lstGoodLevels">The LST good levels.</param>
        void PrintGoodLevels(IEnumerable<AllocationRange> lstGoodLevels)
        {
            lstGoodLevels.ForEach((AllocationRange a) =>
            {
            }
            );
        }

        /// <summary>
        /// Picks a "Man" resource for a work item by weighted random choice. If the work has a
        /// SkillKey, only resources holding that skill are candidates.
        /// </summary>
        ResourceItem FindNewResourceForWork(WorkItem work, TaskItem task, List<string> excludedResourceKeys, bool pickMostRightFree)
        {
            try
            {
                // With no resources there is nothing to choose from.
                if (SolverContext.Resources.Count == 0)
                    return null;

                ResourceItem resource = null;
                // The do-while checks the counter after every draw, so the body runs at most 9
                // times. After the last draw the result is returned as it stands, even if it is
                // null or one of excludedResourceKeys.
                int loopCount = 8;

                bool SquareValues = false;

                int i = 0;
                do
                {
                    // In this mode a resource's weight is the number of days between the project's
                    // MaxDate and the end of the resource's own work. Resources that finish
                    // earlier are favoured. Example: project max is day 40; a resource ending on
                    // day 30 weighs 10, and one ending on day 38 weighs 2.
                    if (pickMostRightFree)
                    {
                        DateTime dtMax = Tasks.MaxDate;
                        resource = (!string.IsNullOrEmpty(work.SkillKey)) ?
                            Resources.Where(r => r.ResourceType == ResourceTypes.Man && r.ContainsSkill(work.SkillKey))
                                .RandomElementByWeight(t => (dtMax - t.EndDate).TotalDays.Square(SquareValues)) :
                            Resources.Where(r => r.ResourceType == ResourceTypes.Man)
                                .RandomElementByWeight(t => (dtMax - t.EndDate).TotalDays.Square(SquareValues));
                    }
                    else
                    {
                        // Otherwise a resource's weight is the project span in days minus the days
                        // already booked on the resource, so less-loaded resources are favoured.
                        double durSum = Tasks.TotalTimeSpan.TotalDays;
                        resource = (!string.IsNullOrEmpty(work.SkillKey)) ?
                        Resources.Where(r => r.ResourceType == ResourceTypes.Man && r.ContainsSkill(work.SkillKey))
                            .RandomElementByWeight(t => (durSum - t.SummarizedDurationDays).Square(SquareValues)) :
                        Resources.Where(r => r.ResourceType == ResourceTypes.Man)
                        .RandomElementByWeight(t => (durSum - t.SummarizedDurationDays).Square(SquareValues));
                    }
                } while (i++ < loopCount && (resource == null || excludedResourceKeys.Contains(resource.Key)));
                // The first draw that is non-null and not excluded ends the loop.
                return resource;
            }
            catch (Exception ex)
            {
                // The catch pattern shared by the solver steps: log the error, record the message,
                // force the worst fitness and set HasErrors. Callers then see the failure through
                // Fitness and HasErrors and not through an exception.
                Logging.LogError(ex);
                this.LastErrorMessage = "FindNewResource error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
            return null;
        }

        /// <summary>
        /// Finds the root task
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        protected TaskItem FindRootItem(TaskItem task)
        {
            try
            {
                // Walks backwards to a random start of the task's chain. It then walks forwards
                // along zero-slack tasks to the first one that has backward slack.
                TaskItem root = task;

                // #1 - backwards
                while (root != null && root.Predecessors.Any())
                {
                    // Only movable predecessors count. The backward walk stops at a task none of
                    // whose predecessors may be moved.
                    var preds = root.Predecessors.Where(rel => rel.Predecessor != null && CanMove(rel.Predecessor));
                    if (!preds.Any())
                        break;
                    // One predecessor is chosen at random on each step, so repeated calls can
                    // reach different roots.
                    root = preds.Select(rel => rel.Predecessor).OneRandomItem().FirstOrDefault();
                }
                // Null is reached only if the random pick yields nothing. In that case the walk
                // restarts from the original task.
                if (root == null)
                    root = task;

                // #2 - forwards
                while (root != null && root.CPM_SlackBackward == TimeSpan.Zero)
                {
                    // The forward walk continues only while the current task has no backward slack
                    // and has a movable successor.
                    var succs = root.Successors.Where(rel => rel.Successor != null && CanMove(rel.Successor));
                    if (!succs.Any())
                        break;

                    root = succs.Select(rel => rel.Successor).OneRandomItem().FirstOrDefault();
                }
                // A root is returned only if it has positive backward slack. Otherwise the caller
                // gets the original task back. Null is returned only after an exception.
                if (root != null && root.CPM_SlackBackward > TimeSpan.Zero)
                    return root;

                return task;
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "MaxPreasureItem error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }

            return null;
        }

        bool HasCriticalTaskWithSlapBack()
        {
            // True if any movable task lies on the critical path and has non-zero backward slack.
            return Tasks.Where(t => CanMove(t)).Any(t => t.IsCriticalPath && t.CPM_SlackBackward != TimeSpan.Zero);
        }

        double TopoFactor(TaskItem task, int maxTopo)
        {
            // Tasks earlier in topological order get larger factors, with a floor of 1. Example:
            // maxTopo 10 and TopoIndex 7 give 3; TopoIndex 12 gives 1.
            return Math.Max(1, maxTopo - task.TopoIndex);
        }

        double CriticalPathFactor(TaskItem task, bool hasCriticalTaskWithSlapBack, int maxTopo)
        {
            // Scales the topological factor for critical tasks, but only when some critical task
            // has backward slack. Example with factor 3: a critical task with slack and a movable
            // predecessor gives 3000; one with slack and no movable predecessor gives 300; a
            // critical task with zero slack gives 30.
            double factor = TopoFactor(task, maxTopo);
            if (hasCriticalTaskWithSlapBack && task.IsCriticalPath)
            {
                if (task.CPM_SlackBackward != TimeSpan.Zero && task.Predecessors.Any(t => t.Predecessor != null && CanMove(t.Predecessor)))
                    return 1000 * factor;
                else
                {
                    if (task.CPM_SlackBackward != TimeSpan.Zero)
                        return 100 * factor;
                    else
                        return 10 * factor;
                }
            }
            return factor;
        }

        TaskItem SelectRandomTask(bool findRoot)
        {
            try
            {
                TaskItem task = null;
                // One draw selects among three strategies. Below 0.1 (10%) a gap-weighted pick
                // among movable tasks is used. From 0.1 up to golden_ratio (about 28.2%) a
                // slack-weighted pick among movable tasks is used. Otherwise (about 61.8%) any
                // task is picked uniformly, without the CanMove filter.
                var j = IS.Foundation.ThreadSafeRandom.NextDouble();

                // 10% to move the task with the largest gap to its predecessor
                if (j < 0.1)
                {
                    // Movable tasks are sorted with TaskItemComparer. Each task after the first is
                    // then weighted by the days between its start and the end of the task before
                    // it in that order, so tasks that follow a large gap are more likely to be
                    // chosen.
                    var lTemp = Tasks.Where(t => CanMove(t)).OrderBy(t => t, new TaskItemComparer()).ToList();
                    task = lTemp.Skip(1).RandomElementByWeight(
                        t => ((t.StartDate - lTemp[lTemp.IndexOf(t) - 1].EndDate).TotalDays));
                    lTemp.Clear();
                }

                // chance of moving a random task with huge slack
                else if (j < golden_ratio)
                    task = Tasks.Where(t => CanMove(t)).RandomElementByWeight(t => t.CPM_SlackBackward.TotalDays);

                // otherwise pick any random task
                else
                    task = Tasks.OneRandomItem().FirstOrDefault();

                // With findRoot set, the chosen task is swapped for the root reached through
                // FindRootItem, which can move the pick to another task of the same chain.
                if (task != null)
                {
                    if (findRoot)
                        task = FindRootItem(task);

                    return task;
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "SelectRandomTask error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
            return null;
        }

        /// <summary>
        /// Loads the data from a randomly selected item from the population. All items are being valuated with 1/n chance (n = [SelectionCount]/2)
        /// </summary>
        void LoadDataFromPopulationRandom()
        {
            // Each of the first SelectionCount members of Population is equally likely to be
            // chosen. Its tasks and resources are cloned into this individual, replacing the
            // current ones.
            int count = SolverOptions.SelectionCount;
            int index = IS.Foundation.ThreadSafeRandom.Next(0, count);

            SolverContext.BeginLoadData();
            var succ = Population[index];

            AddClonedTasks(succ.Tasks);
            AddClonedResources(succ.Resources);
            SolverContext.EndLoadData();
        }

        /// <summary>
        /// Loads the data from a randomly selected item from the population. The mutants are valuated by their fitness.
        /// </summary>
        void LoadDataFromPopulationSelective()
        {
            // Each of the first SelectionCount members is weighted by how far its fitness is below
            // the population's worst fitness. The worst member therefore gets weight zero, and the
            // member with the lowest fitness is the most likely.
            var MaxFitness = Population.Max(p => p.Fitness);
            var succ = Population.Take((int)SolverOptions.SelectionCount).RandomElementByWeightBigDecimal(t => MaxFitness - t.Fitness);
            SolverContext.BeginLoadData();
            AddClonedTasks(succ.Tasks);
            AddClonedResources(succ.Resources);
            SolverContext.EndLoadData();
        }

        /// <summary>
        /// Performs the topmost slacker.
        /// </summary>
        public void PerformTopSlacker(bool initNew)
        {
            try
            {
                // Moves one randomly selected task, or its chain root, into a free slot. If no
                // usable task or slot is found, it falls back to Mutate(false).
                this.TaskStatus = "Busy (TopSlacker). " + MutationIteration.ToString();
                if (initNew)
                    Text = "";
                // The task count of the first population member decides whether there is anything
                // to rearrange. With fewer than two tasks nothing happens and the fitness is left
                // as it is.
                int maxTasks = Population[0].Tasks.Count;
                if (maxTasks < 2)
                    return;

                // start with a clean new individual
                if (initNew)
                    LoadDataFromPopulationRandom();

                // get a random task
                TaskItem task = SelectRandomTask(IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio);
                // Because && binds tighter than ||, this reads: no task, or (zero slack and
                // initNew). When called with initNew false, a zero-slack task is still moved.
                if (task == null || task.CPM_SlackBackward == TimeSpan.Zero && initNew)
                {
                    Mutate(false);
                    return;
                }

                // The search for a slot starts at the project minimum whether or not the
                // allocation mutation below succeeds.
                DateTime minStart = SolverOptions.MinDate;
                bool mutated = false;
                if (task.Resources.Any())
                {
                    // The allocation change is tried when allocation changes are allowed and a
                    // 38.2% draw passes, or when the task's slack is zero or TimeSpan.MaxValue. If
                    // it succeeds, MutateResourceAllocationsAndUnits has already placed the task,
                    // so no slot search follows.
                    mutated = (CanMutateAllocations && IS.Foundation.ThreadSafeRandom.NextDouble() < golden_ratio || task.CPM_SlackBackward == TimeSpan.MaxValue || task.CPM_SlackBackward == TimeSpan.Zero)
                        && MutateResourceAllocationsAndUnits(task);
                    if (!mutated)
                        minStart = SolverOptions.MinDate;
                }

                // If no slot changes the task's start, a general mutation is run instead. That
                // mutation ends with its own fitness calculation, so the method returns here.
                if (!mutated && !FindFreeSlotForTask(task, minStart, true))
                {
                    this.Mutate(false);
                    return;
                }

                if (initNew)
                    Text = "TOP SLACKER";

                // A full layout is performed before the score is calculated, because the pulls may
                // have moved other tasks.
                CalcFitness(true);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Top Slacker error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Text holds the label of the last operation. An empty label is shown as "LOST SOUL".
            if (Text != "")
                return this.Text;
            return "LOST SOUL";
        }

        /// <summary>
        /// Mutates the specified initialize new.
        /// </summary>
        /// <param name="initNew">initial new.</param>
        public void Mutate(bool initNew)
        {
            try
            {
                this.TaskStatus = "Busy (Mutation). " + MutationIteration.ToString();
                this.Text = "";
                // Performs a small number of task moves and, where allowed, resource changes on
                // this individual. It then scores the result without a further layout pass.
                int n = Population[0].Tasks.Count;
                if (n < 2)
                    return;

                // start with a clean new individual
                if (initNew)
                    LoadDataFromPopulationRandom();

                // The number of mutations is drawn from MutationIteration and scaled by
                // MutationRate, then kept between 1 and 3. Example: a draw of 1 at rate 1 gives
                // (int)1 + 1 = 2. A draw of 3 at rate 0.1 gives (int)0.3 + 1 = 1. A draw of 4 at
                // rate 1 gives 5, which is capped at 3.
                int mutationCount = Math.Min(3, Math.Max(1, (int)(IS.Foundation.ThreadSafeRandom.Next(1, MutationIteration) * this.MutationRate) + 1));
                int mcount = 0;
                int i = 0;
                // The loop limit is one less than the task count because i is incremented before
                // indexing. It therefore visits indices 1..loopCount and never index 0, and it
                // never passes the end of Tasks. The limit is capped at 16.
                int loopCount = Math.Min(Tasks.Count - 1, 16);
                while (mcount < mutationCount && i < loopCount) // have a limit on the loopcount see #429
                {
                    i++;

                    // The individual's own task: after Recombinate OtherIndividual is a parent,
                    // whose tasks must not be moved.
                    var t = Tasks[i];
                    // Null slots in the list are skipped without counting toward the loop limit
                    // beyond the increment already made.
                    if (t == null)
                        continue;

                    // For a zero-slack task the allocation change is always tried when allocation
                    // changes are allowed. Otherwise it is tried with 61.8% probability. A success
                    // counts as one mutation.
                    if (CanMutateAllocations && (t.CPM_SlackBackward == TimeSpan.Zero || IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio) && MutateResourceAllocationsAndUnits(t))
                    {
                        mcount++;
                        // After a successful allocation change, the whole loop ends early with
                        // 38.2% probability.
                        if (IS.Foundation.ThreadSafeRandom.NextDouble() < golden_ratio)
                        {
                            // #408
                            break;
                        }
                    }

                    // #324
                    if (IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio)
                    {
                        // With 61.8% probability a swap is tried. It looks for a task with the
                        // same resource set that starts later but is earlier in topological order.
                        int hash = t.ResourcesHash();
                        TaskItem otherTask = null;

                        // The candidate must use the same resources (equal ResourcesHash), start
                        // after t and have a smaller TopoIndex. One such task is picked at random.
                        otherTask = Tasks.Where(t1 => t1.StartDate > t.StartDate
                            && t1.TopoIndex < t.TopoIndex
                            && t1.Key != t.Key
                            && t1.ResourcesHash() == hash).OneRandomItem().FirstOrDefault();

                        // Without a swap partner, the rest of this iteration, including the plain
                        // move below, is skipped.
                        if (otherTask == null)
                            continue;

                        // t is first moved to the first slot after the partner ends. The layout is
                        // refreshed so the partner's position reflects that move.
                        if (FindFreeSlotForTask(t, otherTask.EndDate, false))
                        {
                            PerformTaskLayout();
                            // The partner is then aimed at t's new start, shifted earlier by the
                            // difference in durations plus 2 days. Example: the partner lasts 5
                            // days, t lasts 3 days and t now starts on day 20, so the partner is
                            // aimed at day 20 - (2 + 2) = day 16. A successful swap ends the loop.
                            if (FindFreeSlotForTask(otherTask, t.StartDate.AddDays(0.0 - ((otherTask.Duration - t.Duration).TotalDays + 2f)), false))
                            {
                                mcount++;
                                PerformTaskLayout();
                                break;
                            }
                        }
                    }

                    // else any task, to the limit max date of the project
                    DateTime ms = t.StartDate;
                    // The plain move searches from t's current start, or from MinDate with 61.8%
                    // probability, and pulls successors when the task moves.
                    if (IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio)
                        ms = SolverOptions.MinDate;

                    if (FindFreeSlotForTask(t, ms, true))
                    {
                        mcount++;
                        PerformTaskLayout();
                    }
                }
                this.Text = "MUTANT";
                // Layout was already performed after each successful move, so only the min and max
                // dates are refreshed before scoring.
                CalcFitness(false);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Mutate error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Mutates the resources.
        /// </summary>
        /// <param name="task">The task.</param>
        public bool MutateResourceAllocationsAndUnits(TaskItem task)
        {
            try
            {
                // hadWork marks a unit change and result marks a resource change. Either one
                // triggers the re-placement of the task at the end.
                bool hadWork = false, result = false;

                // If there is already enough work assigned, then try to change the unit value
                if (SolverOptions.AllowChangeUnits && task.TaskType == TaskItem.TaskTypes.FixedWork && (!SolverOptions.AllowResourceReallocation || IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio))
                {
                    task.BeginEdit();
                    // For fixed-work tasks, between 1 and the number of assigned resources random
                    // picks are made. The same resource may be picked more than once.
                    int count = IS.Foundation.ThreadSafeRandom.Next(1, task.Resources.Count() + 1);
                    for (int j = 0; j < count; j++)
                    {
                        // A unit below 1 is reset to 1 with 61.8% probability. Otherwise the unit
                        // becomes a random value rounded to one decimal between 0.1 and 1.0.
                        // Example: a draw of 0.04 gives 0.1, and a draw of 0.67 gives 0.7.
                        var rres = task.Resources.OneRandomItem().FirstOrDefault();
                        if (rres != null)
                        {
                            // useful if there was a left shift from a fractional unit
                            if (rres.Unit < 1 && IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio)
                                rres.Unit = 1;
                            else
                                rres.Unit = Math.Round(Math.Max(0.1, IS.Foundation.ThreadSafeRandom.NextDouble()), 1);
                        }
                        // This counts as a change even when no resource was picked, so the task is
                        // still re-placed below.
                        hadWork = true;
                    }
                    task.EndEdit(false, GanttItem.TaskShiftModes.fromLeft, true);
                }

                // exchange resources for work
                else if (SolverOptions.AllowResourceReallocation && task.Resources.Any())
                {
                    // n is the total number of resource assignments across the task's works.
                    int n = task.Works.Sum(w => w.AssignedResources.Count);
                    // With fewer than 3 assignments and a 38.2% draw, one extra resource is added
                    // instead of replacing the existing ones.
                    if (n < 3 && IS.Foundation.ThreadSafeRandom.NextDouble() < golden_ratio)
                    {
                        List<string> previousResourceKeys = task.Resources.Select(rel => rel.ResourceKey).ToList();
                        WorkItem w = task.Works.OneRandomItem().FirstOrDefault();
                        // A MaxEntities of 0 is treated as having no limit on assignments.
                        // Otherwise a resource is added only while the work is below its limit.
                        if ((w != null && w.MaxEntities == 0) || w.AssignedResources.Count < w.MaxEntities)
                        {
                            ResourceItem newResource = FindNewResourceForWork(w, task, previousResourceKeys, false);
                            if (newResource != null)
                            {
                                // The new resource is added with a unit of 1 and excludes every
                                // resource already on the task.
                                task.AddOrUpdateResource(newResource, 1, false);
                                result = true;
                            }
                        }
                    }
                    else
                    {
                        bool pickMostRightFree = false;
                        bool SquareValues = false;
                        // With 61.8% probability the exchange targets a different movable task,
                        // weighted by the days from MinDate to its end, so late-ending tasks are
                        // favoured. In 38.2% of those cases the task's chain root is used instead.
                        // In this path the candidates are chosen by how early they finish.
                        if (IS.Foundation.ThreadSafeRandom.NextDouble() > golden_ratio)
                        {
                            task = Tasks.Where(t => CanMove(t)).RandomElementByWeight(t => (t.EndDate - SolverOptions.MinDate).TotalDays.Square(SquareValues));

                            if (ThreadSafeRandom.NextDouble() < golden_ratio)
                                task = FindRootItem(task);
                            pickMostRightFree = true;
                        }

                        // The task's current resource keys are resolved to resources in this
                        // context. The exchange goes ahead only if there is at least one such key
                        // and every key was found.
                        List<string> previousResourceKeys = task.Resources.Select(rel => rel.ResourceKey).ToList();

                        int count = previousResourceKeys.Count;
                        List<ResourceItem> previouseResources = new List<ResourceItem>();
                        previousResourceKeys.ForEach(key =>
                        {
                            var r = Resources.FindItemByKey(key);
                            if (r != null)
                                previouseResources.Add(r);
                        });
                        previousResourceKeys = previouseResources.Select(r => r.Key).ToList();

                        if (count > 0 && count == previousResourceKeys.Count)
                        {
                            bool breakCondition = false;
                            var newResources = new List<ResourceItem>();
                            // One new resource is drawn for each work. Each pick is added to the
                            // excluded keys, so the new resources differ from the old ones and
                            // from each other.
                            task.Works.ForEach((w) =>
                             {
                                 ResourceItem resource = FindNewResourceForWork(w, task, previousResourceKeys, pickMostRightFree);
                                 if (resource != null)
                                 {
                                     newResources.Add(resource);
                                     previousResourceKeys.Add(resource.Key);
                                 }
                                 else
                                 {
                                     breakCondition = true;
                                 }
                             }
                            );
                            // The task is changed only if every work received a replacement. A
                            // single failed pick leaves the task's resources untouched.
                            if (!breakCondition)
                            {
                                // All old resources are removed before the new ones are added,
                                // each with a unit of 1.
                                previouseResources.ForEach(key => { task.RemoveResource(key); });
                                newResources.ForEach(r =>
                                 {
                                     task.AddOrUpdateResource(r, 1, false);
                                 });
                                result = true;
                                this.Text = "RESOURCE EXCHANGE";
                            }
                            previouseResources.Clear();
                            newResources.Clear();
                        }
                    }
                }
                if (hadWork || result)
                {
                    // The changed task, which may be the one picked above and not the argument, is
                    // re-placed from MinDate without pulling successors. The layout is then
                    // refreshed and true is returned.
                    FindFreeSlotForTask(task, SolverOptions.MinDate, false);
                    PerformTaskLayout();
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Mutate Resource error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
            return false;
        }

        /// <summary>
        /// Recombinates the specified initial new.
        /// </summary>
        /// <param name="initNew">initial new.</param>
        public void Recombinate(bool initNew, bool doCalcFitness = true)
        {
            // Only the initNew form is supported. Every call here must pass true.
            if (!initNew)
                throw new System.InvalidOperationException("Recombinate can't be called by another method.");

            this.TaskStatus = "Busy (Recombinate). " + MutationIteration.ToString();
            this.Text = "";

            int n = Population[0].Tasks.Count;
            // With fewer than two tasks there is nothing to recombine. This is flagged as an error
            // with a fitness of 0.
            if (n < 2)
            {
                this.LastErrorMessage = "Recombinate error: TaskCount < 2";
                // Here the fitness is set to 0, unlike the decimal.MaxValue used by the catch
                // blocks.
                this.Fitness = 0;
                HasErrors = true;
                return;
            }

            try
            {
                // 20% chance of a queer fellow
                IsQueerFellow = IS.Foundation.ThreadSafeRandom.NextDouble() < 0.191;

                int randomIndex = 0;
                if (!IsQueerFellow)
                {
                    // Example: a population of 10 gives an index from 0 to 4.
                    randomIndex = IS.Foundation.ThreadSafeRandom.Next(Population.Count / 2);
                }
                else
                {
                    // Example: a population of 10 gives an index from 0 to 8.
                    randomIndex = IS.Foundation.ThreadSafeRandom.Next(Population.Count - 1);
                }

                OtherIndividual = Population[randomIndex];
                // The rates are averaged with the parent's and floored at 1. Example: rates 1 and
                // 3 give 2, and rates 0.5 and 0.7 give 1.
                RecombinationRate = Math.Max(1, (RecombinationRate + OtherIndividual.RecombinationRate) / 2);
                MutationRate = Math.Max(1, (MutationRate + OtherIndividual.MutationRate) / 2);

                SolverContext.BeginLoadData();
                // The individual becomes a clone of the parent, so task index j refers to the
                // corresponding task in both lists.
                AddClonedTasks(OtherIndividual.Tasks);
                AddClonedResources(OtherIndividual.Resources);

                var dtMax = Tasks.MaxDate;
                // total is at least 2 and grows with RecombinationRate. At rate 1 it is between 2
                // and 3, so the loop runs 3 times. At rate 2 it is between 4 and 5, so it runs 5
                // times.
                double total = Math.Max(2, RecombinationRate * 2 + IS.Foundation.ThreadSafeRandom.NextDouble());

                for (int i = 0; i < total; i++)
                {
                    // j ranges from 0 to Tasks.Count - 2.
                    var j = IS.Foundation.ThreadSafeRandom.Next(0, this.Tasks.Count - 1);
                    var t1 = Tasks[j];
                    var t2 = OtherIndividual.Tasks[j];

                    // Only defined start dates are copied from the parent. Each copy goes through
                    // BeginEdit/EndEdit so the task is re-laid from the left.
                    if (t2.StartDate.IsDefined())
                    {
                        t1.BeginEdit();
                        t1.StartDate = t2.StartDate;
                        t1.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                    }
                }
                SolverContext.EndLoadData();

                Text = "RECOMBINAT";

                // ProcessRecombinateAndMutate passes false because a top-slacker move and its
                // fitness calculation follow.
                if (doCalcFitness)
                    CalcFitness(true);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Recombinate error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Finds the free slot for task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="initialStart">The initial start.</param>
        /// <param name="pullSuccessors">if set to <c>true</c> [pull successors].</param>
        bool FindFreeSlotForTask(TaskItem task, DateTime initialStart, bool pullSuccessors = true)
        {
            try
            {
                // The requested start is first raised to the overdue limit, when that option is
                // set, and then to the project minimum.
                if (SolverOptions.AvoidTaskOverdue)
                {
                    initialStart = initialStart.Max(task.MinOverDueDate);
                }
                initialStart = initialStart.Max(SolverOptions.MinDate);

                // A task without resources cannot conflict with anything. It is placed at MinDate,
                // or at MinOverDueDate if that is later and overdue avoidance is on, and the
                // method reports success even if the date did not change.
                if (!task.Resources.Any())
                {
                    task.BeginEdit();
                    if (SolverOptions.AvoidTaskOverdue && SolverOptions.MinDate < task.MinOverDueDate)
                    {
                        task.StartDate = task.MinOverDueDate;
                    }
                    else
                    {
                        task.StartDate = SolverOptions.MinDate;
                    }
                    task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, true);
                    return true; // #331

                }

                // dtMin is the earliest allowed start: the latest of the CPM early start, the
                // project minimum and the overdue limit.
                var dtMin = task.CPM_EST.Max(SolverOptions.MinDate).Max(task.MinOverDueDate);

                Tasks.CalcMinMaxDate();
                var dtMax = Tasks.MaxDate;

                // The project's latest date is rounded up to the context's granularity. It then
                // bounds both the search start and the placed start.
                dtMax = GranularityHelpers.CeilDate(dtMax, SolverContext.Granularity);

                var dtStart = initialStart.Max(dtMin);

                // If the earliest usable start already lies beyond the project end, no slot is
                // searched.
                if (dtStart > dtMax)
                {
                    Log.Debug("FindFreeSlotForTask dtStart > dtMax {dtStart}, {dtMax}", dtStart.ToString(), dtMax.ToString());
                    return false;
                }

                SolverContext.NextLayoutVersion();

                // Allocation ranges are requested from dtMin to the project end plus three times
                // the task's base duration, so slots somewhat past the current end can still be
                // found.
                var lGoodLevels = new List<AllocationRange>(task.GetLevelAllocationsForTask(dtMin, dtMax.AddDays(task.BaseDuration.TotalDays * 3.0)));

                bool foundIt = false;
                // Ranges that end at or before dtStart are skipped, unless a range starts exactly
                // at the task's current start.
                foreach (var v in lGoodLevels.SkipWhile(ar => ar.EndDate <= dtStart && ar.StartDate != task.StartDate))
                {
                    // The first range that fits wins. Fixed-duration tasks need BaseDuration in
                    // plain days from the chosen start. Other tasks use their combined calendar to
                    // add Duration. Example: BaseDuration 2 days, range from day 10 to day 13 and
                    // dtStart day 9: the start is day 10, the end is day 12 and 12 <= 13, so the
                    // task fits.
                    bool foundAt = (task.TaskType == TaskItem.TaskTypes.FixedDuration) ?
                        (dtStart.Max(v.StartDate).AddDays(task.BaseDuration.TotalDays) <= v.EndDate) : (task.CombinedCalendar.AddDurationToDate(dtStart.Max(v.StartDate), task.Duration, task.DurationType) <= v.EndDate);

                    if (foundAt)
                    {
                        var old = task.StartDate;

                        task.BeginEdit();

                        // The start is the later of dtStart and the range start, capped at the
                        // project end.
                        task.StartDate = dtStart.Max(v.StartDate).Min(dtMax);

                        task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, true);

                        // Success means the start date actually changed. A slot that matches the
                        // current position returns false.
                        foundIt |= (task.StartDate != old);
                        break;
                    }

                }

                // Only after a real move, and only when asked, one of two pulls runs: with 38.2%
                // probability the whole connected component is pulled left, otherwise the
                // successors are pulled recursively.
                if (foundIt & pullSuccessors)
                {
                    SolverContext.NextLayoutVersion();
                    if (ThreadSafeRandom.NextDouble() < golden_ratio) PullBackPath(task);
                    else PullBackSuccessors(task);
                }

                return foundIt;
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "FindFreeSlot error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
            return false;
        }

        /// <summary>
        /// Pulls back path
        /// </summary>
        /// <param name="task">The task.</param>
        public void PullBackPath(TaskItem task)
        {
            int indexCC = task.ConnectedComponentIndex;
            // Tasks are processed in TopoIndex order, so earlier tasks in the component are placed
            // before the tasks after them. Each task is moved left from MinDate without further
            // pulls.
            var lstTasks = Tasks.Where(t => t.ConnectedComponentIndex == indexCC && t != task).OrderBy(t => t.TopoIndex);

            lstTasks.ForEach(t =>
            {
                // left pull
                FindFreeSlotForTask(t, SolverOptions.MinDate, false);
            });

            // One layout pass follows all the moves, so the CPM values reflect the new positions.
            PerformTaskLayout();
        }

        /// <summary>
        /// Pulls back successors
        /// </summary>
        /// <param name="task">The task.</param>
        public void PullBackSuccessors(TaskItem task)
        {
            // Moves each movable direct successor left to its CPM early start. It then recurses
            // into each successor, so the pull travels down the whole successor graph.
            var successors = task.Successors.Where(s => s.Successor != null && CanMove(s.Successor)).Select(s => s.Successor);
            if (successors.Any())
            {
                // The layout is refreshed before each successor is placed, so its CPM_EST reflects
                // the moves made before it.
                successors.ForEach(succ =>
                {
                    PerformTaskLayout();
                    // left pull
                    FindFreeSlotForTask(succ, succ.CPM_EST, false);
                });

                // Recursion happens after all direct successors have been moved. A successor
                // reached through several paths is pulled once for each path.
                successors.ForEach(succ =>
                {
                    PullBackSuccessors(succ);
                });
            }
        }

        /// <summary>
        /// Process Recombination and Mutation
        /// </summary>
        public void ProcessRecombinateAndMutate()
        {
            try
            {
                // Rates are normalised before use: zero becomes 1, and any other value up to 0.10,
                // negative values included, becomes 0.10.
                if (RecombinationRate == 0)
                    RecombinationRate = 1;
                else if (RecombinationRate <= 0.10)
                    RecombinationRate = 0.10;

                if (MutationRate == 0)
                    MutationRate = 1;
                else if (MutationRate <= 0.10)
                    MutationRate = 0.10;

                // netLayout is fixed at 0, so the default branch is the one that runs.
                int netLayout = 0;
                Reset();

                var i = ThreadSafeRandom.NextDouble();

                switch (netLayout)
                {
                    default:
                        // With 38.2% probability the child is recombined from a parent without
                        // scoring. Otherwise a random population member is cloned and mutated. In
                        // both cases PerformTopSlacker(false) then moves one more task and
                        // calculates the fitness.
                        if (i < golden_ratio)
                            Recombinate(true, false);
                        else
                            Mutate(true);

                        PerformTopSlacker(false);
                        break;
                    case 1:
                        if (i < golden_ratio)
                            PerformTopSlacker(true);
                        else
                            Mutate(true);
                        break;
                    case 2:
                        Recombinate(true, false);
                        if (i < golden_ratio)
                        {
                            PerformTopSlacker(false);
                        }
                        else
                        {
                            Mutate(false);
                        }
                        break;
                }

                // A negative fitness here is treated as an error, with the worst score and
                // HasErrors set.
                if (Fitness < 0)
                {
                    this.Fitness = new BigDecimal(decimal.MaxValue);
                    HasErrors = true;

                    Exception ex = new Exception($"Fitness < 0");
                    Logging.LogError(ex);
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Gets the duration days.
        /// </summary>
        /// <returns></returns>
        private double DurationDays()
        {
            // The project span in days.
            return Tasks.TotalTimeSpan.TotalDays;
        }

        /// <summary>
        /// Calculates the fitness.
        /// </summary>
        /// <param name="performLayout">if set to <c>true</c> [perform layout].</param>
        public void CalcFitness(bool performLayout)
        {
            // A disposed individual reports a fitness of 0 without touching its context.
            if (IsDisposed)
            {
                this.Fitness = (BigDecimal)0;
                return;
            }

            try
            {
                // With performLayout the full task layout runs. Otherwise only the project min and
                // max dates are refreshed, on the assumption that the layout is current.
                if (performLayout)
                    PerformTaskLayout();
                else
                    Tasks.CalcMinMaxDate();

                Duration = Tasks.TotalTimeSpan;

                BigDecimal fitnessOverlap = 0;

                // The cost factor is the total cost divided by 16 times the hourly rate (at least
                // 1) plus 1, floored at 1. Example: a cost of 8,010 at the default rate of 50
                // gives 8010 / 801 = 10. A cost of 400 gives 1.
                BigDecimal distanceWorked = Cost = this.TotalCost();
                distanceWorked = distanceWorked / ((16 * BigDecimal.Max(1.0m, AverageCostPerHour)) + 1.0m);
                distanceWorked = BigDecimal.Max(decimal.One, distanceWorked);

                // Distance is 1 plus the linear or squared distance total, so it is at least 1 for
                // non-negative totals. Any other FitnessFunction throws, which the catch turns
                // into the worst fitness.
                switch (FitnessFunction)
                {
                    case FitnessFunctions.linear:
                        Distance = 1.0m + this.TotalDistanceLinear();
                        break;

                    case FitnessFunctions.squared:
                        Distance = 1.0m + this.TotalDistanceSquare();
                        break;

                    default:
                        Log.Error("unknown fitness function specified.");
                        throw new Exception("unknown fitness function specified.");
                }

                // The overlap penalty is (1 + overlaps x 1,000,000) squared, because
                // fitnessOverlap is 0. Example: no overlap gives 1. An overlap value of 0.001
                // gives 1001 squared, which is 1,002,001.
                BigDecimal overlapdistance = BigDecimalExtensions.Pow2(BigDecimal.Abs(1.0m + (this.ResourceOverlaps() - fitnessOverlap) * 1000000m));

                // Fitness is the product of the three factors, so any overlap outweighs
                // differences in cost and distance.
                Fitness = (distanceWorked * this.Distance * overlapdistance);
                FitnessOverlap = overlapdistance;
                // An overlap is reported only when the penalty exceeds 1.
                HasOverlaps = (overlapdistance > 1.0m);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                this.LastErrorMessage = "Fitness error: " + ex.Message;
                this.Fitness = new BigDecimal(decimal.MaxValue);
                HasErrors = true;
            }
            // TaskStatus is set to "Done." after both success and failure.
            this.TaskStatus = "Done.";
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public object CopyTo(Individual item)
        {
            try
            {
                // Appends clones of this individual's tasks and resources to item inside a load
                // bracket, then copies the scores and controller values.
                item.SolverContext.BeginLoadData();

                item.SolverContext.Tasks.AddRange(
                    SolverContext.Tasks.Select(t => t.Clone(this.SolverContext, false) as TaskItem));


                item.SolverContext.Resources.AddRange(
                    SolverContext.Resources.Select(t => t.Clone(this.SolverContext, false) as ResourceItem));


                item.SolverContext.EndLoadData();


                // The scores are copied along with the schedule, so item needs no new CalcFitness
                // to be ranked.
                item.Fitness = this.Fitness;
                item.FitnessOverlap = this.FitnessOverlap;
                item.HasOverlaps = this.HasOverlaps;
                item.Cost = this.Cost;
                item.Duration = this.Duration;
                item.Distance = this.Distance;
                item.FitnessFunction = this.FitnessFunction;
                item.MutationRate = this.MutationRate;
                item.RecombinationRate = this.RecombinationRate;
                item.IsQueerFellow = this.IsQueerFellow;
                item.AverageCostPerHour = this.AverageCostPerHour;
                // Population, OtherIndividual and MutationIteration are not copied. item keeps its
                // own values.
                item.SolverOptions = this.SolverOptions;
                item.Text = this.Text;
                item.Winner = this.Winner;
            }
            catch (Exception ex)
            {
                // A failed copy is only logged and is not flagged on either individual. item is
                // returned in whatever state the copy reached.
                Logging.LogError(ex);
            }
            return item;
        }

        /// <summary>
        /// Returns a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>object.</returns>
        public object Clone()
        {
            // The new individual is built on this individual's SolverContext as its model before
            // the data is copied in.
            return CopyTo(new Individual(this.SolverContext));
        }

        protected override void CleanupManagedResources()
        {
            // Disposing the context releases this individual's cloned tasks and resources.
            // OtherIndividual is dropped because by default it refers to this individual itself.
            if (SolverContext != null)
                SolverContext.Dispose();
            OtherIndividual = null;
            base.CleanupManagedResources();
        }
        #endregion
    }
}
