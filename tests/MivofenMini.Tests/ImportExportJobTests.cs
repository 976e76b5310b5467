/*
 * Drives the employee export and import jobs end to end, then checks what the service stores
 * afterwards. Emp builds an employee object and Row builds the matching file line in Header's
 * column order, so importing Row(x) should store what Describe(Emp(x)) gives. Describe flattens an
 * employee into one pipe-joined string. Stored reads back the whole collection in ordinal order,
 * so a collection can be compared as a string array. Temporary CSV and XLSX inputs go into one
 * per-run folder. Each test starts with Ui.Reset and Ui.Login before it seeds the service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Mivofen.Common.Utility;
using Mivofen.Mini.Forms;
using Mivofen.Mini.ImportExport;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Bop.MnCollection.Data;
using RenratiaClient.Mini.Authentication;
using Xunit;

namespace Mivofen.Mini.Tests
{
    /// <summary>
    /// J15 export and J16 import (JOBS.md), run through D01020, D01050, D01040 and D01070, and the engine rules they rest on.
    /// </summary>
    public class ImportExportJobTests
    {
        /// <summary>
        /// All CSV files here use Shift_JIS: files written for import, exported files read back,
        /// and saved error logs.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// Column order that Row writes in. The family columns hold one spouse and one dependent,
        /// so this file is narrower than the export checked in J15_Export.
        /// </summary>
        private const string Header = "コード,氏名,生年月日,個人番号,メモ,配偶者の登録,配偶者_氏名,扶養家族の登録,扶養家族1_氏名,扶養家族1_続柄";
        /// <summary>
        /// One folder per test run, created on first use by TempFile. Nothing in these tests
        /// deletes it.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "mivofen-import-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Re-read from the login manager on every use, so it follows whatever login the test made
        /// last.
        /// </summary>
        private static TccapBopMiniService Service => BelmeNiaLoginManager.Instance.GetBopMiniService();
        /// <summary>
        /// The first collection in the header list. Every seed, import and read-back in this file
        /// targets it.
        /// </summary>
        private static TccapBopMncDataHeader Collection => Service.GetMncDataHeaderList()[0];

        /// <summary>
        /// The birth date and personal number are fixed and match the literals Row writes. Change
        /// one and the other must change with it, or the imports stop matching.
        /// </summary>
        private static TccapBopMncEmployee Emp(string code, string name, string memo = null, bool family = false)
        {
            var e = new TccapBopMncEmployee
            {
                Self = new TccapBopMncEmployeeSelf { Code = code, Name = name, BirthOfDate = new DateTime(1980, 4, 1), NationalIdentificationNumber = "123456789018", Memo = memo },
            };
            if (family)
            {
                // Both entry flags are set together. Describe includes spouse and dependent fields
                // only when these flags are true.
                e.EntrySpouse = e.EntryDependents = true;
                e.Spouse = new TccapBopMncEmployeeSpouse { Name = "配偶 花子" };
                e.Dependents = new List<TccapBopMncEmployeeDependent> { new TccapBopMncEmployeeDependent { Name = "扶養 一郎", Relationship = "子" } };
            }
            return e;
        }

        /// <summary>A file row in Header's columns for an employee made by Emp.</summary>
        private static string Row(string code, string name, string memo = null, bool family = false)
        {
            // The last five fields are, in the family case: flag 1, spouse name, flag 1, dependent
            // name, relation. In the plain case they are flag 0 with empty fields. A null memo
            // joins as an empty field. Values are not quoted, so only comma-free arguments keep
            // the columns aligned.
            return string.Join(",", code, name, "1980/04/01", "123456789018", memo, family ? "1,配偶 花子,1,扶養 一郎,子" : "0,,0,,");
        }

        private static string Describe(TccapBopMncEmployee e)
        {
            var s = e.Self;
            // Fields are joined by position, so null and empty both print as nothing between
            // separators. DateTime and bool values print through their default ToString.
            var parts = new List<object> { s.Code, s.Name, s.NameF, s.TradeName, s.Sex, s.BirthOfDate, s.NationalIdentificationNumber, s.Address, s.EMail, s.Memo, e.Status, e.EntrySpouse, e.EntryDependents };
            if (e.EntrySpouse) parts.AddRange(new object[] { e.Spouse.Name, e.Spouse.NameF, e.Spouse.Sex, e.Spouse.BirthOfDate, e.Spouse.NationalIdentificationNumber });
            // Dependents without a name are skipped. A list padded with empty dependents therefore
            // compares equal to one holding only the named ones.
            if (e.EntryDependents) parts.AddRange(e.Dependents.Where(d => d.Name != null).SelectMany(d => new object[] { d.Name, d.NameF, d.Relationship, d.Sex, d.BirthOfDate, d.NationalIdentificationNumber }));
            return string.Join("|", parts);
        }

        private static string[] Stored()
        {
            // Sorted ordinally so that comparisons do not depend on the order in which the service
            // returns employees.
            return Service.ExportEmployeeInfo(Collection.CollectionKeyName).Select(Describe).OrderBy(d => d, StringComparer.Ordinal).ToArray();
        }

        private static string TempFile(string name)
        {
            Directory.CreateDirectory(Folder);
            // The random prefix keeps files from different tests and InlineData cases apart inside
            // the shared folder.
            return Path.Combine(Folder, Guid.NewGuid().ToString("N") + "_" + name);
        }

        private static string Csv(params string[] lines)
        {
            var path = TempFile("import.csv");
            // Lines are joined with CRLF and there is no trailing line break.
            File.WriteAllText(path, string.Join("\r\n", lines), ShiftJis);
            return path;
        }

        /// <summary>A minimal .xlsx whose cells are inline strings.</summary>
        private static string Xlsx(params string[] lines)
        {
            // Relationship and SpreadsheetML namespaces used by the package parts written below.
            const string rel = "http://schemas.openxmlformats.org/package/2006/relationships", doc = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", type = "application/vnd.openxmlformats-officedocument.spreadsheetml.";
            var path = TempFile("import.xlsx");
            // Each comma-separated field becomes an inline-string cell, addressed by column letter
            // and 1-based row; the third field of the second line becomes C2. Letters come from
            // 'A' plus the field index, which covers Header's ten columns. SecurityElement.Escape
            // keeps characters such as & and < valid in XML. Every cell is text, so dates and
            // numbers reach the import as strings.
            var rows = lines.Select((line, r) => "<row r=\"" + (r + 1) + "\">" + string.Concat(line.Split(',').Select((v, c) =>
                "<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(v) + "</t></is></c>")) + "</row>");
            // The archive is disposed before the path is returned. Disposing writes the zip's
            // central directory, and without it the file is not a readable package.
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                // Each part's entry stream is closed before the next entry is created. In Create
                // mode ZipArchive allows only one open entry at a time.
                Action<string, string> add = (name, xml) => { using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml); };
                // Declares the workbook and the single worksheet. Relationship parts and other XML
                // parts fall to the two Default entries.
                add("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"" + type + "sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"" + type + "worksheet+xml\"/></Types>");
                add("_rels/.rels", "<Relationships xmlns=\"" + rel + "\"><Relationship Id=\"r1\" Type=\"" + doc + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                // The workbook's only sheet points through r1 to sheet1.xml, resolved by
                // workbook.xml.rels below.
                add("xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + doc + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + rel + "\"><Relationship Id=\"r1\" Type=\"" + doc + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                add("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + string.Concat(rows) + "</sheetData></worksheet>");
            }
            return path;
        }

        private static Action<Form> Pick<T>(int item) where T : Form
        {
            // Selects the given item in T's listView and presses okButton. For D01040 the tests
            // pass 0 for CSV and 1 for Excel.
            return Ui.On<T>(f => { Ui.Find<ListView>(f, "listView").Items[item].Selected = true; Ui.Click(f, "okButton"); });
        }

        private static void RunD01020(params Action<Form>[] answers)
        {
            Ui.ShowMain(answers);
            // Later service calls, such as Stored, need a live login again.
            Ui.Login(); // closing D01020 signs out
        }

        private static void RunD01070(params Action<Form>[] answers)
        {
            // The collection is fetched before the form is built. D01070 is then opened for CSV
            // import into it directly, without going through D01020 and D01040.
            var collection = Collection;
            Ui.Run(() => { using (var form = new D01070(ImportMode.CSV, collection)) form.ShowDialog(); }, answers);
        }

        private static Action<Form> CloseD01020(int rows)
        {
            // Asserts the grid's row count before closing, which checks the list D01020 shows
            // after the export or import.
            return Ui.On<D01020>(f => { Assert.Equal(rows, Ui.Find<DataGridView>(f, "gridView").Rows.Count); Ui.Click(f, "closeButton"); });
        }

        private static TccapBopMncEmployee[] SeedForExport()
        {
            Ui.Reset();
            // Granted before Ui.Login, valid from a year before today to a year after. The second
            // half of J15_Export resets without this grant and expects the export button hidden.
            TccapMiniAuthentication.GrantServiceRightForTest("SUBOP_MNC_PLANETEXT_EXPORT", DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1));
            Ui.Login();
            // Codes are out of order and 001 repeats. The first memo holds a comma, quotes and a
            // line break, so the export must quote fields and reading it back must unquote them.
            var employees = new[] { Emp("002", "あべ 三郎", "メモ, \"引用\"\r\n2行目", true), Emp("001", "いとう 二郎"), Emp("001", "あおき 一郎") };
            foreach (var e in employees) Service.AddEmployeeInfo(Collection.CollectionKeyName, e);
            return employees;
        }

        private static void Export(string path)
        {
            // Expected sequence: press export on D01020, choose the first entry of D01050, give
            // the save path, accept DKMS_20100, then close D01020 showing three rows.
            RunD01020(
                Ui.On<D01020>(f => { Assert.True(Ui.Find<Control>(f, "exportButton").Visible); Ui.Click(f, "exportButton"); }),
                Pick<D01050>(0),
                Ui.FileAnswer(path),
                Ui.Message(MsgId.DKMS_20100),
                CloseD01020(3));
        }

        [Fact]
        public void J15_Export()
        {
            SeedForExport();
            var path = TempFile("export.csv");
            Export(path);

            // CsvUtility parses quoted fields, so the multi-line memo stays inside one row.
            var rows = CsvUtility.ReadToList(File.ReadAllText(path, ShiftJis));
            Assert.Equal(new[] { "コード", "氏名", "氏名カナ" }, rows[0].Take(3));
            // The header is pinned at 138 columns. The check below requires every data row to have
            // the same width, even for employees with no family.
            Assert.Equal(138, rows[0].Count);
            Assert.Equal("扶養家族20_個人番号", rows[0].Last());
            // Rows are expected sorted by code, then by name. Both 001 employees precede 002, and
            // あおき comes before いとう although it was seeded later.
            Assert.Equal(new[] { "001あおき 一郎", "001いとう 二郎", "002あべ 三郎" }, rows.Skip(1).Select(r => r[0] + r[1]));
            Assert.All(rows, r => Assert.Equal(138, r.Count));

            // Without the export right the button is hidden.
            Ui.Reset();
            Ui.Login();
            RunD01020(Ui.On<D01020>(f => { Assert.False(Ui.Find<Control>(f, "exportButton").Visible); Ui.Click(f, "closeButton"); }));
        }

        [Fact]
        public void ExportedFile_ImportsAsTheSameEmployees()
        {
            var employees = SeedForExport();
            var path = TempFile("export.csv");
            Export(path);

            var manage = new BelmeNiaEmployeeManage();
            // Round trip: the exported rows go straight to BelmeNiaEmployeeManage without any
            // form. Every field Describe covers must then match the seeded objects, including the
            // multi-line memo.
            manage.Initialize(CsvUtility.ReadToList(File.ReadAllText(path, ShiftJis)));
            Assert.False(manage.IsError());
            Assert.Equal(employees.Select(Describe).OrderBy(d => d, StringComparer.Ordinal), manage.GetEmployeeList().Select(Describe).OrderBy(d => d, StringComparer.Ordinal));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void J16_Import_PickOnlyNew(bool excel)
        {
            Ui.Reset();
            Ui.Login();
            // 001 already exists with memo 旧. The file holds 001 again, with a full-width space in
            // the name and memo 新.
            Service.AddEmployeeInfo(Collection.CollectionKeyName, Emp("001", "あおき 一郎", "旧"));
            var lines = new[] { Header, Row("001", "あおき　一郎", "新"), Row("002", "いとう 二郎", "新", true), Row("003", "うえだ 三郎") };
            var path = excel ? Xlsx(lines) : Csv(lines);
            RunD01020(
                Ui.On<D01020>(f => Ui.Click(f, "importButton")),
                Pick<D01040>(excel ? 1 : 0),
                Ui.On<D01070>(f => Ui.Click(f, "referenceButton")),
                Ui.FileAnswer(path),
                Ui.On<D01070>(f =>
                {
                    var items = Ui.Find<ListView>(f, "listView").Items.Cast<ListViewItem>();
                    Assert.Equal(new[] { "001", "002", "003" }, items.Select(i => i.Text));
                    // pickupSelectButton is expected to check only codes missing from the
                    // collection: 002 and 003, but not 001, even though the file's 001 differs in
                    // spacing and memo.
                    Ui.Click(f, "pickupSelectButton");
                    Assert.Equal(new[] { false, true, true }, items.Select(i => i.Checked));
                    Ui.Click(f, "okButton");
                }),
                Ui.Message(MsgId.DKMS_20130),
                Ui.Message(MsgId.DKMS_20090),
                CloseD01020(3));
            // 001 keeps its old memo and half-width name, so an unchecked row leaves the stored
            // employee untouched. The expected list is in code order to match Stored's ordinal
            // sort.
            Assert.Equal(new[] { Emp("001", "あおき 一郎", "旧"), Emp("002", "いとう 二郎", "新", true), Emp("003", "うえだ 三郎") }.Select(Describe), Stored());
        }

        [Theory]
        [InlineData("skip", "001旧 002新 009")]
        [InlineData("removeAndAdd", "001新 002新 009")]
        [InlineData("deleteAll", "001新 002新")]
        public void J16_Import_Modes(string mode, string expected)
        {
            Ui.Reset();
            Ui.Login();
            // The seed is 001 with memo 旧 and 009 with no memo; the file holds 001 and 002, both
            // with memo 新. Each expected string lists code plus memo per stored employee. Skip
            // keeps the old 001, removeAndAdd replaces it, and deleteAll also drops 009 because
            // the file lacks it.
            Service.AddEmployeeInfo(Collection.CollectionKeyName, Emp("001", "あおき 一郎", "旧"));
            Service.AddEmployeeInfo(Collection.CollectionKeyName, Emp("009", "わだ 九郎"));
            var path = Csv(Header, Row("001", "あおき 一郎", "新"), Row("002", "いとう 二郎", "新"));
            var errorLog = TempFile("error.csv");
            var answers = new List<Action<Form>>
            {
                Ui.On<D01020>(f => Ui.Click(f, "importButton")),
                Pick<D01040>(0),
                Ui.On<D01070>(f => Ui.Click(f, "referenceButton")),
                Ui.FileAnswer(path),
                Ui.On<D01070>(f =>
                {
                    // Leaving both controls unset means skip. removeAndAdd and deleteAll each set
                    // one control.
                    Ui.Find<RadioButton>(f, "removeAndAddRadioButton").Checked = mode == "removeAndAdd";
                    Ui.Find<CheckBox>(f, "deleteCheckBox").Checked = mode == "deleteAll";
                    Ui.Click(f, "allSelectButton");
                    Ui.Click(f, "okButton");
                }),
            };
            // Each non-default mode is expected to raise its own confirmation before DKMS_20130.
            if (mode == "removeAndAdd") answers.Add(Ui.Message(MsgId.DKMS_20190));
            if (mode == "deleteAll") answers.Add(Ui.Message(MsgId.DKMS_20200));
            answers.Add(Ui.Message(MsgId.DKMS_20130));
            // In skip mode the duplicate 001 is expected to be reported: the test answers Yes to
            // DKMS_10330 and saves the error log. The other modes end with DKMS_20090 instead.
            answers.AddRange(mode == "skip" ? new[] { Ui.Message(MsgId.DKMS_10330, DialogResult.Yes), Ui.FileAnswer(errorLog) } : new[] { Ui.Message(MsgId.DKMS_20090) });
            // The grid's row count equals the number of expected entries: 3 for skip, 2 for
            // deleteAll.
            answers.Add(CloseD01020(expected.Split(' ').Length));
            RunD01020(answers.ToArray());

            Assert.Equal(expected, string.Join(" ", Service.ExportEmployeeInfo(Collection.CollectionKeyName).Select(e => e.Self.Code + e.Self.Memo).OrderBy(s => s)));
            if (mode == "skip")
            {
                var log = File.ReadAllLines(errorLog, ShiftJis);
                Assert.Equal("コード,氏名,生年月日,エラー内容", log[0]);
                // One header line plus one data line. Only 001 collided; 002 was new and was
                // imported.
                Assert.Equal(2, log.Length);
                Assert.StartsWith("001,あおき 一郎,", log[1]);
            }
        }

        /// <summary>
        /// Cases in order: a header missing required columns; a header with no rows; then single
        /// rows with no code, with month 13, or with a personal number whose last digit is changed.
        /// A null error means no log is offered.
        /// </summary>
        [Theory]
        [InlineData("コード,生年月日", "001,1980/04/01", "DKMS_10320", null)]
        [InlineData(Header, null, "DKMS_10170", null)]
        [InlineData(Header, ",あおき 一郎,1980/04/01,,,0,,0,,", "DKMS_10180", "2,コード,必須項目が入力されていません。")]
        [InlineData(Header, "001,あおき 一郎,1980/13/01,,,0,,0,,", "DKMS_10180", "2,生年月日,日付（yyyy/MM/dd）で入力してください。")]
        [InlineData(Header, "001,あおき 一郎,1980/04/01,123456789017,,0,,0,,", "DKMS_10180", "2,個人番号,個人番号が正しくありません。")]
        public void Import_FileErrors(string header, string row, string message, string error)
        {
            Ui.Reset();
            Ui.Login();
            // A null row gives a header-only file.
            var path = row == null ? Csv(header) : Csv(header, row);
            var errorLog = TempFile("error.csv");
            // Parsed from the name; an unknown name throws ArgumentException before any form
            // opens.
            var id = (MsgId)Enum.Parse(typeof(MsgId), message);
            var answers = new List<Action<Form>> { Ui.On<D01070>(f => Ui.Click(f, "referenceButton")), Ui.FileAnswer(path) };
            // Row-level errors offer a log, so the test answers Yes and saves it. File-level
            // errors show only the message.
            answers.AddRange(error == null ? new[] { Ui.Message(id) } : new[] { Ui.Message(id, DialogResult.Yes), Ui.FileAnswer(errorLog) });
            answers.Add(Ui.On<D01070>(f =>
            {
                // After any error the list is empty and the file box is cleared, so nothing from a
                // rejected file remains to import. The form is then dismissed with Cancel.
                Assert.Empty(Ui.Find<ListView>(f, "listView").Items);
                Assert.Equal("", Ui.Find<TextBox>(f, "fileTextBox").Text);
                f.DialogResult = DialogResult.Cancel;
            }));
            RunD01070(answers.ToArray());
            if (error != null) Assert.Equal(new[] { "行,項目,内容", error }, File.ReadAllLines(errorLog, ShiftJis));
        }

        [Fact]
        public void Import_DeleteAllInBatches_KeepsEarlierBatches()
        {
            Ui.Reset();
            var accounts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renratia", "accounts.xml");
            // Raises the test account's employee limit from 100 to 300 before login, so the 150
            // rows fit. If the file holds a different value, Replace changes nothing.
            File.WriteAllText(accounts, File.ReadAllText(accounts).Replace("<EmployeeLimit>100<", "<EmployeeLimit>300<"));
            Ui.Login();
            Service.AddEmployeeInfo(Collection.CollectionKeyName, Emp("999", "わだ 九郎"));
            // Codes 001 to 150, padded to three digits, so sorting as strings matches numeric
            // order in the final assertion.
            var codes = Enumerable.Range(1, 150).Select(i => i.ToString("000")).ToArray();
            // Only the code and name columns. The import is expected to accept this narrower
            // header.
            var path = Csv(new[] { "コード,氏名" }.Concat(codes.Select(c => c + ",名 " + c)).ToArray());
            RunD01070(
                Ui.On<D01070>(f => Ui.Click(f, "referenceButton")),
                Ui.FileAnswer(path),
                Ui.On<D01070>(f =>
                {
                    Ui.Find<CheckBox>(f, "deleteCheckBox").Checked = true;
                    Ui.Click(f, "allSelectButton");
                    Ui.Click(f, "okButton");
                }),
                Ui.Message(MsgId.DKMS_20200),
                Ui.Message(MsgId.DKMS_20130),
                Ui.Message(MsgId.DKMS_20090));
            // 999 is gone and all 150 codes are present. The delete removed the old data once, and
            // later batches did not remove the earlier ones.
            Assert.Equal(codes, Service.ExportEmployeeInfo(Collection.CollectionKeyName).Select(e => e.Self.Code).OrderBy(c => c));
        }
    }
}
