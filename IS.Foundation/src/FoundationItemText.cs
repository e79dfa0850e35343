/*
 * Gives a FoundationItem a display text and a description, and carries both through binary
 * serialization, JSON and CopyTo. GetObjectData writes them under the names "Text" and
 * "Description", and the serialization constructor reads the same names back. The property setters
 * compare before assigning, so only a real change marks the item modified and notifies listeners.
 * The serialization constructor and CopyTo write the fields directly, so they neither mark the
 * item nor raise PropertyChanged.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IS.Foundation
{
    /// <summary>
    /// A <see cref="FoundationItem"/> with a display text and a description. Changing either marks
    /// the item modified and raises PropertyChanged.
    /// </summary>
    [Serializable]
    public abstract class FoundationItemText : FoundationItem
    {
        #region Fields

        protected internal string m_Text;
        protected internal string m_Description;

        #endregion

        #region Constructors

        protected FoundationItemText()
        {
        }

        protected FoundationItemText(IModelContext context)
            : base(context)
        {
        }

        protected FoundationItemText(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Walking the entries instead of calling GetString means a stream without these names
            // leaves the fields null instead of throwing.
            SerializationInfoEnumerator entries = info.GetEnumerator();
            while (entries.MoveNext())
            {
                switch (entries.Current.Name)
                {
                    case "Text":
                        // "as string" also turns a stored value of another type into null.
                        m_Text = entries.Current.Value as string;
                        break;
                    case "Description":
                        m_Description = entries.Current.Value as string;
                        break;
                }
            }
        }

        #endregion

        #region Properties

        [JsonProperty]
        public string Text
        {
            get { return m_Text; }
            set
            {
                // String inequality compares by value, so assigning equal text again leaves
                // Modified alone and raises no notification.
                if (m_Text != value)
                {
                    m_Text = value;
                    Modified = true;
                    NotifyPropertyChanged("Text");
                }
            }
        }

        [JsonProperty]
        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description != value)
                {
                    m_Description = value;
                    Modified = true;
                    NotifyPropertyChanged("Description");
                }
            }
        }

        #endregion

        #region Methods

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Text", m_Text);
            info.AddValue("Description", m_Description);
        }

        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            // The base state is copied first, then this level's fields.
            base.CopyTo(retval, targetContext);
            FoundationItemText item = retval as FoundationItemText;
            // A target that is not a FoundationItemText gets only the base state.
            if (item != null)
            {
                item.m_Text = m_Text;
                item.m_Description = m_Description;
            }
            return retval;
        }

        /// <summary>
        /// The display text, which lists such as an asset's skill list show for the item.
        /// </summary>
        public override string ToString()
        {
            // Null while no text has been set.
            return m_Text;
        }

        /// <summary>
        /// Writes a warning about this item to the log; the format's {0}, {1}... take the args.
        /// </summary>
        public void LogWarning(string format, params object[] args)
        {
            // The item itself is passed as the log entry's source.
            Logging.LogWarning(this, format, args);
        }

        #endregion
    }
}
