// Working replacement for JsonFx's JsonReader (Pathfinding.Serialization.JsonFx) and Facebook.MiniJSON.Json: both
// read through Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pathfinding.Serialization.JsonFx
{
    public class JsonReader
    {
        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays object[], whole numbers int (long when too big),
        /// others double.
        /// </summary>
        public static object Deserialize(string json)
        {
            return string.IsNullOrWhiteSpace(json) ? null : JsonTree.Convert(JsonTree.Parse(json), true);
        }

        /// <summary>Fills a new T from the JSON; members missing from the text keep their defaults.</summary>
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>Turns Newtonsoft's tree into the plain objects the two readers hand out.</summary>
    internal static class JsonTree
    {
        internal static JToken Parse(string json)
        {
            using (JsonTextReader r =
                new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                return JToken.ReadFrom(r);
        }

        internal static object Convert(JToken t, bool jsonFx)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JProperty p in ((JObject)t).Properties())
                        d[p.Name] = Convert(p.Value, jsonFx);
                    return d;
                case JTokenType.Array:
                    List<object> l = new List<object>();
                    foreach (JToken c in (JArray)t)
                        l.Add(Convert(c, jsonFx));
                    return jsonFx ? (object)l.ToArray() : l;
                case JTokenType.Integer:
                    object v = ((JValue)t).Value;
                    if (v is System.Numerics.BigInteger)
                        return (double)(System.Numerics.BigInteger)v;
                    long n = System.Convert.ToInt64(v);
                    return jsonFx && n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
                case JTokenType.Float:
                    return System.Convert.ToDouble(((JValue)t).Value);
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)t).Value;
            }
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, numbers long or double; bad
        /// text gives null.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                return Pathfinding.Serialization.JsonFx.JsonTree.Convert(
                    Pathfinding.Serialization.JsonFx.JsonTree.Parse(json), false);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
