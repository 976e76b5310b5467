/*
 * Holds the settings as plain public read-write properties, the shape XmlSerializer needs to read
 * and write them. The root type carries a version string, a key string and one object for each
 * section. Section objects are null until they are assigned or read from a file. The options
 * dialog reads and writes the NetworkInfo section in place.
 */
namespace Mivofen.Mini.Config
{
    /// <summary>
    /// 設定ファイル（BelmeNia.config）の内容です。XmlSerializer で読み書きします。
    /// </summary>
    public class BelmeNiaConfigData
    {
        /// <summary>内部データのバージョン</summary>
        public string FileVersion { get; set; }
        /// <summary>暗号化キー（保存のたびに作り直されます）</summary>
        public string Code { get; set; }
        /// <summary>メイン画面の位置とサイズ</summary>
        public BelmeNiaConfigDataMainFrame MainFrame { get; set; }
        /// <summary>ネットワーク（プロキシ）設定</summary>
        public BelmeNiaConfigDataNetworkInfo NetworkInfo { get; set; }
        /// <summary>ログイン情報</summary>
        public BelmeNiaConfigDataLoginInfo LoginInfo { get; set; }
        /// <summary>印刷設定</summary>
        public BelmeNiaConfigDataPrint Print { get; set; }
    }

    /// <summary>
    /// メイン画面の位置とサイズです。State は FormWindowState の値、未保存は -1 です。
    /// </summary>
    public class BelmeNiaConfigDataMainFrame
    {
        public int State { get; set; }
        public int LocationX { get; set; }
        public int LocationY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>
    /// ネットワーク設定です。Division が true のときプロキシを使用します。文字列項目は暗号化して保存されます。
    /// </summary>
    public class BelmeNiaConfigDataNetworkInfo
    {
        /// <summary>
        /// The options dialog stores the proxy fields even when this is false, so unchecking it
        /// keeps the previous address and credentials for the next time it is checked.
        /// </summary>
        public bool Division { get; set; }
        public string Proxy { get; set; }
        public string Port { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// ログイン情報です。Retention が true のとき Pコードとログイン ID を保存します。
    /// </summary>
    public class BelmeNiaConfigDataLoginInfo
    {
        public string ProductCd { get; set; }
        public string LoginId { get; set; }
        public bool Retention { get; set; }
    }

    /// <summary>
    /// 印刷設定です。
    /// </summary>
    public class BelmeNiaConfigDataPrint
    {
        /// <summary>前回使用したプリンタ名</summary>
        public string CurrentPrinter { get; set; }
    }
}
