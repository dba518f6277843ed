// Stand-in for the Unity engine: WWW and WWWForm over System.Net.Http. The setting HOSTS maps host
// names to this machine ("game-server.example=127.0.0.1 login.example=127.0.0.1"); a host it does not
// map is not called, and the request ends with an error, so no run reaches an address the code names.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        /// <summary>A file is sent as its bytes in Base64, the form being sent as text fields.</summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddField(fieldName, Convert.ToBase64String(contents ?? new byte[0])); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> request;
        string failure;

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            request = Send(url, form);
        }

        public bool isDone { get { return request.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { request.Wait(); return failure; } }
        public byte[] bytes { get { request.Wait(); return request.Result ?? new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return new Texture2D(128, 128); } }
        public void LoadImageIntoTexture(Texture2D tex) { }
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

        /// <summary>The address a URI goes to on this machine ("name=IP" or "name=IP:PORT" in HOSTS), or null.</summary>
        internal static Uri Mapped(Uri uri)
        {
            string mapped = MappedAddress(uri.Host);
            if (mapped == null) return null;
            string[] address = mapped.Split(':');
            var builder = new UriBuilder(uri) { Host = address[0] };
            if (address.Length > 1) builder.Port = int.Parse(address[1]);
            return builder.Uri;
        }

        static string MappedAddress(string host)
        {
            foreach (string pair in (Environment.GetEnvironmentVariable("HOSTS") ?? "").Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                if (parts.Length == 2 && string.Equals(parts[0], host, StringComparison.OrdinalIgnoreCase)) return parts[1];
            }
            return null;
        }

        async Task<byte[]> Send(string address, WWWForm form)
        {
            try
            {
                var uri = new Uri(address);
                Uri mapped = Mapped(uri);
                if (mapped == null) throw new HttpRequestException("Cannot resolve destination host: " + uri.Host);
                var message = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, mapped);
                if (form != null) message.Content = new FormUrlEncodedContent(form.fields);
                HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false);
                byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                return body;
            }
            catch (Exception e)
            {
                failure = e.Message;
                return null;
            }
        }
    }
}
