namespace Mivofen.Mini.Forms
{
    partial class D01030
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.bottomPanel.SuspendLayout();
            this.windowScrollPanel.SuspendLayout();
            this.windowSizePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // D01030
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "D01030";
            this.Load += new System.EventHandler(this.D01030_Load);
            this.bottomPanel.ResumeLayout(false);
            this.windowScrollPanel.ResumeLayout(false);
            this.windowSizePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
