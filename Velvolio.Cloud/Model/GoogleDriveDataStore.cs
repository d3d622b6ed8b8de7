/*
 * Implements the Google API client's IDataStore by keeping the OAuth token in the fields of one
 * TargetSetting instead of in files. Every method ignores the key argument, so all keys share that
 * one token. StoreAsync serializes the incoming value and copies the fields it recognises by their
 * JSON names. GetAsync rebuilds a StoredResponse from the setting and deserializes it into the
 * requested type. DeleteAsync and ClearAsync blank the fields. All work is synchronous and each
 * method returns a task that has already completed.
 */
using System;
using System.Threading.Tasks;

using Google.Apis.Json;
using Google.Apis.Util.Store;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Velvolio.Cloud.Model
{
    //https://developers.google.com/api-client-library/dotnet/guide/aaa_client_secrets
    public class GoogleDriveDataStore : IDataStore
    {
        /// <summary>
        /// Shared by reference with whoever built this store, so any token the library stores shows
        /// up on that same TargetSetting.
        /// </summary>
        private readonly TargetSetting _target;

        public GoogleDriveDataStore(TargetSetting target)
        {
            _target = target;
        }

        public Task StoreAsync<T>(string key, T value)
        {
            var jsonData = NewtonsoftJsonSerializer.Instance.Serialize(value);
            // The value is parsed into a JObject, so its fields can be picked out by JSON name
            // whatever type T is.
            var jObject = JObject.Parse(jsonData);
            var accessTokenJToken = jObject.SelectToken("access_token");
            // Each field is copied only when present, so a field missing from the value leaves the
            // earlier setting in place.
            if (accessTokenJToken != null) _target.AccessToken = (string)accessTokenJToken;

            var tokenTypeJToken = jObject.SelectToken("token_type");
            if (tokenTypeJToken != null) _target.TokenType = (string)tokenTypeJToken;

            var expiresInJToken = jObject.SelectToken("expires_in");
            // A JSON null casts to a null long?, which is stored as -1.
            if (expiresInJToken != null) _target.ExpiresIn = (long?)expiresInJToken ?? -1;

            var refreshTokenJToken = jObject.SelectToken("refresh_token");
            if (refreshTokenJToken != null) _target.RefreshToken = (string)refreshTokenJToken;

            // "Issued" is capitalised, matching the StoredResponse property that GetAsync writes
            // back.
            var issuedJToken = jObject.SelectToken("Issued");
            if (issuedJToken != null) _target.Issued = (string)issuedJToken;

            // Only the TargetSetting in memory changes here. Task.Delay(0) hands back a task
            // that is already complete.
            return Task.Delay(0);
        }

        public Task DeleteAsync<T>(string key)
        {
            // Blanks every token field; ExpiresIn becomes -1.
            _target.AccessToken = "";
            _target.RefreshToken = "";
            _target.TokenType = "";
            _target.ExpiresIn = -1;
            _target.Issued = "";
            return Task.Delay(0);
        }

        public Task<T> GetAsync<T>(string key)
        {
            // Any failure while building or deserializing is put into the task, so the caller sees
            // a faulted task rather than a thrown exception.
            var tcs = new TaskCompletionSource<T>();
            try
            {
                var r = new StoredResponse { access_token = _target.AccessToken, 
                    refresh_token = _target.RefreshToken,
                    Issued = _target.Issued,
                    token_type = _target.TokenType,
                    expires_in = _target.ExpiresIn };
                // JsonConvert keeps the declared property names, so the snake_case names of
                // StoredResponse reach the Google deserializer unchanged.
                var jsonData = JsonConvert.SerializeObject(r);
                tcs.SetResult(NewtonsoftJsonSerializer.Instance.Deserialize<T>(jsonData));
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }
            return tcs.Task;
        }

        public Task ClearAsync()
        {
            _target.AccessToken = "";
            _target.RefreshToken = "";
            _target.TokenType = "";
            // Unlike DeleteAsync, ExpiresIn is set to long.MaxValue here instead of -1.
            _target.ExpiresIn = long.MaxValue;
            _target.Issued = "";
            return Task.Delay(0);
        }

        /// <summary>
        /// The property names follow the JSON names of the token fields, so that serialization
        /// round-trips through them.
        /// </summary>
        public class StoredResponse
        {
            public string access_token { get; set; }

            public string token_type { get; set; }
            public long? expires_in { get; set; }

            public string refresh_token { get; set; }

            public string Issued { get; set; }
        }
    }
}
