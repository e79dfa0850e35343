namespace IS.Foundation
{
    /// <summary>
    /// A notification the main controller broadcasts to its observers: what happened (Subject)
    /// and the object it concerns (Data, may be null).
    /// </summary>
    public class MainControllerMessage : IFoundationMessage
    {
        #region Properties

        public string Subject { get; private set; }

        public object Data { get; private set; }

        #endregion

        #region Constructor

        public MainControllerMessage(string subject, object data)
        {
            Subject = subject;
            Data = data;
        }

        #endregion
    }
}
