/*
 * Describes the employee import and export file as a fixed list of items, one per column, each
 * holding a heading, property path, value kind, required flag and length limit. The constructor
 * builds that list in file order: the person's own fields and status, then a spouse block, then
 * twenty dependent blocks. On import, Initialize maps the heading row to items through
 * indexDictionary, runs CheckValue on every mapped cell, keeps the rows in lineList and gathers
 * per-cell errors that IsError and OutputError report; GetValue then turns checked text into
 * property values. On export, lineList holds values in item order, and WriteData with ToText turns
 * them into text that the import accepts again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mivofen.Common.Utility;
using RenratiaClient.Bop.MnCollection.Data;

namespace Mivofen.Common.ImportExport
{
    /// <summary>
    /// 収集対象者情報の入出力管理の基底クラス。
    /// 1 列 1 項目で、列の並び・見出し・プロパティパス・型・必須・桁数を items に持つ。
    /// ファイルの値は文字列で、日付は yyyy/MM/dd、フラグは "1" / "0"、性別は "男" / "女" / 空。
    /// </summary>
    public class EmployeeManage
    {
        /// <summary>
        /// 扶養家族の最大数
        /// </summary>
        private const int DependentCount = 20;

        /// <summary>
        /// 日付の書式（出力は先頭の書式）
        /// </summary>
        private static readonly string[] DateFormats = { "yyyy/MM/dd", "yyyy/M/d" };

        /// <summary>
        /// 項目の値の種類
        /// </summary>
        public enum ItemType
        {
            /// <summary>文字列</summary>
            String,
            /// <summary>個人番号（12 桁の数字）</summary>
            Number,
            /// <summary>日付</summary>
            Date,
            /// <summary>フラグ（"1" / "0"）</summary>
            Flag,
            /// <summary>性別（"男" / "女"）</summary>
            Sex,
        }

        /// <summary>
        /// 項目（ファイルの 1 列）
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Required makes Initialize reject a file without the column and makes CheckValue
            /// report an empty cell; MaxLength is checked only for String items, because the other
            /// kinds are bounded by their own formats.
            /// </summary>
            public Item(string name, string propertyName, ItemType type, bool required, int maxLength)
            {
                this.Name = name;
                this.PropertyName = propertyName;
                this.Type = type;
                this.Required = required;
                this.MaxLength = maxLength;
            }

            /// <summary>見出し</summary>
            public string Name { get; }

            /// <summary>プロパティパス（ReflectionUtility の形式）</summary>
            public string PropertyName { get; }

            /// <summary>値の種類</summary>
            public ItemType Type { get; }

            /// <summary>必須（列と値の両方）</summary>
            public bool Required { get; }

            /// <summary>最大文字数</summary>
            public int MaxLength { get; }
        }

        /// <summary>
        /// 項目の一覧（列の並び順）
        /// </summary>
        protected List<Item> items = new List<Item>();

        /// <summary>
        /// 行の一覧。出力時は items の順の値、取込時はファイルの行のセル（文字列、null はない）。
        /// </summary>
        protected List<object[]> lineList = new List<object[]>();

        /// <summary>
        /// 取込ファイルの列番号 → items の番号
        /// </summary>
        protected Dictionary<int, int> indexDictionary = new Dictionary<int, int>();

        /// <summary>
        /// 取込エラーの一覧（行番号、項目名、内容）
        /// </summary>
        private readonly List<string[]> errorList = new List<string[]>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nationalIdentificationNumberRequired">本人の個人番号を必須にする場合 true</param>
        public EmployeeManage(bool nationalIdentificationNumberRequired)
        {
            // Each item's position is its export column and the value stored in indexDictionary on
            // import, so inserting or moving an item shifts every later column; Code and Name are
            // the only items that are required in every case.
            this.items.Add(new Item("コード", "Self.Code", ItemType.String, true, 20));
            this.items.Add(new Item("氏名", "Self.Name", ItemType.String, true, 50));
            this.items.Add(new Item("氏名カナ", "Self.NameF", ItemType.String, false, 50));
            this.items.Add(new Item("屋号", "Self.TradeName", ItemType.String, false, 100));
            this.items.Add(new Item("性別", "Self.Sex", ItemType.Sex, false, 1));
            this.items.Add(new Item("生年月日", "Self.BirthOfDate", ItemType.Date, false, 10));
            // Only the person's own number follows the constructor flag; the spouse and dependent
            // numbers are always optional.
            this.items.Add(new Item("個人番号", "Self.NationalIdentificationNumber", ItemType.Number, nationalIdentificationNumberRequired, 12));
            this.items.Add(new Item("住所", "Self.Address", ItemType.String, false, 200));
            this.items.Add(new Item("メールアドレス", "Self.EMail", ItemType.String, false, 256));
            this.items.Add(new Item("メモ", "Self.Memo", ItemType.String, false, 500));
            this.items.Add(new Item("ステータス", "Status", ItemType.String, false, 50));

            this.items.Add(new Item("配偶者の登録", "EntrySpouse", ItemType.Flag, false, 1));
            AddPerson("配偶者_", "Spouse.", false);

            this.items.Add(new Item("扶養家族の登録", "EntryDependents", ItemType.Flag, false, 1));
            // Twenty blocks of six items follow, giving 11 + 1 + 5 + 1 + 120 = 138 items in all;
            // headings count from 1 and paths from 0, so index 0 gives the heading 扶養家族1_氏名 for
            // the path Dependents.0.Name.
            for (int index = 0; index < DependentCount; index++)
            {
                AddPerson("扶養家族" + (index + 1) + "_", "Dependents." + index + ".", true);
            }
        }

        /// <summary>
        /// 人の項目（氏名、氏名カナ、[続柄]、性別、生年月日、個人番号）の追加
        /// </summary>
        private void AddPerson(string prefix, string path, bool relationship)
        {
            this.items.Add(new Item(prefix + "氏名", path + "Name", ItemType.String, false, 50));
            this.items.Add(new Item(prefix + "氏名カナ", path + "NameF", ItemType.String, false, 50));
            if (relationship)
            {
                this.items.Add(new Item(prefix + "続柄", path + "Relationship", ItemType.String, false, 20));
            }
            this.items.Add(new Item(prefix + "性別", path + "Sex", ItemType.Sex, false, 1));
            this.items.Add(new Item(prefix + "生年月日", path + "BirthOfDate", ItemType.Date, false, 10));
            this.items.Add(new Item(prefix + "個人番号", path + "NationalIdentificationNumber", ItemType.Number, false, 12));
        }

        /// <summary>
        /// 取込ファイルの行による初期化。
        /// 先頭の行（空行を除く）を見出しとして列を項目に割り当て（知らない見出しの列は無視）、各セルを検査する。
        /// </summary>
        /// <param name="rows">行の一覧（CsvUtility.ReadToList、ExcelReader.ExcelObjectToList）</param>
        /// <exception cref="DkImportRequiredException">必須項目の列がない</exception>
        /// <exception cref="DkImportNoRecordException">データ行がない</exception>
        public void Initialize(List<List<string>> rows)
        {
            // All three collections are reset first, so one instance can read several files
            // without keeping rows, mappings or errors from an earlier one.
            this.lineList = new List<object[]>();
            this.indexDictionary = new Dictionary<int, int>();
            this.errorList.Clear();

            // 空行を除き、行番号（1 始まり）を付ける
            var lines = rows.Select((cells, index) => new { cells, number = index + 1 })
                            .Where(line => line.cells.Any(cell => !string.IsNullOrWhiteSpace(cell)))
                            .ToList();
            // Row numbers are taken before blank rows are dropped, so errors point at the row in
            // the source: with a blank second row, the first data row is still numbered 3. A row
            // of only whitespace counts as blank, and input with no other rows throws here.
            if (lines.Count == 0)
            {
                throw new DkImportNoRecordException();
            }

            var header = lines[0].cells;
            for (int column = 0; column < header.Count; column++)
            {
                // The heading is trimmed and then compared exactly; a null heading becomes empty
                // and matches no item.
                int itemIndex = this.items.FindIndex(item => item.Name == (header[column] ?? string.Empty).Trim());
                // The first column with a given heading wins; repeated and unknown headings stay
                // out of indexDictionary, so their cells are never checked or read.
                if (itemIndex >= 0 && !this.indexDictionary.ContainsValue(itemIndex))
                {
                    this.indexDictionary.Add(column, itemIndex);
                }
            }

            // Every missing required column is listed in one message, joined with 、, rather than
            // stopping at the first.
            var missing = this.items.Where((item, index) => item.Required && !this.indexDictionary.ContainsValue(index)).ToList();
            if (missing.Count > 0)
            {
                throw new DkImportRequiredException("必須項目の列がありません：" + string.Join("、", missing.Select(item => item.Name)));
            }

            // This test comes after the column test, so a file with only a heading row that lacks
            // a required column gets DkImportRequiredException.
            if (lines.Count == 1)
            {
                throw new DkImportNoRecordException();
            }

            foreach (var line in lines.Skip(1))
            {
                // Rows shorter than the heading row are padded with empty strings, so every mapped
                // column index exists and no cell is null; longer rows keep their extra cells.
                var cells = new object[Math.Max(header.Count, line.cells.Count)];
                for (int column = 0; column < cells.Length; column++)
                {
                    cells[column] = column < line.cells.Count ? line.cells[column] ?? string.Empty : string.Empty;
                }

                // A failing cell adds an error but does not stop the import, and the row is still
                // added, so a caller learns of bad cells only through IsError or OutputError.
                foreach (var pair in this.indexDictionary)
                {
                    var item = this.items[pair.Value];
                    string error = CheckValue(item, (string)cells[pair.Key]);
                    if (error != null)
                    {
                        this.errorList.Add(new[] { line.number.ToString(), item.Name, error });
                    }
                }

                this.lineList.Add(cells);
            }
        }

        /// <summary>
        /// セルの検査
        /// </summary>
        /// <returns>エラーの内容（正しい場合 null）</returns>
        private string CheckValue(Item item, string value)
        {
            // Only a zero-length value counts as missing; nothing is trimmed, so a value of spaces
            // goes on to the type checks.
            if (value.Length == 0)
            {
                return item.Required ? "必須項目が入力されていません。" : null;
            }

            switch (item.Type)
            {
                case ItemType.Number:
                    // The class [0-9] matches ASCII digits only, so full-width digits fail here.
                    if (!Regex.IsMatch(value, "^[0-9]{12}$"))
                    {
                        return "12桁の数字で入力してください。";
                    }
                    return NationalIdentificationNumberOtherCheck(item, value) ? null : "個人番号が正しくありません。";
                case ItemType.Date:
                    // Single-digit month and day are accepted without padding; any separator other
                    // than '/' fails.
                    return TryParseDate(value, out _) ? null : "日付（yyyy/MM/dd）で入力してください。";
                case ItemType.Flag:
                    return value == "1" || value == "0" ? null : "1 または 0 で入力してください。";
                case ItemType.Sex:
                    return value == "男" || value == "女" ? null : "男 または 女 で入力してください。";
                default:
                    return value.Length <= item.MaxLength ? null : item.MaxLength + "文字以内で入力してください。";
            }
        }

        /// <summary>
        /// 日付の変換
        /// </summary>
        private static bool TryParseDate(string value, out DateTime date)
        {
            // InvariantCulture makes '/' in the formats a literal slash rather than the current
            // culture's date separator, and with DateTimeStyles.None surrounding spaces make the
            // parse fail.
            return DateTime.TryParseExact(value, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// 個人番号の追加の検査（12 桁の数字の値について呼ばれる）
        /// </summary>
        /// <param name="item">項目</param>
        /// <param name="value">値</param>
        /// <returns>正しい場合 true</returns>
        public virtual bool NationalIdentificationNumberOtherCheck(Item item, string value)
        {
            // The base version accepts every number; a subclass that returns false turns the cell
            // into an error with the fixed message in CheckValue.
            return true;
        }

        /// <summary>
        /// ファイルの文字列を項目のプロパティの型の値にする。
        /// 空の場合、文字列・日付は null、フラグは false、性別は None。
        /// </summary>
        /// <param name="item">項目</param>
        /// <param name="value">文字列</param>
        /// <returns>値</returns>
        protected object GetValue(Item item, string value)
        {
            // No check is made here: text that would fail CheckValue still maps, an unparsable
            // date to null and any flag other than "1" to false, while Number items fall to the
            // default branch and stay strings.
            switch (item.Type)
            {
                case ItemType.Date:
                    // The cast gives both branches the type DateTime?, so an empty or bad date
                    // yields null rather than a default date.
                    return TryParseDate(value, out DateTime date) ? date : (DateTime?)null;
                case ItemType.Flag:
                    return value == "1";
                case ItemType.Sex:
                    return value == "男" ? TccapBopMncSexType.Male : value == "女" ? TccapBopMncSexType.Female : TccapBopMncSexType.None;
                default:
                    return string.IsNullOrEmpty(value) ? null : value;
            }
        }

        /// <summary>
        /// 出力データの作成。見出しの行と lineList の行を、取込で読める文字列にする。
        /// </summary>
        /// <param name="isCsv">CSV の場合 true（セルをカンマで連結できる形にする）</param>
        /// <returns>データ[行, 列]</returns>
        public string[,] WriteData(bool isCsv)
        {
            // Row 0 holds the headings; each lineList row is read by item position, so it needs at
            // least as many values as there are items.
            var data = new string[this.lineList.Count + 1, this.items.Count];

            for (int column = 0; column < this.items.Count; column++)
            {
                data[0, column] = this.items[column].Name;
                for (int row = 0; row < this.lineList.Count; row++)
                {
                    string text = ToText(this.lineList[row][column]);
                    data[row + 1, column] = isCsv ? CsvUtility.GetCellData(text) : text;
                }
            }

            return data;
        }

        /// <summary>
        /// 値を出力の文字列にする
        /// </summary>
        private static string ToText(object value)
        {
            // These branches undo GetValue so that exported cells pass CheckValue on import: dates
            // use the first format with zero-padded month and day, booleans become "1" or "0", and
            // Sex None becomes empty. A boxed DateTime? with a value matches here, and a null one
            // falls through to the empty string.
            if (value is DateTime date)
            {
                return date.ToString(DateFormats[0], CultureInfo.InvariantCulture);
            }

            if (value is bool flag)
            {
                return flag ? "1" : "0";
            }

            if (value is TccapBopMncSexType sex)
            {
                return sex == TccapBopMncSexType.Male ? "男" : sex == TccapBopMncSexType.Female ? "女" : string.Empty;
            }

            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// 取込エラーがあるか
        /// </summary>
        /// <returns>ある場合 true</returns>
        public bool IsError()
        {
            return this.errorList.Count > 0;
        }

        /// <summary>
        /// 取込エラーの出力（Shift_JIS の CSV：行、項目、内容）
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void OutputError(string fileName)
        {
            // An existing file is overwritten, and the text is encoded as Shift_JIS.
            using (var writer = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis")))
            {
                writer.WriteLine("行,項目,内容");
                foreach (var error in this.errorList)
                {
                    // Each field is escaped, so a comma in an item name or message stays inside
                    // its column.
                    writer.WriteLine(string.Join(",", error.Select(CsvUtility.GetCellData)));
                }
            }
        }
    }
}
