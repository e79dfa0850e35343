/*
 * An agreement text with a confirmation flag and a date. The one-argument constructor sets DocDate
 * to the current UTC time and leaves Confirmed false.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class SlaDocument : IGanttCommandData
    {
        public string ServiceLevelAgreement { get; set; }
        public bool Confirmed { get; set; }
        public DateTime DocDate { get; set; }

        public SlaDocument()
        {
        }

        public SlaDocument(string sla)
        {
            ServiceLevelAgreement = sla;
            DocDate = DateTime.UtcNow;
        }
    }
}
