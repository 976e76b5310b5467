/*
 * Employee dialog that connects the shared employee dialog base to the server service. Initialize
 * prepares a temporary folder and a document viewer before the base setup runs.
 * GetEmployeeForServer loads the employee for a grid row, together with three identification
 * images. OnEntry sends the edited data back, either adding a new employee or updating the
 * existing one, uploads only the images marked as changed, and writes an access log. Server
 * failures become user messages and a false result instead of propagating.
 */
using System;
using Mivofen.Common.Controls;
using Mivofen.Common.Data;
using Mivofen.Common.Dialog;
using Mivofen.Mini.Utility;
using RenratiaClient.Bop.Common;
using RenratiaClient.Bop.MnCollection.Data;
using Mivofen.Common.Utility;

namespace Mivofen.Mini.Forms
{
    /// <summary>
    /// 社員情報の新規作成/編集ダイアログクラス
    /// </summary>
    public partial class D01030 : EmployeeDialog
    {
        /// <summary>
        /// 社員情報の新規作成/編集ダイアログクラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="gridView">社員情報編集ダイアログを呼び出し元の社員情報一覧</param>
        /// <param name="collectionKeyName">社員情報コレクションのキーネーム</param>
        public D01030(DkDataGridView gridView, string collectionKeyName) : base(gridView, collectionKeyName, true)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 各種書類をプレビュー表示するための、一時フォルダを作る処理も含める
        /// </summary>
        /// <returns>初期化に成功した場合は <c>true</c></returns>
        public override bool Initialize()
        {
            //エラー抑止
            if (this.gridView != null)
            {
                // The grid is disabled only while the temporary folder is obtained, and it is
                // re-enabled whether or not that succeeds.
                this.gridView.Enabled = false;
            }

            var tempManage = new TempManage();
            string tempPath;
            // TempManage keeps the folder path in static state, so later dialogs reuse the same
            // folder once it exists.
            var result = tempManage.GetTempPath(out tempPath);

            //エラー抑止
            if (this.gridView != null)
            {
                this.gridView.Enabled = true;
            }

            if (!result)
            {
                // On failure, base.Initialize is never called.
                return false;
            }

            // The viewer is created with the temporary folder and assigned to the self-information
            // control before base.Initialize runs.
            var documentsDialog = new D01060(tempPath);

            this.selfControl.DocumentsDialog = documentsDialog;

            return base.Initialize();
        }

        private void D01030_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 指定された社員情報を、サーバへ登録する。
        /// </summary>
        /// <param name="employee">社員情報</param>
        protected override bool OnEntry(DkEmployee employee)
        {
            try
            {
                // The wait cursor is disposed when the using block exits, including when an
                // exception leaves it, so it is gone before any catch block shows a message.
                using (new WaitCursor())
                {
                    //ここからバップのデータのセット
                    var employeeData = new TccapBopMncEmployee();
                    // Spouse and dependents are copied only when their entry flags are set;
                    // otherwise those properties keep the defaults of a new TccapBopMncEmployee.
                    employeeData.Status = employee.Status;
                    employeeData.EntrySpouse = employee.EntrySpouse;
                    employeeData.EntryDependents = employee.EntryDependents;
                    employeeData.Self = EmployeeDialogUtility.Convert(employee.Self);

                    if (employee.EntrySpouse)
                    {
                        employeeData.Spouse = EmployeeDialogUtility.Convert(employee.Spouse);
                    }

                    if (employee.EntryDependents)
                    {
                        employeeData.Dependents = EmployeeDialogUtility.Convert(employee.Dependents);
                    }

                    var bopMiniService = BelmeNiaLoginManager.Instance.GetBopMiniService();

                    string employeeKeyName;
                    //社員情報を新規か更新か判断する
                    if (this.NewFlag)
                    {
                        // A new record gets its key from the server, and CurrentEmployee is
                        // replaced with an object holding only that key.
                        employeeKeyName = bopMiniService.AddEmployeeInfo(this.collectionKeyName, employeeData);

                        this.CurrentEmployee = new DkEmployee();
                        this.CurrentEmployee.EmployeeKeyName = employeeKeyName;
                    }
                    else
                    {
                        // An existing record is overwritten under the key the dialog already
                        // holds.
                        bopMiniService.SetEmployeeInfo(this.collectionKeyName, this.EmployeeKeyName, employeeData);
                    }

                    // Each identification image is uploaded only when its update flag is set. A
                    // failed upload jumps to the catch blocks with the employee data already sent
                    // and IsEntry not set.
                    if (this.selfControl.IsUpdateIDFront)
                    {
                        var frontImage = this.selfControl.GetImage(SelfImageType.Front);
                        bopMiniService.SetEmployeeDocument(this.collectionKeyName, this.EmployeeKeyName, TccapBopMncDocumentType.IdentificationFrontSide, frontImage);
                    }

                    if (this.selfControl.IsUpdateIDBack)
                    {
                        var backImage = this.selfControl.GetImage(SelfImageType.Back);
                        bopMiniService.SetEmployeeDocument(this.collectionKeyName, this.EmployeeKeyName, TccapBopMncDocumentType.IdentificationBackSide, backImage);
                    }

                    if (this.selfControl.IsUpdateNumber)
                    {
                        var numberImage = this.selfControl.GetImage(SelfImageType.Number);
                        bopMiniService.SetEmployeeDocument(this.collectionKeyName, this.EmployeeKeyName, TccapBopMncDocumentType.ConfirmationOfIdentificationNumber, numberImage);
                    }

                    // The log text differs for create and update and uses the name from the
                    // converted self data.
                    var logText = this.NewFlag ? employeeData.Self.Name + "の情報を新規作成しました。" : employeeData.Self.Name + "の情報を更新しました。";
                    BelmeNiaBopAccessLog.AfterWriteMnc("データの更新", logText, false);

                    //すべての処理が上手くいく場合のみ登録
                    this.IsEntry = true;

                    return true;
                }
            }
            catch (TccapBopOverDataCountLimitException)
            {
                BelmeNiaMessage.Show(this, MsgId.DKMS_10110);
                return false;
            }
            catch (TccapBopInvalidOperationException)
            {
                BelmeNiaMessage.Show(this, MsgId.DKMS_10250);
                return false;
            }
            catch (TccapBopDataNotFoundException)
            {
                BelmeNiaMessage.Show(this, MsgId.DKMS_10260);
                return false;
            }
            catch (Exception)
            {
                // Any other failure triggers a login check, which can prompt the user to log in
                // again. The entry still returns false either way.
                MiniUtility.CheckLoginAndTry(this);
                return false;
            }
        }

