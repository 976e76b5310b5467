/*
 * Password-change dialog. OK checks that all three boxes are filled and the two new entries match,
 * then asks BelmeNiaLoginManager to change the password. The error codes ETWCC_INVALID_PASSWORD
 * and ETWCC_PASSWORD_NOT_CHANGED clear the boxes that must be retyped and move focus there; any
 * other failure shows a general message. The dialog closes with OK only when the change call
 * returns without an exception, and Cancel closes it through the cancel button's DialogResult.
 */
using System;

namespace Mivofen.Mini.Forms
{
    public class D00030 : Mivofen.Mini.Forms.Controls.BelmeNiaDialog
    {
        public D00030()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            UpdateCurrentControl();
            if (IsError())
            {
                return;
            }
            try
            {
                // Only the current and new passwords are sent; the repeat box serves only the
                // match check in IsError.
                BelmeNiaLoginManager.Instance.ChangePassword(passwordTextBox.Text, newPasswordTextBox.Text);
            }
            catch (Exception error)
            {
                RenratiaClient.Common.TccomErrorInfo errorInfo = new RenratiaClient.Common.TccomErrorInfo();
                errorInfo.SetErrorMessage(error);
                // ErrorCode is filled by SetErrorMessage from the caught exception and compared as
                // an exact string.
                if (errorInfo.ErrorCode == "ETWCC_INVALID_PASSWORD")
                {
                    MessageShow(MsgId.DKMS_10380);
                    // All three boxes are cleared and focus returns to the first, so the user
                    // starts over.
                    passwordTextBox.Text = String.Empty;
                    newPasswordTextBox.Text = String.Empty;
                    repeatedPasswordTextBox.Text = String.Empty;
                    passwordTextBox.Focus();
                }
                else if (errorInfo.ErrorCode == "ETWCC_PASSWORD_NOT_CHANGED")
                {
                    MessageShow(MsgId.DKMS_10390);
                    // The current password is kept; only the new pair is cleared for another
                    // entry.
                    newPasswordTextBox.Text = String.Empty;
                    repeatedPasswordTextBox.Text = String.Empty;
                    newPasswordTextBox.Focus();
                }
                else
                {
                    MessageShow(MsgId.DKMS_10400);
                }
                // Returning without setting DialogResult keeps the dialog open.
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Checks run in box order and stop at the first problem, so only one message shows at a
        /// time. Returns true when the user must fix something.
        /// </summary>
        private bool IsError()
        {
            if (String.IsNullOrEmpty(passwordTextBox.Text))
            {
                MessageShow(MsgId.DKMS_10340);
                passwordTextBox.Focus();
                return true;
            }
            if (String.IsNullOrEmpty(newPasswordTextBox.Text))
            {
                MessageShow(MsgId.DKMS_10350);
                newPasswordTextBox.Focus();
                return true;
            }
            if (String.IsNullOrEmpty(repeatedPasswordTextBox.Text))
            {
                MessageShow(MsgId.DKMS_10360);
                repeatedPasswordTextBox.Focus();
                return true;
            }
            // String != is an ordinal comparison, so case and spaces count. On a mismatch both new
            // boxes are cleared.
            if (newPasswordTextBox.Text != repeatedPasswordTextBox.Text)
            {
                MessageShow(MsgId.DKMS_10370);
                newPasswordTextBox.Text = String.Empty;
                repeatedPasswordTextBox.Text = String.Empty;
                newPasswordTextBox.Focus();
                return true;
            }

            return false;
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

        /// <summary>
        /// Each password box is masked, limited to 50 characters and has IME input off. okButton is
        /// the AcceptButton, so Enter submits through okButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.passwordTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.newPasswordTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.repeatedPasswordTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 99);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(426, 38);
            this.bottomPanel.TabIndex = 6;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(228, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(324, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "現在のパスワード:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.passwordTextBox.InputLimit = "";
            this.passwordTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.None;
            this.passwordTextBox.InvalidChar = false;
            this.passwordTextBox.Location = new System.Drawing.Point(167, 12);
            this.passwordTextBox.MaxLength = 50;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(218, 19);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.TrimEndWhiteSpace = false;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // newPasswordTextBox
            // 
            this.newPasswordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.newPasswordTextBox.InputLimit = "";
            this.newPasswordTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.None;
            this.newPasswordTextBox.InvalidChar = false;
            this.newPasswordTextBox.Location = new System.Drawing.Point(167, 37);
            this.newPasswordTextBox.MaxLength = 50;
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.Size = new System.Drawing.Size(218, 19);
            this.newPasswordTextBox.TabIndex = 3;
            this.newPasswordTextBox.TrimEndWhiteSpace = false;
            this.newPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "新しいパスワード:";
            // 
            // repeatedPasswordTextBox
            // 
            this.repeatedPasswordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.repeatedPasswordTextBox.InputLimit = "";
            this.repeatedPasswordTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.None;
            this.repeatedPasswordTextBox.InvalidChar = false;
            this.repeatedPasswordTextBox.Location = new System.Drawing.Point(167, 62);
            this.repeatedPasswordTextBox.MaxLength = 50;
            this.repeatedPasswordTextBox.Name = "repeatedPasswordTextBox";
            this.repeatedPasswordTextBox.Size = new System.Drawing.Size(218, 19);
            this.repeatedPasswordTextBox.TabIndex = 5;
            this.repeatedPasswordTextBox.TrimEndWhiteSpace = false;
            this.repeatedPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "新しいパスワード(確認):";
            // 
            // D00030
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(426, 137);
            this.Controls.Add(this.repeatedPasswordTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.newPasswordTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bottomPanel);
            this.Name = "D00030";
            this.Text = "パスワード変更";
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label1;
        private Mivofen.Common.Controls.DkTextBox passwordTextBox;
        private Mivofen.Common.Controls.DkTextBox newPasswordTextBox;
        private System.Windows.Forms.Label label2;
        private Mivofen.Common.Controls.DkTextBox repeatedPasswordTextBox;
        private System.Windows.Forms.Label label3;
    }
}
