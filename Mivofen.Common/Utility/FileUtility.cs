/*
 * Strips every control character and every character that is invalid in a file name on the running
 * system or on Windows; for example, a/b:c.csv becomes abc.csv.
 */
using System.IO;
using System.Linq;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// ファイル関係のユーティリティ
    /// </summary>
    public static class FileUtility
    {
        /// <summary>ファイル名に使えない文字 (Windows の規則と実行環境の規則の両方)</summary>
        private static readonly char[] invalidChars = Path.GetInvalidFileNameChars().Union("\\/:*?\"<>|").ToArray();

        /// <summary>
        /// ファイル名に使えない文字と制御文字を取り除く。
        /// </summary>
        public static string RemoveInvalidFileName(string fileName)
        {
            return new string(fileName.Where(c => !char.IsControl(c) && !invalidChars.Contains(c)).ToArray());
        }
    }
}
