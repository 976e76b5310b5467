/*
 * Drives the app's employee list (D01020), editor (D01030), read-only view (D01100) and documents
 * form (D01060) by clicking their controls, and checks the outcome in the business data server's
 * store and in the access log. Each test calls Ui.Reset and Ui.Login, then stores its starting
 * employees directly through Service. Next, Ui.ShowMain is given one handler for each form or
 * message box in the order they are expected to open. A handler acts on its form, and the click it
 * makes opens the next form or closes it. Controls without names are reached through the F
 * reflection helper by their field names.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mivofen.Common.Controls;
using Mivofen.Common.Data;
using Mivofen.Common.Dialog;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Bop.MnCollection.Data;
using Xunit;

namespace Mivofen.Mini.Tests
{
    /// <summary>
    /// The employee jobs of D01020 (J9-J12, J14): editor, view, documents and delete, and the editor's input checks.
    /// </summary>
    public class EditorJobTests
    {
        /// <summary>
        /// Current is the collection the list shows after login, so the tests read it back with
        /// GetEmployeeHeaderList(Current). J11 points the list at Ended instead, where creating is
        /// disabled and opening an employee shows the read-only view.
        /// </summary>
        private const string Current = "COL000000002";
        private const string Ended = "COL000000001";
        /// <summary>
        /// Twelve digits each, which is what the editor's number checks accept. J09 uses all four,
        /// for self, spouse and two dependents. Add stores Number1 for every seeded employee.
        /// </summary>
        private const string Number1 = "123456789018";
        private const string Number2 = "234567890121";
        private const string Number3 = "345678901234";
        private const string Number4 = "456789012346";

        private static string Bin => AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Evaluated on every use, so it always returns the service of the session that the latest
        /// Ui.Login opened.
        /// </summary>
        private static TccapBopMiniService Service => BelmeNiaLoginManager.Instance.GetBopMiniService();

        /// <summary>A private field of the form (the editor's controls have no names).</summary>
        private static T F<T>(object owner, string name)
        {
            // Walks up the base types, because GetField on a derived type does not return private
            // fields declared in a base class.
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
            // An unknown field name throws with that name, so a renamed control fails the test at
            // the lookup.
            throw new ArgumentException(name);
        }

        private static void Press(object owner, string field) => F<Button>(owner, field).PerformClick();

        /// <summary>Checks a plain message box's text and closes it.</summary>
        private static Action<Form> Text(string text)
        {
            // Setting DialogResult on the modal message box closes it, and the next handler in the
            // sequence then takes over.
            return form => { Assert.Equal(text, Ui.MessageText(form)); form.DialogResult = DialogResult.OK; };
        }

        /// <summary>
        /// Stores an employee without going through the editor and returns the key name the service
        /// gives it. Each one gets Number1 and a birth date of 1980-01-02, which J10 and J11 later
        /// read back from the forms.
        /// </summary>
        private static string Add(string collection, string code, string name)
        {
            return Service.AddEmployeeInfo(collection, new TccapBopMncEmployee
            {
                Status = "未確認",
                Self = new TccapBopMncEmployeeSelf { Code = code, Name = name, NationalIdentificationNumber = Number1, BirthOfDate = new DateTime(1980, 1, 2) },
            });
        }

        /// <summary>
        /// Clears the selection first so that only the given rows are selected. The indexes are
        /// grid row positions.
        /// </summary>
        private static void Select(D01020 list, params int[] rows)
        {
            var grid = Ui.Find<DkDataGridView>(list, "gridView");
            grid.ClearSelection();
            foreach (var i in rows) grid.Rows[i].Selected = true;
        }

        private static void CloseList(D01020 list) => Ui.Click(list, "closeButton");

        /// <summary>
        /// A 40x30 image of a single colour. Tests compare image bytes with the stored and
        /// downloaded bytes.
        /// </summary>
        private static byte[] Png(Color color)
        {
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                // The Graphics is disposed before the bitmap is saved.
                using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void J09_NewEmployee()
        {
            Ui.Reset();
            Ui.Login();
            // One employee already exists, so after E002 is registered the count is 2. That makes
            // the later limit of 2 already reached.
            Add(Current, "E001", "既存 一郎");
            Ui.ShowMain(
                Ui.On<D01020>(list => Ui.Click(list, "createButton")),
                Ui.On<D01030>(editor =>
                {
                    Assert.True(editor.NewFlag);
                    F<TextBox>(editor, "codeTextBox").Text = "E002";
                    F<TextBox>(editor, "nameTextBox").Text = "新規 花子";
                    F<TextBox>(editor, "nameFTextBox").Text = "シンキ ハナコ";
                    // Casting DkSex.Female to an index assumes the combo box items follow the
                    // enum's order.
                    F<ComboBox>(editor, "sexComboBox").SelectedIndex = (int)DkSex.Female;
                    var birth = F<DateTimePicker>(editor, "birthDatePicker");
                    birth.Value = new DateTime(1990, 5, 6);
                    // Checked is set as well as Value, and the stored birth date is checked below.
                    birth.Checked = true;
                    F<TextBox>(editor, "numberTextBox").Text = Number1;
                    F<CheckBox>(editor, "spouseCheckBox").Checked = true;
                    F<TextBox>(editor, "spouseNameTextBox").Text = "新規 太郎";
                    F<TextBox>(editor, "spouseNumberTextBox").Text = Number2;
                    F<CheckBox>(editor, "dependentsCheckBox").Checked = true;
                    var dependents = F<DataGridView>(editor, "dependentsGridView");
                    // Values go in column order: name, kana, relationship, sex, birth date text,
                    // number.
                    dependents.Rows[0].SetValues("新規 一子", "シンキ イチコ", "長女", "女性", "2015/01/02", Number3);
                    dependents.Rows[1].SetValues("新規 二郎", "シンキ ジロウ", "長男", "男性", "2017/03/04", Number4);
                    Press(editor, "entryButton");
                }),
                Ui.On<D01020>(list =>
                {
                    // E001 from Add plus E002 from the editor.
                    var headers = Service.GetEmployeeHeaderList(Current);
                    Assert.Equal(2, headers.Count);
                    var key = headers.Single(h => h.Code == "E002").EmployeeKeyName;
                    var stored = Service.GetEmployeeInfo(Current, key);
                    Assert.Equal("新規 花子", stored.Self.Name);
                    Assert.Equal(new DateTime(1990, 5, 6), stored.Self.BirthOfDate);
                    Assert.Equal(Number1, stored.Self.NationalIdentificationNumber);
                    Assert.Equal(DkSex.Female, DkSexExt.Convert(stored.Self.Sex));
                    Assert.True(stored.EntrySpouse);
                    Assert.Equal(Number2, stored.Spouse.NationalIdentificationNumber);
                    Assert.Equal(new[] { "長女", "長男" }, stored.Dependents.Select(d => d.Relationship));
                    Assert.Equal(new DateTime(2017, 3, 4), stored.Dependents[1].BirthOfDate);
                    // After registering, the list selects the row of the new employee.
                    var selected = Ui.Find<DkDataGridView>(list, "gridView").SelectedRows.Cast<DataGridViewRow>().Single();
                    Assert.Equal(key, ((TccapBopMncEmployeeHeader)selected.Tag).EmployeeKeyName);
                    Assert.Contains("新規 花子の情報を新規作成しました。", Ui.AccessLog());

                    // The account at its limit: no editor opens.
                    var accounts = Path.Combine(Bin, "renratia", "accounts.xml");
                    File.WriteAllText(accounts, File.ReadAllText(accounts).Replace("<EmployeeLimit>100<", "<EmployeeLimit>2<"));
                    Ui.Click(list, "createButton");
                }),
                Ui.Message(MsgId.DKMS_10110),
                Ui.On<D01020>(CloseList));
        }

        [Fact]
        public void J10_EditEmployee()
        {
            Ui.Reset();
            Ui.Login();
            var key = Add(Current, "E001", "編集 一郎");
            Ui.ShowMain(
                Ui.On<D01020>(list => { Select(list, 0); Ui.Click(list, "editButton"); }),
                Ui.On<D01030>(editor =>
                {
                    Assert.False(editor.NewFlag);
                    Assert.Contains("編集 一郎の編集を開始しました。", Ui.AccessLog());
                    Assert.Equal("E001", F<TextBox>(editor, "codeTextBox").Text);
                    // Only the date part is compared, because the picker's Value may carry a time.
                    Assert.Equal(new DateTime(1980, 1, 2), F<DateTimePicker>(editor, "birthDatePicker").Value.Date);
                    F<TextBox>(editor, "nameTextBox").Text = "編集 次郎";
                    Press(editor, "entryButton");
                }),
                Ui.On<D01020>(list =>
                {
                    var stored = Service.GetEmployeeInfo(Current, key);
                    Assert.Equal("編集 次郎", stored.Self.Name);
                    Assert.Equal(new DateTime(1980, 1, 2), stored.Self.BirthOfDate);
                    // The list row shows the new name without the test reloading anything.
                    Assert.Equal("編集 次郎", Ui.Find<DkDataGridView>(list, "gridView").Rows[0].Cells["nameColumn"].Value);

                    // Deleted on the server behind the list: the editor does not open and the list reloads.
                    Service.DeleteEmployeeInfo(Current, key);
                    // The employee was deleted through the service behind the list's back. The
                    // click brings DKMS_20180 instead of the editor, and the grid is then empty.
                    Ui.Click(list, "editButton");
                }),
                Ui.Message(MsgId.DKMS_20180),
                Ui.On<D01020>(list =>
                {
                    Assert.Equal(0, Ui.Find<DkDataGridView>(list, "gridView").Rows.Count);
                    CloseList(list);
                }));
        }

        [Fact]
        public void J11_ViewEmployee()
        {
            Ui.Reset();
            Ui.Login();
            // Stored in the Ended collection, with only the front-side document set.
            var key = Add(Ended, "V001", "表示 一郎");
            var front = Png(Color.Red);
            Service.SetEmployeeDocument(Ended, key, TccapBopMncDocumentType.IdentificationFrontSide, front);
            // A static header chosen before the main window opens, so the list opens on Ended
            // instead of Current.
            D01020.MncDataHeader = Service.GetMncDataHeaderList().Single(h => h.CollectionKeyName == Ended);
            Ui.ShowMain(
                Ui.On<D01020>(list =>
                {
                    Assert.False(Ui.Find<Control>(list, "createButton").Enabled);
                    Select(list, 0);
                    Ui.Click(list, "editButton");
                }),
                Ui.On<D01100>(view =>
                {
                    Assert.Contains("表示 一郎の情報を表示しました。", Ui.AccessLog());
                    Assert.False(F<Button>(view, "entryButton").Visible);
                    Assert.True(F<TextBox>(view, "nameTextBox").ReadOnly);
                    Assert.False(F<ComboBox>(view, "sexComboBox").Enabled);
                    Assert.Equal("V001", F<TextBox>(view, "codeTextBox").Text);
                    Assert.Equal(Number1, F<TextBox>(view, "numberTextBox").Text);
                    var self = F<SelfControl>(view, "selfControl");
                    Assert.Equal(front, self.GetImage(SelfImageType.Front));
                    // No back-side document was stored, so that image is null.
                    Assert.Null(self.GetImage(SelfImageType.Back));
                    Assert.DoesNotContain(self.Controls.OfType<Button>(), b => b.Text == "読込" && b.Visible);
                    Press(view, "cancelButton");
                }),
                Ui.On<D01020>(CloseList));
        }

        [Fact]
        public void J12_Documents()
        {
            Ui.Reset();
            Ui.Login();
            var key = Add(Current, "D001", "書類 一郎");
            // Both files sit in the state folder. download.png is written by the documents form's
            // save dialog.
            var image = Path.Combine(Bin, "renratia", "front.png");
            var download = Path.Combine(Bin, "renratia", "download.png");
            File.WriteAllBytes(image, Png(Color.Blue));
            SelfControl self = null;
            // Reads self at call time, so it uses whichever SelfControl the latest editor handler
            // assigned.
            Func<string, Button> button = text => self.Controls.OfType<Button>().First(b => b.Text == text);
            Ui.ShowMain(
                Ui.On<D01020>(list => { Select(list, 0); Ui.Click(list, "editButton"); }),
                Ui.On<D01030>(editor =>
                {
                    self = F<SelfControl>(editor, "selfControl");
                    // Opens a file dialog, which the next handler answers with the path of the
                    // blue image.
                    button("読込").PerformClick();
                }),
                Ui.FileAnswer(image),
                Ui.On<D01030>(editor =>
                {
                    Assert.Equal(File.ReadAllBytes(image), self.GetImage(SelfImageType.Front));
                    // This click brings a plain message instead of an image editor.
                    button("編集").PerformClick();
                }),
                Text("この環境では画像編集を利用できません。"),
                Ui.On<D01030>(editor => Press(editor, "entryButton")),
                Ui.On<D01020>(list =>
                {
                    // Registering stored the loaded image as the front-side document.
                    Assert.Equal(File.ReadAllBytes(image), Service.GetEmployeeDocument(Current, key, TccapBopMncDocumentType.IdentificationFrontSide));
                    // No Select call here: this relies on the row still being selected after the
                    // editor closed.
                    Ui.Click(list, "editButton");
                }),
                Ui.On<D01030>(editor =>
                {
                    self = F<SelfControl>(editor, "selfControl");
                    button("確認").PerformClick();
                }),
                Ui.On<D01060>(documents =>
                {
                    var buttons = documents.Controls.OfType<Button>().ToList();
                    // Index 0 of the form's images holds the front side.
                    Assert.Equal(File.ReadAllBytes(image), F<byte[][]>(documents, "images")[0]);
                    buttons.Single(b => b.Text == "印刷").PerformClick();
                    Assert.Contains("書類 一郎の本人確認書類を印刷しました。", Ui.AccessLog());
                    // Printing left the configured current printer at "PDF".
                    Assert.Equal("PDF", BelmeNiaConfigManager.Instance.Config.Print.CurrentPrinter);
                    // Only the front side was stored, and the second download button is disabled.
                    Assert.False(buttons.Where(b => b.Text == "ダウンロード").ElementAt(1).Enabled);
                    buttons.First(b => b.Text == "ダウンロード").PerformClick();
                }),
                form =>
                {
                    // The access log is written before the save dialog opens.
                    Assert.Contains("書類 一郎の本人確認書類(身元確認(表))をダウンロードしました。", Ui.AccessLog());
                    // The save dialog is answered with the download path, and the form writes the
                    // stored bytes there.
                    Ui.FileAnswer(download)(form);
                },
                Ui.On<D01060>(documents =>
                {
                    Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(download));
                    // Setting DialogResult closes the documents form and returns to the editor.
                    documents.DialogResult = DialogResult.Cancel;
                }),
                Ui.On<D01030>(editor => Press(editor, "cancelButton")),
                Ui.On<D01020>(CloseList));
        }

        [Fact]
        public void J14_Delete()
        {
            Ui.Reset();
            Ui.Login();
            Add(Current, "X001", "削除 一郎");
            Add(Current, "X002", "削除 二郎");
            // Only this one should survive: rows 0 and 1 are expected to be X001 and X002, in the
            // order Add stored them.
            var kept = Add(Current, "X003", "残る 三郎");
            Ui.ShowMain(
                Ui.On<D01020>(list => { Select(list, 0, 1); Ui.Click(list, "deleteButton"); }),
                Ui.Message(MsgId.DKMS_20010, DialogResult.Cancel),
                Ui.On<D01020>(list =>
                {
                    // Cancelling the confirmation deletes nothing.
                    Assert.Equal(3, Service.GetEmployeeHeaderList(Current).Count);
                    // The same two rows are still selected, so this asks for the same deletion
                    // again.
                    Ui.Click(list, "deleteButton");
                }),
                Ui.Message(MsgId.DKMS_20010, DialogResult.OK),
                Ui.On<D01020>(list =>
                {
                    // Both the store and the grid keep only X003.
                    Assert.Equal(kept, Service.GetEmployeeHeaderList(Current).Single().EmployeeKeyName);
                    Assert.Equal(kept, ((TccapBopMncEmployeeHeader)Ui.Find<DkDataGridView>(list, "gridView").Rows.Cast<DataGridViewRow>().Single().Tag).EmployeeKeyName);
                    Assert.Contains("削除 一郎の削除を実行しました。", Ui.AccessLog());
                    Assert.Contains("削除 二郎の削除を実行しました。", Ui.AccessLog());
                    CloseList(list);
                }));
        }

        /// <summary>The editor's register checks: a message, the editor stays open, nothing is stored.</summary>
        [Theory]
        [InlineData("", "氏名", Number1, "", "", "コードを入力してください。")]
        [InlineData("C1", " ", Number1, "", "", "氏名を入力してください。")]
        [InlineData("C1", "氏名", "12345678901", "", "", "個人番号は12桁の数字で入力してください。")]
        [InlineData("C1", "氏名", "12345678901A", "", "", "個人番号は12桁の数字で入力してください。")]
        [InlineData("C1", "氏名", Number1, "1234", "", "配偶者の個人番号は12桁の数字で入力してください。")]
        [InlineData("C1", "氏名", Number1, "", "2015/13/40", "扶養家族2の生年月日を正しく入力してください。")]
        [InlineData("C1", "氏名", Number1, "", "99", "扶養家族2の個人番号は12桁の数字で入力してください。")]
        public void EditorInputChecks(string code, string name, string number, string spouseNumber, string dependent, string message)
        {
            Ui.Reset();
            Ui.Login();
            Ui.ShowMain(
                Ui.On<D01020>(list => Ui.Click(list, "createButton")),
                Ui.On<D01030>(editor =>
                {
                    F<TextBox>(editor, "codeTextBox").Text = code;
                    F<TextBox>(editor, "nameTextBox").Text = name;
                    F<TextBox>(editor, "numberTextBox").Text = number;
                    // The spouse box is ticked only when a spouse number is given, and the
                    // dependents box only when a dependent value is given.
                    F<CheckBox>(editor, "spouseCheckBox").Checked = spouseNumber.Length > 0;
                    F<TextBox>(editor, "spouseNumberTextBox").Text = spouseNumber;
                    F<CheckBox>(editor, "dependentsCheckBox").Checked = dependent.Length > 0;
                    if (dependent.Length > 0)
                    {
                        // The bad value goes in the birth date or the number column of the second row.
                        var birth = dependent.Contains("/") ? dependent : "2015/01/02";
                        // Example: "2015/13/40" contains "/", so it becomes the birth date with
                        // Number3 as the number, and the birth-date message follows. "99" does
                        // not, so the birth date is 2015/01/02 and "99" becomes the number. Row
                        // index 1 is why the messages say dependent 2.
                        F<DataGridView>(editor, "dependentsGridView").Rows[1].SetValues("子", "", "長男", "男性", birth, birth == dependent ? Number3 : dependent);
                    }
                    Press(editor, "entryButton");
                }),
                Text(message),
                Ui.On<D01030>(editor => Press(editor, "cancelButton")),
                Ui.On<D01020>(list =>
                {
                    // Every case is rejected before anything is stored, so Current stays empty.
                    Assert.Empty(Service.GetEmployeeHeaderList(Current));
                    CloseList(list);
                }));
        }
    }
}
