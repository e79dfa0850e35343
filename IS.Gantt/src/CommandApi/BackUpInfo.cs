/*
 * Names a backup file with its creation time; sorting a list of these orders them oldest first by
 * Created.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class BackUpInfo : IGanttCommandData, IComparable<BackUpInfo>
    {
        public string FileName { get; set; }
        public DateTime Created { get; set; }

        public int CompareTo(BackUpInfo other)
        {
            // A null other counts as equal rather than throwing.
            if (other == null) return 0;
            return this.Created.CompareTo(other.Created);


        }
        public BackUpInfo(){}
        public BackUpInfo(string fname, DateTime created)
        {
            this.FileName = fname;
            this.Created = created;
        }
    }
}
