/*
 * Two exception types stop EmployeeManage.Initialize: one names the required columns missing from
 * the heading row, and the other carries a fixed message when no data row is left.
 */
using System;

namespace Mivofen.Common.ImportExport
{
    /// <summary>
    /// 取込ファイルに必須項目の列がない場合の例外
    /// </summary>
    public class DkImportRequiredException : Exception
    {
        public DkImportRequiredException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 取込ファイルにデータ行がない場合の例外
    /// </summary>
    public class DkImportNoRecordException : Exception
    {
        public DkImportNoRecordException()
            : base("取込むデータがありません。")
        {
        }
    }
}
