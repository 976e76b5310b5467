/*
 * Fixes EmployeeDialog in view-only mode and, once it is shown, closes it with Abort if IsUpdate
 * was set while loading, so the caller can reload its list.
 */
using System;
using System.Windows.Forms;
using Mivofen.Common.Controls;

namespace Mivofen.Common.Dialog
{
    /// <summary>
    /// 社員情報の表示（読み取り専用）ダイアログの基底クラス
    /// </summary>
    public class EmployeeViewDialog : EmployeeDialog
    {
        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="gridView">呼び出し元の社員情報一覧</param>
        /// <param name="collectionKeyName">社員情報コレクションのキーネーム</param>
        public EmployeeViewDialog(DkDataGridView gridView, string collectionKeyName) : base(gridView, collectionKeyName, false)
        {
        }

        /// <summary>
        /// 社員が見つからず一覧の再読込が必要な場合（<see cref="EmployeeDialog.IsUpdate"/>）は、Abort で閉じる。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.IsUpdate)
            {
                // Setting DialogResult on a modal form closes it right after it appears.
                this.DialogResult = DialogResult.Abort;
            }
        }
    }
}
