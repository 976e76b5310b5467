/*
 * Shared dialog bases. BelmeNiaDialog sends the inherited help action to MiniUtility.Help and
 * gives subclasses MessageShow, which returns BelmeNiaMessage's DialogResult so callers can branch
 * on it. BelmeNiaResizeDialog adds a sizable, maximizable 284×262 layout on top.
 */
using System.Windows.Forms;
using System.Drawing;
using Mivofen.Mini.Utility;

namespace Mivofen.Mini.Forms.Controls
{
    /// <summary>
    /// CmDKシステム共通の基底ダイアログクラスです。
    /// </summary>
    public class BelmeNiaDialog : Mivofen.Common.Controls.BaseDialog
    {
        /// <summary>
        /// ヘルプ表示メソッド
        /// </summary>
        protected override void HelpShow()
        {
            MiniUtility.Help();
        }

        /// <summary>
        /// メッセージ表示メソッド
        /// </summary>
        /// <param name="id">メッセージId</param>
        protected DialogResult MessageShow(MsgId id)
        {
            return BelmeNiaMessage.Show(this, id);
        }

    }
    /// <summary>
    /// A sizable, maximizable variant of BelmeNiaDialog with LocationSave turned on.
    /// </summary>
    public class BelmeNiaResizeDialog : BelmeNiaDialog
    {
        public BelmeNiaResizeDialog()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BelmeNiaResizeDialog
            // 
            this.ClientSize = new Size(284, 262);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.LocationSave = true;
            this.MaximizeBox = true;
            this.Name = "BelmeNiaResizeDialog";
            this.ResumeLayout(false);

        }
    }
}
