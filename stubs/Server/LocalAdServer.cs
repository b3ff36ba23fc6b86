// Stand-in for the ad services' web servers (cross promotion, house ads, more games): fixed sample files on 127.0.0.1, each hit recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine.Networking;

public class LocalAdServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string root;

    // "http://127.0.0.1:port"
    public string Url { get; private set; }
    // One entry per request: original host + path + query, e.g. "crosspromo.example/hits/thumb/a/b".
    public List<string> Hits { get; } = new List<string>();

    // The content folder holds one folder per host (the X-Forwarded-Host that WWW/UnityWebRequest send);
    // a request without that header is served from the folder itself. Default: the shipped Server/content.
    LocalAdServer(string contentDir, int port)
    {
        root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, contentDir ?? Path.Combine("Server", "content")));
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Url = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Url + "/");
    }

    public static LocalAdServer Start(string contentDir = null, int port = 0)
    {
        var server = new LocalAdServer(contentDir, port);
        server.listener.Start();
        Task.Run(server.Loop);
        return server;
    }

    // Points every host that has a folder in the content folder at this server.
    public void MapHosts()
    {
        foreach (string dir in Directory.GetDirectories(root))
            HostMap.Hosts[Path.GetFileName(dir)] = Url.Substring("http://".Length);
    }

    public void Stop()
    {
        listener.Close();
    }

    async Task Loop()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            Serve(context);
        }
    }

    // A missing file is answered by the nearest "_default.json" above it (the hit endpoints), else 404.
    void Serve(HttpListenerContext context)
    {
        string host = context.Request.Headers["X-Forwarded-Host"] ?? "";
        lock (Hits) Hits.Add(host + context.Request.Url.PathAndQuery);
        string hostRoot = Path.Combine(root, host);
        string file = Path.GetFullPath(Path.Combine(hostRoot, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
        string dir = Path.GetDirectoryName(file);
        while (!File.Exists(file) && dir != null && dir.StartsWith(hostRoot, StringComparison.Ordinal))
        {
            file = Path.Combine(dir, "_default.json");
            dir = Path.GetDirectoryName(dir);
        }
        HttpListenerResponse response = context.Response;
        if (file.StartsWith(root, StringComparison.Ordinal) && File.Exists(file))
        {
            byte[] body = File.ReadAllBytes(file);
            response.OutputStream.Write(body, 0, body.Length);
        }
        else
        {
            response.StatusCode = 404;
        }
        response.Close();
    }
}
