/*
 * TextBox that keeps its content grouped as four characters separated by '-', reformatting on
 * every text change. After each reformat it restores the caret by counting the code characters in
 * front of it. RawText gives callers the view without separators. The formatting flag stops the
 * reformat's own Text assignment from reformatting again.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// コードを 4 文字ごとに '-' で区切って表示する TextBox (例: ABCD-EFGH-IJKL)。
    /// </summary>
    public class FormatCodeTextBox : TextBox
    {
        /// <summary>入力できる文字の種類</summary>
        public enum InputStyles
        {
            /// <summary>制限なし</summary>
            None,
            /// <summary>半角英数字のみ</summary>
            AllowedAlphabetNum
        }

        private const char Separator = '-';
        private const int GroupLength = 4;
        private bool formatting;

        /// <summary>入力できる文字の種類</summary>
        [DefaultValue(InputStyles.None)]
        public InputStyles InputStyle { get; set; }

        /// <summary>区切りを除いたコード。設定すると区切って表示する。</summary>
        [DefaultValue("")]
        public string RawText
        {
            get { return this.Text.Replace(Separator.ToString(), string.Empty); }
            set { this.Text = Format((value ?? string.Empty).Replace(Separator.ToString(), string.Empty)); }
        }

        /// <summary>区切りのないコードを 4 文字ごとに区切る。</summary>
        private static string Format(string raw)
        {
            // The capacity allows one separator per four characters; "ABCDEFGHIJ" becomes
            // "ABCD-EFGH-IJ".
            var sb = new StringBuilder(raw.Length + raw.Length / GroupLength);
            for (int i = 0; i < raw.Length; i++)
            {
                if (i > 0 && i % GroupLength == 0) sb.Append(Separator);
                sb.Append(raw[i]);
            }
            return sb.ToString();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c) && this.InputStyle == InputStyles.AllowedAlphabetNum
                && !((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // 区切りの直後での BackSpace は、区切りの前の文字を消す
            int start = this.SelectionStart;
            // Moving the caret back past the separator makes the Backspace that follows delete the
            // character before it, and the reformat then regroups the rest.
            if (e.KeyCode == Keys.Back && this.SelectionLength == 0 && start > 1 && this.Text[start - 1] == Separator)
            {
                this.SelectionStart = start - 1;
            }
            base.OnKeyDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.formatting)
            {
                string text = this.Text;
                // Separators are stripped before regrouping, so a '-' typed by the user in the
                // wrong place does not survive.
                string formatted = Format(text.Replace(Separator.ToString(), string.Empty));
                if (formatted != text)
                {
                    // キャレットの前にあるコード文字の数を保ったまま区切り直す
                    int rawCaret = 0;
                    for (int i = 0; i < this.SelectionStart && i < text.Length; i++)
                    {
                        if (text[i] != Separator) rawCaret++;
                    }
                    // The inner Text assignment re-enters OnTextChanged with formatting set, which
                    // raises TextChanged once for the formatted text; the outer call then returns
                    // without raising it again.
                    this.formatting = true;
                    this.Text = formatted;
                    this.formatting = false;
                    // Example: inserting 'X' after "ABC" in "ABCD-EFG" gives "ABCXD-EFG" with
                    // rawCaret 4 and formatted "ABCX-DEFG". The caret is 4 + 3/4 = 4, and the next
                    // rule moves it past the separator to 5.
                    int caret = rawCaret + (rawCaret > 0 ? (rawCaret - 1) / GroupLength : 0);
                    if (rawCaret > 0 && rawCaret % GroupLength == 0 && caret + 1 < formatted.Length) caret++;
                    this.SelectionStart = Math.Min(caret, formatted.Length);
                    return;
                }
            }
            base.OnTextChanged(e);
        }
    }
}
