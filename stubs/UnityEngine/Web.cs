// Stand-in for UnityEngine and UnityEngine.Networking (the Unity engine): WWW and UnityWebRequest reading
// local files (a plain path or a file:// url). The request is done on the next frame; any other url fails,
// as with no network. WWWForm, AssetBundle and Hash128 only as far as UniRx's ObservableWWW names them.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Holds the outcome of one request, worked out in the constructor: the file's bytes, or an
    /// error message taken from the failed check or from any exception. WWW builds one when it is
    /// made and UnityWebRequest builds one in SendWebRequest. Both show its error and bytes only
    /// once Done is true.
    /// </summary>
    internal sealed class LocalRequest
    {
        private readonly int startFrame = Time.frameCount;

        public LocalRequest(string url)
        {
            try
            {
                var path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                if (url.Contains("://") && !url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    Error = "Cannot resolve destination host";
                }
                else if (File.Exists(path))
                {
                    Bytes = File.ReadAllBytes(path);
                }
                else
                {
                    Error = "404 Not Found";
                }
            }
            catch (Exception e)
            {
                Error = e.Message;
            }
        }

        public bool Done => Time.frameCount > startFrame;

        public byte[] Bytes { get; }

        public string Error { get; }

        // UTF-8 (a byte order mark is dropped, as Unity's text does).
        public static string Text(byte[] bytes) => new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd();
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly LocalRequest request;

        public WWW(string url)
        {
            this.url = url;
            request = new LocalRequest(url);
        }

        /// <summary>
        /// The form, post data and headers are ignored in this stub, so these constructors read the
        /// url as a plain GET would; Unity's WWW sends them as a POST.
        /// </summary>
        public WWW(string url, WWWForm form) : this(url)
        {
        }

        public WWW(string url, byte[] postData) : this(url)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url)
        {
        }

        public string url { get; }

        public bool isDone => request.Done;

        public float progress => isDone ? 1f : 0f;

        public string error => isDone ? request.Error : null;

        public byte[] bytes => isDone && request.Bytes != null ? request.Bytes : new byte[0];

        public string text => LocalRequest.Text(bytes);

        public Dictionary<string, string> responseHeaders => new Dictionary<string, string>();

        // No asset bundles here.
        public AssetBundle assetBundle => null;

        public override bool keepWaiting => !isDone;

        /// <summary>
        /// Version, hash and crc are ignored and nothing is cached in this stub; Unity keeps
        /// downloaded asset bundles in its cache and reuses them by version or hash.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc = 0) => new WWW(url);

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc = 0) => new WWW(url);

        public void Dispose()
        {
        }
    }

    public sealed class WWWForm
    {
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string>();

        public byte[] data => new byte[0];
    }

    public sealed class AssetBundle : Object
    {
    }

    public struct Hash128
    {
    }
}

namespace UnityEngine.Networking
{
    public sealed class UnityWebRequest : IDisposable
    {
        private LocalRequest request;

        private UnityWebRequest(string url)
        {
            this.url = url;
            downloadHandler = new DownloadHandlerBuffer(this);
        }

        public string url { get; }

        public DownloadHandler downloadHandler { get; }

        public bool isDone => request != null && request.Done;

        public string error => isDone ? request.Error : null;

        internal byte[] Data => isDone ? request.Bytes : null;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            request = new LocalRequest(url);
            return new UnityWebRequestAsyncOperation(this);
        }

        // Spaces as '+', the rest percent-encoded.
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);

        public void Dispose()
        {
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest webRequest)
        {
            this.webRequest = webRequest;
        }

        public UnityWebRequest webRequest { get; }

        public override bool isDone => webRequest.isDone;
    }

    public class DownloadHandler
    {
        private readonly UnityWebRequest owner;

        internal DownloadHandler(UnityWebRequest owner)
        {
            this.owner = owner;
        }

        public byte[] data => owner.Data;

        public string text => data == null ? null : LocalRequest.Text(data);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        internal DownloadHandlerBuffer(UnityWebRequest owner) : base(owner)
        {
        }

        public static string GetContent(UnityWebRequest www) => www.downloadHandler.text;
    }
}
