namespace IS.Gantt.Controller
{
    /// <summary>
    /// Suspends and resumes the item layout of the chart, so a batch of changes is laid out once.
    /// </summary>
    public interface ISuspensionControllerClass
    {
        bool IsItemLayoutSuspended { get; }
        void SuspendItemLayout();
        void SuspendItemLayout(bool WaitCursor);
        void ResumeItemLayout(bool triggerPerformLayout = false);
        void SelectionChangedOnResume();
    }
}
