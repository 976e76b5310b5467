using System.Runtime.CompilerServices;
using ExcelDataReader;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// Excel ユーティリティ
    /// </summary>
    public static class ExcelUtility
    {
        /// <summary>
        /// Excel ファイルを読めるかどうか。
        /// Excel 本体の代わりに ExcelDataReader で読むので、そのアセンブリを読み込めるかで判定する。
        /// </summary>
        /// <returns>読める場合 true</returns>
        public static bool IsInstall()
        {
            try
            {
                return LoadReader();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ExcelDataReader の読込（読み込めない場合は呼出し時に例外になるよう別メソッドにする）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool LoadReader()
        {
            return typeof(ExcelReaderFactory).Assembly != null;
        }
    }
}
