// Stand-in for the Unity engine: WWW, fetching http(s) URLs on this machine and file URLs for real, synchronously in its constructor.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        public string url { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url)
        {
            this.url = url;
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    bytes = File.ReadAllBytes(uri.LocalPath);
                }
                else if ((uri.Scheme == "http" || uri.Scheme == "https") && !uri.IsLoopback)
                {
                    // This machine has no network: only servers on it answer.
                    error = "Cannot resolve destination host";
                }
                else if (uri.Scheme == "http" || uri.Scheme == "https")
                {
                    using (HttpResponseMessage response = Client.Send(new HttpRequestMessage(HttpMethod.Get, uri)))
                    using (MemoryStream body = new MemoryStream())
                    {
                        response.Content.ReadAsStream().CopyTo(body);
                        if (response.IsSuccessStatusCode) bytes = body.ToArray();
                        else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    error = "Unsupported URL";
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }
    }
}
