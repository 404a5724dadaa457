// Stand-in for the Unity engine's UnityWebRequest, the download behind WWW: it fetches for real,
// http(s) through HttpClient and file: addresses from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient();
        readonly string url;
        Task<byte[]> download;

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public void SendWebRequest()
        {
            try
            {
                var uri = new Uri(url);
                download = uri.IsFile ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : client.GetByteArrayAsync(uri);
            }
            catch (Exception e)
            {
                download = Task.FromException<byte[]>(e);
            }
        }

        public bool isDone { get { return download.IsCompleted; } }

        /// <summary>The downloaded bytes; empty on failure.</summary>
        public byte[] data { get { return download.IsCompletedSuccessfully ? download.Result : new byte[0]; } }
    }
}
