/*
 * Reads one worksheet into a rectangular object grid with ExcelDataReader and converts a grid into
 * the row-of-strings form that CsvUtility.ReadToList gives, so EmployeeManage.Initialize can take
 * either source. Initialize must run first; until then GetSheetData returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// Excel ファイル（.xlsx / .xls）の読込。Excel 本体の代わりに ExcelDataReader で読む。
    /// </summary>
    public class ExcelReader
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        private readonly string fileName;

        /// <summary>
        /// 読み込んだシートのセルの値
        /// </summary>
        private object[,] sheetData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public ExcelReader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 初期化。指定したシート（空の場合は先頭のシート）のセルを読み込む。
        /// </summary>
        /// <param name="sheetName">シート名</param>
        public void Initialize(string sheetName)
        {
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            using (var stream = File.Open(this.fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                // The reader starts on the first sheet; with a name, it moves on sheet by sheet
                // until the name matches exactly, and running out of sheets throws
                // ArgumentException.
                while (!string.IsNullOrEmpty(sheetName) && reader.Name != sheetName)
                {
                    if (!reader.NextResult())
                    {
                        throw new ArgumentException("シートがありません。", nameof(sheetName));
                    }
                }

                var rows = new List<object[]>();
                int columnCount = 0;

                while (reader.Read())
                {
                    // FieldCount can differ between rows, so rows are kept first and the widest
                    // one sets the grid width.
                    var row = new object[reader.FieldCount];
                    for (int index = 0; index < row.Length; index++)
                    {
                        row[index] = reader.GetValue(index);
                    }

                    rows.Add(row);
                    columnCount = Math.Max(columnCount, row.Length);
                }

                // Cells past the end of a shorter row stay null in the grid.
                this.sheetData = new object[rows.Count, columnCount];
                for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                {
                    for (int index = 0; index < rows[rowIndex].Length; index++)
                    {
                        this.sheetData[rowIndex, index] = rows[rowIndex][index];
                    }
                }
            }
        }

        /// <summary>
        /// シートのデータの取得
        /// </summary>
        /// <returns>セルの値（object[行, 列]、空のセルは null）</returns>
        public object GetSheetData()
        {
            return this.sheetData;
        }

        /// <summary>
        /// セルの値を、CsvUtility.ReadToList と同じ行の一覧にする。
        /// 日付は yyyy/MM/dd、数値は "1.0" ではなく "1" の形の文字列、空のセルは空文字になる。
        /// </summary>
        /// <param name="data">セルの値</param>
        /// <returns>行の一覧</returns>
        public static List<List<string>> ExcelObjectToList(object[,] data)
        {
            var rows = new List<List<string>>();

            for (int rowIndex = 0; rowIndex < data.GetLength(0); rowIndex++)
            {
                var row = new List<string>();
                for (int index = 0; index < data.GetLength(1); index++)
                {
                    object value = data[rowIndex, index];
                    if (value is DateTime date)
                    {
                        // Dates use the first EmployeeManage date format so they pass its check,
                        // and any time of day is dropped.
                        row.Add(date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // Invariant culture keeps the decimal point a period whatever the
                        // machine's settings; a null cell becomes an empty string.
                        row.Add(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
                    }
                }

                rows.Add(row);
            }

            return rows;
        }
    }
}
