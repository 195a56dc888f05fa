/*
 * Runs a local HTTP listener on a free loopback port for the tests. A background loop takes each
 * request, records its unescaped path and query in Requests (except the warm-up path) and replies
 * with Answer's text for that path. The first instance in the process also makes one blocking
 * warm-up request before the tests run.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>An HTTP server on 127.0.0.1 for the tests: records each request's path and query, answers with what Answer gives.</summary>
public sealed class TestServer : IDisposable
{
    /// <summary>
    /// Static, so it is shared by every instance; only the first server built in the process does
    /// the warm-up.
    /// </summary>
    static bool warm;
    readonly HttpListener listener = new HttpListener();

    public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

    /// <summary>
    /// Read again for each request, so a test can replace it after construction and before its
    /// calls.
    /// </summary>
    public Func<string, string> Answer = path => "true";

    public string Url { get; }

    public TestServer()
    {
        Url = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        // Not awaited: the loop runs on the thread pool until Dispose closes the listener.
        Task.Run(Serve);

        // WebMA waits a second for an answer: the process's first request, slow to start under load, is made here.
        if (!warm)
        {
            var request = new WWW(Url + "warm-up");
            while (!request.isDone)
                Thread.Sleep(10);
            warm = true;
        }
    }

    public static int FreePort()
    {
        // Port 0 lets the OS pick an unused port; it is read and the socket released so the
        // listener can bind it.
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        var port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                // Closing the listener makes GetContextAsync throw, which ends the loop here.
                return;
            }
            var url = context.Request.Url;
            // Leaving out the warm-up keeps Requests to the test's own calls; for example "/text"
            // with "?x=1" is stored as "/text?x=1".
            if (url.AbsolutePath != "/warm-up")
                Requests.Enqueue(Uri.UnescapeDataString(url.AbsolutePath + url.Query));
            var body = Encoding.UTF8.GetBytes(Answer(url.AbsolutePath));
            context.Response.OutputStream.Write(body, 0, body.Length);
            // Closing the response sends it; until then the client keeps waiting for the body.
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
