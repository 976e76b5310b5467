/*
 * Adds logging and printer settings to the identity-document viewer base. Before printing and
 * before saving an image, it writes an access log, and the log call's result decides whether the
 * action continues. The selected printer is kept in the shared application config.
 */
using Mivofen.Common.Data;
using Mivofen.Common.Dialog;
using Mivofen.Mini.Config;

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// 本人確認書類の表示、印刷、ダウンロード用のダイアログクラス
    /// </summary>
    public partial class D01060 : VerifyDocumentsDialog
    {
        /// <summary>
        /// 本人確認書類の表示、印刷、ダウンロード用のダイアログクラスのインスタンスを初期化する
        /// </summary>
        /// <param name="folderPath">一時フォルダのパス</param>
        public D01060(string folderPath = "") : base(true, folderPath)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 印刷前処理。
        /// </summary>
        /// <returns>印刷を継続する場合は、<c>true</c></returns>
        protected override bool BeforePrint()
        {
            return BelmeNiaBopAccessLog.BeforeWriteMnc("印刷", this.SelfName + "の本人確認書類を印刷しました。", true);
        }

        /// <summary>
        /// ダウンロード前処理。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント データ</param>
        /// <returns>ダウンロードを継続する場合は、<c>true</c></returns>
        protected override bool PreImageSaveEvent(object sender, ImageSaveEventArgs e)
        {
            var imageTypeName = string.Empty;

            switch (e.ImageType)
            {
                case SelfImageType.Front:
                    // Maps the image type to a label for the log. An unmatched type leaves the
                    // label empty, which gives empty parentheses in the text.
                    imageTypeName = "身元確認(表)";
                    break;

                case SelfImageType.Back:
                    imageTypeName = "身元確認(裏)";
                    break;

                case SelfImageType.Number:
                    imageTypeName = "番号確認";
                    break;
            }

            var logText =this.SelfName +"の本人確認書類(" + imageTypeName +
                         ")をダウンロードしました。";
            // A false return from the log write cancels the download.
            return BelmeNiaBopAccessLog.BeforeWriteMnc("データのダウンロード", logText, true);
        }

        /// <summary>
        /// 現在選択中のプリンタを取得する。
        /// </summary>
        /// <returns>値</returns>
        protected override string GetCurrentPrinter()
        {
            // Reads and writes the shared config instance, which Program reads at startup and
            // writes in EndProcess.
            return BelmeNiaConfigManager.Instance.Config.Print.CurrentPrinter;
        }

        /// <summary>
        /// 現在選択中のプリンタを設定する。
        /// </summary>
        /// <param name="value">値</param>
        protected override void SetCurrentPrinter(string value)
        {
            BelmeNiaConfigManager.Instance.Config.Print.CurrentPrinter = value;
        }
    }
}
