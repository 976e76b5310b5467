namespace Mivofen.Mini.Forms {

    partial class D01070 {

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.allSelectButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listView = new Mivofen.Common.Controls.DkListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.counterLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.referenceButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.deleteCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.methodRadioPanel = new System.Windows.Forms.Panel();
            this.removeAndAddRadioButton = new System.Windows.Forms.RadioButton();
            this.skipRadioButton = new System.Windows.Forms.RadioButton();
            this.pickupSelectButton = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.methodRadioPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "ファイルを開く";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPanel.Controls.Add(this.pickupSelectButton);
            this.buttonPanel.Controls.Add(this.allSelectButton);
            this.buttonPanel.Controls.Add(this.helpButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Location = new System.Drawing.Point(0, 476);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(734, 38);
            this.buttonPanel.TabIndex = 8;
            // 
            // allSelectButton
            // 
            this.allSelectButton.Location = new System.Drawing.Point(108, 3);
            this.allSelectButton.Name = "allSelectButton";
            this.allSelectButton.Size = new System.Drawing.Size(90, 23);
            this.allSelectButton.TabIndex = 1;
            this.allSelectButton.Text = "全て選択";
            this.allSelectButton.UseVisualStyleBackColor = true;
            this.allSelectButton.Click += new System.EventHandler(this.allSelectButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(12, 3);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(90, 23);
            this.helpButton.TabIndex = 0;
            this.helpButton.Text = "ヘルプ";
            this.helpButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(632, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(536, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "実行";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // fileTextBox
            // 
            this.fileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileTextBox.Location = new System.Drawing.Point(88, 16);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.ReadOnly = true;
            this.fileTextBox.Size = new System.Drawing.Size(400, 19);
            this.fileTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ファイル名：";
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader3,
            this.columnHeader4});
            this.listView.Location = new System.Drawing.Point(12, 43);
            this.listView.MultiSelect = true;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(710, 362);
            this.listView.TabIndex = 4;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "コード";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "氏名";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "生年月日";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "メールアドレス";
            this.columnHeader3.Width = 190;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "個人番号";
            this.columnHeader4.Width = 120;
            // 
            // counterLabel
            // 
            this.counterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.counterLabel.Location = new System.Drawing.Point(583, 25);
            this.counterLabel.Name = "counterLabel";
            this.counterLabel.Size = new System.Drawing.Size(142, 12);
            this.counterLabel.TabIndex = 3;
            this.counterLabel.Text = "999,999件のデータ";
            this.counterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.referenceButton);
            this.panel1.Location = new System.Drawing.Point(494, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(60, 23);
            this.panel1.TabIndex = 2;
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(0, 0);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(60, 23);
            this.referenceButton.TabIndex = 0;
            this.referenceButton.Text = "参照";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.Controls.Add(this.deleteCheckBox);
            this.panel2.Location = new System.Drawing.Point(11, 417);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(341, 22);
            this.panel2.TabIndex = 5;
            // 
            // deleteCheckBox
            // 
            this.deleteCheckBox.AutoSize = true;
            this.deleteCheckBox.Location = new System.Drawing.Point(3, 3);
            this.deleteCheckBox.Name = "deleteCheckBox";
            this.deleteCheckBox.Size = new System.Drawing.Size(252, 16);
            this.deleteCheckBox.TabIndex = 0;
            this.deleteCheckBox.Text = "収集対象者を全て削除後、インポートする";
            this.deleteCheckBox.UseVisualStyleBackColor = true;
            this.deleteCheckBox.CheckedChanged += new System.EventHandler(this.deleteCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(269, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "同一の収集対象者が登録されている場合の処理：";
            // 
            // methodRadioPanel
            // 
            this.methodRadioPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.methodRadioPanel.Controls.Add(this.label2);
            this.methodRadioPanel.Controls.Add(this.removeAndAddRadioButton);
            this.methodRadioPanel.Controls.Add(this.skipRadioButton);
            this.methodRadioPanel.Location = new System.Drawing.Point(0, 443);
            this.methodRadioPanel.Name = "methodRadioPanel";
            this.methodRadioPanel.Size = new System.Drawing.Size(611, 22);
            this.methodRadioPanel.TabIndex = 7;
            // 
            // removeAndAddRadioButton
            // 
            this.removeAndAddRadioButton.AutoSize = true;
            this.removeAndAddRadioButton.Location = new System.Drawing.Point(405, 3);
            this.removeAndAddRadioButton.Name = "removeAndAddRadioButton";
            this.removeAndAddRadioButton.Size = new System.Drawing.Size(119, 16);
            this.removeAndAddRadioButton.TabIndex = 1;
            this.removeAndAddRadioButton.TabStop = true;
            this.removeAndAddRadioButton.Text = "削除後に追加する";
            this.removeAndAddRadioButton.UseVisualStyleBackColor = true;
            // 
            // skipRadioButton
            // 
            this.skipRadioButton.AutoSize = true;
            this.skipRadioButton.Location = new System.Drawing.Point(290, 3);
            this.skipRadioButton.Name = "skipRadioButton";
            this.skipRadioButton.Size = new System.Drawing.Size(95, 16);
            this.skipRadioButton.TabIndex = 0;
            this.skipRadioButton.TabStop = true;
            this.skipRadioButton.Text = "スキップする";
            this.skipRadioButton.UseVisualStyleBackColor = true;
            // 
            // pickupSelectButton
            // 
            this.pickupSelectButton.Location = new System.Drawing.Point(204, 3);
            this.pickupSelectButton.Name = "pickupSelectButton";
            this.pickupSelectButton.Size = new System.Drawing.Size(190, 23);
            this.pickupSelectButton.TabIndex = 2;
            this.pickupSelectButton.Text = "新規追加可能なもののみ選択";
            this.pickupSelectButton.UseVisualStyleBackColor = true;
            this.pickupSelectButton.Click += new System.EventHandler(this.pickupSelectButton_Click);
            // 
            // D01070
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 514);
            this.Controls.Add(this.methodRadioPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.counterLabel);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(750, 552);
            this.Name = "D01070";
            this.Text = "収集対象者の選択";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.D01070_FormClosed);
            this.Load += new System.EventHandler(this.D01070_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.D01070_KeyPress);
            this.buttonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.methodRadioPanel.ResumeLayout(false);
            this.methodRadioPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button allSelectButton;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button referenceButton;
        private Mivofen.Common.Controls.DkListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label counterLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox deleteCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel methodRadioPanel;
        private System.Windows.Forms.RadioButton removeAndAddRadioButton;
        private System.Windows.Forms.RadioButton skipRadioButton;
        private System.Windows.Forms.Button pickupSelectButton;
    }
}
