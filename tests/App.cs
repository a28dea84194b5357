using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the atlas through the start's Host, as a fresh run of the program, and reads what it shows.
public static class App
{
    public const string NoInternet = "http://127.0.0.1:9";

    // The connection check gives up after 3 s of game time (60 frames); a first request in a process can take that long.
    public const string WaitOutTheConnectionCheck = "frames 70";

    public static string NewPrefs()
    {
        return Path.Combine(Path.GetTempPath(), "atlas-tests", Guid.NewGuid().ToString("N"));
    }

    public static Host Start(string prefs = null, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        if (Environment.GetEnvironmentVariable("http_proxy") == null)
            Environment.SetEnvironmentVariable("http_proxy", NoInternet);
        // A new process would start with the scripts' static fields at their first values.
        foreach (Type t in new[] { typeof(Camera_Script), typeof(InApp_Script), typeof(ObjRotation_Script) })
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(null, null);
            t.TypeInitializer?.Invoke(null, null);
        }
        StandInStore.Pays = false;
        var host = new Host(prefs ?? NewPrefs(), platform, 1920, 1080, platform == RuntimePlatform.LinuxPlayer ? 96 : 320);
        host.Do("frames 3");
        return host;
    }

    public static Host Run(this Host host, params string[] commands)
    {
        foreach (string command in commands)
            host.Do(command);
        return host;
    }

    public static Host Open(this Host host, string scene)
    {
        return host.Run("press \"" + scene + "\"", "frames 10");
    }

    public static GameObject Obj(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    public static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    public static string Scenes(this Host host)
    {
        return host.Show().Split('\n').First(l => l.StartsWith("scenes:"));
    }
}

// A responder on this machine that answers every request: the internet, as the connection check sees it.
public sealed class Internet : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public Internet()
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        stream.Read(new byte[8192], 0, 8192);
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                        stream.Write(answer, 0, answer.Length);
                    }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
    }

    public void Dispose()
    {
        listener.Stop();
        Environment.SetEnvironmentVariable("http_proxy", App.NoInternet);
    }
}
