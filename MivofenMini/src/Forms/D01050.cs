/*
 * Export-target picker built like the import dialog. On Load its tile list gets a single CSV entry
 * tagged ExportMode.CSV, and only when BelmeNiaLoginManager's IsAvailableMncPlanetextExportService
 * returns true. OK or a double-click runs OnOK, which needs a selection, stores it in
 * SelectedExportMode and closes with OK. When that check is false the list stays empty, so every
 * OK shows the no-selection message and the dialog can never close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mivofen.Mini.ImportExport;
using Mivofen.Mini.Properties;

namespace Mivofen.Mini.Forms
{
    public class D01050 : Mivofen.Mini.Forms.Controls.BelmeNiaDialog
    {
        private ImageList imageList;

        public ExportMode SelectedExportMode { get; protected set; }

        public D01050()
        {
            // As in the import dialog, components must exist before imageList is placed in it, so
            // that Dispose frees the images.
            components = new System.ComponentModel.Container();
            imageList = new ImageList(components);
            InitializeComponent();
            this.helpButton.Click += new EventHandler(HelpButton_Click);
        }

        /// <summary>
        /// Load時の処理を行います。
        /// </summary>
        private void D01050_Load(object sender, EventArgs e)
        {
            this.imageList.ImageSize = new Size(32, 32);
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            // Index 0 is the CSV icon used by the item below.
            this.imageList.Images.Add(Resources.CSV);
            this.imageList.Images.Add(Resources.Excel);
            this.listView.LargeImageList = this.imageList;
            this.CreateExportModeList();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            OnOK();
        }

        private void CreateExportModeList()
        {
            ListViewGroup group = new ListViewGroup("ファイルへエクスポート", HorizontalAlignment.Left);
            listView.Groups.Add(group);

            // Queried on each Load, so the availability check runs every time the dialog opens.
            if (BelmeNiaLoginManager.Instance.IsAvailableMncPlanetextExportService())
            {
                ListViewItem item = new ListViewItem("CSVファイル", 0, group);
                item.Tag = ExportMode.CSV;
                item.ToolTipText = "CSVファイル形式で、全ての収集対象者情報をエクスポートします。";
                this.listView.Items.Add(item);
            }
        }

        private void OnOK()
        {
            // This is also the path taken when the availability check left the list empty.
            if (this.listView.SelectedItems.Count <= 0)
            {
                BelmeNiaMessage.Show(this, MsgId.DKMS_10450);
                return;
            }

            ExportMode mode = (ExportMode)this.listView.SelectedItems[0].Tag;
            this.SelectedExportMode = mode;

            this.DialogResult = DialogResult.OK;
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

        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.buttonPanel = new Panel();
            this.helpButton = new Button();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listView.HideSelection = false;
            this.listView.Location = new Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new Size(404, 198);
            this.listView.TabIndex = 0;
            this.listView.TileSize = new Size(170, 28);
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Tile;
            this.listView.DoubleClick += new EventHandler(this.listView_DoubleClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonPanel.Controls.Add(this.helpButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Location = new Point(0, 204);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(404, 38);
            this.buttonPanel.TabIndex = 15;
            // 
            // helpButton
            // 
            this.helpButton.Location = new Point(12, 3);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(90, 23);
            this.helpButton.TabIndex = 2;
            this.helpButton.Text = "ヘルプ";
            this.helpButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(302, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.okButton.Location = new Point(206, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "選択";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // D01050
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(404, 242);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.listView);
            this.Name = "D01050";
            this.Text = "収集対象者情報のエクスポート";
            this.Load += new EventHandler(this.D01050_Load);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ListView listView;
        private Panel buttonPanel;
        private Button cancelButton;
        private Button okButton;
        private Button helpButton;
    }
}
