// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System.IO;
using RenratiaClient.Common;

namespace RenratiaClient.FileDownload
{
    /// <summary>What to do when the destination file exists.</summary>
    public enum TcfdlOverWriteType
    {
        NotOverwrite,
        Overwrite
    }

    /// <summary>
    /// Download server client: the server's place is a folder; files are copied from it.
    /// </summary>
    public class TcfdlDownloadManager
    {
        private static readonly TcfdlDownloadManager instance = new TcfdlDownloadManager();

        private string serverUrl;

        private TcfdlDownloadManager()
        {
        }

        public static TcfdlDownloadManager GetInstance()
        {
            return instance;
        }

        /// <summary>Proxy and transfer settings (a local copy needs none of them).</summary>
        public void Initialize(bool useProxy, string proxyAddress, string proxyUserId, string proxyPassword, string proxyDomain, int transferSize)
        {
        }

        /// <summary>Starts using the download server at that place.</summary>
        public void Login(string url, string downloadName, string clientSystemKey, string userKeyName, string loginKey)
        {
            this.serverUrl = url;
        }

        /// <summary>
        /// Copies the named file of the server to the path; a missing file throws.
        /// </summary>
        public void DownloadFile(string fileName, string destinationPath, TcfdlOverWriteType overWriteType)
        {
            if (string.IsNullOrEmpty(this.serverUrl))
            {
                throw new TccomException("ETCFDL_NOT_LOGIN", "ダウンロードサーバにログインしていません。");
            }
            File.Copy(Path.Combine(this.serverUrl, fileName), destinationPath, overWriteType == TcfdlOverWriteType.Overwrite);
        }

        public void Logout()
        {
            this.serverUrl = null;
        }
    }
}
