using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IS.Foundation;

namespace IS.Gantt.Solver
{
    /// <summary>
    /// Genetic optimiser of the schedule. The population holds PopulationSize individuals, each a
    /// copy of the model's tasks and resources in its own solver context: the first is the plan as
    /// it is, the others start with every movable task as soon as possible. In each generation
    /// every individual below the best SelectionCount is bred again from the population
    /// (recombination, mutation and slack removal, see Individual), then the population is ordered
    /// by overlaps and fitness (lower is better). After a generation that improved, and otherwise
    /// at most ten times a second (the dialog shows each one), a Score of the best individual
    /// goes into SolverQueue; it carries copies of its tasks and resources
    /// (HasResults) only when the best fitness so far improved, starting from the fitness of the
    /// plan as it is, and the plan is no longer than the plan as it is. The run goes on until it
    /// is cancelled.
    /// </summary>
    public class GeneticSolver : DisposableObject
    {
        #region Score

        /// <summary>
        /// The result of one generation: the figures of its best individual.
        /// </summary>
        public class Score
        {
            public BigDecimal Fitness { get; internal set; }
            public BigDecimal Cost { get; internal set; }
            public TimeSpan Duration { get; internal set; }
            public bool HasOverlaps { get; internal set; }
            /// <summary>
            /// How the individual came about (e.g. "RECOMBINAT", "TOP SLACKER").
            /// </summary>
            public object Tag { get; internal set; }
            public string ErrorMessage { get; internal set; }
            /// <summary>
            /// Copies of the individual's tasks and resources, made in the model's context; null
            /// unless the score improved on the best one before.
            /// </summary>
            public TaskItemCollection Tasks { get; internal set; }
            public ResourceItemCollection Resources { get; internal set; }
            public bool HasResults => Tasks != null && Resources != null;
        }

        #endregion

        #region Fields

        private readonly GanttControl m_GanttControl;
        private SolverSettings m_RunOptions;
        private List<Individual> m_Population;
        private BigDecimal m_BestFitness;
        private TimeSpan m_StartDuration;
        private DateTime m_NextScoreTime;

        #endregion

        #region Properties

        /// <summary>
        /// The fitness of the schedule the solver last applied to the model; 0 after a new model.
        /// </summary>
        public static BigDecimal LastSolverFitness { get; set; }

        public SolverSettings SolverOptions { get; set; }

        public BlockingQueue<Score> SolverQueue { get; } = new BlockingQueue<Score>(2);

        public CancellationTokenSource TokenSource { get; } = new CancellationTokenSource();

        #endregion

        #region Constructors

