/*
 * Shows three identity documents at full size and, when allowed, prints them or saves each one to
 * a file. SetImages supplies the data: it decodes the bytes, may write preview copies into a
 * folder, and enables the download and print buttons only for documents that are present. Printing
 * and downloading pass through overridable hooks (BeforePrint, PreImageSaveEvent,
 * GetCurrentPrinter, SetCurrentPrinter), whose base versions allow everything and remember no
 * printer. ReadOnly is not used here; SelfControl reads it to hide its own load and edit buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mivofen.Common.Controls;
using Mivofen.Common.Data;
using Mivofen.Common.Utility;

namespace Mivofen.Common.Dialog
{
    /// <summary>
    /// 本人確認書類の表示、印刷、ダウンロード用のダイアログの基底クラス
    /// </summary>
    public class VerifyDocumentsDialog : BaseDialog
    {
        private readonly string folderPath;
        /// <summary>
        /// Raw bytes per SelfImageType index; these bytes, not the decoded pictures, are what gets
        /// printed and saved.
        /// </summary>
        private readonly byte[][] images = new byte[3][];
        private readonly PictureBox[] pictures = new PictureBox[3];
        private readonly Button[] downloadButtons = new Button[3];
        private readonly Button printButton;

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="canOutput">印刷・ダウンロードのボタンを表示する場合は <c>true</c></param>
        /// <param name="folderPath">プレビューファイルを書き出す一時フォルダ（空の場合は書き出さない）</param>
        public VerifyDocumentsDialog(bool canOutput, string folderPath)
        {
            this.folderPath = folderPath;
            this.SuspendLayout();
            this.ClientSize = new Size(776, 428);
            for (var i = 0; i < 3; i++)
            {
                var index = i;
                // Columns are 256 pixels apart: x is 8, 264 and 520, and each picture is 248 wide.
                var x = 8 + i * 256;
                this.Controls.Add(new Label { Text = SelfControl.ImageTypeNames[i], Location = new Point(x, 8), AutoSize = true });
                // Anchored top and bottom, so the pictures grow in height when the sizable dialog
                // is resized.
                this.pictures[i] = new PictureBox { Location = new Point(x, 28), Size = new Size(248, 320), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom };
                this.downloadButtons[i] = new Button { Text = "ダウンロード", Location = new Point(x, 356), Size = new Size(100, 26), Visible = canOutput, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
                this.downloadButtons[i].Click += (s, e) => this.Download(index);
                this.Controls.AddRange(new Control[] { this.pictures[i], this.downloadButtons[i] });
            }

            this.printButton = new Button { Text = "印刷", Location = new Point(576, 392), Size = new Size(90, 26), Visible = canOutput, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.printButton.Click += this.printButton_Click;
            var closeButton = new Button { Text = "閉じる", Location = new Point(672, 392), Size = new Size(90, 26), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.Controls.AddRange(new Control[] { this.printButton, closeButton });
            // CancelButton lets Escape close the dialog with Cancel.
            this.CancelButton = closeButton;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Text = "本人確認書類";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 表示専用か（<c>true</c> の場合、呼び出し元の書類の読込・編集を行わない）
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 本人の氏名
        /// </summary>
        public string SelfName { get; set; }

        /// <summary>
        /// 表示する3つの書類を設定する。一時フォルダが指定されている場合はプレビューファイルを書き出す。
        /// </summary>
        public void SetImages(byte[] front, byte[] back, byte[] number)
        {
            var values = new[] { front, back, number };
            for (var i = 0; i < 3; i++)
            {
                var data = values[i];
                if (data != null && !string.IsNullOrEmpty(this.folderPath))
                {
                    // The file name is the enum name plus the detected extension, for example
                    // Front.png for a PNG front side. Each call overwrites the earlier preview of
                    // that type, and a missing document writes or removes nothing, so an older
                    // preview can remain.
                    var path = Path.Combine(this.folderPath, (SelfImageType)i + SelfControl.GetExtension(data));
                    File.WriteAllBytes(path, data);
                }

                var old = this.pictures[i].Image;
                this.pictures[i].Image = data == null ? null : SelfControl.ToImage(data);
                old?.Dispose();
                this.images[i] = data;
                // Download needs data for its own document, and print needs at least one document,
                // which ensures the print handler always has a page.
                this.downloadButtons[i].Enabled = data != null;
            }
            this.printButton.Enabled = this.images.Any(image => image != null);
        }

        /// <summary>
        /// 印刷前処理。
        /// </summary>
        /// <returns>印刷を継続する場合は <c>true</c></returns>
        protected virtual bool BeforePrint()
        {
            return true;
        }

        /// <summary>
        /// ダウンロード前処理。
        /// </summary>
        /// <returns>ダウンロードを継続する場合は <c>true</c></returns>
        protected virtual bool PreImageSaveEvent(object sender, ImageSaveEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// 印刷に使うプリンタ名を取得する（空の場合は既定のプリンタ）。
        /// </summary>
        protected virtual string GetCurrentPrinter()
        {
            // Null makes printing use the default printer.
            return null;
        }

        /// <summary>
        /// 印刷に使ったプリンタ名を保存する。
        /// </summary>
        protected virtual void SetCurrentPrinter(string value)
        {
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            if (!this.BeforePrint())
            {
                return;
            }

            // Only documents that are present become pages, in front, back, number order; missing
            // ones are skipped rather than printed blank.
            var pages = this.images.Where(image => image != null).ToList();
            try
            {
                using (new WaitCursor())
                using (var document = new PrintDocument())
                {
                    var printer = this.GetCurrentPrinter();
                    if (!string.IsNullOrEmpty(printer))
                    {
                        document.PrinterSettings.PrinterName = printer;
                        // IsValid is false when the saved name no longer matches an installed
                        // printer.
                        if (!document.PrinterSettings.IsValid)
                        {
                            // 保存されたプリンタが無くなっている場合は既定のプリンタ
                            document.PrinterSettings = new PrinterSettings();
                        }
                    }

                    document.DocumentName = this.SelfName + "の本人確認書類";
                    document.PrintController = new StandardPrintController();
                    // Captured by the handler and advanced once per page. With two documents, the
                    // first call prints page 0 and sets HasMorePages; the second prints page 1 and
                    // stops.
                    var page = 0;
                    document.PrintPage += (s, pe) =>
                    {
                        using (var image = SelfControl.ToImage(pages[page]))
                        {
                            // 余白内に縦横比を保って収める
                            var bounds = pe.MarginBounds;
                            // The scale fits both sides inside the margins: a 1300x900 image in
                            // 650x900 margins gets min(0.5, 1.0) = 0.5 and is drawn at 650x450
                            // from the top-left corner.
                            var scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                            pe.Graphics.DrawImage(image, bounds.Left, bounds.Top, image.Width * scale, image.Height * scale);
                        }
                        page++;
                        pe.HasMorePages = page < pages.Count;
                    };
                    document.Print();
                    // Saves the name actually used, which after the fallback is the default
                    // printer's name.
                    this.SetCurrentPrinter(document.PrinterSettings.PrinterName);
                }
            }
            catch (Exception ex) when (ex is InvalidPrinterException || ex is Win32Exception)
            {
                // Only invalid-printer and Win32 failures end here; other exceptions are not
                // caught.
                MessageBox.Show(this, "印刷できませんでした。プリンタの設定を確認してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Download(int index)
        {
            // A false return from the hook cancels before any file dialog opens.
            if (!this.PreImageSaveEvent(this, new ImageSaveEventArgs((SelfImageType)index)))
            {
                return;
            }

            var extension = SelfControl.GetExtension(this.images[index]);
            // The suggested name is the person's name, an underscore, the document label and the
            // detected extension; the filter allows only that extension.
            using (var dialog = new SaveFileDialog { FileName = this.SelfName + "_" + SelfControl.ImageTypeNames[index] + extension, Filter = "画像ファイル|*" + extension })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                using (new WaitCursor())
                {
                    // Writes the original bytes unchanged, so the file keeps the format that
                    // GetExtension detected.
                    File.WriteAllBytes(dialog.FileName, this.images[index]);
                }
            }
        }
    }
}
