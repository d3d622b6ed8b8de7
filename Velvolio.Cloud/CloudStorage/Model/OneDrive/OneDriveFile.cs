/*
 * Maps one OneDrive item's JSON (id, name and both timestamps) onto an object. The timestamps are
 * kept as raw strings and are only turned into DateTime when a Get method is called. A bad or
 * missing timestamp therefore does not fail deserialization; it throws at that later call.
 */
using System;
using System.Globalization;

using Newtonsoft.Json;

namespace Velvolio.Cloud.CloudStorage.Model.OneDrive
{
    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveFile
    {
        #region Properties

        [JsonProperty(PropertyName = "id")]
        public string Id { get; internal set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; internal set; }

        [JsonProperty(PropertyName = "createdDateTime")]
        public string CreatedDateTime { get; internal set; }

        public DateTime GetCreatedDateTime()
        {
            // Parsed with the en-US culture, so the result does not depend on the machine's
            // regional settings. DateTime.Parse converts a value that carries a zone suffix to
            // local time, and a null string throws.
            return DateTime.Parse(CreatedDateTime,
                                    CultureInfo.GetCultureInfo("en-us"));
        }

        [JsonProperty(PropertyName = "lastModifiedDateTime")]
        public string LastModifiedDateTime { get; internal set; }

        public DateTime GetLastModifiedDateTime()
        {
            // Parsed the same way as GetCreatedDateTime, with the same culture and the same
            // behaviour on null.
            return DateTime.Parse(LastModifiedDateTime,
                                    CultureInfo.GetCultureInfo("en-us"));
        }

        #endregion //Properties
    }
}