        public GeneticSolver(GanttControl ganttControl)
        {
            m_GanttControl = ganttControl;
            SolverOptions = new SolverSettings();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds and scores the first population and opens SolverQueue. Returns the score of the
        /// plan as it is, or null when the population could not be built.
        /// </summary>
        public Score InitializePopulation()
        {
            try
            {
                var model = m_GanttControl.Model;
                // The run works on a copy: the selection is clamped to the population, and the
                // earliest start and the average rate are taken from this model.
                m_RunOptions = new SolverSettings(SolverOptions);
                m_RunOptions.PopulationSize = Math.Max(2, m_RunOptions.PopulationSize);
                m_RunOptions.SelectionCount = Math.Max(1, Math.Min(m_RunOptions.SelectionCount, m_RunOptions.PopulationSize - 1));
                if (m_RunOptions.MinDate == DateTime.MaxValue)
                {
                    model.Tasks.CalcMinMaxDate();
                    m_RunOptions.MinDate = model.Tasks.MinDate == DateTime.MaxValue ? DateTime.Today : model.Tasks.MinDate;
                }
                var rates = model.Resources.Where(r => r.ResourceType == ResourceTypes.Man && r.CostPerHour > 0).Select(r => r.CostPerHour).ToList();
                m_RunOptions.AverageCostPerHour = rates.Count > 0 ? (BigDecimal)rates.Average() : (BigDecimal)50.0m;

                m_Population = new List<Individual>();
                for (int i = 0; i < m_RunOptions.PopulationSize; i++)
                {
                    var individual = new Individual(model)
                    {
                        SolverOptions = m_RunOptions,
                        FitnessFunction = m_RunOptions.FitnessFunction,
                        AverageCostPerHour = m_RunOptions.AverageCostPerHour,
                        MutationIteration = 1,
                        Population = m_Population
                    };
                    if (i == 0)
                        individual.Text = "ORIGINAL";
                    individual.AddRandomized(model.Tasks, model.Resources, i > 0);
                    m_Population.Add(individual);
                }

                Individual original = m_Population[0];
                m_BestFitness = original.Fitness;
                m_StartDuration = model.Tasks.TotalTimeSpan;
                SortPopulation();
                SolverQueue.Start();
                return CreateScore(original, false);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                return null;
            }
        }

        /// <summary>
        /// Breeds generations until the run is cancelled (or the solver disposed), putting scores
        /// into SolverQueue as described above; the queue is quit at the end.
        /// </summary>
        public void RunGeneration()
        {
            CancellationToken token = TokenSource.Token;
            int generationsWithoutGain = 0;
            try
            {
                while (!token.IsCancellationRequested && !IsDisposed && m_Population != null)
                {
                    // The best SelectionCount individuals are the parents and stay as they are.
                    for (int i = m_RunOptions.SelectionCount; i < m_Population.Count && !token.IsCancellationRequested; i++)
                    {
                        // More mutations are tried the longer the best fitness stays the same.
                        m_Population[i].MutationIteration = generationsWithoutGain + 1;
                        m_Population[i].ProcessRecombinateAndMutate();
                    }
                    if (token.IsCancellationRequested || IsDisposed)
                        break;

                    SortPopulation();
                    Individual top = m_Population[0];
                    bool improved = !top.HasErrors && top.Fitness < m_BestFitness && top.Duration <= m_StartDuration;
                    if (improved)
                    {
                        m_BestFitness = top.Fitness;
                        generationsWithoutGain = 0;
                    }
                    else
                    {
                        generationsWithoutGain++;
                    }
                    if (!improved && DateTime.UtcNow < m_NextScoreTime)
                        continue;
                    m_NextScoreTime = DateTime.UtcNow.AddMilliseconds(100);
                    SolverQueue.Enqueue(CreateScore(top, improved));
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
                if (!token.IsCancellationRequested)
                    SolverQueue.Enqueue(new Score { ErrorMessage = ex.Message, Fitness = m_BestFitness });
            }
            SolverQueue.Quit();
        }

        public void Cancel()
        {
            TokenSource.Cancel();
        }

        /// <summary>
        /// Orders by overlaps, then fitness; an individual whose breeding failed goes last, as its
        /// fitness no longer describes a full schedule.
        /// </summary>
        private void SortPopulation()
        {
            var comparer = new IndividualComparer();
            m_Population.Sort((x, y) => x.HasErrors != y.HasErrors ? x.HasErrors.CompareTo(y.HasErrors) : comparer.Compare(x, y));
            for (int i = 0; i < m_Population.Count; i++)
            {
                m_Population[i].Winner = i < m_RunOptions.SelectionCount;
            }
        }

        private Score CreateScore(Individual individual, bool withResults)
        {
            var score = new Score
            {
                Fitness = individual.Fitness,
                Cost = individual.Cost,
                Duration = individual.Duration,
                HasOverlaps = individual.HasOverlaps,
                Tag = individual.Text,
                ErrorMessage = individual.HasErrors ? individual.LastErrorMessage : null
            };
            if (withResults)
            {
                var model = m_GanttControl.Model;
                score.Resources = new ResourceItemCollection(null, false);
                individual.Resources.ForEach(r => score.Resources.Add(r.Clone(model, false) as ResourceItem));
                score.Tasks = new TaskItemCollection(null, false);
                individual.Tasks.ForEach(t => score.Tasks.Add(t.Clone(model, false) as TaskItem));
            }
            return score;
        }

        protected override void CleanupManagedResources()
        {
            TokenSource.Cancel();
            SolverQueue.Quit();
            if (m_Population != null)
            {
                m_Population.ForEach(t => t.Dispose());
                m_Population.Clear();
            }
            base.CleanupManagedResources();
        }

        #endregion
    }
}