        /// <summary>
        /// 社員情報入力のヘルプを表示する
        /// </summary>
        protected override void HelpShow()
        {
            MiniUtility.Help();
        }

        /// <summary>
        /// サーバより該当社員の情報を取得する。
        /// </summary>
        /// <param name="index">社員一覧上のインデックス</param>
        /// <param name="employee">取得された社員の情報</param>
        /// <returns>取得に成功した場合は <c>true</c></returns>
        protected override bool GetEmployeeForServer(int index, out DkEmployee employee)
        {
            var result = false;

            using (new WaitCursor())
            {
                employee = null;
                // The row's Tag must hold a TccapBopMncEmployeeHeader. This cast and the log write
                // run outside the try, so their exceptions are not caught here.
                var employeeHeader = (TccapBopMncEmployeeHeader)this.gridView.Rows[index].Tag;
                var employeeKeyName = employeeHeader.EmployeeKeyName;
                // If the access log write is refused, editing does not start: the method returns
                // false with employee null.
                if (!BelmeNiaBopAccessLog.BeforeWriteMnc("データの編集", employeeHeader.Name + "の編集を開始しました。", true))
                {
                    return result;
                }

                try
                {
                    var bopMiniService = BelmeNiaLoginManager.Instance.GetBopMiniService();

                    // Basic information and the front, back and number documents are fetched in
                    // four separate calls and combined into one DkEmployee.
                    employee = EmployeeDialogUtility.Convert(employeeKeyName, bopMiniService.GetEmployeeInfo(this.collectionKeyName, employeeKeyName),
                        bopMiniService.GetEmployeeDocument(this.collectionKeyName, employeeKeyName, TccapBopMncDocumentType.IdentificationFrontSide),
                        bopMiniService.GetEmployeeDocument(this.collectionKeyName, employeeKeyName, TccapBopMncDocumentType.IdentificationBackSide),
                        bopMiniService.GetEmployeeDocument(this.collectionKeyName, employeeKeyName, TccapBopMncDocumentType.ConfirmationOfIdentificationNumber));

                    result = true;
                }
                catch (TccapBopDataNotFoundException)
                {
                    BelmeNiaMessage.Show(this, MsgId.DKMS_20180);
                    // A missing record also sets IsUpdate. Other failures show a different message
                    // and leave IsUpdate unchanged.
                    this.IsUpdate = true;
                }
                catch (Exception)
                {
                    BelmeNiaMessage.Show(this, MsgId.DKMS_10240);
                }

                // employee stays null whenever result is false.
                return result;
            }
        }
    }
}
