/*
 * Button-like control that draws one of four images, chosen from its enabled, hover and pressed
 * state. When an image is missing it falls back to the normal image, and then to a system-drawn
 * button. Mouse handlers set the mouseOver and pressed flags and invalidate, and OnPaint reads
 * those flags. Every click, whether from the mouse, PerformClick or the Space key, passes through
 * OnClick, which copies DialogResult to the containing form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 状態 (通常・マウスオーバー・押下・無効) ごとの画像で描くボタン。
    /// </summary>
    public class ImageButton : Control, IButtonControl
    {
        private Image normalImage, overImage, pressedImage, disableImage;
        private bool mouseOver, pressed;
        private string toolTipText = string.Empty;
        private readonly ToolTip toolTip = new ToolTip();

        public ImageButton()
        {
            // UserPaint with double buffering lets OnPaint draw everything without flicker;
            // Selectable lets the button take focus so the Space key reaches it.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable
                | ControlStyles.StandardClick, true);
            // With StandardDoubleClick off, two quick clicks raise Click twice instead of Click
            // and then DoubleClick.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.BackColor = Color.Transparent;
        }

        /// <summary>通常時の画像</summary>
        [DefaultValue(null)]
        public Image NormalImage { get { return this.normalImage; } set { this.normalImage = value; this.Invalidate(); } }

        /// <summary>マウスが乗っているときの画像</summary>
        [DefaultValue(null)]
        public Image OverImage { get { return this.overImage; } set { this.overImage = value; this.Invalidate(); } }

        /// <summary>押されているときの画像</summary>
        [DefaultValue(null)]
        public Image PressedImage { get { return this.pressedImage; } set { this.pressedImage = value; this.Invalidate(); } }

        /// <summary>無効のときの画像</summary>
        [DefaultValue(null)]
        public Image DisableImage { get { return this.disableImage; } set { this.disableImage = value; this.Invalidate(); } }

        /// <summary>ツールチップに出す文字列 (空なら出さない)</summary>
        [DefaultValue("")]
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                this.toolTipText = value ?? string.Empty;
                // Passing null when the text is empty removes the tooltip instead of showing an
                // empty one.
                this.toolTip.SetToolTip(this, this.toolTipText.Length == 0 ? null : this.toolTipText);
            }
        }

        /// <summary>クリックしたときに親フォームへ設定するダイアログ結果</summary>
        [DefaultValue(DialogResult.None)]
        public DialogResult DialogResult { get; set; }

        /// <summary>既定のボタン (AcceptButton) であることの通知。画像で描くため見た目は変えない。</summary>
        public void NotifyDefault(bool value)
        {
        }

        /// <summary>クリックを発生させる。</summary>
        public void PerformClick()
        {
            // CanSelect is false for a hidden or disabled button, so PerformClick does nothing
            // then.
            if (this.CanSelect) this.OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = this.FindForm();
            // Setting a modal form's DialogResult closes it, so a button whose DialogResult is OK
            // ends the dialog when clicked.
            if (form != null && this.DialogResult != DialogResult.None) form.DialogResult = this.DialogResult;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The pressed image shows only while the pointer is still over the button; dragging
            // off while holding the button shows the normal image.
            Image image = !this.Enabled ? this.disableImage
                : this.pressed && this.mouseOver ? this.pressedImage
                : this.mouseOver ? this.overImage
                : null;
            image = image ?? this.normalImage;
            if (image != null)
            {
                e.Graphics.DrawImage(image, this.ClientRectangle);
            }
            else
            {
                // With no image at all, a standard button face is drawn so the control stays
                // visible.
                ControlPaint.DrawButton(e.Graphics, this.ClientRectangle, !this.Enabled ? ButtonState.Inactive : this.pressed ? ButtonState.Pushed : ButtonState.Normal);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.mouseOver = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.mouseOver = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Focus();
                this.pressed = true;
                // mouseOver is set here too, so a press shows the pressed image even without an
                // earlier MouseEnter.
                this.mouseOver = true;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.pressed = false;
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // A Space press clicks on key release; Enter is not handled here.
            if (e.KeyCode == Keys.Space) this.PerformClick();
            base.OnKeyUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Clears pressed so that a button disabled while held down is not drawn as pressed
            // later.
            this.pressed = false;
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The ToolTip belongs to this control and is disposed with it.
            if (disposing) this.toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
