// Stand-in for the more-apps server that MoreApp asks: serves the list in moreapps.json and a blank 1x1 PNG
// for each image, on 127.0.0.1. MoreApp's host name always points at this machine: at this replacement while
// it runs, else at a local port where nothing listens, so the request fails the same way everywhere.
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
    /// <summary>Where Host points while the replacement is not running: a port where nothing listens.</summary>
    const string Nowhere = "127.0.0.1:9";
    /// <summary>The list served at /MoreApps/MoreApp/search (its img_url entries name Host).</summary>
    static readonly string DataFile = Path.Combine(AppContext.BaseDirectory, "MoreApps", "moreapps.json");
    /// <summary>Paths asked, in order.</summary>
    public static List<string> Requests = new List<string>();
    static readonly byte[] Png = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
    static TcpListener listener;

    /// <summary>Starts serving, points Host at it, returns the port.</summary>
    public static int Start()
    {
        Stop();
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        TcpListener l = listener;
        Thread accept = new Thread(() => Accept(l));
        accept.IsBackground = true;
        accept.Start();
        PointHere();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>Stops serving; Host then points where nothing listens.</summary>
    public static void Stop()
    {
        if (listener != null)
        {
            listener.Stop();
            listener = null;
        }
        PointHere();
    }

    /// <summary>Points Host at this machine: at the replacement while it runs, else where nothing listens.</summary>
    public static void PointHere()
    {
        if (listener != null)
            WWW.HostMap[Host] = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        else
            WWW.HostMap[Host] = Nowhere;
    }

    static void Accept(TcpListener l)
    {
        try
        {
            while (true)
            {
                TcpClient c = l.AcceptTcpClient();
                try
                {
                    Serve(c);
                }
                catch (Exception)
                {
                }
            }
        }
        catch (Exception)
        {
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream s = client.GetStream())
        {
            StreamReader r = new StreamReader(s, Encoding.ASCII);
            string[] first = (r.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(r.ReadLine()))
            {
            }
            string path = first.Length > 1 ? first[1] : "/";
            lock (Requests)
                Requests.Add(path);
            byte[] body = null;
            string type = "application/json";
            if (path.StartsWith("/MoreApps/MoreApp/search") && File.Exists(DataFile))
                body = File.ReadAllBytes(DataFile);
            else if (path.EndsWith(".png"))
            {
                body = Png;
                type = "image/png";
            }
            string head;
            if (body == null)
                head = "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n";
            else
                head = "HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\n";
            byte[] h = Encoding.ASCII.GetBytes(head + "Connection: close\r\n\r\n");
            s.Write(h, 0, h.Length);
            if (body != null)
                s.Write(body, 0, body.Length);
        }
    }
}
