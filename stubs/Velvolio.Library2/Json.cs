// Stand-in for the maker's helper library (Velvolio.Library2): JSON parsing with Newtonsoft.Json.
using Newtonsoft.Json;

namespace Velvolio.Library2.Http
{
    public static class JsonExtensions
    {
        public static T ParseJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
