/*
 * Represents one stored baseline entry as a Gantt item, so a task's snapshot dates can be shown
 * beside the live schedule. The data constructor copies the snapshot's start and end dates into
 * the item and resolves the owning baseline by key when the context is a ModelClass. The live task
 * is looked up lazily by the stored task key and cached until cleanup.
 */
using IS.Foundation;
using IS.Gantt.Extensions;
using System.ComponentModel;
using IS.Gantt.Controller;

namespace IS.Gantt
{
    public class ProjectBaselineItem : GanttItem
    {

        #region PROPERTIES

        protected ProjectBaselineData m_Data;

        protected ProjectBaseline m_Baseline;

        /// <summary>
        /// Cache for CurrentTask; cleared in CleanupManagedResources.
        /// </summary>
        protected TaskItem m_CurrentTask;
        #endregion

        #region Default Format Styles

        internal override DefaultFormatStyles DefaultTemplateStyle
        {
            get { return DefaultFormatStyles.BaselineItemDefaultStyle; }
        }
        #endregion


        [ReadOnly(true)]
        public ProjectBaselineData Data => m_Data;


        public ProjectBaseline Baseline => this.m_Baseline;


        public TaskItem CurrentTask
        {
            get
            {
                // When the lookup finds nothing the field stays null, so the search runs again on
                // the next access.
                if (m_CurrentTask == null)
                {
                    m_CurrentTask = this.GanttModelContext.Tasks.FindItemByKey(m_Data.TaskKey);
                }
                return m_CurrentTask;
            }
        }


        /// <summary>
        /// Returns zero when the item has no data, as after the parameterless or context-only
        /// constructor.
        /// </summary>
        public decimal TotalCost {
            get { 
                if (m_Data == null)
                {
                    return decimal.Zero;
                }

                return m_Data.TotalCost;
            }
        }



        #region Constructors / Initialization

        public ProjectBaselineItem()
        {
            InitCtor();
        }

        public ProjectBaselineItem(IModelContext context) : base(context)
        {
            InitCtor();
        }

        /// <summary>
        /// A null data leaves the dates and Baseline unset.
        /// </summary>
        public ProjectBaselineItem(IModelContext context, ProjectBaselineData data) : base(context)
        {
            InitCtor();

            m_Data = data;

            if (m_Data != null)
            {
                m_StartDate = m_Data.StartDate;
                m_EndDate = m_Data.EndDate;
                
                if (m_ModelContext != null)
                {
                    // Only a ModelClass context exposes ProjectBaselines here; any other context
                    // leaves Baseline null.
                    if (m_ModelContext is ModelClass)
                    {
                        m_Baseline = ((ModelClass)m_ModelContext).ProjectBaselines.FindItemByKey(m_Data.BaselineKey);
                    }
                }
            }
        }

        /// <summary>
        /// Called by every constructor so the item type is set whichever constructor runs.
        /// </summary>
        void InitCtor()
        {
            m_ItemType = GanttItemType.ProjectBaselineItem;
        }
        #endregion

        #region CleanupManagedResources

        protected override void CleanupManagedResources()
        {
            // Drops the cached baseline and task references before base cleanup; m_Data is kept.
            this.m_Baseline = null;
            this.m_CurrentTask = null;

            base.CleanupManagedResources();
        }
        #endregion

        #region CLONING BETWEEN MODEL CONTEXTS

        public override object Clone(IModelContext targetContext)
        {
            // The new item is created without data in the target context; the copying is left to
            // CopyTo.
            return CopyTo(new ProjectBaselineItem(targetContext), targetContext);
        }
        #endregion
    }
}
