// Stand-in for the engine's WWW and UnityWebRequest: real HTTP to hosts mapped onto this machine (HostMap); any other host fails at once.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly Networking.UnityWebRequest request;

        public WWW(string url)
        {
            request = Networking.UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public bool isDone { get { return request.isDone; } }
        public override bool keepWaiting { get { return !request.isDone; } }
        public string error { get { return request.isDone ? request.error : null; } }
        public byte[] bytes { get { return request.downloadHandler.data ?? new byte[0]; } }
        public string text { get { return request.downloadHandler.text; } }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    // host -> "127.0.0.1:port"; also read from GAME_HOST_MAP ("host1=127.0.0.1:8123;host2=...").
    public static class HostMap
    {
        public static readonly Dictionary<string, string> Hosts = FromEnvironment();

        static Dictionary<string, string> FromEnvironment()
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (Environment.GetEnvironmentVariable("GAME_HOST_MAP") ?? "").Split(';'))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2) map[kv[0].Trim()] = kv[1].Trim();
            }
            return map;
        }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override bool isDone { get { return webRequest.isDone; } }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false });

        volatile bool done;
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public bool isDone { get { return done; } }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri };
        }

        public AsyncOperation Send() { return SendWebRequest(); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            Uri uri;
            string address = null;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !HostMap.Hosts.TryGetValue(uri.Host, out address))
            {
                Finish(null, uri == null ? "invalid url" : "host not mapped", true);
                return op;
            }
            // Unlike Unity, every request goes out as plain http to the mapped local address,
            // keeping only the path and query, and the host the game asked for travels in an
            // X-Forwarded-Host header.
            var message = new HttpRequestMessage(HttpMethod.Get, "http://" + address + uri.PathAndQuery);
            message.Headers.Add("X-Forwarded-Host", uri.Host);
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await client.SendAsync(message))
                    {
                        responseCode = (long)response.StatusCode;
                        byte[] body = await response.Content.ReadAsByteArrayAsync();
                        isHttpError = !response.IsSuccessStatusCode;
                        Finish(body, isHttpError ? "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase : null, false);
                    }
                }
                catch (Exception e)
                {
                    Finish(null, e.Message, true);
                }
            });
            return op;
        }

        void Finish(byte[] body, string err, bool networkError)
        {
            downloadHandler.data = body;
            error = err;
            isNetworkError = networkError;
            done = true;
        }

        /// <summary>
        /// Dispose frees nothing here and lets a running request carry on; Unity's releases the
        /// resources the request holds.
        /// </summary>
        public void Dispose() { }
    }
}
