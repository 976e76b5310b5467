/*
 * Builds the proxy address string from a host and port entered by the user, trimming both and
 * treating null as empty.
 */
namespace Mivofen.Mini
{
    /// <summary>
    /// プロキシのアドレスとポートからサインインに渡すプロキシアドレスを作成します。
    /// </summary>
    public class BelmeNiaProxyInfo
    {
        private readonly string proxy;
        private readonly string port;

        /// <param name="proxy">プロキシのホスト名（スキーム付きでも可）</param>
        /// <param name="port">ポート番号（空ならホスト名のみ）</param>
        public BelmeNiaProxyInfo(string proxy, string port)
        {
            this.proxy = (proxy ?? string.Empty).Trim();
            this.port = (port ?? string.Empty).Trim();
        }

        /// <summary>
        /// "http://host:port" 形式のアドレスを返します。スキームの指定があればそのまま使い、
        /// ポートが空の場合はホスト部分のみを返します。
        /// </summary>
        public string GetAddress()
        {
            if (port.Length == 0)
            {
                // With no port, the host is returned unchanged, with no scheme added and no
                // trailing slash removed.
                return proxy;
            }
            return (proxy.Contains("://") ? proxy.TrimEnd('/') : "http://" + proxy) + ":" + port;
        }
    }
}
