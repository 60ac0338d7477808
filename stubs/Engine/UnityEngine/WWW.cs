// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP GET through System.Net.Http, done in the background.
namespace UnityEngine
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Task _task;
        private byte[] _bytes;

        public WWW(string url)
        {
            this.url = url;
            _task = Task.Run(async () =>
            {
                try
                {
                    using (var response = await Client.GetAsync(url))
                    {
                        _bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
            });
        }

        public string url { get; private set; }

        public string error { get; private set; }

        public bool isDone
        {
            get { return _task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public byte[] bytes
        {
            get { return isDone ? _bytes ?? new byte[0] : new byte[0]; }
        }

        public Texture2D texture
        {
            get
            {
                var texture = new Texture2D(2, 2);
                texture.LoadImage(bytes);
                return texture;
            }
        }

        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s).Replace("%20", "+");
        }

        /// <summary>
        /// Empty here: Unity's Dispose aborts the request and frees it, while this one lets the
        /// download run on.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
