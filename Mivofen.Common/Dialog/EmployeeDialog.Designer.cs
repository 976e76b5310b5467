using System.Drawing;
using System.Windows.Forms;

namespace Mivofen.Common.Dialog
{
    partial class EmployeeDialog
    {
        /// <summary>ウィンドウの大きさに合わせるパネル</summary>
        protected Panel windowSizePanel;
        /// <summary>入力欄をスクロール表示するパネル</summary>
        protected Panel windowScrollPanel;
        /// <summary>ボタンを置く下部のパネル</summary>
        protected Panel bottomPanel;
        /// <summary>本人確認書類</summary>
        protected SelfControl selfControl;

        private Button entryButton;
        private Button cancelButton;
        private Button helpButton;
        private TextBox codeTextBox;
        private TextBox nameTextBox;
        private TextBox nameFTextBox;
        private TextBox tradeNameTextBox;
        private ComboBox sexComboBox;
        private DateTimePicker birthDatePicker;
        private TextBox numberTextBox;
        private TextBox addressTextBox;
        private TextBox emailTextBox;
        private TextBox memoTextBox;
        private TextBox statusTextBox;
        private CheckBox spouseCheckBox;
        private TextBox spouseNameTextBox;
        private TextBox spouseNameFTextBox;
        private ComboBox spouseSexComboBox;
        private DateTimePicker spouseBirthDatePicker;
        private TextBox spouseNumberTextBox;
        private CheckBox dependentsCheckBox;
        private DataGridView dependentsGridView;
        private Control[] selfControls;
        private Control[] spouseControls;

