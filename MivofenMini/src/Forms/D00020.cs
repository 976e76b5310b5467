/*
 * Edits the proxy part of the shared configuration held by BelmeNiaConfigManager.Instance. Load
 * copies the NetworkInfo values into the controls, and OK copies them back into the same object
 * and closes with DialogResult.OK. Cancel is the form's CancelButton, so it closes without
 * touching the configuration. This form changes the values in memory and writes no file itself.
 */
using System;
using Mivofen.Mini.Config;

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// オプション（ネットワーク設定）ダイアログ。
    /// [OK] で設定の NetworkInfo に反映し（ファイルへは終了時に暗号化して保存）、[キャンセル] では破棄します。
    /// </summary>
    public class D00020 : Mivofen.Mini.Forms.Controls.BelmeNiaDialog
    {
        public D00020()
        {
            InitializeComponent();
        }

        private void D00020_Load(object sender, EventArgs e)
        {
            BelmeNiaConfigDataNetworkInfo info = BelmeNiaConfigManager.Instance.Config.NetworkInfo;
            proxyCheckBox.Checked = info.Division;
            proxyTextBox.Text = info.Proxy;
            portTextBox.Text = info.Port;
            userIdTextBox.Text = info.UserId;
            passwordTextBox.Text = info.Password;
            // Setting Checked raises CheckedChanged only when the value changes, so loading false
            // onto the unchecked box would leave the group enabled without this direct call.
            proxyCheckBox_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// プロキシを使用しない間は入力欄を無効にします（入力値は保持）。
        /// </summary>
        private void proxyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            proxyGroupBox.Enabled = proxyCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            BelmeNiaConfigDataNetworkInfo info = BelmeNiaConfigManager.Instance.Config.NetworkInfo;
            info.Division = proxyCheckBox.Checked;
            info.Proxy = proxyTextBox.Text.Trim();
            info.Port = portTextBox.Text.Trim();
            // Unlike the address and port, the user ID and password are stored untrimmed, so
            // leading or trailing spaces are kept.
            info.UserId = userIdTextBox.Text;
            info.Password = passwordTextBox.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddLabel(string text, int y)
        {
            var label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            // The 3-pixel offset lines each label up with the text box placed at the same y, at
            // 20, 45, 70 and 95.
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = text;
            proxyGroupBox.Controls.Add(label);
        }

        private void InitializeComponent()
        {
            this.proxyCheckBox = new System.Windows.Forms.CheckBox();
            this.proxyGroupBox = new System.Windows.Forms.GroupBox();
            this.proxyTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.userIdTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.proxyGroupBox.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // proxyCheckBox
            // 
            this.proxyCheckBox.AutoSize = true;
            this.proxyCheckBox.Location = new System.Drawing.Point(12, 12);
            this.proxyCheckBox.Name = "proxyCheckBox";
            this.proxyCheckBox.TabIndex = 0;
            this.proxyCheckBox.Text = "プロキシサーバを使用する";
            this.proxyCheckBox.UseVisualStyleBackColor = true;
            this.proxyCheckBox.CheckedChanged += new System.EventHandler(this.proxyCheckBox_CheckedChanged);
            // 
            // proxyGroupBox
            // 
            AddLabel("アドレス:", 20);
            AddLabel("ポート:", 45);
            AddLabel("ユーザーID:", 70);
            AddLabel("パスワード:", 95);
            this.proxyGroupBox.Controls.Add(this.proxyTextBox);
            this.proxyGroupBox.Controls.Add(this.portTextBox);
            this.proxyGroupBox.Controls.Add(this.userIdTextBox);
            this.proxyGroupBox.Controls.Add(this.passwordTextBox);
            this.proxyGroupBox.Location = new System.Drawing.Point(12, 36);
            this.proxyGroupBox.Name = "proxyGroupBox";
            this.proxyGroupBox.Size = new System.Drawing.Size(402, 126);
            this.proxyGroupBox.TabIndex = 1;
            this.proxyGroupBox.TabStop = false;
            this.proxyGroupBox.Text = "プロキシ設定";
            // 
            // proxyTextBox
            // 
            this.proxyTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.proxyTextBox.Location = new System.Drawing.Point(110, 20);
            this.proxyTextBox.MaxLength = 256;
            this.proxyTextBox.Name = "proxyTextBox";
            this.proxyTextBox.Size = new System.Drawing.Size(278, 19);
            this.proxyTextBox.TabIndex = 0;
            // 
            // portTextBox
            // 
            this.portTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.portTextBox.Location = new System.Drawing.Point(110, 45);
            this.portTextBox.MaxLength = 5;
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(60, 19);
            this.portTextBox.TabIndex = 1;
            // 
            // userIdTextBox
            // 
            this.userIdTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.userIdTextBox.Location = new System.Drawing.Point(110, 70);
            this.userIdTextBox.MaxLength = 256;
            this.userIdTextBox.Name = "userIdTextBox";
            this.userIdTextBox.Size = new System.Drawing.Size(278, 19);
            this.userIdTextBox.TabIndex = 2;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.passwordTextBox.Location = new System.Drawing.Point(110, 95);
            this.passwordTextBox.MaxLength = 256;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(278, 19);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 170);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(426, 38);
            this.bottomPanel.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(228, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(324, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // D00020
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(426, 208);
            this.Controls.Add(this.proxyCheckBox);
            this.Controls.Add(this.proxyGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.Name = "D00020";
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.D00020_Load);
            this.proxyGroupBox.ResumeLayout(false);
            this.proxyGroupBox.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox proxyCheckBox;
        private System.Windows.Forms.GroupBox proxyGroupBox;
        private System.Windows.Forms.TextBox proxyTextBox;
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.TextBox userIdTextBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
