/*
 * Edits or displays one employee record: the employee, a spouse, up to 20 dependents and three
 * identity-document images held in the embedded SelfControl. The constructor sets read-only or
 * enabled states from the editable flag. Initialize then either starts a blank record when no list
 * is given, or gets the list's selected row through the overridable GetEmployeeForServer and
 * copies it into the controls with SetEmployee. The entry button makes GetEmployee validate the
 * inputs and build a new DkEmployee, which goes to the overridable OnEntry. Only when OnEntry
 * returns true does the dialog close with OK. UpdateEnabled ties the spouse controls and the
 * dependents grid to their check boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mivofen.Common.Controls;
using Mivofen.Common.Data;

namespace Mivofen.Common.Dialog
{
    /// <summary>
    /// 社員情報の編集ダイアログの基底クラス
    /// </summary>
    public partial class EmployeeDialog : BaseDialog
    {
        /// <summary>扶養家族の最大数</summary>
        private const int MaxDependents = 20;

        /// <summary>性別の表示名（<see cref="DkSex"/> の順）</summary>
        private static readonly string[] SexNames = { "", "男性", "女性" };

        /// <summary>呼び出し元の社員情報一覧（新規作成時は <c>null</c>）</summary>
        protected DkDataGridView gridView;

        /// <summary>社員情報コレクションのキーネーム</summary>
        protected string collectionKeyName;

        /// <summary>
        /// Kept for Initialize, which passes it on to the image control, and for UpdateEnabled,
        /// which lets spouse text boxes stay enabled but read-only in view mode.
        /// </summary>
        private readonly bool editable;

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="gridView">呼び出し元の社員情報一覧（新規作成時は <c>null</c>）</param>
        /// <param name="collectionKeyName">社員情報コレクションのキーネーム</param>
        /// <param name="editable">編集できる場合は <c>true</c>、表示のみの場合は <c>false</c></param>
        public EmployeeDialog(DkDataGridView gridView, string collectionKeyName, bool editable)
        {
            this.gridView = gridView;
            this.collectionKeyName = collectionKeyName;
            this.editable = editable;
            // InitializeComponent must run before the loop below, because it creates the control
            // groups and the controls that the following lines touch.
            this.InitializeComponent();

            // Text boxes are made read-only rather than disabled, so their contents stay readable
            // and selectable when viewing; every other self and spouse control is simply disabled.
            foreach (var control in this.selfControls.Concat(this.spouseControls))
            {
                if (control is TextBox textBox)
                {
                    textBox.ReadOnly = !editable;
                }
                else
                {
                    control.Enabled = editable;
                }
            }
            this.statusTextBox.ReadOnly = !editable;
            // With AutoCheck false the check boxes still show the loaded state, but the user
            // cannot toggle them.
            this.spouseCheckBox.AutoCheck = editable;
            this.dependentsCheckBox.AutoCheck = editable;
            this.dependentsGridView.ReadOnly = !editable;
            this.entryButton.Visible = editable;
            this.Text = editable ? "社員情報の編集" : "社員情報の表示";
            // Makes the spouse controls and the dependents grid follow their check boxes from the
            // start.
            this.UpdateEnabled();
        }

        /// <summary>新規作成か</summary>
        public bool NewFlag { get; set; }

        /// <summary>編集中の社員情報</summary>
        public DkEmployee CurrentEmployee { get; set; }

        /// <summary>編集中の社員のキーネーム</summary>
        public string EmployeeKeyName => this.CurrentEmployee?.EmployeeKeyName;

        /// <summary>サーバへ登録したか</summary>
        public bool IsEntry { get; set; }

        /// <summary>一覧の再読込が必要か（社員が見つからなかった場合など）</summary>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// 一覧で選択された社員をサーバから読み込んで表示する。一覧が無い場合は新規作成とする。
        /// </summary>
        /// <returns>初期化に成功した場合は <c>true</c></returns>
        public virtual bool Initialize()
        {
            // Set here rather than in the constructor because the Editable setter recomputes the
            // image buttons from DocumentsDialog.ReadOnly, and SelfControl expects that dialog to
            // be assigned before Initialize.
            this.selfControl.Editable = this.editable;
            // No list means a new employee: an empty record with a blank Self part is created, and
            // the controls keep their designer values.
            if (this.gridView == null)
            {
                this.NewFlag = true;
                this.CurrentEmployee = new DkEmployee { Self = new DkEmployeeSelf() };
                return true;
            }

            DkEmployee employee;
            // Requires at least one selected row, and only the first selected row is fetched. The
            // base implementation always fails, so a subclass that loads from a list must override
            // it. On failure NewFlag and CurrentEmployee are left as they were and false is
            // returned.
            if (!this.GetEmployeeForServer(this.gridView.SelectedRows[0].Index, out employee))
            {
                return false;
            }

            this.NewFlag = false;
            this.CurrentEmployee = employee;
            this.SetEmployee(employee);
            return true;
        }

        /// <summary>
        /// 入力された社員情報を登録する。
        /// </summary>
        /// <param name="employee">社員情報</param>
        /// <returns>登録に成功した場合は <c>true</c></returns>
        protected virtual bool OnEntry(DkEmployee employee)
        {
            // The base hook accepts the record without storing it; an override that returns false
            // keeps the dialog open.
            return true;
        }

        /// <summary>
        /// サーバより社員情報を取得する。
        /// </summary>
        /// <param name="index">社員一覧上のインデックス</param>
        /// <param name="employee">取得された社員情報</param>
        /// <returns>取得に成功した場合は <c>true</c></returns>
        protected virtual bool GetEmployeeForServer(int index, out DkEmployee employee)
        {
            // With no record, Initialize reports failure.
            employee = null;
            return false;
        }

        private void SetEmployee(DkEmployee employee)
        {
            // Missing parts are replaced by empty objects, so the controls are cleared rather than
            // left holding old text.
            var self = employee.Self ?? new DkEmployeeSelf();
            this.codeTextBox.Text = self.Code;
            this.nameTextBox.Text = self.Name;
            this.nameFTextBox.Text = self.NameF;
            this.tradeNameTextBox.Text = self.TradeName;
            // The enum value is used directly as the list index, so the combo items must follow
            // the DkSex order, as SexNames does.
            this.sexComboBox.SelectedIndex = (int)self.Sex;
            SetDate(this.birthDatePicker, self.BirthOfDate);
            this.numberTextBox.Text = self.NationalIdentificationNumber;
            this.addressTextBox.Text = self.Address;
            this.emailTextBox.Text = self.EMail;
            this.memoTextBox.Text = self.Memo;
            this.statusTextBox.Text = employee.Status;

            // Spouse fields are filled even when the entry flag is off; UpdateEnabled then only
            // disables them.
            this.spouseCheckBox.Checked = employee.EntrySpouse;
            var spouse = employee.Spouse ?? new DkEmployeeSpouse();
            this.spouseNameTextBox.Text = spouse.Name;
            this.spouseNameFTextBox.Text = spouse.NameF;
            this.spouseSexComboBox.SelectedIndex = (int)spouse.Sex;
            SetDate(this.spouseBirthDatePicker, spouse.BirthOfDate);
            this.spouseNumberTextBox.Text = spouse.NationalIdentificationNumber;

            this.dependentsCheckBox.Checked = employee.EntryDependents;
            // Null entries are dropped and at most MaxDependents (20) are shown. For example, 22
            // stored entries with one null leave 21, of which the first 20 are shown. The grid
            // must already hold that many rows, because values are written into existing rows by
            // index and no rows are added.
            var dependents = (employee.Dependents ?? new List<DkEmployeeDependent>()).Where(d => d != null).Take(MaxDependents).ToList();
            for (var i = 0; i < dependents.Count; i++)
            {
                var d = dependents[i];
                // Sex is shown by its display name and the date as yyyy/MM/dd text; GetEmployee
                // reads both back from these strings.
                this.dependentsGridView.Rows[i].SetValues(d.Name, d.NameF, d.Relationship, SexNames[(int)d.Sex], d.BirthOfDate?.ToString("yyyy/MM/dd"), d.NationalIdentificationNumber);
            }

            this.selfControl.SetImages(employee.IdentityVerification1Document, employee.IdentityVerification2Document, employee.NumberVerificationDocument);
            // Re-applies enabling now that the check boxes have been set from the record.
            this.UpdateEnabled();
        }

        /// <summary>
        /// 入力内容を検査して社員情報を作る。
        /// </summary>
        /// <returns>入力に誤りがある場合は（メッセージを表示して）<c>null</c></returns>
        private DkEmployee GetEmployee()
        {
            // Code and name must not be blank; the individual number may be empty but otherwise
            // must be twelve digits. The first failing check shows its message and stops, so only
            // one error is reported at a time.
            if (!this.CheckRequired(this.codeTextBox.Text, "コード") || !this.CheckRequired(this.nameTextBox.Text, "氏名") ||
                !this.CheckNumber(this.numberTextBox.Text, "個人番号"))
            {
                return null;
            }

            // CheckedInfo, BusinessType and PersonalType have no controls here, so they are copied
            // from the loaded record; without a loaded record they get the defaults of a new
            // object.
            var loaded = this.CurrentEmployee?.Self ?? new DkEmployeeSelf();
            // A new object is built instead of changing CurrentEmployee, so a failed validation or
            // a rejected entry leaves the loaded record untouched. Math.Max maps the -1 of an
            // empty combo selection to 0.
            var employee = new DkEmployee
            {
                EmployeeKeyName = this.EmployeeKeyName,
                Status = this.statusTextBox.Text,
                EntrySpouse = this.spouseCheckBox.Checked,
                EntryDependents = this.dependentsCheckBox.Checked,
                Self = new DkEmployeeSelf
                {
                    Code = this.codeTextBox.Text,
                    Name = this.nameTextBox.Text,
                    NameF = this.nameFTextBox.Text,
                    TradeName = this.tradeNameTextBox.Text,
                    Sex = (DkSex)Math.Max(0, this.sexComboBox.SelectedIndex),
                    BirthOfDate = GetDate(this.birthDatePicker),
                    NationalIdentificationNumber = this.numberTextBox.Text,
                    Address = this.addressTextBox.Text,
                    EMail = this.emailTextBox.Text,
                    Memo = this.memoTextBox.Text,
                    CheckedInfo = loaded.CheckedInfo,
                    BusinessType = loaded.BusinessType,
                    PersonalType = loaded.PersonalType,
                },
                IdentityVerification1Document = this.selfControl.GetImage(SelfImageType.Front),
                IdentityVerification2Document = this.selfControl.GetImage(SelfImageType.Back),
                NumberVerificationDocument = this.selfControl.GetImage(SelfImageType.Number),
            };

            // Spouse and Dependents stay null when their boxes are unchecked, so that data is not
            // included even if the controls still hold text.
            if (employee.EntrySpouse)
            {
                if (!this.CheckNumber(this.spouseNumberTextBox.Text, "配偶者の個人番号"))
                {
                    return null;
                }

                employee.Spouse = new DkEmployeeSpouse
                {
                    Name = this.spouseNameTextBox.Text,
                    NameF = this.spouseNameFTextBox.Text,
                    Sex = (DkSex)Math.Max(0, this.spouseSexComboBox.SelectedIndex),
                    BirthOfDate = GetDate(this.spouseBirthDatePicker),
                    NationalIdentificationNumber = this.spouseNumberTextBox.Text,
                };
            }

            if (employee.EntryDependents)
            {
                employee.Dependents = new List<DkEmployeeDependent>();
                foreach (DataGridViewRow row in this.dependentsGridView.Rows)
                {
                    // Each cell becomes text, with null values as empty strings. The code expects
                    // six columns in this order: name, reading, relationship, sex, birth date,
                    // number.
                    var values = row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value) ?? string.Empty).ToArray();
                    // Rows with every cell empty, such as the blank new-entry row, are skipped.
                    if (values.All(string.IsNullOrEmpty))
                    {
                        continue;
                    }

                    // Row numbers in messages are 1-based: row index 2 gives the prefix for
                    // dependent 3.
                    var field = "扶養家族" + (row.Index + 1) + "の";
                    var birth = default(DateTime);
                    // The date is parsed with the current culture. An empty cell is allowed and
                    // stored as null, while text that cannot be parsed stops with an error.
                    if (values[4].Length > 0 && !DateTime.TryParse(values[4], out birth))
                    {
                        this.ShowInputError(field + "生年月日を正しく入力してください。");
                        return null;
                    }
                    if (!this.CheckNumber(values[5], field + "個人番号"))
                    {
                        return null;
                    }

                    employee.Dependents.Add(new DkEmployeeDependent
                    {
                        Name = values[0],
                        NameF = values[1],
                        Relationship = values[2],
                        Sex = (DkSex)Math.Max(0, Array.IndexOf(SexNames, values[3])),
                        BirthOfDate = values[4].Length > 0 ? birth.Date : (DateTime?)null,
                        NationalIdentificationNumber = values[5],
                    });
                }
            }

            return employee;
        }

        private bool CheckRequired(string value, string field)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                this.ShowInputError(field + "を入力してください。");
                return false;
            }
            return true;
        }

        private bool CheckNumber(string value, string field)
        {
            // Null or empty passes. Otherwise exactly 12 characters in '0'..'9' are required, so
            // "12345678901" (11 characters) or full-width digits fail.
            if (!string.IsNullOrEmpty(value) && (value.Length != 12 || !value.All(c => c >= '0' && c <= '9')))
            {
                this.ShowInputError(field + "は12桁の数字で入力してください。");
                return false;
            }
            return true;
        }

        private void ShowInputError(string message)
        {
            // The message box is owned by this dialog and titled with its current caption, so edit
            // and view modes show their own title.
            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static void SetDate(DateTimePicker picker, DateTime? value)
        {
            if (value.HasValue)
            {
                // A null value leaves the picker's previous date in place and only clears its
                // check box, which GetDate reads as no date.
                picker.Value = value.Value;
            }
            picker.Checked = value.HasValue;
        }

        private static DateTime? GetDate(DateTimePicker picker)
        {
            // The time part is removed, so only the day is stored.
            return picker.Checked ? picker.Value.Date : (DateTime?)null;
        }

        private void UpdateEnabled()
        {
            foreach (var control in this.spouseControls)
            {
                // Spouse controls are enabled only while the spouse box is checked. In view mode
                // non-text controls stay disabled, but the read-only text boxes are enabled so
                // their text can still be selected.
                control.Enabled = this.spouseCheckBox.Checked && (this.editable || control is TextBox);
            }
            // The dependents grid follows its check box in both modes; its read-only state was set
            // in the constructor.
            this.dependentsGridView.Enabled = this.dependentsCheckBox.Checked;
        }

        private void entryCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluates enabling whenever an entry check box changes.
            this.UpdateEnabled();
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Keeps the image control's name in step with the text box, so the documents dialog
            // shows the name as currently typed.
            this.selfControl.SelfName = this.nameTextBox.Text;
        }

        private void entryButton_Click(object sender, EventArgs e)
        {
            // GetEmployee has already shown a message when it returns null; in that case, or when
            // OnEntry fails, the dialog stays open for correction.
            var employee = this.GetEmployee();
            if (employee != null && this.OnEntry(employee))
            {
                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
