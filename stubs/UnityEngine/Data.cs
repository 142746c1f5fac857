// Stand-in for the Unity engine (UnityEngine.PlayerPrefs/Resources/TextAsset/WWW): file-backed prefs, resource
// files, HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    // Kept in a JSON file: every Set writes it; it is read at the first Get/Set after FilePath changes (or
    // Engine.Reset).
    public static class PlayerPrefs
    {
        static string path = "playerprefs.json", loadedFrom;
        static Dictionary<string, object> data = new Dictionary<string, object>();
        public static string FilePath
        {
            get => path;
            set
            {
                path = value;
                loadedFrom = null;
            }
        }
        internal static void Invalidate() => loadedFrom = null;
        static Dictionary<string, object> Loaded
        {
            get
            {
                if (loadedFrom == path)
                    return data;
                loadedFrom = path;
                data = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var p in JObject.Parse(File.ReadAllText(path)).Properties())
                        data[p.Name] = p.Value.Type == JTokenType.Integer
                            ? (object)p.Value.Value<int>()
                            : p.Value.Type == JTokenType.Float ? p.Value.Value<float>() : (object)p.Value.ToString();
                return data;
            }
        }
        /// <summary>
        /// Every Set rewrites the whole file at once. Unity's PlayerPrefs keeps changes in memory
        /// until PlayerPrefs.Save or a normal quit.
        /// </summary>
        static void Put(string key, object v)
        {
            Loaded[key] = v;
            Save();
        }
        static void Save()
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(Loaded, Formatting.Indented));
        }
        public static void SetInt(string key, int value) => Put(key, value);
        public static void SetString(string key, string value) => Put(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) =>
            Loaded.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Loaded.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Loaded.ContainsKey(key);
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes)
        {
            data = bytes;
        }
        /// <summary>
        /// The text is private here, so only ToString gives it, with any leading byte-order mark
        /// removed. Unity's TextAsset has a public text property.
        /// </summary>
        string text => Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public static class Resources
    {
        public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly string[] texts = { ".json", ".txt", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml" },
            images = { ".png", ".jpg", ".jpeg" };
        public static Object Load(string path, Type type)
        {
            string full = Path.Combine(Root, path), dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir))
                return null;
            foreach (var f in Directory.GetFiles(dir, file + ".*"))
            {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (Path.GetFileNameWithoutExtension(f) != file)
                    continue;
                if (Array.IndexOf(texts, ext) >= 0 && type.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset(File.ReadAllBytes(f)) { name = file };
                if (Array.IndexOf(images, ext) >= 0 && type.IsAssignableFrom(typeof(Texture2D)))
                {
                    var t = WWW.MakeTexture(File.ReadAllBytes(f));
                    t.name = file;
                    return t;
                }
            }
            return null;
        }
    }

    // A real HTTP GET in the background; HostMap sends a host name to "127.0.0.1:PORT" over plain http; file://
    // reads a file.
    public class WWW : IDisposable
    {
        internal static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>();
        /// <summary>
        /// Requests here give up after five seconds and the exception's message lands in error.
        /// Unity's WWW sets no such limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task task;
        volatile bool done;
        byte[] data;
        string err;
        string url { get; }
        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(Fetch);
        }
        async Task Fetch()
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    data = File.ReadAllBytes(new Uri(url).LocalPath);
                    return;
                }
                var u = new Uri(url);
                string target = HostMap.TryGetValue(u.Host, out var hp) ? "http://" + hp + u.PathAndQuery : url;
                using var resp = await client.GetAsync(target);
                data = await resp.Content.ReadAsByteArrayAsync();
                if (!resp.IsSuccessStatusCode)
                    err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                err = e.InnerException?.Message ?? e.Message;
            }
            finally
            {
                done = true;
            }
        }
        internal void Await()
        {
            try
            {
                task.Wait(TimeSpan.FromSeconds(6));
            }
            catch { }
        }
        public bool isDone => done;
        public string error => done ? err : null;
        byte[] bytes => done && data != null ? data : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        public Texture2D texture => MakeTexture(bytes);
        internal static Texture2D MakeTexture(byte[] b)
        {
            var t = new Texture2D(2, 2);
            if (b.Length > 0)
                t.LoadImage(b);
            return t;
        }
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
        /// <summary>
        /// Dispose does nothing here. In Unity it releases the download.
        /// </summary>
        public void Dispose() { }
    }
}
