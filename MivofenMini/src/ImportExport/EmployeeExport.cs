/*
 * Exports the collected-person data of one collection to a file the user picks in a save dialog.
 * Execute sets the dialog for CSV, and any other mode returns false before the dialog opens. After
 * the user confirms, under a wait cursor, WriteData fetches the employees from the service, sorts
 * them by code then name, and turns them into a string table through BelmeNiaEmployeeManage.
 * GetCsvText joins that table into text written as Shift_JIS. A success is logged and reported,
 * and any exception shows an error message and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Bop.MnCollection.Data;
using Mivofen.Common.Utility;

namespace Mivofen.Mini.ImportExport
{
    /// <summary>
    /// 収集対象者情報エクスポートクラス
    /// </summary>
    internal class EmployeeExport
    {
        /// <summary>
        /// 出力種別
        /// </summary>
        private ExportMode mode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EmployeeExport(ExportMode mode)
        {
            // mode is fixed here and selects the filter, the default file name, the writer and the
            // log text. Only CSV is handled.
            this.mode = mode;
        }

        /// <summary>
        /// エクスポート処理
        /// </summary>
        public bool Execute(string collectionKeyName, string collectionName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                DateTime today = DateTime.Today;

                dialog.Title = "名前を付けて保存";
                dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

                switch (this.mode)
                {
                    case ExportMode.CSV:
                        dialog.Filter = "CSVファイル(*.CSV)|*.CSV|すべてのファイル(*.*)|*.*";
                        // The default name is the fixed prefix, the collection name and today's
                        // date as eight digits with no separators, joined by underscores.
                        dialog.FileName = "収集対象者情報_" + collectionName + "_" + today.ToString("yyyyMMdd");
                        break;
                    default:
                        return false;
                }

                // The collection name may hold characters that are not allowed in file names, so
                // they are removed before the dialog shows the name.
                dialog.FileName = FileUtility.RemoveInvalidFileName(dialog.FileName);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling returns false with no message. No service call has happened yet,
                    // because the data is fetched only after this point.
                    return false;
                }

                try
                {
                    using (WaitCursor wait = new WaitCursor())
                    {
                        String[,] data = this.WriteData(collectionKeyName);
                        switch (this.mode)
                        {
                            case ExportMode.CSV:
                                // Passing false overwrites an existing file instead of appending
                                // to it.
                                using (StreamWriter sw = new StreamWriter(dialog.FileName, false, Encoding.GetEncoding("shift_jis")))
                                {
                                    sw.Write(GetCsvText(data));
                                    sw.Close();
                                }
                                break;
                            default:
                                return false;


                        }

                        // ログ出力
                        //指定した要領でのエクスポート処理
                        string description;
                        switch (this.mode)
                        {
                            case ExportMode.CSV:
                                description = "CSVファイルへのエクスポート処理が完了しました。";
                                break;
                            default:
                                description = string.Empty;
                                break;
                        }
                        // The log entry is written only after the file is written, so a failure
                        // before this line skips it.
                        BelmeNiaBopAccessLog.AfterWriteMnc("対象者情報のエクスポート", description, true);
                    }

                    // This message is shown after the wait cursor block has ended.
                    BelmeNiaMessage.Show(MsgId.DKMS_20100);
                }
                catch
                {
                    // Any exception from fetching, writing or logging ends here. It is not
                    // rethrown, and the caller only sees false.
                    BelmeNiaMessage.Show(MsgId.DKMS_10130);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// データ作成
        /// </summary>
        /// <returns>作成データ</returns>
        private String[,] WriteData(string collectionKeyName)
        {
            // 対象のデータの取得 //
            TccapBopMiniService service = BelmeNiaLoginManager.Instance.GetBopMiniService();
            List<TccapBopMncEmployee> employees = service.ExportEmployeeInfo(collectionKeyName);

            // Orders by code, then by name when codes tie. Each employee must have a non-null
            // Self. List.Sort is unstable, so entries with equal code and name may come out in any
            // order.
            employees.Sort(delegate(TccapBopMncEmployee data1, TccapBopMncEmployee data2)
            {
                int comparison = StringUtility.CompareWithEmptyBehind(data1.Self.Code, data2.Self.Code);

                if (comparison == 0)
                {
                    comparison = StringUtility.CompareWithEmptyBehind(data1.Self.Name, data2.Self.Name);
                }

                return comparison;
            });

            BelmeNiaEmployeeManage employeeManage = new BelmeNiaEmployeeManage();
            employeeManage.Initialize(employees.ToArray());

            // WriteData receives true for CSV mode.
            return employeeManage.WriteData(this.mode == ExportMode.CSV);
        }

        /// <summary>
        /// CSVテキスト作成
        /// </summary>
        /// <param name="value">２次元配列</param>
        /// <returns>CSVテキスト</returns>
        private String GetCsvText(String[,] value)
        {
            List<String> lineList = new List<String>();

            // Dimension 0 gives the rows and dimension 1 the columns. For example, rows {a,b,c}
            // and {d,e,f} become "a,b,c\r\nd,e,f", with no line break after the last row.
            for (int rowIndex = 0; rowIndex < value.GetLength(0); rowIndex++)
            {
                List<String> cellList = new List<String>();

                for (int columnIndex = 0; columnIndex < value.GetLength(1); columnIndex++)
                {
                    cellList.Add(value[rowIndex, columnIndex]);
                }

                // The cells come from WriteData(true) as CSV cells already (a value with a comma,
                // quote or line break is quoted there), so they are joined with commas as they are.
                lineList.Add(String.Join(",", cellList.ToArray()));
            }

            return String.Join("\r\n", lineList.ToArray());
        }
    }
}
