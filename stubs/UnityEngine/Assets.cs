// Stand-in for the Unity engine's assets and services that the game's scripts call: textures,
// sprites, Resources, WWW downloads, JsonUtility, Application, Debug and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The stand-in draws nothing, so only a PNG's size is read; other data gives the
        /// engine's 8x8 texture for data it cannot decode.</summary>
        internal static Texture2D FromImage(byte[] data)
        {
            byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            if (data.Length < 24 || !data.Take(4).SequenceEqual(signature))
                return new Texture2D(8, 8);
            return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
        }

        private static int BigEndian(byte[] data, int at) => data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The asset at path in the Resources folder beside the program, any extension:
        /// .txt as a TextAsset, an image as a Texture2D or Sprite; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(full);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            if (file.EndsWith(".txt"))
                return new TextAsset { text = File.ReadAllText(file) } as T;
            Texture2D texture = Texture2D.FromImage(File.ReadAllBytes(file));
            if (typeof(T) == typeof(Sprite))
                return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f) as T;
            return texture as T;
        }
    }

    /// <summary>A download that a coroutine can wait for; a failed one sets error and leaves text
    /// empty. Dispose has nothing to release here: the stand-in holds no native buffers.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = new UnityWebRequest(url);
        }

        public override bool keepWaiting => !request.isDone;
        public string text => Encoding.UTF8.GetString(request.data);
        public Texture2D texture => Texture2D.FromImage(request.data);
        public string error => request.error;
        public void Dispose() { }
    }

    /// <summary>The engine's rules: public and [SerializeField] fields, [NonSerialized] left out;
    /// the JSON itself is Newtonsoft.Json's.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsResolver() };

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        private class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                    .Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }
        }
    }

    public static class Application
    {
        /// <summary>Set by the host's part.</summary>
        public static bool isMobilePlatform;

        /// <summary>Stands in for the phone opening the page: the URL is written to standard output.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>Writes to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Stand-in for the engine's web request, reduced to the HTTP GET that WWW runs on.
    /// The environment variable WWW_HOST (e.g. http://127.0.0.1:8765) sends every request to that
    /// host instead, with the same path.</summary>
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<byte[]> download;

        public UnityWebRequest(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
                url = host.TrimEnd('/') + new Uri(url).PathAndQuery;
            download = client.GetByteArrayAsync(url);
        }

        public bool isDone => download.IsCompleted;
        public byte[] data => download.IsCompletedSuccessfully ? download.Result : new byte[0];
        /// <summary>Null unless the download failed (no answer, an HTTP error status, or the time-out).</summary>
        public string error => download.IsFaulted ? download.Exception.InnerException.Message : download.IsCanceled ? "Request timeout" : null;
    }
}
