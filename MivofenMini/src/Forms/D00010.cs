/*
 * Collects a P-code, login ID and password, and fills the first two and the save flag from the
 * shared config on Load. The login button checks the input, then logs in to the server in up to
 * three stages: LoginExecute, then IsAvailableService, then, only when MncDataCountCheck is set, a
 * count of the header list. Any failure after the first stage calls LogoutExecute before showing
 * its message, so a half-finished login is not left open. Success sets DialogResult to OK, which
 * closes the dialog when it is shown modally. Validation and server errors leave the form open so
 * the user can retry.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using Mivofen.Common.Utility;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms.Controls;
using RenratiaClient.Common;

namespace Mivofen.Mini.Forms
{
  /// <summary>
  /// ログインフォーム
  /// </summary>
  public class D00010 : BelmeNiaDialog
  {
    #region 定数

    /// <summary>
    /// Command ID given to AddMenu; SystemMenuControl uses it to route a click on the window-menu
    /// item to versionMenu_Click.
    /// </summary>
    private const uint MENU_ID_VERSION = 1;

    #endregion

    #region 変数

    /// <summary>
    /// 窓メニューコントローラー
    /// </summary>
    SystemMenuControl systemMenu;

    #endregion

    #region プロパティ

    /// <summary>
    /// MN収集対象件数をチェックするかを判定する値または設定します。
    /// </summary>
    public bool MncDataCountCheck { get; set; }
    /// <summary>
    /// MN収集対象件数を取得します。
    /// </summary>
    public int MncDataCount { get; set; }

    #endregion

    #region コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public D00010()
    {
      // InitializeComponent must run first so the controls exist. The defaults below mean the
      // count check is off unless a caller turns it on before showing the form.
      InitializeComponent();
      this.MncDataCountCheck = false;
      this.MncDataCount = 0;
    }

    #endregion

    #region イベントハンドラ

    /// <summary>
    /// 画面ロード処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void D00010_Load(object sender, EventArgs e)
    {
      // 窓メニューの構築
      this.systemMenu = new SystemMenuControl(this);
      // Adds the version item and then a separator to the form's window menu. Clicks on it reach
      // this form through the WndProc override.
      this.systemMenu.AddMenu("バージョン情報(&A)...", MENU_ID_VERSION, this.versionMenu_Click);
      this.systemMenu.AddSeparator();

      // コンフィグ情報からログイン情報を復元
      BelmeNiaConfigDataLoginInfo info = BelmeNiaConfigManager.Instance.Config.LoginInfo;
      // The P-code uses RawText, while the login ID uses Text. loginButton_Click reads and saves
      // the same properties, so the stored values round-trip in the same form.
      this.pcodeTextBox.RawText = info.ProductCd;
      this.loginIdTextBox.Text = info.LoginId;
      this.saveCheckBox.Checked = info.Retention;

      // Pコード、ログインIDが保存されている場合はパスワードにフォーカスを設定
      if (!string.IsNullOrWhiteSpace(info.ProductCd) && !string.IsNullOrWhiteSpace(info.LoginId))
      {
        // Focus moves to the password box only when both saved values are non-blank. Otherwise
        // focus follows the tab order, which starts at the P-code box.
        this.ActiveControl = this.passwordTextBox;
      }
    }

    /// <summary>
    /// ウィンドウプロシージャオーバーライド
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
      // systemMenu stays null until Load runs, but messages arrive before that, so the null check
      // is needed. When WindowMenuProc returns true, the message was a window-menu click it
      // handled, and the base procedure is skipped.
      if (this.systemMenu != null && this.systemMenu.WindowMenuProc(ref m))
      {
        // 窓メニューのクリック処理が実行された場合は見送り
        return;
      }
      // 標準処理
      base.WndProc(ref m);
    }

    /// <summary>
    /// バージョン情報（窓メニュー）
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void versionMenu_Click(object sender, EventArgs e)
    {
      // The modal child is owned by this form and is disposed as soon as it closes.
      using (D09010 form = new D09010())
      {
        form.ShowDialog(this);
      }
    }

    /// <summary>
    /// [オプション]ボタンクリック処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void optionButton_Click(object sender, EventArgs e)
    {
      using (D00020 form = new D00020())
      {
        form.ShowDialog(this);
      }
    }

    /// <summary>
    /// [メンテナンス]ボタンクリック処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void maintenanceButton_Click(object sender, EventArgs e)
    {
      // サポート情報URLを起動する
      Process.Start(ConfigurationManager.AppSettings["maintenanceUrl"]);
    }

    /// <summary>
    /// [ログイン]ボタンクリック処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void loginButton_Click(object sender, EventArgs e)
    {
      // Pコードが入力されているかチェック
      if (string.IsNullOrWhiteSpace(this.pcodeTextBox.RawText))
      {
        // Fields are checked in order: P-code, login ID, password. The first empty one shows its
        // message, takes focus and ends the handler. The password uses IsNullOrEmpty rather than
        // IsNullOrWhiteSpace, so a password made only of spaces is still sent to the server.
        BelmeNiaMessage.Show(this, MsgId.DKMS_10030);
        this.pcodeTextBox.Focus();
        return;
      }

      // ログインIDが入力されているかチェック
      if (string.IsNullOrWhiteSpace(this.loginIdTextBox.Text))
      {
        BelmeNiaMessage.Show(this, MsgId.DKMS_10040);
        this.loginIdTextBox.Focus();
        return;
      }

      // パスワードが入力されているかチェック
      if (string.IsNullOrEmpty(this.passwordTextBox.Text))
      {
        BelmeNiaMessage.Show(this, MsgId.DKMS_10050);
        this.passwordTextBox.Focus();
        return;
      }

      // The wait cursor lives in a using block, so the normal cursor comes back on every return
      // inside it.
      using (WaitCursor cursor = new WaitCursor())
      {
        // ログイン
        try
        {
          // 認証サーバとの通信
          BelmeNiaLoginManager.Instance.LoginExecute(this.pcodeTextBox.RawText, this.loginIdTextBox.Text, this.passwordTextBox.Text);
        }
        catch (Exception ex)
        {
          // The exception is turned into an ErrorCode string, and each branch maps a group of
          // codes to one message. Any code not listed gets the same message as the network errors.
          TccomErrorInfo errInfo = new TccomErrorInfo();
          errInfo.SetErrorMessage(ex);
          // 認証サーバ通信系
          if (errInfo.ErrorCode == "ETCCAP_MINI_AUTH_SERVER_TRUST_FAILURE" ||
              errInfo.ErrorCode == "ETCCAP_MINI_AUTH_SERVER_CONNECT_ERROR" ||
              errInfo.ErrorCode == "ETCCOM_NETWORK_UNPROTOCOL_ERROR")
          {
            // ログインに失敗しました。回線状況やネットワークの設定等をご確認の上、再度ログインをしてください。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10060);
          }
          // サービス停止中、またはメンテナンス中
          else if (errInfo.ErrorCode == "ETWCC_SERVICE_CLOSED" ||
                   errInfo.ErrorCode == "ETWCC_ON_MAINTENANCE")
          {
            // 現在、達人Cubeサーバはサービス停止中、もしくはメンテナンス中のためご利用できません。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10070);
          }
          // Pコード不正
          else if (errInfo.ErrorCode == "ETWCC_GROUP_NOT_FOUND" ||
                   errInfo.ErrorCode == "ETWCC_USER_NOT_FOUND" ||
                   errInfo.ErrorCode == "ETWCC_INVALID_PASSWORD" ||
                   errInfo.ErrorCode == "ETWCC_INACTIVE_GROUP")
          {
            // Pコード、ログインID、パスワードが正しくありません。ご確認の上、再度入力してください。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10080);
            // On a credentials error, only the password is cleared and focused. The P-code and
            // login ID stay so the user can retype just the password.
            this.passwordTextBox.Text = string.Empty;
            this.passwordTextBox.Focus();
          }
          // 試用Pコードの有効期間が終了している
          else if (errInfo.ErrorCode == "ETCCAP_BOP_UNAUTHORIZED_SERVICE" ||
                   errInfo.ErrorCode == "ETWCC_TRIAL_VALIDTERM_TIMEOUT")
          {
            // 体験版Pコードの有効期限切れです。ご利用いただくには製品版のご購入が必要です。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10290);
            this.passwordTextBox.Text = string.Empty;
            this.passwordTextBox.Focus();
          }
          //ログイン済み
          else if (errInfo.ErrorCode == "ETWCC_STILL_LOGIN")
          {
            //ログイン済みです。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10300);
          }
          // その他（認証サーバ通信系）
          else
          {
            BelmeNiaMessage.Show(this, MsgId.DKMS_10060);
          }
          // Every first-stage failure ends here with DialogResult unchanged, so the dialog stays
          // open.
          return;
        }
        // This stage runs only after LoginExecute succeeded. That is why its failure path logs out
        // before reporting the error.
        try
        {
          // サービス利用可能かチェック(※試用Pコードで有効期限が終了していた場合、ここで例外が発生する)
          BelmeNiaLoginManager.Instance.IsAvailableService();
        }
        catch (Exception ex)
        {
          // ログアウト処理
          BelmeNiaLoginManager.Instance.LogoutExecute();

          // These two exception types show the same expiry message as the expiry codes from the
          // first stage. Any other exception gets the network message.
          if (ex is BelmeNiaTrialValidTermTimeoutException || ex is BelmeNiaServiceNotAvailableException)
          {
            // 体験版Pコードの有効期限切れです。ご利用いただくには製品版のご購入が必要です。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10290);
            this.passwordTextBox.Text = string.Empty;
            this.passwordTextBox.Focus();
          }
          else
          {
            BelmeNiaMessage.Show(this, MsgId.DKMS_10060);
          }

          return;
        }
        // コンフィグ情報に保存
        BelmeNiaConfigDataLoginInfo info = BelmeNiaConfigManager.Instance.Config.LoginInfo;
        // This runs only after both stages succeed, so a failed login never changes the stored
        // values. When the box is unchecked, the values are blanked, so the next Load fills empty
        // fields and leaves focus off the password.
        bool saveFlag = this.saveCheckBox.Checked;
        info.ProductCd = saveFlag ? this.pcodeTextBox.RawText : string.Empty;
        info.LoginId = saveFlag ? this.loginIdTextBox.Text : string.Empty;
        info.Retention = saveFlag;

        if (this.MncDataCountCheck)
        {
          try
          {
            // The count is stored in MncDataCount before the check below, so a caller can read the
            // fetched value. If the fetch throws, the user is logged out and the form stays open.
            this.MncDataCount = BelmeNiaLoginManager.Instance.GetBopMiniService().GetMncDataHeaderList().Count;
          }
          catch (Exception)
          {
            // ログアウト処理
            BelmeNiaLoginManager.Instance.LogoutExecute();
            // ログインに失敗しました。回線状況やネットワークの設定等をご確認の上、再度ログインをしてください。
            BelmeNiaMessage.Show(this, MsgId.DKMS_10060);
            return;
          }
          // A count of zero or less logs the user out and closes the dialog with Cancel. To the
          // caller this looks the same as the cancel button, but a message has already been shown.
          if (this.MncDataCount <= 0)
          {
            // ログアウト処理
            BelmeNiaLoginManager.Instance.LogoutExecute();
            // MN収集対象が見つからないのでメッセージを表示
            BelmeNiaMessage.Show(this, MsgId.DKMS_10230);
            // DialogResultを「Cancel」に設定して処理を終了
            this.DialogResult = DialogResult.Cancel;
            return;
          }
        }

        // ログインが成功した場合は、DialogResultを「OK」に設定して処理を終了
        this.DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// [取消]ボタンクリック処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cancelButton_Click(object sender, EventArgs e)
    {
      // ログインをキャンセルした場合は、DialogResultを「Cancel」に設定して処理を終了
      this.DialogResult = DialogResult.Cancel;
    }

    #endregion

    #region Windows フォーム デザイナによって生成されたコード

    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes only the designer container. The child dialogs are disposed by their own using
      // blocks.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D00010));
      this.bottomPanel = new System.Windows.Forms.Panel();
      this.maintenanceButton = new Mivofen.Common.Controls.ImageButton();
      this.cancelButton = new Mivofen.Common.Controls.ImageButton();
      this.loginButton = new Mivofen.Common.Controls.ImageButton();
      this.optionButton = new Mivofen.Common.Controls.ImageButton();
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.pcodeTextBox = new Mivofen.Common.Controls.FormatCodeTextBox();
      this.loginIdTextBox = new Mivofen.Common.Controls.DkTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.passwordTextBox = new Mivofen.Common.Controls.DkTextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.saveCheckBox = new System.Windows.Forms.CheckBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.bottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // bottomPanel
      // 
      this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(103)))), ((int)(((byte)(142)))));
      this.bottomPanel.Controls.Add(this.maintenanceButton);
      this.bottomPanel.Controls.Add(this.cancelButton);
      this.bottomPanel.Controls.Add(this.loginButton);
      this.bottomPanel.Controls.Add(this.optionButton);
      this.bottomPanel.Location = new System.Drawing.Point(0, 353);
      this.bottomPanel.Name = "bottomPanel";
      this.bottomPanel.Size = new System.Drawing.Size(384, 61);
      this.bottomPanel.TabIndex = 7;
      // 
      // maintenanceButton
      // 
      this.maintenanceButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_MAINTENANCE_DISABLE;
      this.maintenanceButton.Location = new System.Drawing.Point(79, 6);
      this.maintenanceButton.Name = "maintenanceButton";
      this.maintenanceButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_MAINTENANCE;
      this.maintenanceButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_MAINTENANCE_OVER;
      this.maintenanceButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_MAINTENANCE_PRESSED;
      this.maintenanceButton.Size = new System.Drawing.Size(70, 50);
      this.maintenanceButton.TabIndex = 1;
      this.maintenanceButton.ToolTipText = "";
      this.maintenanceButton.Click += new System.EventHandler(this.maintenanceButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_CANCEL_DISABLE;
      this.cancelButton.Location = new System.Drawing.Point(311, 6);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_CANCEL;
      this.cancelButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_CANCEL_OVER;
      this.cancelButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_CANCEL_PRESSED;
      this.cancelButton.Size = new System.Drawing.Size(70, 50);
      this.cancelButton.TabIndex = 3;
      this.cancelButton.ToolTipText = "";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // loginButton
      // 
      this.loginButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.loginButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_LOGIN_DISABLE;
      this.loginButton.Location = new System.Drawing.Point(235, 6);
      this.loginButton.Name = "loginButton";
      this.loginButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_LOGIN;
      this.loginButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_LOGIN_OVER;
      this.loginButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_LOGIN_PRESSED;
      this.loginButton.Size = new System.Drawing.Size(70, 50);
      this.loginButton.TabIndex = 2;
      this.loginButton.ToolTipText = "";
      this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
      // 
      // optionButton
      // 
      this.optionButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_OPTION_DISABLE;
      this.optionButton.Location = new System.Drawing.Point(3, 6);
      this.optionButton.Name = "optionButton";
      this.optionButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_OPTION;
      this.optionButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_OPTION_OVER;
      this.optionButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_OPTION_PRESSED;
      this.optionButton.Size = new System.Drawing.Size(70, 50);
      this.optionButton.TabIndex = 0;
      this.optionButton.ToolTipText = "";
      this.optionButton.Click += new System.EventHandler(this.optionButton_Click);
      // 
      // pictureBox
      // 
      this.pictureBox.Image = global::Mivofen.Mini.Properties.Resources.DK;
      this.pictureBox.Location = new System.Drawing.Point(128, 38);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size(128, 128);
      this.pictureBox.TabIndex = 7;
      this.pictureBox.TabStop = false;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(40, 236);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(59, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "Pコード：";
      // 
      // pcodeTextBox
      // 
      this.pcodeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.pcodeTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.pcodeTextBox.InputStyle = Mivofen.Common.Controls.FormatCodeTextBox.InputStyles.AllowedAlphabetNum;
      this.pcodeTextBox.Location = new System.Drawing.Point(123, 233);
      this.pcodeTextBox.MaxLength = 14;
      this.pcodeTextBox.Name = "pcodeTextBox";
      this.pcodeTextBox.RawText = "";
      this.pcodeTextBox.Size = new System.Drawing.Size(201, 19);
      this.pcodeTextBox.TabIndex = 1;
      // 
      // loginIdTextBox
      // 
      this.loginIdTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.loginIdTextBox.InputLimit = "[a-zA-Z0-9._-]";
      this.loginIdTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.AllowedHalfAlphabetAndNum;
      this.loginIdTextBox.Location = new System.Drawing.Point(123, 258);
      this.loginIdTextBox.MaxLength = 50;
      this.loginIdTextBox.Name = "loginIdTextBox";
      this.loginIdTextBox.Size = new System.Drawing.Size(201, 19);
      this.loginIdTextBox.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(40, 261);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(77, 12);
      this.label2.TabIndex = 2;
      this.label2.Text = "ログインID：";
      // 
      // passwordTextBox
      // 
      this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.passwordTextBox.InputLimit = "";
      this.passwordTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.Free;
      this.passwordTextBox.InvalidChar = false;
      this.passwordTextBox.Location = new System.Drawing.Point(123, 283);
      this.passwordTextBox.MaxLength = 50;
      this.passwordTextBox.Name = "passwordTextBox";
      this.passwordTextBox.Size = new System.Drawing.Size(201, 19);
      this.passwordTextBox.TabIndex = 5;
      this.passwordTextBox.TrimEndWhiteSpace = false;
      this.passwordTextBox.UseSystemPasswordChar = true;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(40, 286);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(77, 12);
      this.label3.TabIndex = 4;
      this.label3.Text = "パスワード：";
      // 
      // saveCheckBox
      // 
      this.saveCheckBox.AutoSize = true;
      this.saveCheckBox.Location = new System.Drawing.Point(0, 0);
      this.saveCheckBox.Name = "saveCheckBox";
      this.saveCheckBox.Size = new System.Drawing.Size(198, 16);
      this.saveCheckBox.TabIndex = 0;
      this.saveCheckBox.Text = "Pコード、ログインIDを保存する";
      this.saveCheckBox.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.saveCheckBox);
      this.panel2.Location = new System.Drawing.Point(123, 308);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(198, 16);
      this.panel2.TabIndex = 6;
      // 
      // D00010
      // 
      this.AcceptButton = this.loginButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(384, 414);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.passwordTextBox);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.loginIdTextBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.pcodeTextBox);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.pictureBox);
      this.Controls.Add(this.bottomPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "D00010";
      this.ShowIcon = true;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "達人Cube Mini MN収集 - ログイン";
      this.Load += new System.EventHandler(this.D00010_Load);
      this.bottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// loginButton is the form's AcceptButton, so Enter runs loginButton_Click. cancelButton is
    /// both CancelButton and DialogResult.Cancel, so Escape or a click closes the dialog with
    /// Cancel.
    /// </summary>
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Forced to upper case, alphanumeric only and at most 14 characters. The code reads its
    /// RawText value.
    /// </summary>
    private Mivofen.Common.Controls.FormatCodeTextBox pcodeTextBox;
    private Mivofen.Common.Controls.DkTextBox loginIdTextBox;
    private System.Windows.Forms.Label label2;
    /// <summary>
    /// The password is masked and TrimEndWhiteSpace is off, so trailing spaces are sent as typed.
    /// </summary>
    private Mivofen.Common.Controls.DkTextBox passwordTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox saveCheckBox;
    private System.Windows.Forms.Panel panel2;
    private Mivofen.Common.Controls.ImageButton optionButton;
    private Mivofen.Common.Controls.ImageButton loginButton;
    private Mivofen.Common.Controls.ImageButton cancelButton;
    private Mivofen.Common.Controls.ImageButton maintenanceButton;

    #endregion
  }
}
