/*
 * Loads collection-target employees from a CSV or Excel file into a checkable list and imports the
 * checked ones into the collection named by MncDataHeader through the mini service. The reference
 * button leads to InitializeEmployee, which fills the list through UpdateListView; each row's Tag
 * holds a ListItemTuple with its file position and employee. OK validates the checked rows, asks
 * for confirmation, then sends them in chunks through Import, writes the access log and can save a
 * CSV of failed rows. The caller reads the outcome from DialogResult (OK, Cancel or Abort) and
 * from EmployeeUpdate.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using Mivofen.Common.Utility;
using Mivofen.Mini.ImportExport;
using Mivofen.Mini.Utility;
using System.IO;
using System.Windows.Forms;
using Mivofen.Common.ImportExport;

using RenratiaClient.Bop.MnCollection.Data;
using RenratiaClient.Bop.MiniService;
using Mivofen.Mini.Forms.Controls;
using RenratiaClient.Bop.Common;

namespace Mivofen.Mini.Forms {

    /// <summary>
    /// D01070 収集対象者の選択
    /// </summary>
    public partial class D01070 : BelmeNiaResizeDialog {

        #region ListItemTuple

        /// <summary>
        /// Pairs a row's zero-based position in the loaded file (Item1) with its employee (Item2),
        /// so okButton_Click can restore file order after the list view has been sorted.
        /// </summary>
        private class ListItemTuple : Tuple<int, TccapBopMncEmployee> {

            public ListItemTuple(int rowIndex, TccapBopMncEmployee employee) : base(rowIndex, employee) {
            }
        }
        #endregion

        #region BopMncEmployeeComparer
        /// <summary>
        /// Decides when two selected employees are the same person, so okButton_Click can reject
        /// duplicates inside the file.
        /// </summary>
        private class BopMncEmployeeComparer : IEqualityComparer<TccapBopMncEmployee> {

            #region Equals

            public bool Equals(TccapBopMncEmployee x, TccapBopMncEmployee y) {
                // Two nulls are equal and one null is unequal, so the casts below only run when
                // both arguments are non-null.
                if ((x == null) && (y == null))
                    return true;
                if (x == null)
                    return false;
                if (y == null)
                    return false;

                // Equal only when Code matches, Name matches after RemoveWhiteSpace on both sides,
                // and BirthOfDate matches. pickupSelectButton_Click uses the same three-part test
                // against registered employees.
                if (((TccapBopMncEmployeeMaster)x).Self.Code == ((TccapBopMncEmployeeMaster)y).Self.Code &&
                    ((TccapBopMncEmployeeMaster)x).Self.Name.RemoveWhiteSpace() == ((TccapBopMncEmployeeMaster)y).Self.Name.RemoveWhiteSpace() &&
                    ((TccapBopMncEmployeeMaster)x).Self.BirthOfDate == ((TccapBopMncEmployeeMaster)y).Self.BirthOfDate) {
                    return true;
                }
                return false;
            }
            #endregion

            #region GetHashCode

            public int GetHashCode(TccapBopMncEmployee obj) {
                // Name is left out of the hash, so entries that differ only in name land in the
                // same bucket and Equals separates them. This keeps equal objects on equal hashes.
                return ((TccapBopMncEmployeeMaster)obj).Self.Code.GetHashCode() ^ ((TccapBopMncEmployeeMaster)obj).Self.BirthOfDate.GetHashCode();
            }
            #endregion
        }
        #endregion

        #region ListViewItemSorter

        public class ListViewItemSorter : DkListViewItemSorter {

            #region Compare

            /// <summary>
            /// Column index 2 is the birth-date column, the third header added in the designer. It
            /// is compared by the real date on the tagged employee rather than by the formatted
            /// text shown in the cell.
            /// </summary>
            public override int Compare(ListViewItem x, ListViewItem y) {
                int compareResult;

                switch (Column) {

                    case 2:
                        var xItem = ((ListItemTuple)x.Tag).Item2;
                        var yItem = ((ListItemTuple)y.Tag).Item2;
                        compareResult = DateUtility.Compare(((TccapBopMncEmployeeMaster)xItem).Self.BirthOfDate, ((TccapBopMncEmployeeMaster)yItem).Self.BirthOfDate);
                        // ApplyOrder from the base sorter turns the raw result into ascending or
                        // descending order.
                        return ApplyOrder(compareResult);

                    default:
                        // Every other column uses the base sorter's comparison.
                        return base.Compare(x, y);
                }
            }
            #endregion
        }
        #endregion

        #region Field

        /// <summary>
        /// 取込方法
        /// </summary>
        private ImportMode mode;

        /// <summary>
        /// リストビューが全て選択されているかどうか
        /// </summary>
        private bool allSelect = false;
        #endregion

        #region Properties

        /// <summary>
        /// 収集情報
        /// </summary>
        public TccapBopMncDataHeader MncDataHeader { get; protected set; }

        /// <summary>
        /// 収集情報を更新したか
        /// </summary>
        public bool EmployeeUpdate { get; protected set; }

        #endregion

        #region Constructor

        public D01070(ImportMode mode, TccapBopMncDataHeader mncDataHeader) {
            this.InitializeComponent();

            // Help is wired here, not in the designer code.
            this.helpButton.Click += new EventHandler(this.HelpButton_Click);

            this.mode = mode;
            this.MncDataHeader = mncDataHeader;

            // Each radio button's Tag holds its processing mode, so okButton_Click can read the
            // choice back with GetCheckedRadioButtonTag and cast it. Skip is checked by default.
            this.skipRadioButton.Tag = TccapBopMncEmpImportProcessingModeType.Skip;
            this.removeAndAddRadioButton.Tag = TccapBopMncEmpImportProcessingModeType.RemoveAndAdd;
            this.methodRadioPanel.CheckRadioButtonByTag(TccapBopMncEmpImportProcessingModeType.Skip);

            this.listView.InitializeSorter(new ListViewItemSorter());
            // Column widths are stored under the form's type name. D01070_FormClosed saves them
            // under the same key.
            this.listView.LoadColumnHeaderWidth(this.GetType().Name);

        }
        #endregion

        #region Events

        #region D01070_Load
        private void D01070_Load(object sender, EventArgs e) {

            this.openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // For any mode other than CSV or Excel, the dialog filter is left as it is.
            switch (mode) {

                case ImportMode.CSV:

                    this.openFileDialog.Filter = "CSVファイル(*.CSV)|*.CSV|すべてのファイル(*.*)|*.*";
                    break;

                case ImportMode.Excel:

                    this.openFileDialog.Filter = "EXCELファイル(*.xlsx)|*.xlsx|すべてのファイル(*.*)|*.*";
                    break;

            }

            // Replaces the designer's placeholder count with zero until a file is loaded.
            this.counterLabel.Text = string.Format("{0:#,0}件のデータ", 0);
        }
        #endregion

        #region D01070_FormClosed
        private void D01070_FormClosed(object sender, FormClosedEventArgs e) {
            this.listView.SaveColumnHeaderWidth(this.GetType().Name);
        }
        #endregion

        #region deleteCheckBox_CheckedChanged

        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e) {
            // When delete-all is checked, okButton_Click uses DeleteAndAdd and ignores the radio
            // buttons, so the panel is disabled to match.
            this.methodRadioPanel.Enabled = !this.deleteCheckBox.Checked;
        }
        #endregion

        #region D01070_KeyPress
        private void D01070_KeyPress(object sender, KeyPressEventArgs e) {

            // KeyPreview is set in the designer, so Escape reaches the form even while a child
            // control has focus.
            if (e.KeyChar == (char)Keys.Escape) {
                this.OnCancel();
            }
        }
        #endregion

        #region referenceButton_Click
        private void referenceButton_Click(object sender, EventArgs e) {

            // The previous file name is passed back to the dialog before it opens again.
            openFileDialog.SetFilePath(openFileDialog.FileName);

            if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                // Loading happens only when the user confirms the dialog. Cancelling keeps the
                // current list and path.
                InitializeEmployee(openFileDialog.FileName);
            }
        }
        #endregion

        #region allSelectButton_Click

        private void allSelectButton_Click(object sender, EventArgs e) {

            // The flag flips on every click, so the first click checks all rows and the next
            // unchecks them. The flag is kept only here and does not follow checks changed any
            // other way.
            allSelect = !allSelect;

            foreach (ListViewItem item in this.listView.Items) {
                item.Checked = allSelect;
            }

        }
        #endregion

        #region pickupSelectButton_Click

        private void pickupSelectButton_Click(object sender, EventArgs e) {

            using (var wait = new WaitCursor()) {

                List<TccapBopMncEmployeeMaster> bopMncEmployeeMasterList;
                TccapBopMiniService miniService;

                try {

                    // Fetches the employees already registered for this collection. These are
                    // compared with each loaded row below.
                    miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();
                    bopMncEmployeeMasterList = miniService.ExportEmployeeInfoSelfOnly(this.MncDataHeader.CollectionKeyName);

                } catch (TccapBopDataNotFoundException) {
                    // The collection no longer exists on the server, so the dialog closes with
                    // Abort and reports EmployeeUpdate so the caller can refresh.
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10260);
                    this.EmployeeUpdate = true;
                    this.DialogResult = DialogResult.Abort;
                    return;

                } catch {
                    // On any other failure the current checks stay as they were.
                    MiniUtility.CheckLoginAndTry(this);
                    return;
                }

                foreach (ListViewItem item in this.listView.Items) {

                    //存在しない場合、削除可能 ⇒ 選択可
                    var canSelect = false;
                    var importItem = ((ListItemTuple)item.Tag).Item2;

                    // A row is checked only when no registered employee has the same code,
                    // whitespace-stripped name and birth date. Rows that match are unchecked, so
                    // earlier checks are replaced.
                    if (!bopMncEmployeeMasterList.Exists(v =>
                        v.Self.Code == ((TccapBopMncEmployeeMaster)importItem).Self.Code &&
                        v.Self.Name.RemoveWhiteSpace() == ((TccapBopMncEmployeeMaster)importItem).Self.Name.RemoveWhiteSpace() &&
                        v.Self.BirthOfDate == ((TccapBopMncEmployeeMaster)importItem).Self.BirthOfDate)) {

                        canSelect = true;
                    }

                    item.Checked = canSelect;
                }
            }

        }
        #endregion

        #region okButton_Click

        private void okButton_Click(object sender, EventArgs e) {

            List<ListItemTuple> importTupleList = new List<ListItemTuple>();

            // CheckedItems follows the current display order, which may be sorted by any column.
            foreach (ListViewItem item in this.listView.CheckedItems) {
                importTupleList.Add((ListItemTuple)(item.Tag));
            }

            // Sorting by the original file position restores file order. For example, checked
            // positions 5, 1, 3 become 1, 3, 5. Subtraction cannot overflow because positions are
            // list indexes.
            importTupleList.Sort((x, y) => x.Item1 - y.Item1);

            List<TccapBopMncEmployee> employeeList = importTupleList.Select(item => item.Item2).ToList();

            // Nothing is checked, including when no file is loaded, so the import stops here.
            if (employeeList.Count <= 0) {

                BelmeNiaMessage.Show(this, MsgId.DKMS_20120);

                return;
            }

            //ファイル内の重複を削除したリストの件数と比較し、重複がある場合はエラーとする
            var newEmployeeList = employeeList.Distinct(new BopMncEmployeeComparer());

            // Distinct with BopMncEmployeeComparer drops repeated people. A smaller count means
            // the selection contains the same person twice, so the import stops.
            if (newEmployeeList.Count() != employeeList.Count) {

                BelmeNiaMessage.Show(this, MsgId.DKMS_20140);

                return;
            }

            try {

                var miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();

                // GetEmployeeInfoCount fills this with the number of employees that can still be
                // registered. If the selection is larger, nothing is imported.
                int entrantRestCnt = 0;
                //収集対象者の登録可能数をチェックする
                miniService.GetEmployeeInfoCount(out entrantRestCnt);
                // 収集対象者の登録可能数と、収集対象リストの比較
                if (employeeList.Count > entrantRestCnt) {
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10190);
                    return;
                }

                //登録モード取得（「収集対象者全て削除後に取り込む」にチェックされている場合）
                var processingMode = default(TccapBopMncEmpImportProcessingModeType);

                // Delete-all takes priority over the radio choice.
                if (this.deleteCheckBox.Checked) {

                    processingMode = TccapBopMncEmpImportProcessingModeType.DeleteAndAdd;

                } else {

                    processingMode = (TccapBopMncEmpImportProcessingModeType)methodRadioPanel.GetCheckedRadioButtonTag();

                }

                // Each destructive mode asks its own confirmation first, and declining aborts.
                // Skip goes straight to the general confirmation below.
                if (processingMode == TccapBopMncEmpImportProcessingModeType.DeleteAndAdd &&
                    BelmeNiaMessage.Show(this, MsgId.DKMS_20200) != DialogResult.OK) {
                    return;

                } else if (processingMode == TccapBopMncEmpImportProcessingModeType.RemoveAndAdd &&
                        BelmeNiaMessage.Show(this, MsgId.DKMS_20190) != DialogResult.OK) {
                    return;
                }

                if (BelmeNiaMessage.Show(this, MsgId.DKMS_20130) != DialogResult.OK) {
                    return;
                }

                using (var wait = new WaitCursor()) {

                    // Returns one error entry per row that failed, either reported by the server
                    // or covering a chunk that was never sent.
                    var errorInfos = this.Import(this.MncDataHeader.CollectionKeyName, employeeList, processingMode);

                    // インポート処理が成功した場合のアクセスログの書き込み
                    if (employeeList.Count - errorInfos.Count > 0) {

                        this.WriteAccessLog();
                        this.EmployeeUpdate = true;
                    }

                    // エラーがなかった場合
                    if (errorInfos.Count == 0) {

                        BelmeNiaMessage.Show(this, MsgId.DKMS_20090);

                    } else if (BelmeNiaMessage.Show(this, MsgId.DKMS_10330) == DialogResult.Yes) {

                        // The error CSV is offered only when errors exist and the user answers
                        // Yes.
                        this.ImportErrorOutput(errorInfos);
                    }

                    // Once Import returns, the dialog closes with OK whether or not any rows
                    // failed.
                    this.DialogResult = DialogResult.OK;

                }


            } catch (TccapBopDataNotFoundException) {

                // Import rethrows this exception in every case, so a missing collection always
                // ends the dialog with Abort.
                BelmeNiaMessage.Show(this, MsgId.DKMS_10260);
                this.EmployeeUpdate = true;
                this.DialogResult = DialogResult.Abort;

            } catch (Exception) {

                // Covers failures from the capacity check, from the first chunk, and from reading
                // the commitCount setting.
                MiniUtility.CheckLoginAndTry(this);

            }
        }
        #endregion

        #region cancelButton_Click
        private void cancelButton_Click(object sender, EventArgs e) {
            this.OnCancel();
        }
        #endregion

        #endregion

        #region OnCancel
        /// <summary>
        /// キャンセルボタン押下時、または、Escキー押下時のメッセージを表示して
        /// 「はい」ボタンが押された時に画面を閉じる
        /// </summary>
        private void OnCancel() {
            if (BelmeNiaMessage.Show(this, MsgId.DKMS_20110) == DialogResult.OK) {
                // Setting DialogResult on a modal form closes it. Declining the message keeps the
                // dialog open.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        #region InitializeEmployee
        private void InitializeEmployee(string fileName) {

            try {

                using (var wait = new WaitCursor()) {

                    var importManager = new BelmeNiaEmployeeManage();

                    switch (this.mode) {

                        //#7243対応 CSV取込係追加
                        case ImportMode.CSV:
                            // The whole file is read as Shift_JIS into one string, then split into
                            // rows by CsvUtility.ReadToList.
                            using (var reader = new StreamReader(fileName, Encoding.GetEncoding("shift_jis"))) {

                                var fileContent = reader.ReadToEnd();
                                reader.Close();
                                var csvText = CsvUtility.ReadToList(fileContent);
                                importManager.Initialize(csvText);

                            }

                            break;

                        case ImportMode.Excel:
                            var excelReader = new ExcelReader(fileName);
                            // The sheet data comes back as a two-dimensional object array and is
                            // converted to a list before it goes to the same Initialize as the CSV
                            // path.
                            excelReader.Initialize(string.Empty);
                            var excelObjects = ExcelReader.ExcelObjectToList((object[,])excelReader.GetSheetData());
                            importManager.Initialize(excelObjects);

                            break;
                    }

                    //エラーがあった場合
                    if (importManager.IsError()) {

                        // Validation errors empty the list and the path, so nothing from a bad
                        // file can be imported.
                        this.ClearControl();

                        if (BelmeNiaMessage.Show(this, MsgId.DKMS_10180) == DialogResult.Yes) {

                            using (var dialog = new SaveFileDialog()) {

                                var today = DateTime.Today;

                                dialog.Title = "名前を付けて保存";
                                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                                dialog.FileName = "エラーログ_収集対象者情報のインポート_" + today.ToString("yyyyMMdd") + ".csv";
                                dialog.Filter = "CSVファイル(*.CSV)|*.CSV|すべてのファイル(*.*)|*.*";

                                if (dialog.ShowDialog(this) == DialogResult.OK) {
                                    try {
                                        // A failure while writing the log only shows DKMS_10130.
                                        // The list stays empty either way.
                                        importManager.OutputError(dialog.FileName);

                                    } catch {

                                        BelmeNiaMessage.Show(this, MsgId.DKMS_10130);
                                    }

                                }

                            }

                        }

                        return;
                    }

                    List<TccapBopMncEmployee> employeeList = importManager.GetEmployeeList();

                    //ListView更新
                    this.UpdateListView(employeeList);

                    // The path is shown only after the list has been filled, so a failed load
                    // leaves the text box empty, as ClearControl left it.
                    this.fileTextBox.Text = fileName;

                }

            } catch (Exception ex) {

                // Every exception clears the list before the message is chosen by exception type.
                // Unknown types fall through to DKMS_10160.
                ClearControl();

                if (ex is DkImportRequiredException) {

                    //必須項目が入力されていないエラー
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10320);

                } else if (ex is DkImportNoRecordException) {

                    //該当データがないエラー
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10170);

                } else if (ex is FileNotFoundException) {

                    //ファイル指定があっているか確認
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10140);

                } else {

                    //DKMS_10160	データ取込処理を実行できません。
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10160);
                }
            }

        }
        #endregion

        #region UpdateListView
        private void UpdateListView(List<TccapBopMncEmployee> employeeList) {

            using (var wait = new WaitCursor()) {

                // BeginUpdate and EndUpdate keep the view from redrawing for each row added.
                listView.BeginUpdate();
                this.listView.Items.Clear();

                // The index comes from employeeList, so each Tag records the row's file position
                // that okButton_Click sorts on.
                foreach (var tuple in employeeList.Select((v, i) => new { v, i })) {

                    var employee = (TccapBopMncEmployeeMaster)tuple.v;

                    var item = new ListViewItem(employee.Self.Code);
                    item.Tag = new ListItemTuple(tuple.i, tuple.v);
                    item.SubItems.Add(employee.Self.Name);
                    // The date is shown as formatted text. Sorting on this column uses the stored
                    // date through ListViewItemSorter instead.
                    item.SubItems.Add(DateUtility.ToString(employee.Self.BirthOfDate, Comm.BaseParts.DateTimeTypicalFormats.GGYYMMDD_ZeroPadding));
                    item.SubItems.Add(employee.Self.EMail);
                    // The real number is never put into the list. A non-blank value shows a fixed
                    // mask, and a blank one shows an empty cell.
                    item.SubItems.Add(string.IsNullOrWhiteSpace(employee.Self.NationalIdentificationNumber) ? string.Empty : "****-****-****");

                    this.listView.Items.Add(item);

                }

                listView.EndUpdate();

                // The "#,0" format adds thousands separators, so 1234 rows shows "1,234件のデータ". An
                // empty list shows 0.
                this.counterLabel.Text = string.Format("{0:#,0}件のデータ", employeeList.Count);
            }
        }
        #endregion

        #region Import
        private List<BelmeNiaEmployeeImportErrorInfo> Import(string collectionKeyName, List<TccapBopMncEmployee> employeeList, TccapBopMncEmpImportProcessingModeType processingMode) {

            var errorInfoList = new List<BelmeNiaEmployeeImportErrorInfo>();

            //コミット件数を取得
            int commitCount;
            try {
                // The chunk size comes from the commitCount app setting. A missing or non-numeric
                // value makes int.Parse throw before anything is sent.
                commitCount = int.Parse(ConfigurationManager.AppSettings["commitCount"]);
            } catch (Exception) {
                throw;
            }

            //分割
            var splitList = employeeList.Divide(commitCount);
            var runCount = 0;

            try {

                var miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();

                for (runCount = 0; runCount < splitList.Count; runCount++) {

                    //分割されたlist
                    var valueList = splitList[runCount];

                    // Only the first chunk may delete all existing employees. Later chunks switch
                    // to RemoveAndAdd so they do not erase rows added by earlier chunks. For
                    // example, with commitCount 100 and 250 rows, chunk 0 uses DeleteAndAdd and
                    // chunks 1 and 2 use RemoveAndAdd.
                    if (runCount != 0 && processingMode == TccapBopMncEmpImportProcessingModeType.DeleteAndAdd) {
                        //2処理目以降は「削除後に取り込む」処理は不可
                        processingMode = TccapBopMncEmpImportProcessingModeType.RemoveAndAdd;
                    }

                    var errors = miniService.ImportEmployeeInfo(collectionKeyName, valueList, processingMode);

                    // DataIndex is a position within the current chunk, so it is looked up in
                    // valueList, not in the full employee list.
                    errorInfoList.AddRange(errors.Select(v => new BelmeNiaEmployeeImportErrorInfo((valueList[v.DataIndex] as TccapBopMncEmployeeMaster).Self.Code,
                                                                                          (valueList[v.DataIndex] as TccapBopMncEmployeeMaster).Self.Name,
                                                                                          (valueList[v.DataIndex] as TccapBopMncEmployeeMaster).Self.BirthOfDate,
                                                                                          v.ErrorCategory,
                                                                                          v.ErrorDetail)));
                }
            } catch (Exception ex) {
                //初回（runCount == 0）でのエラーの場合は、そのままスローする
                if (runCount == 0) {
                    // A failure before anything was imported, including a failure of
                    // GetBopMiniService, goes to okButton_Click's handlers unchanged.
                    throw;
                }

                BelmeNiaImportErrorType category;

                //データ未取得
                if (ex is TccapBopDataNotFoundException) {

                    // A missing collection is rethrown even after partial success, so
                    // okButton_Click closes the dialog with Abort.
                    throw;

                    //ログインエラー
                } else if (ex is TccapBopNotLoginException) {

                    category = BelmeNiaImportErrorType.NotLogin;

                    //権限エラー
                } else if (ex is TccapBopInsufficientPrivilegesErrorException) {

                    category = BelmeNiaImportErrorType.InsufficientPrivileges;

                } else {

                    category = BelmeNiaImportErrorType.Unexpected;
                }

                //未処理の分割データを全てエラーとする
                for (; runCount < splitList.Count; runCount++) {

                    errorInfoList.AddRange(splitList[runCount].Select(v =>
                        new BelmeNiaEmployeeImportErrorInfo(((TccapBopMncEmployeeMaster)v).Self.Code,
                                                        ((TccapBopMncEmployeeMaster)v).Self.Name,
                                                        ((TccapBopMncEmployeeMaster)v).Self.BirthOfDate,
                                                        category,
                                                        string.Empty)));
                }
            }

            return errorInfoList;
        }
        #endregion

        #region WriteAccessLog
        /// <summary>
        /// インポート処理が成功した場合のアクセスログの書き込み
        /// </summary>
        private void WriteAccessLog() {

            string comment;
            // The message depends on the file type. Any other mode produces an empty comment, and
            // nothing is logged.
            switch (this.mode) {

                case ImportMode.CSV:
                    comment = "CSVファイルからのインポート処理が完了しました。";
                    break;

                case ImportMode.Excel:
                    comment = "Excelファイルからのインポート処理が完了しました。";
                    break;

                default:
                    comment = string.Empty;
                    break;
            }
            //コメントがある場合
            if (!string.IsNullOrWhiteSpace(comment)) {
                BelmeNiaBopAccessLog.AfterWriteMnc("対象者情報のインポート", comment, false);
            }
        }
        #endregion

        #region ImportErrorOutput
        /// <summary>
        /// エラー発生時のエラーログのCSV出力
        /// </summary>
        /// <param name="errorInfoList">エラー情報</param>        
        private void ImportErrorOutput(List<BelmeNiaEmployeeImportErrorInfo> errorInfoList) {

            // The default file name carries today's date as yyyyMMdd, matching the one
            // InitializeEmployee offers for validation errors.
            using (SaveFileDialog dialog = new SaveFileDialog()) {

                DateTime today = DateTime.Today;

                dialog.Title = "名前を付けて保存";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                dialog.FileName = "エラーログ_収集対象者情報のインポート_" + today.ToString("yyyyMMdd") + ".csv";
                dialog.Filter = "CSVファイル(*.CSV)|*.CSV|すべてのファイル(*.*)|*.*";

                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    try {
                        // The file is written as Shift_JIS with append set to false, so an
                        // existing file is overwritten.
                        using (StreamWriter writer = new StreamWriter(dialog.FileName, false, Encoding.GetEncoding("shift_jis"))) {

                            writer.WriteLine(string.Join(",", "コード", "氏名", "生年月日", "エラー内容"));

                            errorInfoList.ForEach(errorInfo => {

                                // Code, name and error text go through CsvUtility.GetCellData. The
                                // date is written as formatted era text without it.
                                writer.WriteLine(string.Join(",", CsvUtility.GetCellData(errorInfo.Code),
                                                                  CsvUtility.GetCellData(errorInfo.Name),
                                                                  DateUtility.ToString(errorInfo.DateOfBirth, Comm.BaseParts.DateTimeTypicalFormats.GGYYMMDD_ZeroPadding),
                                                                  CsvUtility.GetCellData(errorInfo.ErrorComment)));
                            });

                            writer.Close();
                        }

                    } catch {

                        // Any failure to open or write the file shows DKMS_10130. If the dialog is
                        // cancelled, nothing is written.
                        BelmeNiaMessage.Show(this, MsgId.DKMS_10130);
                        return;
                    }
                }

            }
        }
        #endregion

        #region ClearControl
        private void ClearControl() {

            this.fileTextBox.Text = string.Empty;

            // Filling with an empty list also resets the counter label to zero.
            this.UpdateListView(new List<TccapBopMncEmployee>());
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing) {
            // Releases designer-created components before the base form releases its own
            // resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
