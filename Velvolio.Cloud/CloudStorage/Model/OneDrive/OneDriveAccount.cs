/*
 * Maps the JSON of a OneDrive account reply onto nested objects: the account id, the owner's user
 * id and display name, and the quota figures. With MemberSerialization.OptIn, Json.NET reads and
 * writes only members marked JsonProperty, and those attributes also let it fill the internal
 * setters. Code outside the assembly can therefore read these values but not change them.
 */
using Newtonsoft.Json;

namespace Velvolio.Cloud.CloudStorage.Model.OneDrive
{
    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveAccount
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; internal set; }

        [JsonProperty(PropertyName = "owner")]
        public OneDriveAccountOwner Owner { get; internal set; }

        [JsonProperty(PropertyName = "quota")]
        public OneDriveQuota Quota { get; internal set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveAccountOwner
    {
        [JsonProperty(PropertyName = "user")]
        public OneDriveAccountUser User { get; internal set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveAccountUser
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; internal set; }

        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; internal set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveQuota
    {
        /// <summary>
        /// The quota figures are long, so values past the int range still fit.
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public long Total { get; internal set; }

        [JsonProperty(PropertyName = "used")]
        public long Used { get; internal set; }

        [JsonProperty(PropertyName = "remaining")]
        public long Remaining { get; internal set; }
    }
}
