// Stand-in for the more-apps server that MoreApp asks: serves the list in moreapps.json and a blank 1x1 PNG for each image, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public static class MoreAppsServer
{
    public const string Host = "dashboard.nordaro.com";
    /// <summary>The list served at /MoreApps/MoreApp/search (its img_url entries name Host, which WWW.HostMap points here).</summary>
    public static string DataFile = Path.Combine(AppContext.BaseDirectory, "MoreApps", "moreapps.json");
    /// <summary>Paths asked, in order.</summary>
    public static List<string> Requests = new List<string>();
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
    static TcpListener listener;

    /// <summary>Starts serving, points WWW at it for Host, returns the port.</summary>
    public static int Start()
    {
        Stop();
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        TcpListener l = listener;
        new Thread(() => { try { while (true) { TcpClient c = l.AcceptTcpClient(); try { Serve(c); } catch (Exception) { } } } catch (Exception) { } }) { IsBackground = true }.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        WWW.HostMap[Host] = "127.0.0.1:" + port;
        return port;
    }

    public static void Stop()
    {
        if (listener == null) return;
        listener.Stop();
        listener = null;
        WWW.HostMap.Remove(Host);
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream s = client.GetStream())
        {
            StreamReader r = new StreamReader(s, Encoding.ASCII);
            string[] first = (r.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(r.ReadLine())) { }
            string path = first.Length > 1 ? first[1] : "/";
            lock (Requests) Requests.Add(path);
            byte[] body = null; string type = "application/json";
            if (path.StartsWith("/MoreApps/MoreApp/search") && File.Exists(DataFile)) body = File.ReadAllBytes(DataFile);
            else if (path.EndsWith(".png")) { body = Png; type = "image/png"; }
            string head = body == null ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n"
                                       : "HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\n";
            byte[] h = Encoding.ASCII.GetBytes(head + "Connection: close\r\n\r\n");
            s.Write(h, 0, h.Length);
            if (body != null) s.Write(body, 0, body.Length);
        }
    }
}
