/*
 * Serves a test's in-memory files over HTTP on a free loopback port. The constructor finds a port,
 * starts an HttpListener on it and runs Serve on a thread-pool task. Serve answers each request
 * from Redirects first, then Files, and otherwise with 404, until Dispose closes the listener.
 * Tests fill Files and Redirects, and lock Files while the server is running.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>
/// A small HTTP server on 127.0.0.1 for one test: serves the bytes put under a path, redirects the
/// paths given a Location, and answers 404 otherwise.
/// </summary>
public sealed class TestHttpServer : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    public readonly Dictionary<string, string> Redirects = new Dictionary<string, string>();

    public TestHttpServer()
    {
        // Binding a TcpListener to port 0 lets the OS pick a free port, which is released and then
        // handed to HttpListener.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port;
        m_Listener.Prefixes.Add(Url + "/");
        m_Listener.Start();
        Task.Run(Serve);
    }

    public string Url { get; private set; }

    async Task Serve()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                // Closing the listener in Dispose makes GetContextAsync throw, which ends the
                // loop.
                context = await m_Listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            byte[] body;
            string location;
            // Both lookups run under the Files lock, the one tests take while changing entries.
            lock (Files)
            {
                Files.TryGetValue(path, out body);
                Redirects.TryGetValue(path, out location);
            }
            // A redirect takes precedence over a file at the same path.
            if (location != null)
            {
                context.Response.StatusCode = 302;
                context.Response.RedirectLocation = location;
            }
            else if (body != null)
            {
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            // Close sends the response; a served file keeps HttpListener's default status of 200.
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        m_Listener.Close();
    }
}
