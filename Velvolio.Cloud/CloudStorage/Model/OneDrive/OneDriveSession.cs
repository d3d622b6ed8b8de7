/*
 * Models the OneDrive replies of a session-based upload. OneDriveSession holds the URL that the
 * content is sent to, the expiry as raw text that is parsed on demand, and an error object when
 * the request failed. OneDriveUpload holds the reply that describes the uploaded item.
 * OneDriveUploadError is shared by both and carries a code and a message.
 */
using System;
using System.Globalization;

using Newtonsoft.Json;

namespace Velvolio.Cloud.CloudStorage.Model.OneDrive
{
    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveSession
    {
        #region Properties

        [JsonProperty(PropertyName = "uploadUrl")]
        public string UploadUrl { get; internal set; }

        [JsonProperty(PropertyName = "expirationDateTime")]
        public string ExpirationDateTime { get; internal set; }

        public DateTime GetExpirationDateTime()
        {
            // The en-US culture keeps the parse independent of the machine's settings; a null
            // ExpirationDateTime throws here.
            return DateTime.Parse(ExpirationDateTime,
                                    CultureInfo.GetCultureInfo("en-us"));
        }

        /// <summary>
        /// When the reply carries no "error" field, this stays null.
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        public OneDriveUploadError Error { get; internal set; }

        #endregion //Properties
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveUploadError
    {
        #region Properties

        [JsonProperty(PropertyName = "code")]
        public string Code { get; internal set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; internal set; }

        #endregion //Properties
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class OneDriveUpload
    {
        /// <summary>
        /// Ok has no JsonProperty, and with OptIn serialization it is never read from JSON. Only
        /// code in this assembly can set it.
        /// </summary>
        public bool Ok { get; internal set; }

        #region Properties

        /// <summary>
        /// Unlike OneDriveSession, this expiry is typed DateTime, so Json.NET converts it while
        /// deserializing rather than on demand.
        /// </summary>
        [JsonProperty(PropertyName = "expirationDateTime")]
        public DateTime ExpirationDateTime { get; internal set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; internal set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; internal set; }

        [JsonProperty(PropertyName = "size")]
        public int Size { get; internal set; }

        [JsonProperty(PropertyName = "error")]
        public OneDriveUploadError Error { get; internal set; }

        #endregion //Properties
    }
}
