/*
 * Talks to a web API to register a key, check one, request a free licence, or fetch a key for an
 * account. Each of the four methods builds a form dictionary that includes the hardware id and
 * Consts.AppId. It posts the form to an endpoint under DataStore.Url plus /api/ and parses the
 * JSON reply into ApiResult. Any exception from the request or from parsing is caught and returned
 * as an ApiResult whose Err holds the message and whose Ok stays false. Callers therefore check Ok
 * and Err rather than catching.
 */
using Velvolio.Library2.Http;
using SqlBackup.Library.Static;
using System;
using System.Collections.Generic;
using System.Threading;
using Velvolio.Library2;

namespace SqlBackup.Library.Utils
{
    public class KeyChecker
    {
        /// <summary>
        /// Reply shape mapped from the server's JSON. When a call fails locally, only Err is set,
        /// with Ok false, Left 0 and the other strings null.
        /// </summary>
        public class ApiResult
        {
            public bool Ok { get; set; }
            public string Err { get; set; }
            public string Lic { get; set; }
            public string Owner { get; set; }
            public int Left { get; set; }
            public bool Trial { get; set; }
        }

        /// <summary>
        /// DataStore.Url must itself be a constant for this to compile. Each method appends its
        /// endpoint name to it, for example register2.
        /// </summary>
        private const string TrackUrl = DataStore.Url + "/api/";

        public ApiResult Register(string userName, string password, string key, string hid)
        {
            try
            {
                var wrq = new WebRequest2();
                var param = new Dictionary<string, string>
                {
                    { "userName", userName},
                    { "password", password},
                    { "key" , key },
                    { "hid" , hid },
                    { "appId", Consts.AppId }
                };

                var r = wrq.PostForm(TrackUrl + "register2", param, null, "Bearer");
                return r.ParseJson<ApiResult>();
            }
            catch (Exception ex)
            {
                return new ApiResult { Err = Logger.GetErrorMessage(ex, false) };
            }
        }

        /// <summary>
        /// Sends the user name, key and hardware id but no password.
        /// </summary>
        public ApiResult CheckKey(string userName, string key, string hid)
        {
            try
            {
                var wrq = new WebRequest2();
                var param = new Dictionary<string, string>
                {
                    { "userName", userName},
                    { "key" , key },
                    { "hid" , hid },
                    { "appId", Consts.AppId }
                };
                var r = wrq.PostForm(TrackUrl + "check2", param, null, "Bearer");
                return r.ParseJson<ApiResult>();
            }
            catch (Exception ex)
            {
                return new ApiResult { Err = Logger.GetErrorMessage(ex, false) };
            }
        }


        public ApiResult RegisterFree(string userName, string password, string firstName, string lastName, string hid)
        {
            try
            {
                string lang = "en";

                // The UI culture picks the lang field. A name such as tr-TR sends tr, while en-US,
                // de-DE or the invariant culture's empty name sends en.
                if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("tr"))
                    lang = "tr";

                var wrq = new WebRequest2();
                var param = new Dictionary<string, string>
                {
                    { "userName", userName},
                    { "password", password},
                    { "firstName" , firstName },
                    { "lastName" , lastName },
                    { "hid" , hid },
                    { "appId", Consts.AppId } ,
                    { "lang", lang }
                };
                var r = wrq.PostForm(TrackUrl + "getfree", param, null, "Bearer");
                return r.ParseJson<ApiResult>();
            }
            catch (Exception ex)
            {
                return new ApiResult { Err = Logger.GetErrorMessage(ex, false) };
            }
        }

        /// <summary>
        /// Sends the account's user name and password but no key, unlike Register.
        /// </summary>
        public ApiResult GetKey(string userName, string password, string hid)
        {
            try
            {
                var wrq = new WebRequest2();
                var param = new Dictionary<string, string>
                {
                    { "userName", userName},
                    { "password", password},
                    { "hid" , hid },
                    { "appId", Consts.AppId }
                };
                var r = wrq.PostForm(TrackUrl + "getkey", param, null, "Bearer");
                return r.ParseJson<ApiResult>();
            }
            catch (Exception ex)
            {
                return new ApiResult { Err = Logger.GetErrorMessage(ex, false) };
            }
        }
    }
}
