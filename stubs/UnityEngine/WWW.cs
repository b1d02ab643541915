// Stand-in for the engine's WWW: a file path (or file:// URL) is read, an http(s) URL is fetched
// through System.Net.Http; either is done from the next frame on. Redirects are not followed: like an error status, they give an
// error with the response headers (the caller reads "Location").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        readonly Task m_Task;
        // The frame in which the request ended (for a file, the one it was made in).
        int m_EndFrame = Time.frameCount;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        AssetBundle m_AssetBundle;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                m_Task = Fetch(url);
                return;
            }
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            if (File.Exists(path))
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            else
            {
                m_Error = "Cannot open file: " + path;
            }
            m_Task = Task.CompletedTask;
        }

        async Task Fetch(string address)
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(address, m_Cancel.Token).ConfigureAwait(false))
                {
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                    {
                        headers[header.Key] = string.Join(",", header.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
                    {
                        headers[header.Key] = string.Join(",", header.Value);
                    }
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    m_Headers = headers;
                    m_Bytes = body;
                    if (!response.IsSuccessStatusCode)
                    {
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            finally
            {
                m_EndFrame = Time.frameCount;
            }
        }

        public string url { get; private set; }

        // As in the engine, a request's state changes between frames: it is done from the frame after
        // the one in which it ended, so never in the frame it was made.
        public bool isDone
        {
            get { return m_Task.IsCompleted && Time.frameCount > m_EndFrame; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public string error
        {
            get { return isDone ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? m_Bytes : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { return isDone ? m_Headers : new Dictionary<string, string>(); }
        }

        // An image body as a texture (art is not decoded: blank pixels of the image's size).
        public Texture2D texture
        {
            get { return isDone && m_Error == null ? AssetLoader.FromBytes("image.png", m_Bytes) as Texture2D : null; }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && isDone && m_Error == null)
                {
                    m_AssetBundle = AssetBundle.LoadFromMemory(m_Bytes);
                }
                return m_AssetBundle;
            }
        }

        public void Dispose()
        {
            m_Cancel.Cancel();
        }
    }
}
