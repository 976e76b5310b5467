/*
 * Base form for dialogs that sets dialog-style window defaults, forwards a help button click to an
 * overridable HelpShow, and remembers window bounds for each dialog type while the process runs.
 * OnFormClosed stores the bounds in a static dictionary keyed by the runtime type's full name.
 * OnLoad reads them back for the next instance of the same type. Both ends act only when
 * LocationSave is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 全ダイアログの基底クラス。ヘルプ表示と位置・サイズの復元を受け持つ。
    /// </summary>
    public class BaseDialog : Form
    {
        /// <summary>型名ごとの、前回閉じたときの位置とサイズ (実行中のみ保持)</summary>
        private static readonly Dictionary<string, Rectangle> savedBounds = new Dictionary<string, Rectangle>();

        /// <summary>
        /// ダイアログの既定: 固定枠、最大化・最小化なし、アイコンとタスクバー表示なし、親の中央に表示。
        /// </summary>
        public BaseDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// true のとき、同じ型のダイアログを次に開いたときに前回の位置とサイズを復元する。
        /// </summary>
        [DefaultValue(false)]
        public bool LocationSave { get; set; }

        /// <summary>
        /// ヘルプを表示する。派生クラスで実装する。
        /// </summary>
        protected virtual void HelpShow()
        {
        }

        /// <summary>
        /// ヘルプボタンのクリック処理。派生クラスのヘルプボタンの Click に登録して使う。
        /// </summary>
        protected void HelpButton_Click(object sender, EventArgs e)
        {
            this.HelpShow();
        }

        /// <summary>
        /// 入力中のコントロールの値を確定する (検証イベントを起こす)。
        /// </summary>
        protected void UpdateCurrentControl()
        {
            // Raises Validating and Validated for the active control, so handlers such as
            // DkTextBox's trailing-space trim run before values are read.
            this.Validate();
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle bounds;
            if (this.LocationSave && !this.DesignMode && savedBounds.TryGetValue(this.GetType().FullName, out bounds))
            {
                // Manual is needed because CenterParent would otherwise move the form away from
                // the restored bounds.
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = bounds;
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.LocationSave)
            {
                // When the form is maximized or minimized, RestoreBounds holds the normal-state
                // rectangle, so the next open starts at that normal size.
                savedBounds[this.GetType().FullName] = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            }
            base.OnFormClosed(e);
        }
    }
}
