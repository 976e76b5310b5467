namespace Mivofen.Mini.Forms
{
    partial class D01020
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D01020));
            this.timerLoginCheck = new System.Windows.Forms.Timer(this.components);
            this.editButton = new Mivofen.Common.Controls.ImageButton();
            this.gridView = new Mivofen.Common.Controls.DkDataGridView();
            this.codeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.entryDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.updateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.topPanel = new System.Windows.Forms.Panel();
            this.filterButton = new Mivofen.Common.Controls.ImageButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selectButton = new System.Windows.Forms.Button();
            this.searchControl = new Mivofen.Common.Controls.GridViewSearchControl();
            this.counterLabel = new System.Windows.Forms.Label();
            this.collectionDateLabel = new System.Windows.Forms.Label();
            this.collectionNameLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.closeButton = new Mivofen.Common.Controls.ImageButton();
            this.importButton = new Mivofen.Common.Controls.ImageButton();
            this.exportButton = new Mivofen.Common.Controls.ImageButton();
            this.deleteButton = new Mivofen.Common.Controls.ImageButton();
            this.createButton = new Mivofen.Common.Controls.ImageButton();
            this.helpButton = new Mivofen.Common.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.topPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerLoginCheck
            // 
            this.timerLoginCheck.Interval = 300000;
            this.timerLoginCheck.Tick += new System.EventHandler(this.timerLoginCheck_Tick);
            // 
            // editButton
            // 
            this.editButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_EDIT_DISABLE;
            this.editButton.Location = new System.Drawing.Point(155, 6);
            this.editButton.Name = "editButton";
            this.editButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_EDIT;
            this.editButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_EDIT_OVER;
            this.editButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_EDIT_PRESSED;
            this.editButton.Size = new System.Drawing.Size(70, 50);
            this.editButton.TabIndex = 2;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeight = 30;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codeColumn,
            this.nameColumn,
            this.emailColumn,
            this.myNumberColumn,
            this.entryDateColumn,
            this.updateColumn});
            this.gridView.Location = new System.Drawing.Point(0, 84);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3);
            this.gridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.RowTemplate.Height = 30;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(904, 327);
            this.gridView.TabIndex = 1;
            this.gridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridView_CellMouseDoubleClick);
            this.gridView.SelectionChanged += new System.EventHandler(this.gridView_SelectionChanged);
            this.gridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridView_SortCompare);
            this.gridView.Sorted += new System.EventHandler(this.gridView_Sorted);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            // 
            // codeColumn
            // 
            this.codeColumn.DataPropertyName = "Code";
            this.codeColumn.FillWeight = 70F;
            this.codeColumn.HeaderText = "コード";
            this.codeColumn.Name = "codeColumn";
            this.codeColumn.ReadOnly = true;
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "Name";
            this.nameColumn.FillWeight = 130F;
            this.nameColumn.HeaderText = "氏名";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // emailColumn
            // 
            this.emailColumn.DataPropertyName = "EMail";
            this.emailColumn.FillWeight = 150F;
            this.emailColumn.HeaderText = "メールアドレス";
            this.emailColumn.Name = "emailColumn";
            this.emailColumn.ReadOnly = true;
            // 
            // myNumberColumn
            // 
            this.myNumberColumn.DataPropertyName = "ExistNationalIdentificationNumber";
            this.myNumberColumn.FillWeight = 70F;
            this.myNumberColumn.HeaderText = "個人番号";
            this.myNumberColumn.Name = "myNumberColumn";
            this.myNumberColumn.ReadOnly = true;
            // 
            // entryDateColumn
            // 
            this.entryDateColumn.DataPropertyName = "DataEntryDate";
            this.entryDateColumn.FillWeight = 88F;
            this.entryDateColumn.HeaderText = "登録年月日";
            this.entryDateColumn.Name = "entryDateColumn";
            this.entryDateColumn.ReadOnly = true;
            // 
            // updateColumn
            // 
            this.updateColumn.DataPropertyName = "DataUpdateDate";
            this.updateColumn.FillWeight = 88F;
            this.updateColumn.HeaderText = "最終更新日時";
            this.updateColumn.Name = "updateColumn";
            this.updateColumn.ReadOnly = true;
            // 
            // topPanel
            // 
            this.topPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.topPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(103)))), ((int)(((byte)(142)))));
            this.topPanel.Controls.Add(this.filterButton);
            this.topPanel.Controls.Add(this.panel1);
            this.topPanel.Controls.Add(this.searchControl);
            this.topPanel.Controls.Add(this.counterLabel);
            this.topPanel.Controls.Add(this.collectionDateLabel);
            this.topPanel.Controls.Add(this.collectionNameLabel);
            this.topPanel.Controls.Add(this.label3);
            this.topPanel.Controls.Add(this.label2);
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(904, 84);
            this.topPanel.TabIndex = 0;
            // 
            // filterButton
            // 
            this.filterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_FILTER_DISABLE;
            this.filterButton.Location = new System.Drawing.Point(863, 6);
            this.filterButton.Name = "filterButton";
            this.filterButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_FILTER;
            this.filterButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_FILTER_OVER;
            this.filterButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_FILTER_PRESSED;
            this.filterButton.Size = new System.Drawing.Size(29, 23);
            this.filterButton.TabIndex = 7;
            this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.selectButton);
            this.panel1.Location = new System.Drawing.Point(273, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(90, 23);
            this.panel1.TabIndex = 5;
            // 
            // selectButton
            // 
            this.selectButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectButton.Location = new System.Drawing.Point(0, 0);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(90, 23);
            this.selectButton.TabIndex = 0;
            this.selectButton.Text = "収集期間選択";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // searchControl
            // 
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.searchControl.Location = new System.Drawing.Point(568, 3);
            this.searchControl.Name = "searchControl";
            this.searchControl.SearchDataGridView = this.gridView;
            this.searchControl.Size = new System.Drawing.Size(286, 32);
            this.searchControl.TabIndex = 6;
            // 
            // counterLabel
            // 
            this.counterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.counterLabel.Font = new System.Drawing.Font("メイリオ", 9F);
            this.counterLabel.ForeColor = System.Drawing.Color.White;
            this.counterLabel.Location = new System.Drawing.Point(568, 55);
            this.counterLabel.Name = "counterLabel";
            this.counterLabel.Size = new System.Drawing.Size(324, 18);
            this.counterLabel.TabIndex = 8;
            this.counterLabel.Text = "9,999件のデータ";
            this.counterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // collectionDateLabel
            // 
            this.collectionDateLabel.AutoSize = true;
            this.collectionDateLabel.Font = new System.Drawing.Font("メイリオ", 9F);
            this.collectionDateLabel.ForeColor = System.Drawing.Color.White;
            this.collectionDateLabel.Location = new System.Drawing.Point(115, 55);
            this.collectionDateLabel.Name = "collectionDateLabel";
            this.collectionDateLabel.Size = new System.Drawing.Size(152, 18);
            this.collectionDateLabel.TabIndex = 4;
            this.collectionDateLabel.Text = "2016/11/01～2016/11/31";
            // 
            // collectionNameLabel
            // 
            this.collectionNameLabel.AutoSize = true;
            this.collectionNameLabel.Font = new System.Drawing.Font("メイリオ", 9F);
            this.collectionNameLabel.ForeColor = System.Drawing.Color.White;
            this.collectionNameLabel.Location = new System.Drawing.Point(115, 37);
            this.collectionNameLabel.Name = "collectionNameLabel";
            this.collectionNameLabel.Size = new System.Drawing.Size(55, 18);
            this.collectionNameLabel.TabIndex = 2;
            this.collectionNameLabel.Text = "H28年分";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("メイリオ", 9F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(35, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "収集期間：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("メイリオ", 9F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(35, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "利用目的：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "収集データ情報";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(103)))), ((int)(((byte)(142)))));
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Controls.Add(this.importButton);
            this.bottomPanel.Controls.Add(this.exportButton);
            this.bottomPanel.Controls.Add(this.deleteButton);
            this.bottomPanel.Controls.Add(this.editButton);
            this.bottomPanel.Controls.Add(this.createButton);
            this.bottomPanel.Controls.Add(this.helpButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 411);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(904, 61);
            this.bottomPanel.TabIndex = 2;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_CLOSE_DISABLE;
            this.closeButton.Location = new System.Drawing.Point(831, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_CLOSE;
            this.closeButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_CLOSE_OVER;
            this.closeButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_CLOSE_PRESSED;
            this.closeButton.Size = new System.Drawing.Size(70, 50);
            this.closeButton.TabIndex = 6;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // importButton
            // 
            this.importButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_IMPORT_DISABLE;
            this.importButton.Location = new System.Drawing.Point(383, 6);
            this.importButton.Name = "importButton";
            this.importButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_IMPORT;
            this.importButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_IMPORT_OVER;
            this.importButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_IMPORT_PRESSED;
            this.importButton.Size = new System.Drawing.Size(70, 50);
            this.importButton.TabIndex = 5;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_EXPORT_DISABLE;
            this.exportButton.Location = new System.Drawing.Point(307, 6);
            this.exportButton.Name = "exportButton";
            this.exportButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_EXPORT;
            this.exportButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_EXPORT_OVER;
            this.exportButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_EXPORT_PRESSED;
            this.exportButton.Size = new System.Drawing.Size(70, 50);
            this.exportButton.TabIndex = 4;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_DELETE_DISABLE;
            this.deleteButton.Location = new System.Drawing.Point(231, 6);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_DELETE;
            this.deleteButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_DELETE_OVER;
            this.deleteButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_DELETE_PRESSED;
            this.deleteButton.Size = new System.Drawing.Size(70, 50);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // createButton
            // 
            this.createButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_NEW_DISABLE;
            this.createButton.Location = new System.Drawing.Point(79, 6);
            this.createButton.Name = "createButton";
            this.createButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_NEW;
            this.createButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_NEW_OVER;
            this.createButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_NEW_PRESSED;
            this.createButton.Size = new System.Drawing.Size(70, 50);
            this.createButton.TabIndex = 1;
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.DisableImage = global::Mivofen.Mini.Properties.Resources.BT_HELP_DISABLE;
            this.helpButton.Location = new System.Drawing.Point(3, 6);
            this.helpButton.Name = "helpButton";
            this.helpButton.NormalImage = global::Mivofen.Mini.Properties.Resources.BT_HELP;
            this.helpButton.OverImage = global::Mivofen.Mini.Properties.Resources.BT_HELP_OVER;
            this.helpButton.PressedImage = global::Mivofen.Mini.Properties.Resources.BT_HELP_PRESSED;
            this.helpButton.Size = new System.Drawing.Size(70, 50);
            this.helpButton.TabIndex = 0;
            // 
            // D01020
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 472);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LocationSave = false;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(920, 510);
            this.Name = "D01020";
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "収集対象者一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.D01020_FormClosing);
            this.Load += new System.EventHandler(this.D01020_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bottomPanel;
        private Mivofen.Common.Controls.ImageButton helpButton;
        private Mivofen.Common.Controls.ImageButton closeButton;
        private Mivofen.Common.Controls.ImageButton importButton;
        private Mivofen.Common.Controls.ImageButton exportButton;
        private Mivofen.Common.Controls.ImageButton deleteButton;
        private Mivofen.Common.Controls.ImageButton editButton;
        private Mivofen.Common.Controls.ImageButton createButton;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label counterLabel;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Label collectionDateLabel;
        private System.Windows.Forms.Label collectionNameLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Mivofen.Common.Controls.DkDataGridView gridView;
        private Mivofen.Common.Controls.GridViewSearchControl searchControl;
        private System.Windows.Forms.Timer timerLoginCheck;
        private System.Windows.Forms.Panel panel1;
        private Mivofen.Common.Controls.ImageButton filterButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn myNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn entryDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn updateColumn;
    }
}
