/*
 * TextBox that filters typed characters in OnKeyPress and trims trailing white space once
 * validation completes. Control characters such as Backspace always pass. A printable character is
 * rejected by the first check that fails, in this order: the InputLimit pattern, the half-width
 * style range, then the surrogate test.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 入力できる文字を制限できる TextBox。
    /// </summary>
    public class DkTextBox : TextBox
    {
        /// <summary>入力の種類</summary>
        public enum InputStyles
        {
            /// <summary>指定なし</summary>
            None,
            /// <summary>自由入力</summary>
            Free,
            /// <summary>半角英数記号のみ</summary>
            AllowedHalfAlphabetAndNum,
            /// <summary>英数 (半角) のみ</summary>
            AlphabetAmount
        }

        private string inputLimit = string.Empty;

        /// <summary>入力できる 1 文字を表す正規表現 (空なら制限なし)</summary>
        [DefaultValue("")]
        public string InputLimit
        {
            get { return this.inputLimit; }
            set { this.inputLimit = value ?? string.Empty; }
        }

        /// <summary>入力の種類。AllowedHalfAlphabetAndNum と AlphabetAmount は半角文字だけを受け付ける。</summary>
        [DefaultValue(InputStyles.None)]
        public InputStyles InputStyle { get; set; }

        /// <summary>true のとき、扱えない文字 (サロゲートペアの文字) を受け付けない。</summary>
        [DefaultValue(true)]
        public bool InvalidChar { get; set; } = true;

        /// <summary>true のとき、フォーカスを離れるときに末尾の空白を取り除く。</summary>
        [DefaultValue(true)]
        public bool TrimEndWhiteSpace { get; set; } = true;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c))
            {
                // The pattern is wrapped as ^(?:...)$, so it must match the whole single
                // character; for example, "[0-9]|-" accepts '5' and '-' but not 'a'.
                if (this.inputLimit.Length > 0 && !Regex.IsMatch(c.ToString(), "^(?:" + this.inputLimit + ")$"))
                {
                    e.Handled = true;
                }
                else if ((this.InputStyle == InputStyles.AllowedHalfAlphabetAndNum || this.InputStyle == InputStyles.AlphabetAmount) && (c < 0x20 || c > 0x7e))
                {
                    // Both half-width styles allow only printable ASCII, from 0x20 (space) through
                    // 0x7E ('~'), so full-width letters are rejected.
                    e.Handled = true;
                }
                else if (this.InvalidChar && char.IsSurrogate(c))
                {
                    // A surrogate code unit is one half of a character outside the Basic
                    // Multilingual Plane; rejecting it blocks such characters.
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnValidated(System.EventArgs e)
        {
            if (this.TrimEndWhiteSpace)
            {
                string trimmed = this.Text.TrimEnd();
                // TrimEnd also removes full-width spaces (U+3000); Text is reassigned only when
                // something was trimmed, so an unchanged value raises no TextChanged.
                if (trimmed != this.Text) this.Text = trimmed;
            }
            base.OnValidated(e);
        }
    }
}
