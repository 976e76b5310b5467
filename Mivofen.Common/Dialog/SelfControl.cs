/*
 * Keeps three identity documents, indexed by SelfImageType: the raw file bytes, a decoded
 * thumbnail and a changed flag for each. SetImages loads stored documents with the flags cleared,
 * while the load and edit buttons replace one document and set its flag. GetImage hands the bytes
 * back unchanged. The optional DocumentsDialog receives the current bytes and name for full-size
 * viewing. Its ReadOnly value, together with Editable, decides whether the load and edit buttons
 * are visible. ToImage and GetExtension are shared with that dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Mivofen.Common.Data;

namespace Mivofen.Common.Dialog
{
    /// <summary>
    /// 本人確認書類（身元確認(表)、身元確認(裏)、番号確認）の3画像を保持し、サムネイルで表示するコントロール
    /// </summary>
    public class SelfControl : UserControl
    {
        /// <summary>書類の表示名（<see cref="SelfImageType"/> の順）</summary>
        internal static readonly string[] ImageTypeNames = { "身元確認書類(表)", "身元確認書類(裏)", "番号確認書類" };

        /// <summary>
        /// Raw file data as loaded, or as PNG after editing; null means no document.
        /// </summary>
        private readonly byte[][] images = new byte[3][];
        /// <summary>
        /// Set by user loads and edits, cleared by SetImages, and read through the IsUpdate
        /// properties.
        /// </summary>
        private readonly bool[] updated = new bool[3];
        private readonly PictureBox[] pictures = new PictureBox[3];
        private readonly Button[] loadButtons = new Button[3];
        private readonly Button[] editButtons = new Button[3];
        private readonly Button showButton;
        private bool editable;

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        public SelfControl()
        {
            this.SuspendLayout();
            for (var i = 0; i < 3; i++)
            {
                // The for variable is shared across iterations, so without this copy every button
                // handler would see 3.
                var index = i;
                // Columns are 176 pixels apart: x is 4, 180 and 356 for the three documents, each
                // 168 wide with two 80-pixel buttons.
                var x = 4 + i * 176;
                this.Controls.Add(new Label { Text = ImageTypeNames[i], Location = new Point(x, 4), AutoSize = true });
                this.pictures[i] = new PictureBox { Location = new Point(x, 22), Size = new Size(168, 120), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
                this.loadButtons[i] = new Button { Text = "読込", Location = new Point(x, 146), Size = new Size(80, 24) };
                this.loadButtons[i].Click += (s, e) => this.LoadImage(index);
                this.editButtons[i] = new Button { Text = "編集", Location = new Point(x + 88, 146), Size = new Size(80, 24) };
                this.editButtons[i].Click += (s, e) => this.EditImage(index);
                this.Controls.AddRange(new Control[] { this.pictures[i], this.loadButtons[i], this.editButtons[i] });
            }

            this.showButton = new Button { Text = "確認", Location = new Point(532, 22), Size = new Size(72, 24) };
            this.showButton.Click += this.showButton_Click;
            this.Controls.Add(this.showButton);
            this.Size = new Size(610, 174);
            this.ResumeLayout(false);
            this.PerformLayout();
            // Assigning through the property sets the show button's text and the button visibility
            // for the default editable state.
            this.Editable = true;
        }

        /// <summary>
        /// 書類を表示するダイアログ（サブクラスが <c>Initialize</c> の前に設定する）
        /// </summary>
        public VerifyDocumentsDialog DocumentsDialog { get; set; }

        /// <summary>
        /// 本人の氏名（書類ダイアログへ渡す）
        /// </summary>
        public string SelfName { get; set; }

        /// <summary>
        /// 画像の読込・編集ができるか
        /// </summary>
        public bool Editable
        {
            get { return this.editable; }
            set
            {
                this.editable = value;
                // The show button's label switches between the confirm wording and the display
                // wording.
                this.showButton.Text = value ? "確認" : "表示";
                this.UpdateButtons();
            }
        }

        /// <summary>身元確認書類(表)が変更されたか</summary>
        public bool IsUpdateIDFront => this.updated[(int)SelfImageType.Front];

        /// <summary>身元確認書類(裏)が変更されたか</summary>
        public bool IsUpdateIDBack => this.updated[(int)SelfImageType.Back];

        /// <summary>番号確認書類が変更されたか</summary>
        public bool IsUpdateNumber => this.updated[(int)SelfImageType.Number];

        /// <summary>
        /// 書類の画像ファイルのデータを取得する。
        /// </summary>
        /// <param name="type">書類の種類</param>
        /// <returns>画像ファイルのデータ。無い場合は <c>null</c></returns>
        public byte[] GetImage(SelfImageType type)
        {
            return this.images[(int)type];
        }

        /// <summary>
        /// 3つの書類を設定する（変更フラグは解除される）。
        /// </summary>
        public void SetImages(byte[] front, byte[] back, byte[] number)
        {
            var values = new[] { front, back, number };
            for (var i = 0; i < 3; i++)
            {
                // With the flag false, documents set from a record do not count as changes.
                this.SetImage(i, values[i], false);
            }
        }

        /// <summary>
        /// 画像ファイルのデータから画像を作る（元のストリームに依存しない複製を返す）。
        /// </summary>
        internal static Image ToImage(byte[] data)
        {
            // GDI+ needs the source stream for the whole life of an image, so the decoded image is
            // copied into a new Bitmap, and then the stream and the temporary image can be
            // disposed. Data that is not an image makes Image.FromStream throw ArgumentException.
            using (var stream = new MemoryStream(data))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// 画像ファイルのデータから拡張子を判定する。
        /// </summary>
        internal static string GetExtension(byte[] data)
        {
            // Checks the leading signature bytes of common formats; unknown or too-short data
            // gives .img. The data must not be null.
            if (data.Length > 3 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') return ".png";
            if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8) return ".jpg";
            if (data.Length > 2 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F') return ".gif";
            if (data.Length > 1 && data[0] == 'B' && data[1] == 'M') return ".bmp";
            if (data.Length > 1 && (data[0] == 'I' && data[1] == 'I' || data[0] == 'M' && data[1] == 'M')) return ".tif";
            return ".img";
        }

        /// <summary>
        /// 使用中のリソースを解放する（書類ダイアログも含む）。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The documents dialog is owned by this control and is disposed with it, as are
                // the decoded thumbnails.
                this.DocumentsDialog?.Dispose();
                foreach (var picture in this.pictures)
                {
                    picture.Image?.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void SetImage(int index, byte[] data, bool changed)
        {
            var old = this.pictures[index].Image;
            // The new image is decoded before anything is assigned, so if decoding throws, the
            // picture, the bytes and the flag all keep their previous values. The old image is
            // disposed only after it has been replaced.
            this.pictures[index].Image = data == null ? null : ToImage(data);
            old?.Dispose();
            this.images[index] = data;
            this.updated[index] = changed;
            this.UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Load and edit buttons show only when this control is editable and the documents
            // dialog, if any, is not read-only; the edit button also needs an existing image.
            var editableDocuments = this.editable && !(this.DocumentsDialog?.ReadOnly ?? false);
            for (var i = 0; i < 3; i++)
            {
                this.loadButtons[i].Visible = editableDocuments;
                this.editButtons[i].Visible = editableDocuments;
                this.editButtons[i].Enabled = this.images[i] != null;
            }
        }

        private void LoadImage(int index)
        {
            using (var dialog = new OpenFileDialog { Title = ImageTypeNames[index], Filter = "画像ファイル|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff|すべてのファイル|*.*" })
            {
                if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // Read failures and files that cannot be decoded (ArgumentException from
                    // ToImage) end in the warning below, and the earlier document is kept.
                    this.SetImage(index, File.ReadAllBytes(dialog.FileName), true);
                }
                catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show(this.FindForm(), "画像ファイルを読み込めません。", ImageTypeNames[index], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void EditImage(int index)
        {
            Bitmap edited;
            try
            {
                // Decoding, the cast and the edit window all run inside the try, so a failure in
                // any of them shows the warning.
                using (var bitmap = (Bitmap)ToImage(this.images[index]))
                {
                    edited = EditWithBitmapEditWindow(bitmap, this.FindForm());
                }
            }
            catch (Exception)
            {
                // WPF が無い環境（Mono）では編集ウィンドウを作れない
                MessageBox.Show(this.FindForm(), "この環境では画像編集を利用できません。", ImageTypeNames[index], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Null means the window was not closed with OK, and the document stays as it was.
            if (edited == null)
            {
                return;
            }

            using (edited)
            using (var stream = new MemoryStream())
            {
                // Edited results are always stored as PNG bytes, whatever the original format, and
                // are marked as changed.
                edited.Save(stream, ImageFormat.Png);
                this.SetImage(index, stream.ToArray(), true);
            }
        }

        /// <summary>
        /// RaldaDex の画像編集ウィンドウで画像を編集する。WPF の型はこのメソッドの中だけで参照する
        /// （WPF が無い環境では呼び出し時に例外となり、呼び出し元で捕捉する）。
        /// </summary>
        /// <returns>OK で閉じられた場合は編集後の画像、それ以外は <c>null</c></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Bitmap EditWithBitmapEditWindow(Bitmap bitmap, Form owner)
        {
            var window = new RaldaDex.BitmapEditWindow { EditingBitmap = bitmap };
            if (owner != null)
            {
                // Makes the WPF window owned by the WinForms form, so it stays in front of it.
                new System.Windows.Interop.WindowInteropHelper(window).Owner = owner.Handle;
            }
            // ShowDialog returns a nullable bool, and only true counts as OK.
            return window.ShowDialog() == true ? window.EditingBitmap : null;
        }

        private void showButton_Click(object sender, EventArgs e)
        {
            // Without a documents dialog, the show button does nothing.
            if (this.DocumentsDialog == null)
            {
                return;
            }

            // The same dialog instance is reused. The name and the current bytes are pushed in
            // before each showing, so loads and edits not yet saved are shown too.
            this.DocumentsDialog.SelfName = this.SelfName;
            this.DocumentsDialog.SetImages(this.images[0], this.images[1], this.images[2]);
            this.DocumentsDialog.ShowDialog(this.FindForm());
        }
    }
}
