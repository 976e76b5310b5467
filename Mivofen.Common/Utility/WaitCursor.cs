/*
 * Switches the mouse cursor to the wait cursor on construction and restores the cursor saved at
 * that moment on disposal, so a using block shows a busy cursor while it runs.
 */
using System;
using System.Windows.Forms;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// 生成から破棄 (using の終わり) までマウスカーソルを待機カーソルにする。
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor oldCursor;
        private bool disposed;

        public WaitCursor()
        {
            this.oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>元のカーソルに戻す。</summary>
        public void Dispose()
        {
            if (this.disposed) return;
            this.disposed = true;
            Cursor.Current = this.oldCursor;
        }
    }
}
