/*
 * Provides one temporary folder per process. The first GetTempPath call creates a uniquely named
 * folder under the system temp directory and stores its path in static state shared by all
 * instances. Unless auto clean was disabled, it also starts an external cleaner given this
 * process's ID and the folder path. Later calls return the same path, recreating the directory if
 * it has gone. DisableAutoClean only succeeds before that first creation, and it suppresses both
 * the cleaner and the deletion done by Terminate.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using RenratiaClient.Common;

namespace Mivofen.Mini.Utility
{
    /// <summary>
    /// 一時フォルダー管理クラス
    /// </summary>
    internal class TempManage
    {
        const string TempCleanerModuleName = "TzTempCleaner.exe";
        const string TempFolderPrefixString = "BelmeNia";

        const uint _MAX_PATH = 260;

        /// <summary>
        /// テンポラリフォルダのパスを取得する
        /// </summary>
        /// <param name="nBufferLength">出力用のバッファサイズ</param>
        /// <param name="lpBuffer">テンポラリフォルダのパスを出力するバッファ</param>
        /// <returns>成功 : 非 0 / 失敗 : 0</returns>
        [DllImport("kernel32.dll")]
        static extern uint GetTempPath(
            uint nBufferLength,
            System.Text.StringBuilder lpBuffer);

        /// <summary>
        /// Static, so every TempManage instance sees the same folder and setting for the life of
        /// the process.
        /// </summary>
        static string tzTempPath;
        static bool disabledAutoClear;

        /// <summary>
        /// テンポラリフォルダのパスを取得する
        /// </summary>
        /// <param name="tempPath">テンポラリフォルダのパス</param>
        /// <returns>成功 : true / 失敗 : false</returns>
        public bool GetTempPath(out string tempPath)
        {
            tempPath = null;

            if (!string.IsNullOrEmpty(tzTempPath))
            {
                // A folder deleted while the process runs is recreated at the same path. If that
                // fails, the method returns false with tempPath null.
                if (!Directory.Exists(tzTempPath))
                {
                    try
                    {
                        Directory.CreateDirectory(tzTempPath);
                    }
                    catch
                    {
                        return false;
                    }
                }

                tempPath = tzTempPath;

                return true;
            }

            try
            {
                // If creation throws, tzTempPath stays unset, so the next call tries again.
                tzTempPath = this.CreateTempFolder(TempFolderPrefixString);
            }
            catch
            {
                return false;
            }

            tempPath = tzTempPath;

            if (disabledAutoClear)
            {
                // 自動削除が無効の場合は何もしない
                return true;
            }

            // データ保存用のテンポラリフォルダを削除する実行ファイルのパスを取得する
            var cleanerModulePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), TempCleanerModuleName);

            // 実行ファイルの引数を作る
            var args = string.Format("{0} \"{1}\"", Process.GetCurrentProcess().Id, tzTempPath);

            var shellExecute = new TccomShellExecute(IntPtr.Zero);

            // 外部プロセスを自動削除用に起動する
            shellExecute.ExecuteWithMonitor(new ProcessStartInfo(cleanerModulePath, args)
            {
                WindowStyle = ProcessWindowStyle.Hidden,
            });

            return true;
        }

        /// <summary>
        /// テンポラリフォルダの自動削除を無効にする
        /// </summary>
        /// <returns>成功 : true / 失敗 : false</returns>
        public bool DisableAutoClean()
        {
            if (disabledAutoClear)
            {
                // 既に無効化されている
                return true;
            }

            // Once a folder has been created with auto clean active, disabling is refused with
            // false.
            if (!string.IsNullOrEmpty(tzTempPath))
            {
                // 既にテンポラリフォルダが使われている
                return false;
            }

            disabledAutoClear = true;

            return true;
        }

        /// <summary>
        /// 後始末
        /// </summary>
        public static void Terminate()
        {
            if (disabledAutoClear)
            {
                return;
            }

            if (string.IsNullOrEmpty(tzTempPath))
            {
                return;
            }

            if (!Directory.Exists(tzTempPath))
            {
                return;
            }

            try
            {
                // Deletes the folder recursively; any error, such as a file still open, is
                // ignored.
                Directory.Delete(tzTempPath, true);
            }
            catch
            {
            }
        }

        private string CreateTempFolder(string prefix = null)
        {
            // 出力用のバッファを確保
            var buffer = new System.Text.StringBuilder((int)_MAX_PATH);
            // Fills the buffer with the system temp directory path, up to _MAX_PATH characters.
            GetTempPath(_MAX_PATH, buffer);

            var basePath = buffer.ToString();

            // "BelmeNia12AB345678" の様な、プロセスIDとティックカウントによる一意なフォルダ名
            var folderName = string.Format("{0}{1:X4}{2:X8}", prefix ?? string.Empty, Process.GetCurrentProcess().Id, Environment.TickCount);

            // Example: prefix "BelmeNia", process ID 4660 (0x1234) and TickCount 305419896
            // (0x12345678) give "BelmeNia123412345678". A process ID above 0xFFFF adds more hex
            // digits.
            var path = Path.Combine(basePath, folderName);

            // CreateDirectory does nothing if the folder already exists and throws on failure,
            // which GetTempPath turns into false.
            Directory.CreateDirectory(path);

            return path;
        }
    }
}
