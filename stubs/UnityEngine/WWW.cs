// The engine's plain stand-in: WWW and WWWForm do real HTTP with HttpClient, which takes its proxy
// from the http_proxy setting. The request runs to its end in the constructor, so isDone is true
// from then on.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : IDisposable
    {
        byte[] bytes = new byte[0];

        public WWW(string url) : this(url, null) { }

        /// <summary>A GET without a form, else a form POST.</summary>
        public WWW(string url, WWWForm form)
        {
            try
            {
                using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                HttpResponseMessage answer = form == null ? client.GetAsync(url).Result
                    : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                bytes = answer.Content.ReadAsByteArrayAsync().Result;
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public bool isDone => true;
        public string error;
        public string text => Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// A PNG gives a texture of its width and height; anything else the 8 x 8 stand-in texture
        /// that the engine gives for a bad image.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                bool png = error == null && bytes.Length > 24 && bytes[0] == 0x89 && Encoding.ASCII.GetString(bytes, 1, 3) == "PNG";
                if (!png) return new Texture2D(8, 8);
                return new Texture2D(BigEndian(16), BigEndian(20));
            }
        }

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];

        public void Dispose() { }
    }
}
