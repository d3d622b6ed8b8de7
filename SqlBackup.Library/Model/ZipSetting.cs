/*
 * Holds the compression level for a job's archive, which JobInfo defaults to Optimal.
 */
using System.IO.Compression;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public class ZipSetting
    {
        [XmlAttribute]
        public CompressionLevel CompressionLevel { get; set; }
    }
}
