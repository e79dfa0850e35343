/*
 * A per-date override for a working calendar: it holds one day, whether that day is worked, and an
 * optional set of working hours. Each property setter skips unchanged values and otherwise raises
 * PropertyChanged. GetObjectData writes the three fields under names that the serialization
 * constructor reads back. Clone deep-copies through CopyTo, which clones each working hour.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Serilog;

namespace IS.Gantt.Calendars
{
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    [DataContract]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CalendarException : ICloneable, ISerializable, INotifyPropertyChanged
    {
        protected DateTime m_Date = DateTime.MinValue;
        [DataMember(Name = "IsWorkingDay")]
        protected bool m_IsWorkingDay = true;
        [DataMember(Name = "WorkingHours")]
        protected WorkingHourCollection m_WorkingHours;

        [JsonProperty]
        public DateTime Date
        {
            // Strips the time part on read, so a date stored with a time by the serialization
            // constructor still reads back as midnight.
            get => m_Date.Date;
            set
            {
                // Compares only the day part, so setting 09:30 on the day already stored changes
                // nothing and raises no event.
                if (m_Date == value.Date) return;
                m_Date = value.Date;
                NotifyPropertyChanged(nameof(Date));
            }
        }

        [XmlIgnore]
        [DataMember(EmitDefaultValue = false, Name = "Date")]
        [JsonIgnore]
        protected DateTime DateUTC
        {
            // Data contract serialization stores the date under the name "Date" as UTC. On read it
            // converts back to local time and goes through the Date setter, which trims the time.
            get => Date.ToUniversalTime();
            set => Date = value.ToLocalTime();
        }

        public bool IsWorkingDay
        {
            get => m_IsWorkingDay;
            set
            {
                if (m_IsWorkingDay == value) return;
                m_IsWorkingDay = value;
                NotifyPropertyChanged(nameof(IsWorkingDay));
            }
        }

        public WorkingHourCollection WorkingHours
        {
            get => m_WorkingHours;
            set
            {
                if (m_WorkingHours == value) return;
                m_WorkingHours = value;
                NotifyPropertyChanged(nameof(WorkingHours));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public CalendarException()
        {
        }

        public CalendarException(DateTime date, bool isWorkingDay)
        {
            m_Date = date.Date;
            m_IsWorkingDay = isWorkingDay;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CalendarException(
            SerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            // Only names that are present are read, so a missing entry keeps its field
            // initializer: MinValue for the date, true for the working flag, null for the hours.
            foreach (var objEntry in info)
                switch (objEntry.Name)
                {
                    case "Date":
                        m_Date = info.GetDateTime("Date");
                        break;
                    case "IsWorkingDay":
                        m_IsWorkingDay = info.GetBoolean("IsWorkingDay");
                        break;
                    case "WorkingHours":
                        m_WorkingHours =
                            (WorkingHourCollection)info.GetValue("WorkingHours", typeof(WorkingHourCollection));
                        break;
                }

            // Runs only when a collection was actually read; a null collection is left as is.
            m_WorkingHours?.FinalizeDeSerialization();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            info.AddValue("Date", m_Date);
            info.AddValue("IsWorkingDay", m_IsWorkingDay);
            info.AddValue("WorkingHours", m_WorkingHours, typeof(WorkingHourCollection));
        }

        public override int GetHashCode()
        {
            // Hashes only the day, so two exceptions for the same date get equal hashes whatever
            // their hours or working flag.
            return m_Date.GetHashCode();
        }

        protected void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public void AddWorkingHour(WorkingHour workinghour)
        {
            // The field starts out null, so the first added hour creates the collection.
            if (m_WorkingHours == null)
                m_WorkingHours = new WorkingHourCollection();

            m_WorkingHours.Add(workinghour);
        }

        public virtual object CopyTo(CalendarException retval)
        {
            // Assigns fields directly, so the target raises no PropertyChanged events.
            retval.m_Date = m_Date;
            retval.m_IsWorkingDay = m_IsWorkingDay;
            // Clears the target's hours first, so any collection it already had does not survive
            // when this instance has none.
            retval.m_WorkingHours = null;

            if (m_WorkingHours != null)
            {
                retval.m_WorkingHours = new WorkingHourCollection();
                // Each hour is cloned, so edits to the copy's hours leave this instance untouched.
                foreach (WorkingHour workingHour in m_WorkingHours)
                    retval.m_WorkingHours.Add((WorkingHour)workingHour.Clone());
            }

            return retval;
        }

        public virtual object Clone()
        {
            return CopyTo(new CalendarException());
        }
    }
}
