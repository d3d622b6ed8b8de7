/*
 * Selects whether a job writes a native .bak backup or a generated T-SQL script.
 */
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public enum BackupTypes
    {
        BakFile, Script
    }
}
