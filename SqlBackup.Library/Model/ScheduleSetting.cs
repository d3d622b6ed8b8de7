/*
 * Timing for a job's schedule, written as XML attributes. JobInfo's constructor sets defaults of
 * Hour 24, EveryMin 60 and a StartDate of today at 21:00.
 */
using System;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public class ScheduleSetting
    {
        [XmlAttribute]
        public bool Enabled { get; set; }

        [XmlAttribute]
        public int Hour { get; set; }

        [XmlAttribute]
        public int Minute { get; set; }

        [XmlAttribute]
        public DateTime StartDate { get; set; }

        [XmlAttribute]
        public int EveryMin { get; set; }
    }
}
