using System;

namespace IS.Foundation
{
    /// <summary>
    /// A message one item sends to the items observing it; it names the sender by type, key and
    /// context instead of holding it.
    /// </summary>
    public class FoundationMessage : IFoundationMessage
    {
        #region Properties

        public string Subject { get; private set; }

        public string Body { get; private set; }

        public Type ItemType { get; private set; }

        public string Key { get; private set; }

        public IModelContext ModelContext { get; private set; }

        public object State { get; private set; }

        #endregion

        #region Constructor

        public FoundationMessage(string subject, string body, Type itemType, string key, IModelContext modelContext, object state)
        {
            Subject = subject;
            Body = body;
            ItemType = itemType;
            Key = key;
            ModelContext = modelContext;
            State = state;
        }

        #endregion
    }
}
