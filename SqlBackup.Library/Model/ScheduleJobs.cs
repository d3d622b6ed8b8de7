/*
 * Lists scheduled jobs by name and file path, serialized as repeated Job elements, with a
 * FileCounter attribute kept alongside the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public class ScheduledJob
    {
        [XmlAttribute]
        public string JobName { get; set; }

        [XmlAttribute]
        public string FileName { get; set; }
    }

    public class ScheduleJobs
    {
        [XmlAttribute]
        public int FileCounter { get; set; }

        [XmlElement("Job")]
        public List<ScheduledJob> Jobs { get; set; }

        public ScheduleJobs()
        {
            // Non-null from the start, so callers can add jobs without a null check.
            Jobs = new List<ScheduledJob>();
        }
    }
}
