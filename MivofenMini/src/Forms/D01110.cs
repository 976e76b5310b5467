/*
 * Builds a modal search dialog that collects filter conditions for employee header records and
 * tests records against them. The conditions cover employee code or name matching, whether a
 * national identification number is present, entry and update date terms, and memo and status
 * text. The constructor stores filter-kind enum values in each radio button's Tag and hooks panel
 * change events, so every selection re-enables or disables its related inputs. Load runs UpdateUI
 * to bring those states into line. SetFilter pushes an EmployeeFilter into the controls and
 * GetFilter reads one back, while the static IsFilterData checks one TccapBopMncEmployeeHeader
 * against a filter.
 */
#region Using Directives
using System;
using System.Windows.Forms;

using Mivofen.Mini.Forms.Controls;
using Mivofen.Common.Utility;
using Mivofen.Common.Data;
using Mivofen.Common.Controls;

using RenratiaClient.Bop.MnCollection.Data;

#endregion

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// 収集画面の検索画面(Dialog)
    /// </summary>
    public class D01110 :
        BelmeNiaDialog
    {

        #region designer

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// groupBox1 holds the national identification number panel, groupBox3 holds the entry-date
        /// controls and groupBox2 holds the update-date controls.
        /// </summary>
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private Label entryDateLabel;
        /// <summary>
        /// The end picker's MinDate follows the start picker through the start picker's
        /// ValueChanged handler, so the end date cannot be set before the start date.
        /// </summary>
        private DkDateTimePicker entryDateEndDateTimePicker;
        private DkDateTimePicker entryDateStartDateTimePicker;
        private Panel entryDateKindPanel;
        private RadioButton entryDateAllRadioButton;
        private RadioButton entryDateBetweenRadioButton;
        private RadioButton entryDateThisDayRadioButton;
        private GroupBox groupBox2;
        private Label updateDateLabel;
        private DkDateTimePicker updateDateEndDateTimePicker;
        private DkDateTimePicker updateDateStartDateTimePicker;
        private Panel updateDateKindPanel;
        private RadioButton updateDateAllRadioButton;
        private RadioButton updateDateBetweenRadioButton;
        private RadioButton updateDateThisDayRadioButton;
        private GroupBox memoGroupBox;
        private DkTextBox memoTextBox;
        private Panel memoKindPanel;
        private RadioButton memoAllRadioButton;
        private RadioButton memoStartWithRadioButton;
        private RadioButton memoContainRadioButton;
        private GroupBox statusGroupBox;
        private DkTextBox statusTextBox;
        private Panel statusKindPanel;
        private RadioButton statusAllRadioButton;
        private RadioButton statusStartWithRadioButton;
        private RadioButton statusContainRadioButton;
        /// <summary>
        /// The radio buttons in this panel carry ExistFilterKind tags, which are set in the
        /// constructor.
        /// </summary>
        private Panel nationalIdentificationNumberKindPanel;
        private RadioButton nationalIdentificationNumberAllRadioButton;
        private RadioButton nationalIdentificationNumberExistRadioButton;
        private RadioButton nationalIdentificationNumberNotExistRadioButton;
        private Panel bottomPanel;
        private Button okButton;
        private Button cancelButton;
        private Button resetButton;
        private GroupBox employeeGroup;
        /// <summary>
        /// Each combo item's tag is a TargetSelectionFilter, and it decides which of the code or
        /// name text boxes is shown.
        /// </summary>
        private DkComboBox employeeComboBox;
        /// <summary>
        /// The code box and the name box sit at the same location, (123, 51), and
        /// EmployeeComboBoxChanged keeps only one of them visible.
        /// </summary>
        private DkTextBox employeeCodeTextBox;
        private Panel employeePanel;
        private RadioButton employeeNotContainRadioButton;
        private RadioButton employeeContainRadioButton;
        private RadioButton employeeStartWithRadioButton;
        private RadioButton employeeAllRadioButton;
        private DkTextBox employeeNameTextBox;
        private RadioButton memoNotContainRadioButton;
        private RadioButton memoBlankRadioButton;
        private RadioButton statusNotContainRadioButton;
        private RadioButton statusBlankRadioButton;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose (disposing true) and not from a
            // finalizer pass.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls and the form itself.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nationalIdentificationNumberKindPanel = new System.Windows.Forms.Panel();
            this.nationalIdentificationNumberAllRadioButton = new System.Windows.Forms.RadioButton();
            this.nationalIdentificationNumberExistRadioButton = new System.Windows.Forms.RadioButton();
            this.nationalIdentificationNumberNotExistRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.entryDateLabel = new System.Windows.Forms.Label();
            this.entryDateEndDateTimePicker = new Mivofen.Common.Controls.DkDateTimePicker();
            this.entryDateStartDateTimePicker = new Mivofen.Common.Controls.DkDateTimePicker();
            this.entryDateKindPanel = new System.Windows.Forms.Panel();
            this.entryDateAllRadioButton = new System.Windows.Forms.RadioButton();
            this.entryDateBetweenRadioButton = new System.Windows.Forms.RadioButton();
            this.entryDateThisDayRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.updateDateLabel = new System.Windows.Forms.Label();
            this.updateDateEndDateTimePicker = new Mivofen.Common.Controls.DkDateTimePicker();
            this.updateDateStartDateTimePicker = new Mivofen.Common.Controls.DkDateTimePicker();
            this.updateDateKindPanel = new System.Windows.Forms.Panel();
            this.updateDateAllRadioButton = new System.Windows.Forms.RadioButton();
            this.updateDateBetweenRadioButton = new System.Windows.Forms.RadioButton();
            this.updateDateThisDayRadioButton = new System.Windows.Forms.RadioButton();
            this.memoGroupBox = new System.Windows.Forms.GroupBox();
            this.memoTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.memoKindPanel = new System.Windows.Forms.Panel();
            this.memoNotContainRadioButton = new System.Windows.Forms.RadioButton();
            this.memoBlankRadioButton = new System.Windows.Forms.RadioButton();
            this.memoAllRadioButton = new System.Windows.Forms.RadioButton();
            this.memoStartWithRadioButton = new System.Windows.Forms.RadioButton();
            this.memoContainRadioButton = new System.Windows.Forms.RadioButton();
            this.statusGroupBox = new System.Windows.Forms.GroupBox();
            this.statusTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.statusKindPanel = new System.Windows.Forms.Panel();
            this.statusNotContainRadioButton = new System.Windows.Forms.RadioButton();
            this.statusBlankRadioButton = new System.Windows.Forms.RadioButton();
            this.statusAllRadioButton = new System.Windows.Forms.RadioButton();
            this.statusStartWithRadioButton = new System.Windows.Forms.RadioButton();
            this.statusContainRadioButton = new System.Windows.Forms.RadioButton();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.resetButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.employeeGroup = new System.Windows.Forms.GroupBox();
            this.employeeComboBox = new Mivofen.Common.Controls.DkComboBox();
            this.employeeCodeTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.employeePanel = new System.Windows.Forms.Panel();
            this.employeeNotContainRadioButton = new System.Windows.Forms.RadioButton();
            this.employeeContainRadioButton = new System.Windows.Forms.RadioButton();
            this.employeeStartWithRadioButton = new System.Windows.Forms.RadioButton();
            this.employeeAllRadioButton = new System.Windows.Forms.RadioButton();
            this.employeeNameTextBox = new Mivofen.Common.Controls.DkTextBox();
            this.groupBox1.SuspendLayout();
            this.nationalIdentificationNumberKindPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.entryDateKindPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.updateDateKindPanel.SuspendLayout();
            this.memoGroupBox.SuspendLayout();
            this.memoKindPanel.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.statusKindPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.employeeGroup.SuspendLayout();
            this.employeePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nationalIdentificationNumberKindPanel);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(12, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(534, 53);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "個人番号指定(本人、配偶者、扶養親族等)";
            // 
            // nationalIdentificationNumberKindPanel
            // 
            this.nationalIdentificationNumberKindPanel.Controls.Add(this.nationalIdentificationNumberAllRadioButton);
            this.nationalIdentificationNumberKindPanel.Controls.Add(this.nationalIdentificationNumberExistRadioButton);
            this.nationalIdentificationNumberKindPanel.Controls.Add(this.nationalIdentificationNumberNotExistRadioButton);
            this.nationalIdentificationNumberKindPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nationalIdentificationNumberKindPanel.Location = new System.Drawing.Point(14, 21);
            this.nationalIdentificationNumberKindPanel.Name = "nationalIdentificationNumberKindPanel";
            this.nationalIdentificationNumberKindPanel.Size = new System.Drawing.Size(514, 22);
            this.nationalIdentificationNumberKindPanel.TabIndex = 0;
            // 
            // nationalIdentificationNumberAllRadioButton
            // 
            this.nationalIdentificationNumberAllRadioButton.AutoSize = true;
            this.nationalIdentificationNumberAllRadioButton.Checked = true;
            this.nationalIdentificationNumberAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.nationalIdentificationNumberAllRadioButton.Name = "nationalIdentificationNumberAllRadioButton";
            this.nationalIdentificationNumberAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.nationalIdentificationNumberAllRadioButton.TabIndex = 0;
            this.nationalIdentificationNumberAllRadioButton.TabStop = true;
            this.nationalIdentificationNumberAllRadioButton.Text = "すべて";
            this.nationalIdentificationNumberAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // nationalIdentificationNumberExistRadioButton
            // 
            this.nationalIdentificationNumberExistRadioButton.AutoSize = true;
            this.nationalIdentificationNumberExistRadioButton.Location = new System.Drawing.Point(77, 3);
            this.nationalIdentificationNumberExistRadioButton.Name = "nationalIdentificationNumberExistRadioButton";
            this.nationalIdentificationNumberExistRadioButton.Size = new System.Drawing.Size(71, 16);
            this.nationalIdentificationNumberExistRadioButton.TabIndex = 1;
            this.nationalIdentificationNumberExistRadioButton.Text = "入力あり";
            this.nationalIdentificationNumberExistRadioButton.UseVisualStyleBackColor = true;
            // 
            // nationalIdentificationNumberNotExistRadioButton
            // 
            this.nationalIdentificationNumberNotExistRadioButton.AutoSize = true;
            this.nationalIdentificationNumberNotExistRadioButton.Location = new System.Drawing.Point(165, 3);
            this.nationalIdentificationNumberNotExistRadioButton.Name = "nationalIdentificationNumberNotExistRadioButton";
            this.nationalIdentificationNumberNotExistRadioButton.Size = new System.Drawing.Size(71, 16);
            this.nationalIdentificationNumberNotExistRadioButton.TabIndex = 2;
            this.nationalIdentificationNumberNotExistRadioButton.Text = "入力なし";
            this.nationalIdentificationNumberNotExistRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.entryDateLabel);
            this.groupBox3.Controls.Add(this.entryDateEndDateTimePicker);
            this.groupBox3.Controls.Add(this.entryDateStartDateTimePicker);
            this.groupBox3.Controls.Add(this.entryDateKindPanel);
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Location = new System.Drawing.Point(12, 161);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(534, 80);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "登録日指定";
            // 
            // entryDateLabel
            // 
            this.entryDateLabel.AutoSize = true;
            this.entryDateLabel.Location = new System.Drawing.Point(144, 51);
            this.entryDateLabel.Name = "entryDateLabel";
            this.entryDateLabel.Size = new System.Drawing.Size(17, 12);
            this.entryDateLabel.TabIndex = 2;
            this.entryDateLabel.Text = "～";
            // 
            // entryDateEndDateTimePicker
            // 
            this.entryDateEndDateTimePicker.Location = new System.Drawing.Point(167, 46);
            this.entryDateEndDateTimePicker.Name = "entryDateEndDateTimePicker";
            this.entryDateEndDateTimePicker.Size = new System.Drawing.Size(121, 19);
            this.entryDateEndDateTimePicker.TabIndex = 3;
            // 
            // entryDateStartDateTimePicker
            // 
            this.entryDateStartDateTimePicker.Location = new System.Drawing.Point(17, 46);
            this.entryDateStartDateTimePicker.Name = "entryDateStartDateTimePicker";
            this.entryDateStartDateTimePicker.Size = new System.Drawing.Size(121, 19);
            this.entryDateStartDateTimePicker.TabIndex = 1;
            this.entryDateStartDateTimePicker.ValueChanged += new System.EventHandler(this.entryDateStartDateTimePicker_ValueChanged);
            // 
            // entryDateKindPanel
            // 
            this.entryDateKindPanel.Controls.Add(this.entryDateAllRadioButton);
            this.entryDateKindPanel.Controls.Add(this.entryDateBetweenRadioButton);
            this.entryDateKindPanel.Controls.Add(this.entryDateThisDayRadioButton);
            this.entryDateKindPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.entryDateKindPanel.Location = new System.Drawing.Point(14, 21);
            this.entryDateKindPanel.Name = "entryDateKindPanel";
            this.entryDateKindPanel.Size = new System.Drawing.Size(514, 22);
            this.entryDateKindPanel.TabIndex = 0;
            // 
            // entryDateAllRadioButton
            // 
            this.entryDateAllRadioButton.AutoSize = true;
            this.entryDateAllRadioButton.Checked = true;
            this.entryDateAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.entryDateAllRadioButton.Name = "entryDateAllRadioButton";
            this.entryDateAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.entryDateAllRadioButton.TabIndex = 0;
            this.entryDateAllRadioButton.TabStop = true;
            this.entryDateAllRadioButton.Text = "すべて";
            this.entryDateAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // entryDateBetweenRadioButton
            // 
            this.entryDateBetweenRadioButton.AutoSize = true;
            this.entryDateBetweenRadioButton.Location = new System.Drawing.Point(77, 3);
            this.entryDateBetweenRadioButton.Name = "entryDateBetweenRadioButton";
            this.entryDateBetweenRadioButton.Size = new System.Drawing.Size(71, 16);
            this.entryDateBetweenRadioButton.TabIndex = 1;
            this.entryDateBetweenRadioButton.Text = "期間指定";
            this.entryDateBetweenRadioButton.UseVisualStyleBackColor = true;
            // 
            // entryDateThisDayRadioButton
            // 
            this.entryDateThisDayRadioButton.AutoSize = true;
            this.entryDateThisDayRadioButton.Location = new System.Drawing.Point(165, 3);
            this.entryDateThisDayRadioButton.Name = "entryDateThisDayRadioButton";
            this.entryDateThisDayRadioButton.Size = new System.Drawing.Size(71, 16);
            this.entryDateThisDayRadioButton.TabIndex = 2;
            this.entryDateThisDayRadioButton.Text = "日付指定";
            this.entryDateThisDayRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.updateDateLabel);
            this.groupBox2.Controls.Add(this.updateDateEndDateTimePicker);
            this.groupBox2.Controls.Add(this.updateDateStartDateTimePicker);
            this.groupBox2.Controls.Add(this.updateDateKindPanel);
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(12, 247);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(534, 80);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "更新日指定";
            // 
            // updateDateLabel
            // 
            this.updateDateLabel.AutoSize = true;
            this.updateDateLabel.Location = new System.Drawing.Point(144, 51);
            this.updateDateLabel.Name = "updateDateLabel";
            this.updateDateLabel.Size = new System.Drawing.Size(17, 12);
            this.updateDateLabel.TabIndex = 2;
            this.updateDateLabel.Text = "～";
            // 
            // updateDateEndDateTimePicker
            // 
            this.updateDateEndDateTimePicker.Location = new System.Drawing.Point(167, 46);
            this.updateDateEndDateTimePicker.Name = "updateDateEndDateTimePicker";
            this.updateDateEndDateTimePicker.Size = new System.Drawing.Size(121, 19);
            this.updateDateEndDateTimePicker.TabIndex = 3;
            // 
            // updateDateStartDateTimePicker
            // 
            this.updateDateStartDateTimePicker.Location = new System.Drawing.Point(17, 46);
            this.updateDateStartDateTimePicker.Name = "updateDateStartDateTimePicker";
            this.updateDateStartDateTimePicker.Size = new System.Drawing.Size(121, 19);
            this.updateDateStartDateTimePicker.TabIndex = 1;
            this.updateDateStartDateTimePicker.ValueChanged += new System.EventHandler(this.updateDateStartDateTimePicker_ValueChanged);
            // 
            // updateDateKindPanel
            // 
            this.updateDateKindPanel.Controls.Add(this.updateDateAllRadioButton);
            this.updateDateKindPanel.Controls.Add(this.updateDateBetweenRadioButton);
            this.updateDateKindPanel.Controls.Add(this.updateDateThisDayRadioButton);
            this.updateDateKindPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateDateKindPanel.Location = new System.Drawing.Point(14, 21);
            this.updateDateKindPanel.Name = "updateDateKindPanel";
            this.updateDateKindPanel.Size = new System.Drawing.Size(514, 22);
            this.updateDateKindPanel.TabIndex = 0;
            // 
            // updateDateAllRadioButton
            // 
            this.updateDateAllRadioButton.AutoSize = true;
            this.updateDateAllRadioButton.Checked = true;
            this.updateDateAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.updateDateAllRadioButton.Name = "updateDateAllRadioButton";
            this.updateDateAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.updateDateAllRadioButton.TabIndex = 0;
            this.updateDateAllRadioButton.TabStop = true;
            this.updateDateAllRadioButton.Text = "すべて";
            this.updateDateAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // updateDateBetweenRadioButton
            // 
            this.updateDateBetweenRadioButton.AutoSize = true;
            this.updateDateBetweenRadioButton.Location = new System.Drawing.Point(77, 3);
            this.updateDateBetweenRadioButton.Name = "updateDateBetweenRadioButton";
            this.updateDateBetweenRadioButton.Size = new System.Drawing.Size(71, 16);
            this.updateDateBetweenRadioButton.TabIndex = 1;
            this.updateDateBetweenRadioButton.Text = "期間指定";
            this.updateDateBetweenRadioButton.UseVisualStyleBackColor = true;
            // 
            // updateDateThisDayRadioButton
            // 
            this.updateDateThisDayRadioButton.AutoSize = true;
            this.updateDateThisDayRadioButton.Location = new System.Drawing.Point(165, 3);
            this.updateDateThisDayRadioButton.Name = "updateDateThisDayRadioButton";
            this.updateDateThisDayRadioButton.Size = new System.Drawing.Size(71, 16);
            this.updateDateThisDayRadioButton.TabIndex = 2;
            this.updateDateThisDayRadioButton.Text = "日付指定";
            this.updateDateThisDayRadioButton.UseVisualStyleBackColor = true;
            // 
            // memoGroupBox
            // 
            this.memoGroupBox.Controls.Add(this.memoTextBox);
            this.memoGroupBox.Controls.Add(this.memoKindPanel);
            this.memoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoGroupBox.Location = new System.Drawing.Point(12, 333);
            this.memoGroupBox.Name = "memoGroupBox";
            this.memoGroupBox.Size = new System.Drawing.Size(534, 80);
            this.memoGroupBox.TabIndex = 4;
            this.memoGroupBox.TabStop = false;
            this.memoGroupBox.Text = "メモ指定";
            // 
            // memoTextBox
            // 
            this.memoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoTextBox.ImeMode = ImeMode.On;
            this.memoTextBox.Location = new System.Drawing.Point(17, 49);
            this.memoTextBox.MaxLength = 256;
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(503, 19);
            this.memoTextBox.TabIndex = 1;
            // 
            // memoKindPanel
            // 
            this.memoKindPanel.Controls.Add(this.memoNotContainRadioButton);
            this.memoKindPanel.Controls.Add(this.memoBlankRadioButton);
            this.memoKindPanel.Controls.Add(this.memoAllRadioButton);
            this.memoKindPanel.Controls.Add(this.memoStartWithRadioButton);
            this.memoKindPanel.Controls.Add(this.memoContainRadioButton);
            this.memoKindPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoKindPanel.Location = new System.Drawing.Point(14, 21);
            this.memoKindPanel.Name = "memoKindPanel";
            this.memoKindPanel.Size = new System.Drawing.Size(514, 22);
            this.memoKindPanel.TabIndex = 0;
            // 
            // memoNotContainRadioButton
            // 
            this.memoNotContainRadioButton.AutoSize = true;
            this.memoNotContainRadioButton.Location = new System.Drawing.Point(371, 3);
            this.memoNotContainRadioButton.Name = "memoNotContainRadioButton";
            this.memoNotContainRadioButton.Size = new System.Drawing.Size(107, 16);
            this.memoNotContainRadioButton.TabIndex = 4;
            this.memoNotContainRadioButton.TabStop = true;
            this.memoNotContainRadioButton.Text = "下記を含まない";
            this.memoNotContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // memoBlankRadioButton
            // 
            this.memoBlankRadioButton.AutoSize = true;
            this.memoBlankRadioButton.Location = new System.Drawing.Point(77, 3);
            this.memoBlankRadioButton.Name = "memoBlankRadioButton";
            this.memoBlankRadioButton.Size = new System.Drawing.Size(59, 16);
            this.memoBlankRadioButton.TabIndex = 1;
            this.memoBlankRadioButton.TabStop = true;
            this.memoBlankRadioButton.Text = "未入力";
            this.memoBlankRadioButton.UseVisualStyleBackColor = true;
            // 
            // memoAllRadioButton
            // 
            this.memoAllRadioButton.AutoSize = true;
            this.memoAllRadioButton.Checked = true;
            this.memoAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.memoAllRadioButton.Name = "memoAllRadioButton";
            this.memoAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.memoAllRadioButton.TabIndex = 0;
            this.memoAllRadioButton.TabStop = true;
            this.memoAllRadioButton.Text = "すべて";
            this.memoAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // memoStartWithRadioButton
            // 
            this.memoStartWithRadioButton.AutoSize = true;
            this.memoStartWithRadioButton.Location = new System.Drawing.Point(151, 3);
            this.memoStartWithRadioButton.Name = "memoStartWithRadioButton";
            this.memoStartWithRadioButton.Size = new System.Drawing.Size(107, 16);
            this.memoStartWithRadioButton.TabIndex = 2;
            this.memoStartWithRadioButton.Text = "下記から始まる";
            this.memoStartWithRadioButton.UseVisualStyleBackColor = true;
            // 
            // memoContainRadioButton
            // 
            this.memoContainRadioButton.AutoSize = true;
            this.memoContainRadioButton.Location = new System.Drawing.Point(273, 3);
            this.memoContainRadioButton.Name = "memoContainRadioButton";
            this.memoContainRadioButton.Size = new System.Drawing.Size(83, 16);
            this.memoContainRadioButton.TabIndex = 3;
            this.memoContainRadioButton.Text = "下記を含む";
            this.memoContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Controls.Add(this.statusTextBox);
            this.statusGroupBox.Controls.Add(this.statusKindPanel);
            this.statusGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusGroupBox.Location = new System.Drawing.Point(12, 419);
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.Size = new System.Drawing.Size(534, 80);
            this.statusGroupBox.TabIndex = 5;
            this.statusGroupBox.TabStop = false;
            this.statusGroupBox.Text = "ステータス指定";
            // 
            // statusTextBox
            // 
            this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTextBox.ImeMode = ImeMode.On;
            this.statusTextBox.Location = new System.Drawing.Point(17, 49);
            this.statusTextBox.MaxLength = 500;
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.Size = new System.Drawing.Size(503, 19);
            this.statusTextBox.TabIndex = 1;
            // 
            // statusKindPanel
            // 
            this.statusKindPanel.Controls.Add(this.statusNotContainRadioButton);
            this.statusKindPanel.Controls.Add(this.statusBlankRadioButton);
            this.statusKindPanel.Controls.Add(this.statusAllRadioButton);
            this.statusKindPanel.Controls.Add(this.statusStartWithRadioButton);
            this.statusKindPanel.Controls.Add(this.statusContainRadioButton);
            this.statusKindPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusKindPanel.Location = new System.Drawing.Point(14, 21);
            this.statusKindPanel.Name = "statusKindPanel";
            this.statusKindPanel.Size = new System.Drawing.Size(514, 22);
            this.statusKindPanel.TabIndex = 0;
            // 
            // statusNotContainRadioButton
            // 
            this.statusNotContainRadioButton.AutoSize = true;
            this.statusNotContainRadioButton.Location = new System.Drawing.Point(371, 3);
            this.statusNotContainRadioButton.Name = "statusNotContainRadioButton";
            this.statusNotContainRadioButton.Size = new System.Drawing.Size(107, 16);
            this.statusNotContainRadioButton.TabIndex = 4;
            this.statusNotContainRadioButton.TabStop = true;
            this.statusNotContainRadioButton.Text = "下記を含まない";
            this.statusNotContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // statusBlankRadioButton
            // 
            this.statusBlankRadioButton.AutoSize = true;
            this.statusBlankRadioButton.Location = new System.Drawing.Point(77, 3);
            this.statusBlankRadioButton.Name = "statusBlankRadioButton";
            this.statusBlankRadioButton.Size = new System.Drawing.Size(59, 16);
            this.statusBlankRadioButton.TabIndex = 1;
            this.statusBlankRadioButton.TabStop = true;
            this.statusBlankRadioButton.Text = "未入力";
            this.statusBlankRadioButton.UseVisualStyleBackColor = true;
            // 
            // statusAllRadioButton
            // 
            this.statusAllRadioButton.AutoSize = true;
            this.statusAllRadioButton.Checked = true;
            this.statusAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.statusAllRadioButton.Name = "statusAllRadioButton";
            this.statusAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.statusAllRadioButton.TabIndex = 0;
            this.statusAllRadioButton.TabStop = true;
            this.statusAllRadioButton.Text = "すべて";
            this.statusAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // statusStartWithRadioButton
            // 
            this.statusStartWithRadioButton.AutoSize = true;
            this.statusStartWithRadioButton.Location = new System.Drawing.Point(151, 3);
            this.statusStartWithRadioButton.Name = "statusStartWithRadioButton";
            this.statusStartWithRadioButton.Size = new System.Drawing.Size(107, 16);
            this.statusStartWithRadioButton.TabIndex = 2;
            this.statusStartWithRadioButton.Text = "下記から始まる";
            this.statusStartWithRadioButton.UseVisualStyleBackColor = true;
            // 
            // statusContainRadioButton
            // 
            this.statusContainRadioButton.AutoSize = true;
            this.statusContainRadioButton.Location = new System.Drawing.Point(273, 3);
            this.statusContainRadioButton.Name = "statusContainRadioButton";
            this.statusContainRadioButton.Size = new System.Drawing.Size(83, 16);
            this.statusContainRadioButton.TabIndex = 3;
            this.statusContainRadioButton.Text = "下記を含む";
            this.statusContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel.Controls.Add(this.resetButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(558, 38);
            this.bottomPanel.TabIndex = 6;
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(12, 3);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(90, 23);
            this.resetButton.TabIndex = 0;
            this.resetButton.Text = "初期値";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(360, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(456, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // employeeGroup
            // 
            this.employeeGroup.Controls.Add(this.employeeComboBox);
            this.employeeGroup.Controls.Add(this.employeeCodeTextBox);
            this.employeeGroup.Controls.Add(this.employeePanel);
            this.employeeGroup.Controls.Add(this.employeeNameTextBox);
            this.employeeGroup.Location = new System.Drawing.Point(12, 12);
            this.employeeGroup.Name = "employeeGroup";
            this.employeeGroup.Size = new System.Drawing.Size(534, 84);
            this.employeeGroup.TabIndex = 0;
            this.employeeGroup.TabStop = false;
            this.employeeGroup.Text = "収集対象者指定(本人)";
            // 
            // employeeComboBox
            // 
            this.employeeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.employeeComboBox.FormattingEnabled = true;
            this.employeeComboBox.Location = new System.Drawing.Point(17, 51);
            this.employeeComboBox.Name = "employeeComboBox";
            this.employeeComboBox.Size = new System.Drawing.Size(100, 20);
            this.employeeComboBox.TabIndex = 1;
            this.employeeComboBox.ImeMode = ImeMode.Disable;
            this.employeeComboBox.SelectedIndexChanged += new System.EventHandler(this.employeeComboBox_SelectedIndexChanged);
            // 
            // employeeCodeTextBox
            // 
            this.employeeCodeTextBox.InputLimit = @"[a-zA-Z0-9]";
            this.employeeCodeTextBox.InputStyle = Mivofen.Common.Controls.DkTextBox.InputStyles.AlphabetAmount;
            this.employeeCodeTextBox.Location = new System.Drawing.Point(123, 51);
            this.employeeCodeTextBox.MaxLength = 10;
            this.employeeCodeTextBox.Name = "employeeCodeTextBox";
            this.employeeCodeTextBox.Size = new System.Drawing.Size(68, 19);
            this.employeeCodeTextBox.TabIndex = 2;
            this.employeeCodeTextBox.ImeMode = ImeMode.Off;
            // 
            // employeePanel
            // 
            this.employeePanel.Controls.Add(this.employeeNotContainRadioButton);
            this.employeePanel.Controls.Add(this.employeeContainRadioButton);
            this.employeePanel.Controls.Add(this.employeeStartWithRadioButton);
            this.employeePanel.Controls.Add(this.employeeAllRadioButton);
            this.employeePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.employeePanel.Location = new System.Drawing.Point(14, 21);
            this.employeePanel.Name = "employeePanel";
            this.employeePanel.Size = new System.Drawing.Size(514, 22);
            this.employeePanel.TabIndex = 0;
            // 
            // employeeNotContainRadioButton
            // 
            this.employeeNotContainRadioButton.AutoSize = true;
            this.employeeNotContainRadioButton.Location = new System.Drawing.Point(304, 3);
            this.employeeNotContainRadioButton.Name = "employeeNotContainRadioButton";
            this.employeeNotContainRadioButton.Size = new System.Drawing.Size(107, 16);
            this.employeeNotContainRadioButton.TabIndex = 3;
            this.employeeNotContainRadioButton.TabStop = true;
            this.employeeNotContainRadioButton.Text = "下記を含まない";
            this.employeeNotContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // employeeContainRadioButton
            // 
            this.employeeContainRadioButton.AutoSize = true;
            this.employeeContainRadioButton.Location = new System.Drawing.Point(199, 3);
            this.employeeContainRadioButton.Name = "employeeContainRadioButton";
            this.employeeContainRadioButton.Size = new System.Drawing.Size(83, 16);
            this.employeeContainRadioButton.TabIndex = 2;
            this.employeeContainRadioButton.TabStop = true;
            this.employeeContainRadioButton.Text = "下記を含む";
            this.employeeContainRadioButton.UseVisualStyleBackColor = true;
            // 
            // employeeStartWithRadioButton
            // 
            this.employeeStartWithRadioButton.AutoSize = true;
            this.employeeStartWithRadioButton.Location = new System.Drawing.Point(77, 3);
            this.employeeStartWithRadioButton.Name = "employeeStartWithRadioButton";
            this.employeeStartWithRadioButton.Size = new System.Drawing.Size(107, 16);
            this.employeeStartWithRadioButton.TabIndex = 1;
            this.employeeStartWithRadioButton.TabStop = true;
            this.employeeStartWithRadioButton.Text = "下記から始まる";
            this.employeeStartWithRadioButton.UseVisualStyleBackColor = true;
            // 
            // employeeAllRadioButton
            // 
            this.employeeAllRadioButton.AutoSize = true;
            this.employeeAllRadioButton.Checked = true;
            this.employeeAllRadioButton.Location = new System.Drawing.Point(3, 3);
            this.employeeAllRadioButton.Name = "employeeAllRadioButton";
            this.employeeAllRadioButton.Size = new System.Drawing.Size(59, 16);
            this.employeeAllRadioButton.TabIndex = 0;
            this.employeeAllRadioButton.TabStop = true;
            this.employeeAllRadioButton.Text = "すべて";
            this.employeeAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // employeeNameTextBox
            // 
            this.employeeNameTextBox.ImeMode = ImeMode.On;
            this.employeeNameTextBox.Location = new System.Drawing.Point(123, 51);
            this.employeeNameTextBox.MaxLength = 32;
            this.employeeNameTextBox.Name = "employeeNameTextBox";
            this.employeeNameTextBox.Size = new System.Drawing.Size(397, 19);
            this.employeeNameTextBox.TabIndex = 3;
            // 
            // D01110
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(558, 551);
            this.Controls.Add(this.employeeGroup);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.statusGroupBox);
            this.Controls.Add(this.memoGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "D01110";
            this.Text = "検索(フィルタ)";
            this.Load += new System.EventHandler(this.D01110_Load);
            this.groupBox1.ResumeLayout(false);
            this.nationalIdentificationNumberKindPanel.ResumeLayout(false);
            this.nationalIdentificationNumberKindPanel.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.entryDateKindPanel.ResumeLayout(false);
            this.entryDateKindPanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.updateDateKindPanel.ResumeLayout(false);
            this.updateDateKindPanel.PerformLayout();
            this.memoGroupBox.ResumeLayout(false);
            this.memoGroupBox.PerformLayout();
            this.memoKindPanel.ResumeLayout(false);
            this.memoKindPanel.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.statusKindPanel.ResumeLayout(false);
            this.statusKindPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.employeeGroup.ResumeLayout(false);
            this.employeeGroup.PerformLayout();
            this.employeePanel.ResumeLayout(false);
            this.employeePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region public property

        /// <summary>
        ///  見出しのフィルタ条件
        /// </summary>
        public class EmployeeFilter
        {
            #region public property

            /// <summary>
            /// 見出し検索方法
            /// </summary>
            public StringFilterKind EmployeeKind
            {
                // Sets how the employee text is matched. All turns the employee condition off in
                // IsFilter and disables the employee inputs in the dialog.
                get;
                set;
            }

            /// <summary>
            /// 対象選択フィルタ
            /// </summary>
            public TargetSelectionFilter EmployeeTarget
            {
                // Decides which string, EmployeeCode or EmployeeName, IsFilter and IsFilterData
                // look at. The other string is ignored.
                get;
                set;
            }

            /// <summary>
            /// 見出しコード
            /// </summary>
            public string EmployeeCode
            {
                get;
                set;
            }

            /// <summary>
            /// 見出し名
            /// </summary>
            public string EmployeeName
            {
                get;
                set;
            }

            /// <summary>
            /// 個人番号検索方法
            /// </summary>
            public ExistFilterKind NationalIdentificationNumberKind
            {
                get;
                set;
            }

            /// <summary>
            /// 登録日
            /// </summary>
            public DateTermFilterKind EntryDateKind
            {
                get;
                set;
            }

            /// <summary>
            /// 登録日(開始日)
            /// </summary>
            public DateTime? EntryDateStart
            {
                // GetFilter sets this to null when the start picker is disabled, which means the
                // kind is All.
                get;
                set;
            }

            /// <summary>
            /// 登録日(終了日)
            /// </summary>
            public DateTime? EntryDateEnd
            {
                // This is null unless the kind is Between, because only Between enables the end
                // picker.
                get;
                set;
            }

            /// <summary>
            /// 更新日
            /// </summary>
            public DateTermFilterKind UpdateDateKind
            {
                get;
                set;
            }

            /// <summary>
            /// 更新日(開始日)
            /// </summary>
            public DateTime? UpdateDateStart
            {
                get;
                set;
            }

            /// <summary>
            /// 更新日(終了日)
            /// </summary>
            public DateTime? UpdateDateEnd
            {
                get;
                set;
            }

            /// <summary>
            /// メモ
            /// </summary>
            public StringFilterKind MemoKind
            {
                get;
                set;
            }

            /// <summary>
            /// メモ文字列
            /// </summary>
            public string Memo
            {
                // GetFilter leaves this empty when MemoKind is All or Blank, because the memo box
                // is disabled then.
                get;
                set;
            }

            /// <summary>
            /// ステータス
            /// </summary>
            public StringFilterKind StatusKind
            {
                get;
                set;
            }

            /// <summary>
            /// ステータス文字列
            /// </summary>
            public string Status
            {
                get;
                set;
            }

            #endregion

            #region constructor

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public EmployeeFilter()
            {
                // Because the constructor clears, every new EmployeeFilter starts in the "no
                // condition" state, and resetButton_Click relies on this.
                Clear();
            }

            #endregion

            /// <summary>
            /// クリア
            /// </summary>
            public void Clear()
            {
                // The defaults are All kinds, the Code target, empty strings and null dates, and
                // IsFilter returns false for this combination.
                this.EmployeeKind = StringFilterKind.All;
                this.EmployeeTarget = TargetSelectionFilter.Code;
                this.EmployeeCode = string.Empty;
                this.EmployeeName = string.Empty;
                this.NationalIdentificationNumberKind = ExistFilterKind.All;
                this.EntryDateKind = DateTermFilterKind.All;
                this.EntryDateStart = null;
                this.EntryDateEnd = null;
                this.UpdateDateKind = DateTermFilterKind.All;
                this.UpdateDateStart = null;
                this.UpdateDateEnd = null;
                this.MemoKind = StringFilterKind.All;
                this.Memo = string.Empty;
                this.StatusKind = StringFilterKind.All;
                this.Status = string.Empty;
            }

            /// <summary>
            /// フィルタをかけられるか判断
            /// </summary>
            public bool IsFilter()
            {
                //見出し条件
                if (this.EmployeeKind != StringFilterKind.All)
                {
                    // The employee condition counts only when the text for the chosen target is
                    // not blank. For example, Kind=Contain, Target=Name and EmployeeName="  "
                    // gives no match here and falls through to the next check.
                    if (this.EmployeeTarget == TargetSelectionFilter.Code && !String.IsNullOrWhiteSpace(this.EmployeeCode))
                    {
                        return true;
                    }
                    else if (this.EmployeeTarget == TargetSelectionFilter.Name && !String.IsNullOrWhiteSpace(this.EmployeeName))
                    {
                        return true;
                    }
                }
                //個人番号検索
                if (this.NationalIdentificationNumberKind != ExistFilterKind.All)
                {
                    // Exist and NotExist need no text, so any kind other than All counts as a
                    // condition.
                    return true;
                }
                //登録日
                if (this.EntryDateKind != DateTermFilterKind.All)
                {
                    // A date kind other than All counts even if EntryDateStart is null. What then
                    // happens to the dates is left to FilterUtility.DateTermFilter.
                    return true;
                }
                //更新日
                if (this.UpdateDateKind != DateTermFilterKind.All)
                {
                    return true;
                }
                //メモ検索方法 未入力
                if (this.MemoKind == StringFilterKind.Blank)
                {
                    // Blank needs no search text, so it is tested before the text-based check
                    // below, which would otherwise reject an empty Memo.
                    return true;
                }
                //メモ
                if (this.MemoKind != StringFilterKind.All && !String.IsNullOrWhiteSpace(this.Memo))
                {
                    // Start, Contain or NotContain count only with non-blank text. For example,
                    // MemoKind=Contain with Memo="" is not a condition.
                    return true;
                }
                //ステータス検索方法 未入力
                if (this.StatusKind == StringFilterKind.Blank)
                {
                    return true;
                }
                //ステータス
                if (this.StatusKind != StringFilterKind.All && !String.IsNullOrWhiteSpace(this.Status))
                {
                    return true;
                }
                // Every condition is either All or lacks text, so IsFilterData accepts every
                // record without running the field checks.
                return false;
            }
        }

        #endregion

        #region Form

        /// <summary>
        /// 検索画面
        /// </summary>
		public D01110()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 見出し
            this.employeeAllRadioButton.Tag = StringFilterKind.All;
            // These tags link the radios to the enum in both directions: CheckRadioButtonByTag in
            // SetFilter and GetCheckedRadioButtonTag in the casts. Each radio in the panel needs a
            // StringFilterKind tag for those casts.
            this.employeeStartWithRadioButton.Tag = StringFilterKind.Start;
            this.employeeContainRadioButton.Tag = StringFilterKind.Contain;
            this.employeeNotContainRadioButton.Tag = StringFilterKind.NotContain;

            // ラジオボタンチェック変更時
            this.employeePanel.AddRadioButtonCheckedEvent(radio =>
            {
                // Any radio change in the panel re-runs the enable logic for the employee combo
                // box and both text boxes.
                this.EmployeeCheckedChanged();
            });

            //対象選択コンボボックス
            this.employeeComboBox.Items.Add(new DkComboBoxItem("コード", TargetSelectionFilter.Code));
            // Code is added before Name. SelectDkComboBoxItemByTag and SelectedDkComboBoxItemTag
            // find an item by these TargetSelectionFilter tags, not by its position.
            this.employeeComboBox.Items.Add(new DkComboBoxItem("氏名", TargetSelectionFilter.Name));

            //個人番号
            this.nationalIdentificationNumberAllRadioButton.Tag = ExistFilterKind.All;
            // ExistFilterKind values are stored here and read back by GetFilter for the national
            // identification number condition.
            this.nationalIdentificationNumberExistRadioButton.Tag = ExistFilterKind.Exist;
            this.nationalIdentificationNumberNotExistRadioButton.Tag = ExistFilterKind.NotExist;

            //登録日
            this.entryDateAllRadioButton.Tag = DateTermFilterKind.All;
            // Between enables both pickers and ThisDay enables only the start picker, as
            // EntryDateKindCheckedChanged decides.
            this.entryDateBetweenRadioButton.Tag = DateTermFilterKind.Between;
            this.entryDateThisDayRadioButton.Tag = DateTermFilterKind.ThisDay;

            // ラジオボタンチェック変更時
            this.entryDateKindPanel.AddRadioButtonCheckedEvent(radio =>
            {
                this.EntryDateKindCheckedChanged();
            });

            //更新日
            this.updateDateAllRadioButton.Tag = DateTermFilterKind.All;
            this.updateDateBetweenRadioButton.Tag = DateTermFilterKind.Between;
            this.updateDateThisDayRadioButton.Tag = DateTermFilterKind.ThisDay;

            // ラジオボタンチェック変更時
            this.updateDateKindPanel.AddRadioButtonCheckedEvent(radio =>
            {
                this.UpdateDateKindCheckedChanged();
            });

            //メモ
            this.memoAllRadioButton.Tag = StringFilterKind.All;
            // Blank has its own tag so that IsFilter and the text-box enable logic can treat it as
            // a condition that needs no text.
            this.memoBlankRadioButton.Tag = StringFilterKind.Blank;
            this.memoStartWithRadioButton.Tag = StringFilterKind.Start;
            this.memoContainRadioButton.Tag = StringFilterKind.Contain;
            this.memoNotContainRadioButton.Tag = StringFilterKind.NotContain;

            // ラジオボタンチェック変更時
            this.memoKindPanel.AddRadioButtonCheckedEvent(radio =>
            {
                this.MemoKindCheckedChanged();
            });

            //ステータス
            this.statusAllRadioButton.Tag = StringFilterKind.All;
            this.statusBlankRadioButton.Tag = StringFilterKind.Blank;
            this.statusStartWithRadioButton.Tag = StringFilterKind.Start;
            this.statusContainRadioButton.Tag = StringFilterKind.Contain;
            this.statusNotContainRadioButton.Tag = StringFilterKind.NotContain;

            // ラジオボタンチェック変更時
            this.statusKindPanel.AddRadioButtonCheckedEvent(radio =>
            {
                this.StatusKindCheckedChanged();
            });
        }

        /// <summary>
        /// 検索画面ロード時
        /// </summary>
        private void D01110_Load(object sender, EventArgs e)
        {
            // Load re-applies every enable and visibility rule, so the dialog opens consistent
            // with the designer defaults or with a filter set through SetFilter before showing.
            this.UpdateUI();
        }

        /// <summary>
        /// 初期値クリック時
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            // A fresh EmployeeFilter holds the Clear defaults, so pushing it through SetFilter
            // returns every control to its "All" state. The dialog stays open.
            this.SetFilter(new EmployeeFilter());
        }

        /// <summary>
        /// 登録日(開始日)日付変更時
        /// </summary>
        private void entryDateStartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // 最小値を変更
            this.entryDateEndDateTimePicker.MinDate = this.entryDateStartDateTimePicker.Value;

            // 終了日が開始日より前の場合、終了日 <= 開始日
            if (this.entryDateEndDateTimePicker.Value < this.entryDateStartDateTimePicker.Value)
            {
                // Example: the start is set to the 10th while the end shows the 5th, so the end
                // moves to the 10th. This keeps start <= end for the Between term.
                this.entryDateEndDateTimePicker.Value = this.entryDateStartDateTimePicker.Value;
            }
        }

        /// <summary>
        /// 更新日(開始日)日付変更時
        /// </summary>
        private void updateDateStartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // 最小値を変更
            this.updateDateEndDateTimePicker.MinDate = this.updateDateStartDateTimePicker.Value;

            // 終了日が開始日より前の場合、終了日 <= 開始日
            if (this.updateDateEndDateTimePicker.Value < this.updateDateStartDateTimePicker.Value)
            {
                // This applies the same start <= end rule as the entry-date handler, but to the
                // update-date pickers.
                this.updateDateEndDateTimePicker.Value = this.updateDateStartDateTimePicker.Value;
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// フィルタをかける
        /// </summary>
        /// <param name="filter">見出しのみフィルター</param>
        public void SetFilter(EmployeeFilter filter)
        {
            // One DateTime.Today value is shared by all four SetDateTimePickerValue calls, so
            // every picker receives the same base date even across midnight.
            var baseDate = DateTime.Today;

            //見出し条件
            this.employeePanel.CheckRadioButtonByTag(filter.EmployeeKind);
            // Changing the selection can raise SelectedIndexChanged. That clears the hidden box
            // before both text values are written below.
            this.employeeComboBox.SelectDkComboBoxItemByTag(filter.EmployeeTarget);
            this.employeeCodeTextBox.Text = filter.EmployeeCode;
            // Both texts are written, but IsFilterData compares only the one that matches
            // EmployeeTarget.
            this.employeeNameTextBox.Text = filter.EmployeeName;
            //個人番号
            this.nationalIdentificationNumberKindPanel.CheckRadioButtonByTag(filter.NationalIdentificationNumberKind);
            //登録日
            this.entryDateKindPanel.CheckRadioButtonByTag(filter.EntryDateKind);
            // The start picker is set before the end picker, so its ValueChanged handler has
            // already raised the end picker's MinDate.
            this.entryDateStartDateTimePicker.SetDateTimePickerValue(filter.EntryDateStart, baseDate);
            this.entryDateEndDateTimePicker.SetDateTimePickerValue(filter.EntryDateEnd, baseDate);
            //更新日
            this.updateDateKindPanel.CheckRadioButtonByTag(filter.UpdateDateKind);
            this.updateDateStartDateTimePicker.SetDateTimePickerValue(filter.UpdateDateStart, baseDate);
            this.updateDateEndDateTimePicker.SetDateTimePickerValue(filter.UpdateDateEnd, baseDate);
            //メモ
            this.memoKindPanel.CheckRadioButtonByTag(filter.MemoKind);
            // Setting the text does not depend on MemoKind. A later GetFilter drops the text if
            // the memo box is disabled.
            this.memoTextBox.Text = filter.Memo;
            //ステータス
            this.statusKindPanel.CheckRadioButtonByTag(filter.StatusKind);
            this.statusTextBox.Text = filter.Status;
        }

        /// <summary>
        /// フィルタを受け取る
        /// </summary>
        public EmployeeFilter GetFilter()
        {
            // The constructor's defaults are overwritten field by field from the controls below.
            var filter = new EmployeeFilter();

            //見出し条件
            filter.EmployeeKind = (StringFilterKind)this.employeePanel.GetCheckedRadioButtonTag();
            filter.EmployeeTarget = (TargetSelectionFilter)this.employeeComboBox.SelectedDkComboBoxItemTag();
            // A disabled input (kind All) produces an empty string instead of leftover text, so
            // stale values never reach the filter.
            filter.EmployeeCode = this.employeeCodeTextBox.Enabled ? this.employeeCodeTextBox.Text : string.Empty;
            filter.EmployeeName = this.employeeNameTextBox.Enabled ? this.employeeNameTextBox.Text : string.Empty;
            //個人番号
            filter.NationalIdentificationNumberKind = (ExistFilterKind)this.nationalIdentificationNumberKindPanel.GetCheckedRadioButtonTag();
            //登録日
            filter.EntryDateKind = (DateTermFilterKind)this.entryDateKindPanel.GetCheckedRadioButtonTag();
            // The start picker is enabled for Between and ThisDay, so a ThisDay filter carries a
            // start date with a null end.
            filter.EntryDateStart = this.entryDateStartDateTimePicker.Enabled ? this.entryDateStartDateTimePicker.Value : (DateTime?)null;
            filter.EntryDateEnd = this.entryDateEndDateTimePicker.Enabled ? this.entryDateEndDateTimePicker.Value : (DateTime?)null;
            //更新日
            filter.UpdateDateKind = (DateTermFilterKind)this.updateDateKindPanel.GetCheckedRadioButtonTag();
            filter.UpdateDateStart = this.updateDateStartDateTimePicker.Enabled ? this.updateDateStartDateTimePicker.Value : (DateTime?)null;
            filter.UpdateDateEnd = this.updateDateEndDateTimePicker.Enabled ? this.updateDateEndDateTimePicker.Value : (DateTime?)null;
            //メモ
            filter.MemoKind = (StringFilterKind)this.memoKindPanel.GetCheckedRadioButtonTag();
            filter.Memo = this.memoTextBox.Enabled ? this.memoTextBox.Text : string.Empty;
            //ステータス
            filter.StatusKind = (StringFilterKind)this.statusKindPanel.GetCheckedRadioButtonTag();
            // The status box is disabled for All and Blank, so Status is empty in both of those
            // cases.
            filter.Status = this.statusTextBox.Enabled ? this.statusTextBox.Text : string.Empty;

            return filter;
        }

        #endregion

        #region private method

        /// <summary>
        /// 画面UI更新
        /// </summary>
        private void UpdateUI()
        {
            // The employee kind is applied before the combo box, so enabling and visibility are
            // settled together for the employee group.
            this.EmployeeCheckedChanged();
            this.EmployeeComboBoxChanged();
            this.EntryDateKindCheckedChanged();
            this.UpdateDateKindCheckedChanged();
            this.MemoKindCheckedChanged();
            this.StatusKindCheckedChanged();
        }

        /// <summary>
        /// 見出し検索方法変更時
        /// </summary>
        private void EmployeeCheckedChanged()
        {
            // The inputs are enabled for Start, Contain and NotContain, and disabled only when All
            // is checked.
            var employeeEnabled = ((StringFilterKind)this.employeePanel.GetCheckedRadioButtonTag()) != StringFilterKind.All;

            this.employeeComboBox.Enabled = employeeEnabled;
            this.employeeCodeTextBox.Enabled = employeeEnabled;
            this.employeeNameTextBox.Enabled = employeeEnabled;
        }

        /// <summary>
        /// 対象選択変更時
        /// </summary>
        private void employeeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EmployeeComboBoxChanged();
        }

        /// <summary>
        /// 対象選択変更時
        /// </summary>
        private void EmployeeComboBoxChanged()
        {
            // Both branches hide one box and clear its text, so a later GetFilter cannot pick up
            // text from the box that is not shown.
            var targetSelection = (TargetSelectionFilter)this.employeeComboBox.SelectedDkComboBoxItemTag();
            if (targetSelection == TargetSelectionFilter.Code)
            {
                this.employeeCodeTextBox.Visible = true;
                this.employeeNameTextBox.Visible = false;
                this.employeeNameTextBox.Text = string.Empty;
            }
            else if (targetSelection == TargetSelectionFilter.Name)
            {
                this.employeeCodeTextBox.Visible = false;
                this.employeeNameTextBox.Visible = true;
                this.employeeCodeTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// 登録日検索方法変更時
        /// </summary>
        private void EntryDateKindCheckedChanged()
        {
            var dateTermKind = (DateTermFilterKind)this.entryDateKindPanel.GetCheckedRadioButtonTag();
            this.entryDateStartDateTimePicker.Enabled = dateTermKind != DateTermFilterKind.All;
            // The "～" label and the end picker apply only to a range. ThisDay uses the start
            // picker alone.
            this.entryDateLabel.Enabled = dateTermKind == DateTermFilterKind.Between;
            this.entryDateEndDateTimePicker.Enabled = dateTermKind == DateTermFilterKind.Between;
        }

        /// <summary>
        /// 更新日検索方法変更時
        /// </summary>
        private void UpdateDateKindCheckedChanged()
        {
            var dateTermKind = (DateTermFilterKind)this.updateDateKindPanel.GetCheckedRadioButtonTag();

            this.updateDateStartDateTimePicker.Enabled = dateTermKind != DateTermFilterKind.All;
            this.updateDateLabel.Enabled = dateTermKind == DateTermFilterKind.Between;
            this.updateDateEndDateTimePicker.Enabled = dateTermKind == DateTermFilterKind.Between;
        }

        /// <summary>
        /// メモ検索方法変更時
        /// </summary>
        private void MemoKindCheckedChanged()
        {
            var searchTextKind = (StringFilterKind)this.memoKindPanel.GetCheckedRadioButtonTag();

            // The memo box is enabled only for Start, Contain and NotContain, because All and
            // Blank compare no text.
            this.memoTextBox.Enabled = !(searchTextKind == StringFilterKind.All || searchTextKind == StringFilterKind.Blank);
        }

        /// <summary>
        /// ステータス検索方法変更時
        /// </summary>
        private void StatusKindCheckedChanged()
        {
            var searchTextKind = (StringFilterKind)this.statusKindPanel.GetCheckedRadioButtonTag();

            // Same rule as the memo box: the status text is typed only for Start, Contain or
            // NotContain.
            this.statusTextBox.Enabled = !(searchTextKind == StringFilterKind.All || searchTextKind == StringFilterKind.Blank);
        }

        /// <summary>
        /// 見出しのフィルタリング
        /// </summary>
        /// <param name="filter">フィルター</param>
        /// <param name="data">フィルタをかけるデータ</param>
        /// <returns>条件に一致したらtrue、一致しなかったらfalse</returns>
        public static bool IsFilterData(EmployeeFilter filter, TccapBopMncEmployeeHeader data)
        {
            if (!filter.IsFilter())
            {
                // With no effective condition, every record passes and none of the FilterUtility
                // checks run.
                return true;
            }
            //見出しの文字列 コード
            if (filter.EmployeeTarget == TargetSelectionFilter.Code)
            {
                // EmployeeKind is passed even when IsFilter did not count the employee condition.
                // The result then depends on FilterUtility.StringFilter with empty text.
                if (!FilterUtility.StringFilter(data.Code, filter.EmployeeKind, filter.EmployeeCode))
                {
                    // A record is rejected at the first failing condition. The checks run in the
                    // same top-to-bottom order as the dialog's groups.
                    return false;
                }
            }  //見出し名
            else if (filter.EmployeeTarget == TargetSelectionFilter.Name)
            {
                if (!FilterUtility.StringFilter(data.Name, filter.EmployeeKind, filter.EmployeeName))
                {
                    return false;
                }
            }
            //個人番号
            if (!FilterUtility.ExistFilter(data.ExistNationalIdentificationNumber, filter.NationalIdentificationNumberKind))
            {
                return false;
            }
            //登録日
            if (!FilterUtility.DateTermFilter(data.DataEntryDate, filter.EntryDateKind, filter.EntryDateStart, filter.EntryDateEnd))
            {
                // For ThisDay, EntryDateEnd is null because the end picker was disabled when
                // GetFilter ran.
                return false;
            }
            //更新日
            if (!FilterUtility.DateTermFilter(data.DataUpdateDate, filter.UpdateDateKind, filter.UpdateDateStart, filter.UpdateDateEnd))
            {
                return false;
            }
            //メモ
            if (!FilterUtility.StringFilter(data.Memo, filter.MemoKind, filter.Memo))
            {
                // Memo and status go through the same StringFilter call as the employee text,
                // including the Blank kind.
                return false;
            }
            //ステータス
            if (!FilterUtility.StringFilter(data.Status, filter.StatusKind, filter.Status))
            {
                return false;
            }

            // Reaching this line means every condition accepted the record.
            return true;
        }

        #endregion

    }
}
