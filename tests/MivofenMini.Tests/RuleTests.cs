/*
 * Tests three rules: whether one employee header passes `D01110`'s list filter under each kind of
 * condition, whether `BelmeNiaConfigManager` saves and reads settings and falls back to defaults
 * on bad content, and how the main window's session check timer reacts when the session is about
 * to end. The filter tests build one fixed header from `Day` and set one condition on a fresh
 * filter per case. The settings and session tests start with `Ui.Reset`, which deletes and reseeds
 * the files under the build directory, so they rely on that shared on-disk state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mivofen.Common.Data;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
using RenratiaClient.Bop.MnCollection.Data;
using Xunit;

namespace Mivofen.Mini.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: list filter, settings file, session check.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The header is entered on this day and updated three days later at the same time, so the
        /// date conditions below compare midnight bounds against a 15:30 timestamp.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 5, 10, 15, 30, 0);

        private static TccapBopMncEmployeeHeader Header()
        {
            return new TccapBopMncEmployeeHeader
            {
                Code = "AB12", Name = "山田 太郎", Memo = "", Status = "提出済み",
                ExistNationalIdentificationNumber = true, DataEntryDate = Day, DataUpdateDate = Day.AddDays(3),
            };
        }

        /// <summary>
        /// Each row is a case name, a setter that puts one condition on an empty filter, and
        /// whether `Header()` should pass. For example, `UpdateDateEnd` at midnight on the 13th
        /// still admits an update at 15:30 that day, so the end day counts in full, while an end on
        /// the 12th rejects it.
        /// </summary>
        public static TheoryData<string, Action<D01110.EmployeeFilter>, bool> Filters = new TheoryData<string, Action<D01110.EmployeeFilter>, bool>
        {
            { "code starts", f => { f.EmployeeKind = StringFilterKind.Start; f.EmployeeCode = "AB"; }, true },
            { "code starts not", f => { f.EmployeeKind = StringFilterKind.Start; f.EmployeeCode = "B"; }, false },
            { "name does not contain", f => { f.EmployeeTarget = TargetSelectionFilter.Name; f.EmployeeKind = StringFilterKind.NotContain; f.EmployeeName = "太郎"; }, false },
            { "number missing", f => f.NationalIdentificationNumberKind = ExistFilterKind.NotExist, false },
            { "number present", f => f.NationalIdentificationNumberKind = ExistFilterKind.Exist, true },
            { "entered that day", f => { f.EntryDateKind = DateTermFilterKind.ThisDay; f.EntryDateStart = Day.Date; }, true },
            { "entered another day", f => { f.EntryDateKind = DateTermFilterKind.ThisDay; f.EntryDateStart = Day.Date.AddDays(1); }, false },
            { "updated up to the end day", f => { f.UpdateDateKind = DateTermFilterKind.Between; f.UpdateDateStart = Day.Date; f.UpdateDateEnd = Day.Date.AddDays(3); }, true },
            { "updated after the end day", f => { f.UpdateDateKind = DateTermFilterKind.Between; f.UpdateDateStart = Day.Date; f.UpdateDateEnd = Day.Date.AddDays(2); }, false },
            { "memo blank", f => f.MemoKind = StringFilterKind.Blank, true },
            { "status contains", f => { f.StatusKind = StringFilterKind.Contain; f.Status = "提出"; }, true },
            { "status contains not", f => { f.StatusKind = StringFilterKind.Contain; f.Status = "未"; }, false },
        };

        [Theory]
        [MemberData(nameof(Filters))]
        public void FilterConditions(string name, Action<D01110.EmployeeFilter> set, bool passes)
        {
            var filter = new D01110.EmployeeFilter();
            set(filter);
            // The case name is the failure message, so a failing row is identified in the test
            // output.
            Assert.True(passes == D01110.IsFilterData(filter, Header()), name);
        }

        [Fact]
        public void FilterWithoutEntryDateFailsADayCondition()
        {
            var filter = new D01110.EmployeeFilter { EntryDateKind = DateTermFilterKind.ThisDay, EntryDateStart = Day.Date };
            var header = Header();
            // With no entry date, a "this day" condition must reject the header rather than match
            // it.
            header.DataEntryDate = null;
            Assert.False(D01110.IsFilterData(filter, header));
        }

        private static string ConfigFile()
        {
            // This is the file the config manager writes under the build output, and `Ui.Reset`
            // deletes it before each such test.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "BelmeNia.config");
        }

        [Fact]
        public void SettingsRoundTripAndABrokenFileFallsBackToDefaults()
        {
            Ui.Reset();
            var config = BelmeNiaConfigManager.Instance.Config;
            config.LoginInfo.ProductCd = Ui.ProductCode;
            config.LoginInfo.LoginId = Ui.LoginId;
            config.LoginInfo.Retention = true;
            config.MainFrame.State = 2;
            config.Print.CurrentPrinter = "PDF";
            BelmeNiaConfigManager.Instance.Write();
            // the settings stay plain text after saving, so saving twice saves them once encrypted
            Assert.Equal(Ui.ProductCode, config.LoginInfo.ProductCd);
            BelmeNiaConfigManager.Instance.Write();
            // After the second save, the raw file text must no longer hold the product code in
            // clear.
            Assert.DoesNotContain(Ui.ProductCode, File.ReadAllText(ConfigFile()));
            // the code saved beside the fields is not the key that decrypts them
            var saved = System.Xml.Linq.XDocument.Load(ConfigFile());
            Assert.ThrowsAny<Exception>(() => RenratiaClient.Common.TccomStringDecrypter.Decrypt(
                saved.Root.Element("LoginInfo").Element("ProductCd").Value, saved.Root.Element("Code").Value));
            BelmeNiaConfigManager.Instance.Read();
            // `Config` is fetched again after `Read`, so the values checked below come from the
            // file just read back.
            config = BelmeNiaConfigManager.Instance.Config;
            // The five saved values are compared as one array, so a single mismatch shows them
            // all.
            Assert.Equal(new object[] { Ui.ProductCode, Ui.LoginId, true, 2, "PDF" },
                new object[] { config.LoginInfo.ProductCd, config.LoginInfo.LoginId, config.LoginInfo.Retention, config.MainFrame.State, config.Print.CurrentPrinter });

            // a state that is no window state, then a file of another version
            File.WriteAllText(ConfigFile(), File.ReadAllText(ConfigFile()).Replace("<State>2</State>", "<State>7</State>"));
            BelmeNiaConfigManager.Instance.Read();
            // State 7 is no valid window state, and reading it treats the whole file as broken:
            // `State` falls back to -1 and the saved product code is dropped as well.
            Assert.Equal(-1, BelmeNiaConfigManager.Instance.Config.MainFrame.State);
            Assert.Null(BelmeNiaConfigManager.Instance.Config.LoginInfo.ProductCd);
            // This writes a valid default file, so the next read fails only because of the older
            // `FileVersion`.
            BelmeNiaConfigManager.Instance.Write();
            File.WriteAllText(ConfigFile(), File.ReadAllText(ConfigFile()).Replace("<FileVersion>1.0.0</FileVersion>", "<FileVersion>0.9</FileVersion>"));
            // `State` is set to 0 in memory, so -1 after `Read` can only come from the version
            // fallback.
            BelmeNiaConfigManager.Instance.Config.MainFrame.State = 0;
            BelmeNiaConfigManager.Instance.Read();
            Assert.Equal(-1, BelmeNiaConfigManager.Instance.Config.MainFrame.State);
        }

        [Fact]
        public void SessionCheckComesSoonerNearTheSessionsEnd()
        {
            Ui.Reset();
            Ui.Login();
            var sessions = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renratia", "sessions.xml");
            var text = File.ReadAllText(sessions);
            // The expiry is written in local time with no zone, 2.5 minutes ahead, and every
            // `Expires` element in the sessions file gets it.
            var expires = DateTime.Now.AddMinutes(2.5).ToString("yyyy-MM-ddTHH:mm:ss");
            File.WriteAllText(sessions, System.Text.RegularExpressions.Regex.Replace(text, "<Expires>[^<]*</Expires>", "<Expires>" + expires + "</Expires>"));
            // With the session ending 2.5 minutes from now, `CheckLogin` reports 2.
            Assert.Equal(2, BelmeNiaLoginManager.Instance.CheckLogin());
            using (var form = new D01020())
            {
                // The private tick handler is invoked directly by reflection, so the test does not
                // wait for the timer to fire.
                typeof(D01020).GetMethod("timerLoginCheck_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                var timer = (Timer)typeof(D01020).GetField("timerLoginCheck", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // After that tick the check is rescheduled for three minutes and the timer stays
                // on.
                Assert.Equal(3 * 60 * 1000, timer.Interval);
                Assert.True(timer.Enabled);
            }
            // Logging out keeps this sign-in from carrying into other tests.
            BelmeNiaLoginManager.Instance.LogoutExecute();
        }
    }
}
