/*
 * Shows the employee headers of one collection period in a read-only grid and lets the user
 * create, edit, delete, import and export them. The period is kept in the static MncDataHeader, so
 * every instance of this form shares it. Load, a period change, a filter change and each
 * successful edit all follow the same path: InitializeData fetches the headers from the mini
 * service, UpdateEmployeeList rebuilds the rows, and NotifyControlChange asks IsExecutable which
 * buttons to enable and refreshes the counter. A timer checks the login session while the form is
 * open and, if the check fails, shows a login dialog.
 */
using Mivofen.Common.Utility;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms.Controls;
using Mivofen.Mini.ImportExport;
using Mivofen.Mini.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Bop.MnCollection.Data;
using RenratiaClient.Common.Forms;

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// 収集対象者一覧
    /// </summary>
    public partial class D01020 : BelmeNiaResizeDialog
    {
        #region Constants

        /// <summary>
        /// ミニ専用のセッション確認添加を分単位で指定
        /// </summary>
        private const int miniSessionDefaultInterval = 5;

        /// <summary>
        /// バージョン情報メニューのID
        /// </summary>
        private const uint MENU_ID_VERSION = 1;

        /// <summary>
        /// パスワード変更メニューのID 
        /// </summary>
        private const uint MENU_ID_PASSWORD = 2;

        #endregion

        #region Field

        /// <summary>
        /// Static, so it is shared by every instance; this class sets it to true at the end of Load
        /// and never sets it back to false.
        /// </summary>
        public static bool IsView = false;

        /// <summary>
        /// Current filter conditions. D01110.IsFilterData checks each row against it, UpdateCounter
        /// reads its IsFilter, and it is replaced only when the filter dialog returns OK.
        /// </summary>
        private D01110.EmployeeFilter filter;

        /// <summary>現在ディスプレイされている社員の最大数</summary>
        private int maxCount;

        /// <summary>
        /// システムメニュー
        /// </summary>
        SystemMenuControl systemMenu;
        #endregion

        #region Properties

        /// <summary>
        /// 選択されている収集データヘッダ
        /// </summary>
        public static TccapBopMncDataHeader MncDataHeader { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public D01020()
        {
            // Created before InitializeComponent, so the filter is never null when Load,
            // UpdateEmployeeList or UpdateCounter read it.
            this.filter = new D01110.EmployeeFilter();

            // InitializeComponent wires the designer's event handlers but gives helpButton no
            // Click handler, so that handler is attached on the next line.
            InitializeComponent();

            // イベントの関連づけ
            this.helpButton.Click += this.HelpButton_Click;

            // システムメニュー
            systemMenu = new SystemMenuControl(this);
            // The two IDs passed here are how SystemMenuControl matches a click to its handler;
            // WndProc hands each window message to it first.
            systemMenu.AddMenu("パスワード変更(&P)...", MENU_ID_PASSWORD, passwordMenu_Click);
            systemMenu.AddSeparator();
            systemMenu.AddMenu("バージョン情報(&A)...", MENU_ID_VERSION, versionMenu_Click);
            systemMenu.AddSeparator();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void D01020_Load(object sender, EventArgs e)
        {
            // One wait cursor covers button setup, data load, logging and button enabling.
            using (new WaitCursor())
            {
                // Runs before InitializeData, so the export button is already hidden and the
                // import button already moved before any rows appear.
                this.InitializeButton();

                // Picks the first period from the service if none is selected yet, then loads that
                // period's employees.
                this.InitializeData();

                // ログ出力
                BelmeNiaBopAccessLog.AfterWriteMnc("データの表示", "選択したデータの読込み処理が完了しました。", false);

                // Must follow InitializeData, because IsExecutable reads MncDataHeader and the
                // grid rows that were just loaded.
                this.NotifyControlChange();
            }

            // The two date columns are centred here for both header and cells; the designer leaves
            // every column left-aligned.
            this.entryDateColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.entryDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.updateColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.updateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            // セッション管理用タイマー起動
            this.timerLoginCheck.Interval = miniSessionDefaultInterval * (60 * 1000); // ミリ秒
            // 5 × 60,000 = 300,000 ms, the same interval the designer sets; the timer is started
            // only here, once the data has loaded.
            this.timerLoginCheck.Enabled = true;

            // Puts the keyboard focus on the grid, so Delete and Enter reach gridView_KeyDown at
            // once.
            ActiveControl = gridView;
            IsView = true;
        }

        /// <summary>
        /// ウインドウメッセージ処理
        /// </summary>
        /// <param name="m">ウインドウメッセージ</param>
        /// <remarks>システムメニューを制御をSystemMenuControlにまかせるため、
        /// システムメニュー処理を行わない</remarks>
        protected override void WndProc(ref Message m)
        {
            // When WindowMenuProc returns true, the message was a click on one of the added menu
            // items and base.WndProc is skipped. The null check covers any message that arrives
            // before the constructor has assigned systemMenu.
            if (systemMenu != null && systemMenu.WindowMenuProc(ref m))
                return;

            base.WndProc(ref m);
        }

        /// <summary>
        /// パスワード変更メニューのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void passwordMenu_Click(object sender, EventArgs e)
        {
            // Modal over this form, and disposed as soon as it closes.
            using (D00030 form = new D00030())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// バージョン情報メニューのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void versionMenu_Click(object sender, EventArgs e)
        {
            using (D09010 form = new D09010())
            {
                form.ShowDialog(this);
            }
        }

        #endregion

        /// <summary>
        /// Restores the saved window state, position and size from the MainFrame config. When State
        /// is -1, nothing is restored and the designer's CenterScreen start position stays in
        /// force.
        /// </summary>
        public void Initialize()
        {
            BelmeNiaConfigDataMainFrame config = BelmeNiaConfigManager.Instance.Config.MainFrame;
            if (config.State != -1)
            {
                this.StartPosition = FormStartPosition.Manual;

                // ウインドウの位置とサイズを設定ファイルから復元し
                // ウインドウが表示可能な位置にあることを確認後、Visibleプロパティを有効にします
                TccomFormLocationManager formLocationManager = new TccomFormLocationManager(this);
                // A saved Minimized state is restored as Normal so the window does not reopen
                // minimized; every other saved state is used as it is.
                FormWindowState state = config.State == (int)FormWindowState.Minimized ? FormWindowState.Normal : (FormWindowState)config.State;

                formLocationManager.Load(state, config.LocationX, config.LocationY, config.Width, config.Height);
            }
        }

        /// <summary>
        /// フォーム終了時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void D01020_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Logs out on every close, whatever the close reason, before the session timer is
            // stopped.
            BelmeNiaLoginManager.Instance.LogoutExecute();

            // セッション管理用タイマー停止
            this.timerLoginCheck.Enabled = false;

            TccomFormLocationManager formLocationManager = new TccomFormLocationManager(this);
            // The returned ViewInfo holds the window state and rectangle, which the lines below
            // copy into the shared config that Initialize reads on the next start.
            TccomFormLocationManager.ViewInfo viewInfo = formLocationManager.Save();

            // 位置とサイズの情報を設定ファイルに保持しておきます
            BelmeNiaConfigDataMainFrame mainFrame = BelmeNiaConfigManager.Instance.Config.MainFrame;
            mainFrame.State = (int)viewInfo.State;
            mainFrame.LocationX = viewInfo.Rect.X;
            mainFrame.LocationY = viewInfo.Rect.Y;
            mainFrame.Width = viewInfo.Rect.Width;
            mainFrame.Height = viewInfo.Rect.Height;
        }

        /// <summary>
        /// 選択変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            // The grid fires this after every selection change, so the edit and delete buttons and
            // the counter follow the selection.
            this.NotifyControlChange();
        }

        /// <summary>
        /// セルをマウスでダブルクリックした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // OnEdit works from gridView.SelectedRows, not from the clicked cell in e.
            this.OnEdit();
        }
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Delete or a plain Enter matches a
            // case here; Shift+Delete, for example, falls through.
            switch (e.KeyData)
            {
                case Keys.Delete:
                    this.OnDelete();
                    break;

                case Keys.Enter:
                    this.OnEdit();
                    break;
            }
        }

        /// <summary>
        /// 収集期間選択ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectButton_Click(object sender, EventArgs e)
        {
            // The dialog starts on the current period when one is selected.
            using (D01010 form = new D01010())
            {
                if (MncDataHeader != null)
                {
                    form.SelectedMncDataHeader = MncDataHeader;
                }
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Replaces the static period for every instance, then reloads the grid; a
                    // Cancel leaves the period and the grid unchanged.
                    MncDataHeader = form.SelectedMncDataHeader;
                    this.InitializeData();

                    // ログ出力
                    BelmeNiaBopAccessLog.AfterWriteMnc("データの表示", "選択したデータの読込み処理が完了しました。", false);

                    this.NotifyControlChange();
                }
            }
        }


        /// <summary>
        /// 絞込み条件ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterButton_Click(object sender, EventArgs e)
        {
            using (D01110 form = new D01110())
            {
                // The dialog gets the current filter, and a new filter is taken only on OK.
                // UpdateEmployeeList then applies it row by row.
                form.SetFilter(this.filter);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.filter = form.GetFilter();
                    this.InitializeData();
                    this.NotifyControlChange();
                }
            }
        }

        /// <summary>
        /// 新規作成ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createButton_Click(object sender, EventArgs e)
        {
            // ボタンが使えない（メニューもグレーになっていないが）場合はボタンが何か押されたら強制的に更新する
            if (!this.IsExecutable(this.createButton))
            {
                // A disabled button can still arrive here, so the button states are recomputed and
                // nothing else happens.
                this.NotifyControlChange();
                return;
            }

            // 登録数をチェック
            try
            {
                using (new WaitCursor())
                {
                    TccapBopMiniService miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();
                    int maxCount = 0;
                    // Returns the current count and writes the limit into the local maxCount,
                    // which hides the field of the same name. For example, current 100 with limit
                    // 100 shows the message and no entry form opens.
                    int currentCount = miniService.GetEmployeeInfoCount(out maxCount);
                    if (currentCount >= maxCount)
                    {
                        // 登録可能数をチェックする
                        BelmeNiaMessage.Show(this, MsgId.DKMS_10110);
                        return;
                    }
                }
            }
            catch
            {
                // Any failure of the count check goes to CheckLoginAndTry, and the entry form is
                // not opened.
                MiniUtility.CheckLoginAndTry(this);
                return;
            }

            // ここまでくれば入力を開始
            using (D01030 form = new D01030(null, MncDataHeader.CollectionKeyName))
            {
                // Unlike OnEdit, this passes null instead of the grid, and the return value of
                // Initialize is not checked here.
                form.Initialize();
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.InitializeData();
                    // After the reload, selects the row whose EmployeeKeyName the entry form
                    // reports and scrolls it into view.
                    this.SelectGridView(form.EmployeeKeyName);
                    this.NotifyControlChange();
                }
            }
        }

        /// <summary>
        /// 編集ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editButton_Click(object sender, EventArgs e)
        {
            this.OnEdit();
        }

        /// <summary>
        /// 削除ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            this.OnDelete();
        }

        /// <summary>
        /// 出力ボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportButton_Click(object sender, EventArgs e)
        {
            // ボタンが使えない（メニューもグレーになっていないが）場合はボタンが何か押されたら強制的に更新する
            if (!this.IsExecutable(this.exportButton))
            {
                this.NotifyControlChange();
                return;
            }

            using (D01050 form = new D01050())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The mode chosen in D01050 decides how EmployeeExport writes the current
                    // period, identified by its key and name.
                    EmployeeExport employeeExport = new EmployeeExport(form.SelectedExportMode);
                    employeeExport.Execute(MncDataHeader.CollectionKeyName, MncDataHeader.CollectionName);
                }
            }
        }

        /// <summary>
        /// 取込みボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void importButton_Click(object sender, EventArgs e)
        {
            // ボタンが使えない（メニューもグレーになっていないが）場合はボタンが何か押されたら強制的に更新する
            if (!this.IsExecutable(this.importButton))
            {
                this.NotifyControlChange();
                return;
            }

            using (D01040 d01040 = new D01040())
            {
                if (d01040.ShowDialog(this) == DialogResult.OK)
                {
                    using (D01070 d01070 = new D01070(d01040.SelectedImportMode, MncDataHeader))
                    {
                        // D01070 gets the mode from D01040 together with the current period; the
                        // grid is reloaded only when it reports EmployeeUpdate, whatever its
                        // dialog result.
                        d01070.ShowDialog(this);
                        if (d01070.EmployeeUpdate)
                        {
                            this.InitializeData();
                            this.NotifyControlChange();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 閉じるボタンのクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Close then raises FormClosing, which logs out and saves the window layout.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// セッション管理タイマー起動時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerLoginCheck_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabled while the check runs, so no further tick fires during CheckLogin or the
                // dialogs in the catch block.
                this.timerLoginCheck.Enabled = false;

                // When the remaining value is below 5, the next check comes sooner: a value of 2
                // gives (2 + 1) × 60,000 = 180,000 ms, and 0 gives 60,000 ms. Once shortened, the
                // interval stays short until the catch block resets it.
                int remainCount = BelmeNiaLoginManager.Instance.CheckLogin();
                if (remainCount < miniSessionDefaultInterval)
                {
                    // 間隔を短くする
                    this.timerLoginCheck.Interval = (remainCount + 1) * (60 * 1000);
                }

                this.timerLoginCheck.Enabled = true;
            }
            catch
            {
                // Any exception from the check is handled as a lost session: log out, show the
                // message, then show the login dialog modally.
                using (new WaitCursor())
                {
                    BelmeNiaLoginManager.Instance.LogoutExecute();
                }

                BelmeNiaMessage.Show(this, MsgId.DKMS_10240);

                using (D00010 form = new D00010())
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }

                // The timer is restarted at the normal 5-minute interval only after a successful
                // login; otherwise it stays stopped.
                if (BelmeNiaLoginManager.Instance.IsLogin())
                {
                    // ログインできていれば通常のセッション監視間隔へ戻す
                    this.timerLoginCheck.Interval = miniSessionDefaultInterval * (60 * 1000);
                    this.timerLoginCheck.Enabled = true;
                }
            }
        }

        #region User Methods

        /// <summary>
        /// ボタンを初期化する
        /// </summary>
        private void InitializeButton()
        {
            // プレーンテキスト出力サービスが提供されない場合はエクスポートボタンの代わりに取込みボタンを表示する
            if (!BelmeNiaLoginManager.Instance.IsAvailableMncPlanetextExportService())
            {
                // The import button takes the hidden export button's place at (307, 6), so no gap
                // is left in the bottom bar.
                this.exportButton.Visible = false;
                this.importButton.Location = this.exportButton.Location;
            }
        }

        /// <summary>
        /// データを初期化する
        /// </summary>
        private void InitializeData()
        {
            using (new WaitCursor())
            {
                List<TccapBopMncEmployeeHeader> employeeHeaderList = null;

                // Repeats the whole fetch until it succeeds or CheckLoginAndTry returns false. Any
                // exception in the block, from either service call or from a null period, leads to
                // that check.
                while (true)
                {
                    try
                    {
                        TccapBopMiniService miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();
                        // 収集期間
                        if (MncDataHeader == null)
                        {
                            List<TccapBopMncDataHeader> mncDataHeaderList = miniService.GetMncDataHeaderList();
                            if (mncDataHeaderList.Count > 0)
                            {
                                // With no period selected, the first entry of the service's list
                                // is used; an empty list leaves MncDataHeader null.
                                MncDataHeader = mncDataHeaderList[0];
                            }
                        }

                        // 従業員ヘッダ
                        employeeHeaderList = miniService.GetEmployeeHeaderList(MncDataHeader.CollectionKeyName);
                        break;
                    }
                    catch
                    {
                        if (!MiniUtility.CheckLoginAndTry(this))
                        {
                            break;
                        }
                    }
                }


                // When the loop gave up, employeeHeaderList is still null here, and
                // UpdateEmployeeList then treats it as an empty list and clears the grid.
                if (MncDataHeader != null)
                {
                    this.collectionNameLabel.Text = MncDataHeader.CollectionName;
                    // Start and end dates joined with "～"; the same "yyy/MM/dd" pattern is used
                    // for the row dates below.
                    this.collectionDateLabel.Text = string.Format("{0}～{1}", MncDataHeader.CollectionStartDate.ToString("yyy/MM/dd"), MncDataHeader.CollectionEndDate.ToString("yyy/MM/dd"));
                    this.UpdateEmployeeList(employeeHeaderList);
                }
            }
        }

        /// <summary>
        /// 従業員リストを更新する
        /// </summary>
        /// <param name="employeeHeaderList"></param>
        private void UpdateEmployeeList(List<TccapBopMncEmployeeHeader> employeeHeaderList)
        {
            using (new WaitCursor())
            {
                if (employeeHeaderList == null)
                {
                    // A null list is treated as empty, so the grid is cleared and maxCount becomes
                    // 0, which hides the counter.
                    employeeHeaderList = new List<TccapBopMncEmployeeHeader>();
                }

                #region 従業員ヘッダをコードで並び替える
                // Sorts the caller's list in place, by Code with CompareWithEmptyBehind and by
                // Name when two codes compare equal. Rows are then added in this order.
                employeeHeaderList.Sort(delegate(TccapBopMncEmployeeHeader v1, TccapBopMncEmployeeHeader v2)
                {
                    int result = v1.Code.CompareWithEmptyBehind(v2.Code);
                    if (result == 0)
                    {
                        result = v1.Name.CompareWithEmptyBehind(v2.Name);   // コードが同一の場合は氏名でソート
                    }

                    return result;
                }
                );
                #endregion

                #region 選択中の行を記憶する
                // The selected keys are read before the rows are cleared, so the same employees
                // can be selected again by EmployeeKeyName after the rebuild.
                List<string> selectedKeyList = new List<string>();
                foreach (DataGridViewRow row in this.gridView.SelectedRows)
                {
                    selectedKeyList.Add(((TccapBopMncEmployeeHeader)(row.Tag)).EmployeeKeyName);
                }
                #endregion

                // Counts every header before filtering; UpdateCounter shows it as the total beside
                // the number of rows left after the filter.
                this.maxCount = employeeHeaderList.Count;

                // GridView Update
                this.gridView.SelectionChanged -= this.gridView_SelectionChanged;
                // SelectionChanged was detached just above, so clearing and refilling the rows
                // does not run NotifyControlChange once per row; it is attached again after the
                // counter update. ClearSortGlyph drops any column sort arrow, because the rows
                // come back in code and name order.
                this.gridView.BeginUpdate(false);
                this.gridView.ClearSortGlyph();
                this.gridView.Rows.Clear();

                // Only headers that pass the filter get a row, and each row's Tag holds its
                // header, which the delete, selection and key lookups cast back.
                employeeHeaderList.ForEach(delegate(TccapBopMncEmployeeHeader employeeHeader)
                {
                    // フィルタリング
                    if (D01110.IsFilterData(this.filter, employeeHeader))
                    {
                        // 氏名・カナ氏名（屋号あり）
                        string name = employeeHeader.Name;
                        if (!string.IsNullOrWhiteSpace(employeeHeader.TradeName))
                        {
                            // A non-blank trade name is added in parentheses: Name "A" with
                            // TradeName "B" shows as "A(B)". A blank or whitespace-only trade name
                            // is ignored.
                            name += "(" + employeeHeader.TradeName + ")";
                        }

                        int rowIndex = this.gridView.Rows.Add();
                        this.gridView.Rows[rowIndex].Tag = employeeHeader;
                        this.gridView.Rows[rowIndex].Cells[this.codeColumn.Index].Value = employeeHeader.Code;
                        this.gridView.Rows[rowIndex].Cells[this.nameColumn.Index].Value = name;
                        this.gridView.Rows[rowIndex].Cells[this.emailColumn.Index].Value = employeeHeader.EMail;
                        // The number itself is never shown; the cell only shows a fixed mask when
                        // one exists and is blank otherwise.
                        this.gridView.Rows[rowIndex].Cells[this.myNumberColumn.Index].Value = employeeHeader.ExistNationalIdentificationNumber ? "****-****-****" : string.Empty;
                        // A missing entry date shows "－", which gridView_SortCompare checks for so
                        // that such rows come after dated ones.
                        this.gridView.Rows[rowIndex].Cells[this.entryDateColumn.Index].Value = employeeHeader.DataEntryDate == null ? "－" : employeeHeader.DataEntryDate.Value.ToString("yyy/MM/dd HH:mm:ss");
                        this.gridView.Rows[rowIndex].Cells[this.updateColumn.Index].Value = employeeHeader.DataUpdateDate.ToString("yyy/MM/dd HH:mm:ss");
                        // A row is selected again when its key was selected before the rebuild.
                        this.gridView.Rows[rowIndex].Selected = selectedKeyList.Contains(employeeHeader.EmployeeKeyName);
                    }
                });

                // Selects the top row when nothing is selected, then scrolls the selection into
                // view before drawing resumes.
                this.gridView.TopSelectWhenNotSelected();
                this.gridView.EnsureVisible();
                this.gridView.EndUpdate();

                // 件数表示
                this.UpdateCounter();
                this.gridView.SelectionChanged += this.gridView_SelectionChanged;
            }
        }

        /// <summary>
        /// 通知処理
        /// </summary>
        private void NotifyControlChange()
        {
            // ボタンを更新する
            Control[] controls = { this.createButton, this.editButton, this.deleteButton, this.exportButton, this.importButton };
            // Only these five buttons are updated; the filter, period selection, help and close
            // buttons stay enabled.
            foreach (Control control in controls)
            {
                control.Enabled = this.IsExecutable(control);
            }

            // 件数を更新する
            this.UpdateCounter();
        }

        /// <summary>
        /// 編集を行う
        /// </summary>
        private void OnEdit()
        {
            // ボタンが使えない（メニューもグレーになっていないが）場合はボタンが何か押されたら強制的に更新する
            if (!this.IsExecutable(this.editButton))
            {
                // Edit is allowed only with exactly one selected row; otherwise the buttons are
                // refreshed and nothing opens.
                this.NotifyControlChange();
                return;
            }

            try
            {
                // Today's date is compared with both inclusive ends of the period. For a period
                // from 11/01 to 11/30, 11/30 opens D01030 and 12/01 opens D01100.
                DateTime now = DateTime.Today;
                if (MncDataHeader.CollectionStartDate <= now && now <= MncDataHeader.CollectionEndDate)
                {
                    using (D01030 form = new D01030(this.gridView, MncDataHeader.CollectionKeyName))
                    {
                        #region 収集データの最終更新日時チェック
                        // When Initialize returns false, the grid is reloaded so that it matches
                        // the server again.
                        if (!form.Initialize())
                        {
                            // 失敗時には再検索しておかないとデータの整合性がとれない
                            this.InitializeData();
                            this.NotifyControlChange();
                            return;
                        }
                        #endregion

                        form.ShowDialog(this);
                        // The grid is reloaded only when D01030 reports an entry or an update, but
                        // the edited row is selected again either way.
                        if (form.IsEntry || form.IsUpdate)
                        {
                            this.InitializeData();
                            this.NotifyControlChange();
                        }
                        this.SelectGridView(form.EmployeeKeyName);
                    }
                }
                else
                {
                    using (D01100 form = new D01100(this.gridView, MncDataHeader.CollectionKeyName))
                    {
                        #region 収集データの最終更新日時チェック
                        if (!form.Initialize())
                        {
                            // 失敗時には再検索しておかないとデータの整合性がとれない
                            this.InitializeData();
                            this.NotifyControlChange();
                            return;
                        }
                        #endregion

                        // For D01100, an Abort result is what triggers the reload.
                        if (form.ShowDialog(this) == DialogResult.Abort)
                        {
                            this.InitializeData();
                            this.NotifyControlChange();
                        }
                        this.SelectGridView(form.EmployeeKeyName);
                    }
                }
            }
            catch(RenratiaClient.Bop.Common.TccapBopDataNotFoundException)
            {
                // The record was not found on the server, so after the message the grid is
                // reloaded to drop rows that no longer exist.
                BelmeNiaMessage.Show(this, MsgId.DKMS_10260);

                // 見つからない場合には再検索しておかないとデータの整合性がとれない
                this.InitializeData();
                this.NotifyControlChange();
            }
            catch
            {
                // Any other failure, including one from Initialize or from the dialogs, goes to
                // the login check.
                MiniUtility.CheckLoginAndTry(this);
            }
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        private void OnDelete()
        {
            // ボタンが使えない（メニューもグレーになっていないが）場合はボタンが何か押されたら強制的に更新する
            if (!this.IsExecutable(this.deleteButton))
            {
                this.NotifyControlChange();
                return;
            }

            // 削除確認メッセージ
            if (BelmeNiaMessage.Show(this, MsgId.DKMS_20010) == DialogResult.OK)
            {
                // Runs only after the confirmation message returns OK.
                try
                {
                    using (new WaitCursor())
                    {
                        TccapBopMiniService miniService = BelmeNiaLoginManager.Instance.GetBopMiniService();
                        // Each selected row is logged first and then deleted. If writing the log
                        // for a row throws, the method returns at once, so later rows are not
                        // deleted and the grid is not reloaded.
                        foreach (DataGridViewRow row in gridView.SelectedRows)
                        {
                            TccapBopMncEmployeeHeader employeeHeader = (TccapBopMncEmployeeHeader)row.Tag;
                            try
                            {
                                // ログ出力
                                BelmeNiaBopAccessLog.AfterWriteMnc("データの削除", employeeHeader.Name + "の削除を実行しました。", true);
                            }
                            catch
                            {
                                MiniUtility.CheckLoginAndTry(this);
                                return;
                            }
                            // An exception from a delete call goes to the outer catch; rows
                            // deleted before it stay deleted, and the grid keeps its old rows
                            // until the next reload.
                            miniService.DeleteEmployeeInfo(MncDataHeader.CollectionKeyName, employeeHeader.EmployeeKeyName);
                        }
                        // Reloads once, after all selected rows have been deleted.
                        this.InitializeData();
                        this.NotifyControlChange();
                    }
                }
                catch
                {
                    MiniUtility.CheckLoginAndTry(this);
                }
            }
        }

        /// <summary>
        /// ボタンが有効かを確認する
        /// </summary>
        /// <returns></returns>
        private bool IsExecutable(object control)
        {
            // Create and import need today to fall within the period, edit needs exactly one
            // selected row, delete needs both the period and at least one selected row, and export
            // needs at least one visible row after filtering. Any other control gets false.
            if (control == this.createButton)
            {
                // 新規
                DateTime now = DateTime.Today;
                return MncDataHeader.CollectionStartDate <= now && now <= MncDataHeader.CollectionEndDate;
            }
            else if (control == this.editButton)
            {
                // 編集
                return this.gridView.SelectedRows.Count == 1;
            }
            else if (control == this.deleteButton)
            {
                // 削除
                DateTime now = DateTime.Today;
                return MncDataHeader.CollectionStartDate <= now && now <= MncDataHeader.CollectionEndDate
                    && this.gridView.SelectedRows.Count >= 1;
            }
            else if (control == this.exportButton)
            {
                // 出力
                return this.gridView.Rows.Count >= 1;
            }
            else if (control == this.importButton)
            {
                // 取込み
                DateTime now = DateTime.Today;
                return MncDataHeader.CollectionStartDate <= now && now <= MncDataHeader.CollectionEndDate;
            }
            return false;
        }

        /// <summary>
        /// DataGridView を選択する
        /// </summary>
        private void SelectGridView(string employeeKeyName)
        {
            // 選択中のデータがすでに編集されたデータだったら何もしない
            if (this.gridView.SelectedRows.Count > 0)
            {
                // When a selected row already has the key, the selection is kept and the grid only
                // scrolls to it.
                foreach (DataGridViewRow row in this.gridView.SelectedRows)
                {
                    if (((TccapBopMncEmployeeHeader)(row.Tag)).EmployeeKeyName == employeeKeyName)
                    {
                        this.gridView.EnsureVisible();  // これは省くと更新日が遠いデータだと下に表示される
                        return;
                    }
                }
            }

            // Otherwise only the row with the matching key is selected; when no row matches, every
            // row ends up deselected.
            foreach (DataGridViewRow row in this.gridView.Rows)
            {
                TccapBopMncEmployeeHeader employeeHeader = (TccapBopMncEmployeeHeader)row.Tag;
                row.Selected = employeeHeader.EmployeeKeyName == employeeKeyName;
            }
            this.gridView.EnsureVisible();  // これは省くと更新日が遠いデータだと下に表示される
        }

        /// <summary>
        /// 件数カウンターを更新する
        /// </summary>
        private void UpdateCounter()
        {
            // A total of 0 hides the label. With a total of 1,234, an active filter and 56 visible
            // rows, it reads "1,234件中56件のデータが該当しました"; with two or more rows selected, it shows the
            // selected count instead.
            if (this.maxCount > 0)
            {
                this.counterLabel.Visible = true;
                int selectedCount = this.gridView.SelectedRows.Count;
                if (selectedCount <= 1)
                {
                    if (this.filter.IsFilter())
                    {
                        this.counterLabel.Text = string.Format("{0:#,0}件中{1:#,0}件のデータが該当しました", maxCount, this.gridView.Rows.Count);
                    }
                    else
                    {
                        this.counterLabel.Text = string.Format("{0:#,0}件のデータ", maxCount);
                    }
                }
                else
                {
                    this.counterLabel.Text = string.Format("{0:#,0}件のデータが選択されました", selectedCount);
                }
            }
            else
            {
                this.counterLabel.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Handles sorts started from a column header. Cells are compared as their displayed text,
        /// and a null cell counts as an empty string.
        /// </summary>
        private void gridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            string value1 = e.CellValue1 == null ? string.Empty : e.CellValue1.ToString();
            string value2 = e.CellValue2 == null ? string.Empty : e.CellValue2.ToString();

            // ソートのカスタム処理
            switch (e.Column.DataPropertyName)
            {
                case "DataEntryDate":
                    // In the entry-date column, "－" (no date) ranks after any date in ascending
                    // order. Dates of the same form compare as text, and for four-digit years that
                    // fixed-width text sorts in time order.
                    if (value1 == value2)
                    {
                        e.SortResult = 0;
                    }
                    else if (value1 == "－")
                    {
                        e.SortResult = 1;
                    }
                    else if (value2 == "－")
                    {
                        e.SortResult = -1;
                    }
                    else
                    {
                        e.SortResult = value1.CompareWithEmptyBehind(value2);
                    }
                    break;

                default:
                    e.SortResult = value1.CompareWithEmptyBehind(value2);
                    break;
            }
            // Handled must be true, or the grid ignores SortResult and uses its own comparison.
            e.Handled = true;
        }

        private void gridView_Sorted(object sender, EventArgs e)
        {
            // After a column sort the selected row may have moved, so it is scrolled back into
            // view.
            this.gridView.EnsureVisible();
        }
    }
}
