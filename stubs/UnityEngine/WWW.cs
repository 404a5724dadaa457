// Stand-in for the Unity engine's WWW: a download that a coroutine can wait for, and the image decoding behind it (StbImageSharp).
using StbImageSharp;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public override bool keepWaiting { get { return !request.isDone; } }

        /// <summary>The engine releases the native request here; this stand-in holds none.</summary>
        public void Dispose() { }

        /// <summary>Decodes the downloaded image and gives the texture its size; a download that is no image leaves the texture as it is.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            byte[] bytes = request.data;
            if (bytes.Length == 0) return;
            try
            {
                ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
                texture.Reinitialize(image.Width, image.Height);
            }
            catch (System.Exception e)
            {
                Debug.Log("LoadImageIntoTexture: " + e.Message);
            }
        }
    }
}
