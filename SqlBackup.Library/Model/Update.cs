/*
 * Version and download URL read from JSON; only the two marked properties take part. GetVersion
 * parses Version, so a null or malformed string throws.
 */
using Newtonsoft.Json;
using System;

namespace SqlBackup.Library.Model
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Update
    {
        [JsonProperty(PropertyName = "Version")]
        public string Version { get; set; }
        [JsonProperty(PropertyName = "Url")]
        public string Url { get; set; }

        public Version GetVersion() => new Version(Version);
    }
}
