/*
 * Extension helpers treat a panel's direct RadioButton children, or a combo box's DkComboBoxItem
 * entries, as a choice keyed by Tag; they also keep a DateTimePicker value inside its range and
 * split a path for a file dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mivofen.Common.Controls;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// パネルのラジオボタン、コンボボックス、日付選択、ファイルダイアログの拡張メソッド
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// パネル直下のラジオボタンのどれかがチェックされたときに action を呼ぶ。
        /// </summary>
        public static void AddRadioButtonCheckedEvent(this Control panel, Action<RadioButton> action)
        {
            // Only direct children are wired; radio buttons inside a nested container are not.
            foreach (RadioButton radio in panel.Controls.OfType<RadioButton>())
            {
                radio.CheckedChanged += (sender, e) =>
                {
                    var r = (RadioButton)sender;
                    // CheckedChanged fires both for the button being cleared and for the one being
                    // checked, so the Checked test leaves one call per change.
                    if (r.Checked) action(r);
                };
            }
        }

        /// <summary>
        /// パネル直下のラジオボタンのうち、Tag が tag と等しいものをチェックする。
        /// </summary>
        public static void CheckRadioButtonByTag(this Control panel, object tag)
        {
            // Static Equals also matches a null Tag to null; when nothing matches, the current
            // check is left as it is.
            RadioButton radio = panel.Controls.OfType<RadioButton>().FirstOrDefault(r => Equals(r.Tag, tag));
            if (radio != null) radio.Checked = true;
        }

        /// <summary>
        /// パネル直下のチェックされているラジオボタンの Tag。なければ null。
        /// </summary>
        public static object GetCheckedRadioButtonTag(this Control panel)
        {
            RadioButton radio = panel.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            return radio == null ? null : radio.Tag;
        }

        /// <summary>
        /// Tag が tag と等しい DkComboBoxItem を選択する。
        /// </summary>
        public static void SelectDkComboBoxItemByTag(this ComboBox comboBox, object tag)
        {
            // When no item matches, SelectedItem is set to null, which clears the selection.
            comboBox.SelectedItem = comboBox.Items.OfType<DkComboBoxItem>().FirstOrDefault(item => Equals(item.Tag, tag));
        }

        /// <summary>
        /// 選択されている DkComboBoxItem の Tag。選択がなければ null。
        /// </summary>
        public static object SelectedDkComboBoxItemTag(this ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as DkComboBoxItem;
            return item == null ? null : item.Tag;
        }

        /// <summary>
        /// 値を設定する。null なら baseDate。MinDate～MaxDate に収める。
        /// </summary>
        public static void SetDateTimePickerValue(this DateTimePicker picker, DateTime? value, DateTime baseDate)
        {
            DateTime date = value ?? baseDate;
            // The value is clamped because DateTimePicker throws when Value is set outside MinDate
            // to MaxDate; for example, a null value with a baseDate before MinDate ends as
            // MinDate.
            if (date < picker.MinDate) date = picker.MinDate;
            if (date > picker.MaxDate) date = picker.MaxDate;
            picker.Value = date;
        }

        /// <summary>
        /// パスのフォルダを初期フォルダ、ファイル名をファイル名に設定する。パスが空なら何もしない。
        /// </summary>
        public static void SetFilePath(this FileDialog dialog, string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            string directory = Path.GetDirectoryName(path);
            // For a bare file name the folder part is empty, so InitialDirectory keeps its
            // previous value.
            if (!string.IsNullOrEmpty(directory)) dialog.InitialDirectory = directory;
            dialog.FileName = Path.GetFileName(path);
        }
    }
}
