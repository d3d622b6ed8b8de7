/*
 * A serializable list of database names, each written as its own Database XML element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    [Serializable]
    public class Database
    {
        [XmlElement("Database")]
        public List<string> Items { get; set; }

        public Database() => Items = new List<string>();
    }
}
