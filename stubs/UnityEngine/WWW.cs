// Stand-in for the Unity engine: WWW and WWWForm. file:// reads the file at once (a folder is an asset bundle);
// http:// and https:// make a real request with HttpClient (GET; POST with a byte[] body or a form) that the
// coroutine yielding the WWW waits for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly Task<(byte[] body, string error)> request;
        readonly string folder;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                if (Directory.Exists(path)) { folder = path; request = Task.FromResult((new byte[0], (string)null)); }
                else if (File.Exists(path)) request = Task.FromResult((File.ReadAllBytes(path), (string)null));
                else request = Task.FromResult((new byte[0], "Couldn't open file " + path));
            }
            else request = Send(url, postData, headers);
        }

        static async Task<(byte[], string)> Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage m = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    m.Content = new ByteArrayContent(postData);
                    m.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        if (!m.Headers.TryAddWithoutValidation(h.Key, h.Value) && m.Content != null)
                        {
                            m.Content.Headers.Remove(h.Key);
                            m.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                using HttpResponseMessage r = await client.SendAsync(m).ConfigureAwait(false);
                byte[] body = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return (body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
            }
            catch (Exception e)
            {
                return (new byte[0], e.InnerException?.Message ?? e.Message);
            }
        }

        public string url { get; }
        public bool isDone => request.IsCompleted;
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub, unlike Unity, which reports a fraction while
        /// the download runs.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public override bool keepWaiting => !isDone;
        public string error => request.Result.error;
        public byte[] bytes => request.Result.body;
        public string text => Assets.Text(bytes);
        public AssetBundle assetBundle => folder != null ? new AssetBundle(folder) : null;

        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, whose Dispose releases the request.
        /// </summary>
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value) => fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
    }
}
