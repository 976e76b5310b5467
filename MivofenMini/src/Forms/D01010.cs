/*
 * Lets the user pick one MN collection. Load fetches the header list from the logged-in service,
 * adds one row per header with its name and period, keeps the header in the row's Tag, and then
 * preselects a row. OK, Enter or a double-click copies the selected header into
 * SelectedMncDataHeader and closes with OK. Cancel leaves the property as the caller set it.
 */
using System;
using System.Windows.Forms;
using Mivofen.Common.Utility;
using Mivofen.Mini.Utility;
using RenratiaClient.Bop.MnCollection.Data;

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// MN収集（収集期間）の選択ダイアログ
    /// </summary>
    public class D01010 : Mivofen.Mini.Forms.Controls.BelmeNiaDialog
    {
        /// <summary>
        /// 選択された収集。表示前に設定するとその収集（CollectionKeyName が一致するもの）を選択した状態で開き、
        /// 一致するものがなければ先頭を選択します。[OK] で選択中の収集に置き換わります。
        /// </summary>
        public TccapBopMncDataHeader SelectedMncDataHeader { get; set; }

        public D01010()
        {
            InitializeComponent();
        }

        private void D01010_Load(object sender, EventArgs e)
        {
            try
            {
                using (new WaitCursor())
                {
                    foreach (TccapBopMncDataHeader header in BelmeNiaLoginManager.Instance.GetBopMiniService().GetMncDataHeaderList())
                    {
                        ListViewItem item = new ListViewItem(header.CollectionName);
                        // The "/" in these custom formats is the current culture's date separator,
                        // and the two dates are joined with a full-width tilde.
                        item.SubItems.Add(header.CollectionStartDate.ToString("yyyy/MM/dd") + "～" + header.CollectionEndDate.ToString("yyyy/MM/dd"));
                        item.Tag = header;
                        this.listView.Items.Add(item);
                        // Rows are matched by CollectionKeyName rather than by reference, so a
                        // header object kept from an earlier call still finds its row.
                        if (SelectedMncDataHeader != null && header.CollectionKeyName == SelectedMncDataHeader.CollectionKeyName)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
            catch
            {
                // 一覧が取得できない場合はログインを確認して閉じる
                MiniUtility.CheckLoginAndTry(this);
                // Any failure while fetching or filling the list ends the dialog with Cancel, so
                // the caller sees no new selection.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // An empty list leaves nothing selected, and OK then does nothing until a row is
            // chosen.
            if (this.listView.SelectedItems.Count == 0 && this.listView.Items.Count > 0)
            {
                this.listView.Items[0].Selected = true;
            }
            if (this.listView.SelectedItems.Count > 0)
            {
                // Focusing and scrolling to the selected row lets the arrow keys start from it and
                // keeps it visible in a long list.
                this.listView.SelectedItems[0].Focused = true;
                this.listView.SelectedItems[0].EnsureVisible();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // 未選択の間は閉じない
            if (this.listView.SelectedItems.Count == 0)
            {
                return;
            }
            this.SelectedMncDataHeader = (TccapBopMncDataHeader)this.listView.SelectedItems[0].Tag;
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
            this.label1 = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.termColumn = new System.Windows.Forms.ColumnHeader();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "作業するMN収集を選択してください。";
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.nameColumn, this.termColumn });
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(12, 32);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(460, 200);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.DoubleClick += new System.EventHandler(this.okButton_Click);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "収集名";
            this.nameColumn.Width = 270;
            // 
            // termColumn
            // 
            this.termColumn.Text = "収集期間";
            this.termColumn.Width = 170;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 240);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(484, 38);
            this.bottomPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(286, 3);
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
            this.cancelButton.Location = new System.Drawing.Point(382, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // D01010
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 278);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.bottomPanel);
            this.Name = "D01010";
            this.Text = "MN収集の選択";
            this.Load += new System.EventHandler(this.D01010_Load);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader nameColumn;
        private System.Windows.Forms.ColumnHeader termColumn;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
