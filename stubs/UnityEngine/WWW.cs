// Engine stand-in: WWW and WWWForm make real HTTP requests (the standard HTTP_PROXY setting applies,
// read at each request) and set error on failure.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public class WWW : IWaitable
    {
        readonly Task task;
        public string url { get; }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Fetch(form);
        }

        async Task Fetch(WWWForm form)
        {
            string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
            var handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
            // Requests give up after ten seconds here, and error then holds the exception's
            // message. Unity's WWW sets no such timeout.
            using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            try
            {
                HttpResponseMessage r = form == null ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                bytes = await r.Content.ReadAsByteArrayAsync();
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception ex) { error = ex.InnerException?.Message ?? ex.Message; }
        }

        bool IWaitable.IsDone { get { task.Wait(); return true; } }
    }
}
