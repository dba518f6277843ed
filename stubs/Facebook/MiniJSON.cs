// Stand-in for Facebook.MiniJSON, the JSON reader that comes with the Facebook SDK, on top of
// Newtonsoft.Json: an object is read as Dictionary<string, object>, an array as List<object>, a whole
// number as long, any other number as double; text that is not JSON gives null.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                JToken token = JToken.ReadFrom(reader);
                return reader.Read() ? null : Plain(token);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object: return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JTokenType.Array: return token.Select(Plain).ToList();
                case JTokenType.Integer: return token.Value<long>();
                case JTokenType.Float: return token.Value<double>();
                default: return ((JValue)token).Value;
            }
        }
    }
}