        /// <summary>
        /// 画面を組み立てる。
        /// </summary>
        private void InitializeComponent()
        {
            this.windowSizePanel = new Panel { Dock = DockStyle.Fill };
            this.windowScrollPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            this.bottomPanel = new Panel { Dock = DockStyle.Bottom, Size = new Size(656, 44) };
            this.windowSizePanel.SuspendLayout();
            this.windowScrollPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new Size(656, 600);

            // 本人
            var y = 8;
            this.AddHeader("本人", ref y);
            this.codeTextBox = this.AddField("コード", new TextBox { Width = 120, MaxLength = 20 }, ref y);
            this.nameTextBox = this.AddField("氏名", new TextBox { Width = 240 }, ref y);
            this.nameTextBox.TextChanged += this.nameTextBox_TextChanged;
            this.nameFTextBox = this.AddField("氏名カナ", new TextBox { Width = 240 }, ref y);
            this.tradeNameTextBox = this.AddField("屋号", new TextBox { Width = 240 }, ref y);
            this.sexComboBox = this.AddField("性別", NewSexComboBox(), ref y);
            this.birthDatePicker = this.AddField("生年月日", NewDatePicker(), ref y);
            this.numberTextBox = this.AddField("個人番号", new TextBox { Width = 120, MaxLength = 12 }, ref y);
            this.addressTextBox = this.AddField("住所", new TextBox { Width = 440 }, ref y);
            this.emailTextBox = this.AddField("メールアドレス", new TextBox { Width = 300 }, ref y);
            this.memoTextBox = this.AddField("メモ", new TextBox { Width = 440, Height = 44, Multiline = true, ScrollBars = ScrollBars.Vertical }, ref y);
            this.statusTextBox = this.AddField("ステータス", new TextBox { Width = 240 }, ref y);
            this.selfControls = new Control[] { this.codeTextBox, this.nameTextBox, this.nameFTextBox, this.tradeNameTextBox, this.sexComboBox,
                this.birthDatePicker, this.numberTextBox, this.addressTextBox, this.emailTextBox, this.memoTextBox };

            // 本人確認書類
            this.AddHeader("本人確認書類", ref y);
            this.selfControl = new SelfControl { Location = new Point(12, y) };
            this.windowScrollPanel.Controls.Add(this.selfControl);
            y += this.selfControl.Height + 8;

            // 配偶者
            this.spouseCheckBox = new CheckBox { Text = "配偶者を登録", Location = new Point(12, y), AutoSize = true };
            this.spouseCheckBox.CheckedChanged += this.entryCheckBox_CheckedChanged;
            this.windowScrollPanel.Controls.Add(this.spouseCheckBox);
            y += 26;
            this.spouseNameTextBox = this.AddField("氏名", new TextBox { Width = 240 }, ref y);
            this.spouseNameFTextBox = this.AddField("氏名カナ", new TextBox { Width = 240 }, ref y);
            this.spouseSexComboBox = this.AddField("性別", NewSexComboBox(), ref y);
            this.spouseBirthDatePicker = this.AddField("生年月日", NewDatePicker(), ref y);
            this.spouseNumberTextBox = this.AddField("個人番号", new TextBox { Width = 120, MaxLength = 12 }, ref y);
            this.spouseControls = new Control[] { this.spouseNameTextBox, this.spouseNameFTextBox, this.spouseSexComboBox, this.spouseBirthDatePicker, this.spouseNumberTextBox };

            // 扶養家族
            this.dependentsCheckBox = new CheckBox { Text = "扶養家族を登録", Location = new Point(12, y + 8), AutoSize = true };
            this.dependentsCheckBox.CheckedChanged += this.entryCheckBox_CheckedChanged;
            y += 34;
            this.dependentsGridView = new DataGridView
            {
                Location = new Point(12, y), Size = new Size(600, 22 * MaxDependents + 26),
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                RowHeadersWidth = 40, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing, ColumnHeadersHeight = 24,
                RowTemplate = { Height = 22 },
            };
            this.dependentsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "氏名", Width = 110 });
            this.dependentsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "氏名カナ", Width = 110 });
            this.dependentsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "続柄", Width = 60 });
            var sexColumn = new DataGridViewComboBoxColumn { HeaderText = "性別", Width = 60 };
            sexColumn.Items.AddRange(SexNames);
            this.dependentsGridView.Columns.Add(sexColumn);
            this.dependentsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "生年月日", Width = 90, ToolTipText = "yyyy/MM/dd" });
            this.dependentsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "個人番号", Width = 110, MaxInputLength = 12 });
            this.dependentsGridView.Rows.Add(MaxDependents);
            foreach (DataGridViewRow row in this.dependentsGridView.Rows)
            {
                row.HeaderCell.Value = (row.Index + 1).ToString();
            }
            this.windowScrollPanel.Controls.AddRange(new Control[] { this.dependentsCheckBox, this.dependentsGridView });

            // 下部のボタン
            this.entryButton = new Button { Text = "登録", Size = new Size(90, 28), Location = new Point(364, 8), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.entryButton.Click += this.entryButton_Click;
            this.cancelButton = new Button { Text = "キャンセル", Size = new Size(90, 28), Location = new Point(460, 8), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            this.helpButton = new Button { Text = "ヘルプ", Size = new Size(90, 28), Location = new Point(556, 8), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.helpButton.Click += this.HelpButton_Click;
            this.bottomPanel.Controls.AddRange(new Control[] { this.entryButton, this.cancelButton, this.helpButton });

            this.windowSizePanel.Controls.Add(this.windowScrollPanel);
            this.Controls.Add(this.windowSizePanel);
            this.Controls.Add(this.bottomPanel);
            this.CancelButton = this.cancelButton;
            this.MinimumSize = new Size(400, 300);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.bottomPanel.ResumeLayout(false);
            this.windowScrollPanel.ResumeLayout(false);
            this.windowSizePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void AddHeader(string text, ref int y)
        {
            this.windowScrollPanel.Controls.Add(new Label { Text = text, Location = new Point(12, y), AutoSize = true, Font = new Font(this.Font, FontStyle.Bold) });
            y += 22;
        }

        private T AddField<T>(string label, T control, ref int y) where T : Control
        {
            this.windowScrollPanel.Controls.Add(new Label { Text = label, Location = new Point(24, y + 3), AutoSize = true });
            control.Location = new Point(140, y);
            this.windowScrollPanel.Controls.Add(control);
            y += control.Height + 4;
            return control;
        }

        private static ComboBox NewSexComboBox()
        {
            var comboBox = new ComboBox { Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(SexNames);
            comboBox.SelectedIndex = 0;
            return comboBox;
        }

        private static DateTimePicker NewDatePicker()
        {
            return new DateTimePicker { Width = 140, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd", ShowCheckBox = true, Checked = false };
        }
    }
}
