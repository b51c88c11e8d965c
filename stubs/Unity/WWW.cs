// Stand-in for the Unity engine's WWW, WWWForm and Texture2D (UnityEngine.dll): file:// and http:// requests,
// done when made. HttpClient honours the http_proxy setting, which points the game's server at its stand-in.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        string url;
        public bool isDone = true;
        public byte[] bytes = new byte[0];
        public string error;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    bytes = File.ReadAllBytes(url.Substring("file://".Length));
                    return;
                }
                using (HttpClient client = new HttpClient())
                {
                    HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                    HttpResponseMessage response = client.Send(request);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    else bytes = response.Content.ReadAsByteArrayAsync().Result;
                }
            }
            catch (System.Exception e)
            {
                error = e.Message;
            }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get { return new Texture2D(Path.GetFileName(url), bytes); }
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class Texture : Object
    {
    }

    // The image's bytes, not decoded: there is no renderer here
    public class Texture2D : Texture
    {
        public byte[] data;

        /// <summary>
        /// Takes a name and the raw bytes, unlike Unity's Texture2D, which takes width and height
        /// and loads image bytes through LoadImage.
        /// </summary>
        public Texture2D(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }
    }
}
