/*
 * Pairs a display string with a value of any type for use as a combo box item.
 */
namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 表示文字列と値 (Tag) を持つコンボボックスの項目。
    /// </summary>
    public class DkComboBoxItem
    {
        public DkComboBoxItem(string text, object tag)
        {
            this.Text = text;
            this.Tag = tag;
        }

        /// <summary>表示文字列</summary>
        public string Text { get; private set; }

        /// <summary>項目の値</summary>
        public object Tag { get; private set; }

        /// <summary>
        /// ComboBox shows ToString when no DisplayMember is set, so Text is what the list displays.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
