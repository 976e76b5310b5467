/*
 * Runs the program's jobs through their forms, checking afterwards the login state, the saved
 * config and the service data. A test starts either from Program.Main, called through reflection,
 * or from one form shown modally. Form steps are passed as answer delegates, listed in the order
 * the test expects the forms and messages. AddEmployee writes straight to the first collection of
 * the logged-in service, and Type fills the three login fields of D00010. J01 also starts real
 * processes under mono and reads /proc, so it needs Linux.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mivofen.Common.Controls;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
using RenratiaClient.Bop.MnCollection.Data;
using Xunit;

namespace Mivofen.Mini.Tests
{
    /// <summary>
    /// One test a job of the program (JOBS.md), run through its forms as a user runs them.
    /// </summary>
    public class JobTests
    {
        private static void Type(D00010 form, string pcode, string id, string password)
        {
            // The product code goes into RawText of the FormatCodeTextBox; the other two boxes
            // take Text.
            Ui.Find<FormatCodeTextBox>(form, "pcodeTextBox").RawText = pcode;
            Ui.Find<DkTextBox>(form, "loginIdTextBox").Text = id;
            Ui.Find<DkTextBox>(form, "passwordTextBox").Text = password;
        }

        private static Action<Form> SignIn()
        {
            // Answer for D00010 that enters the test account's product code, id and password, then
            // clicks login.
            return Ui.On<D00010>(f => { Type(f, Ui.ProductCode, Ui.LoginId, Ui.Password); Ui.Click(f, "loginButton"); });
        }

        private static void RunMain()
        {
            // Main is static and non-public, so it is found in the assembly holding
            // BelmeNiaLoginManager. Invoke with null arguments only fits a parameterless Main.
            typeof(BelmeNiaLoginManager).Assembly.GetType("Mivofen.Mini.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        private static void AddEmployee(string code, string name, string memo = null)
        {
            var service = BelmeNiaLoginManager.Instance.GetBopMiniService();
            // Only code, name and memo are set, and the employee goes into the first collection.
            service.AddEmployeeInfo(service.GetMncDataHeaderList()[0].CollectionKeyName, new TccapBopMncEmployee
            {
                Self = new TccapBopMncEmployeeSelf { Code = code, Name = name, Memo = memo },
            });
        }

        [Fact]
        public void J01_StartShowsTheLoginWindow()
        {
            Ui.Reset();
            // Cancelling the login window at start must leave no login, yet BelmeNia.config must
            // still be written.
            Ui.Run(RunMain, Ui.On<D00010>(f =>
            {
                Assert.True(f.ShowInTaskbar);
                Ui.Click(f, "cancelButton");
            }));
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "BelmeNia.config")));

            // One instance only: while one program runs, a second start ends by itself and the first stays.
            var exe = "\"" + Path.Combine(Application.StartupPath, "MivofenMini.exe") + "\"";
            var first = System.Diagnostics.Process.Start("mono", exe);
            System.Diagnostics.Process second = null;
            try
            {
                // Past the instance check: the program runs (until then the process may be this one's fork) and has loaded
                // libgdiplus, which its login window loads after the check.
                Func<string, string> read = name => File.ReadAllText("/proc/" + first.Id + "/" + name);
                // Polls at most 200 times at 100 ms, about 20 seconds, then starts the second copy
                // anyway. read throws if the first process has already exited.
                for (var i = 0; i < 200 && !(read("cmdline").Contains("MivofenMini.exe") && read("maps").Contains("libgdiplus")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                second = System.Diagnostics.Process.Start("mono", exe);
                // The second copy must end on its own within 10 seconds while the first keeps
                // running.
                Assert.True(second.WaitForExit(10000));
                Assert.False(first.HasExited);
            }
            finally
            {
                // Kills whichever copies still run, also after a failed assertion, so no window
                // outlives the test.
                foreach (var process in new[] { first, second }.Where(p => p != null && !p.HasExited))
                {
                    process.Kill();
                }
            }
        }

        [Fact]
        public void J02_Login()
        {
            Ui.Reset();
            DialogResult result = DialogResult.None;
            // Answers try an empty product code, then an empty id, then an empty password, then a
            // wrong password. Each is expected to raise its own message before the right
            // credentials log in.
            Ui.Run(() =>
            {
                // With MncDataCountCheck set, the form reports the collection count after login;
                // the test account is expected to have 2.
                using (var form = new D00010 { MncDataCountCheck = true })
                {
                    result = form.ShowDialog();
                    Assert.Equal(2, form.MncDataCount);
                }
            },
            Ui.On<D00010>(f => { Type(f, "", "", ""); Ui.Click(f, "loginButton"); }),
            Ui.Message(MsgId.DKMS_10030),
            Ui.On<D00010>(f => { Type(f, Ui.ProductCode, "", ""); Ui.Click(f, "loginButton"); }),
            Ui.Message(MsgId.DKMS_10040),
            Ui.On<D00010>(f => { Type(f, Ui.ProductCode, Ui.LoginId, ""); Ui.Click(f, "loginButton"); }),
            Ui.Message(MsgId.DKMS_10050),
            Ui.On<D00010>(f => { Type(f, Ui.ProductCode, Ui.LoginId, "wrong"); Ui.Click(f, "loginButton"); }),
            Ui.Message(MsgId.DKMS_10080),
            Ui.On<D00010>(f =>
            {
                // A failed login is expected to clear the password box.
                Assert.Equal("", Ui.Find<DkTextBox>(f, "passwordTextBox").Text);
                Type(f, Ui.ProductCode, Ui.LoginId, Ui.Password);
                // With saveCheckBox checked, the product code and login id are expected in the
                // config's LoginInfo, as asserted below.
                Ui.Find<CheckBox>(f, "saveCheckBox").Checked = true;
                Ui.Click(f, "loginButton");
            }));
            Assert.Equal(DialogResult.OK, result);
            Assert.True(BelmeNiaLoginManager.Instance.IsLogin());
            Assert.Equal(Ui.ProductCode, BelmeNiaConfigManager.Instance.Config.LoginInfo.ProductCd);
            Assert.Equal(Ui.LoginId, BelmeNiaConfigManager.Instance.Config.LoginInfo.LoginId);
        }

        [Fact]
        public void J02_LoginWithoutServiceRightEndsAtTheTrialMessage()
        {
            // Reset without the service right: correct credentials are expected to end at
            // DKMS_10290, with no login.
            Ui.Reset(grantRight: false);
            Ui.Run(() => { using (var form = new D00010()) form.ShowDialog(); },
                SignIn(),
                Ui.Message(MsgId.DKMS_10290),
                Ui.On<D00010>(f => Ui.Click(f, "cancelButton")));
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
        }

        [Fact]
        public void J02_LoginWhoseCollectionsCannotBeReadLogsOutWithAMessage()
        {
            Ui.Reset();
            // Overwrites the test account's stored collection list with broken XML, so reading the
            // collections after login fails and the login must be undone.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renratia", "SRV_BUSINESS_OPERATOR", "GRP000000001", "collections.xml"), "<broken");
            Ui.Run(() => { using (var form = new D00010 { MncDataCountCheck = true }) form.ShowDialog(); },
                SignIn(),
                Ui.Message(MsgId.DKMS_10060),
                Ui.On<D00010>(f => Ui.Click(f, "cancelButton")));
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
        }

        [Fact]
        public void J03_ProxyOptionsAreSavedEncryptedAndReadBack()
        {
            Ui.Reset();
            Ui.Run(() => { using (var form = new D00010()) form.ShowDialog(); },
                Ui.On<D00010>(f => Ui.Click(f, "optionButton")),
                Ui.On<D00020>(f =>
                {
                    Ui.Find<CheckBox>(f, "proxyCheckBox").Checked = true;
                    Ui.Find<TextBox>(f, "proxyTextBox").Text = "proxy.example";
                    Ui.Find<TextBox>(f, "portTextBox").Text = "8080";
                    Ui.Find<TextBox>(f, "userIdTextBox").Text = "puser";
                    Ui.Find<TextBox>(f, "passwordTextBox").Text = "ppass";
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D00010>(f => Ui.Click(f, "cancelButton")));
            // Write then Read round-trips the config through the file. The file text must hold
            // neither the proxy host nor the password, yet reading it back must restore all four
            // values.
            BelmeNiaConfigManager.Instance.Write();
            var file = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "BelmeNia.config"));
            Assert.DoesNotContain("ppass", file);
            Assert.DoesNotContain("proxy.example", file);
            BelmeNiaConfigManager.Instance.Read();
            var info = BelmeNiaConfigManager.Instance.Config.NetworkInfo;
            Assert.True(info.Division);
            Assert.Equal(new[] { "proxy.example", "8080", "puser", "ppass" }, new[] { info.Proxy, info.Port, info.UserId, info.Password });
            // A login must still succeed with the proxy options set.
            Ui.Login();
            Assert.True(BelmeNiaLoginManager.Instance.IsLogin());
        }

        [Fact]
        public void J04_MaintenanceStartsTheSetting()
        {
            // Mono 6.8 hands no document to the desktop's opener: the page is swapped for a script that records its start.
            Ui.Reset();
            // Resolved against the current directory, not the startup path, using the
            // maintenanceUrl app setting.
            var page = Path.Combine(Environment.CurrentDirectory, System.Configuration.ConfigurationManager.AppSettings["maintenanceUrl"]);
            var original = File.ReadAllBytes(page);
            var done = page + ".done";
            // The page becomes a shell script that creates the .done file; chmod below makes it
            // executable. The original bytes are restored in finally.
            File.WriteAllText(page, "#!/bin/sh\ntouch " + done + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + page).WaitForExit();
            try
            {
                Ui.Run(() => { using (var form = new D00010()) form.ShowDialog(); },
                    Ui.On<D00010>(f => { Ui.Click(f, "maintenanceButton"); Ui.Click(f, "cancelButton"); }));
                // Polls up to 50 times at 100 ms, about five seconds, because the script runs in
                // its own process.
                for (var i = 0; i < 50 && !File.Exists(done); i++) System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(done));
            }
            finally
            {
                // Deleting first makes WriteAllBytes create a new file instead of truncating the
                // executable one, so the mode set by chmod does not carry over.
                File.Delete(page);
                File.WriteAllBytes(page, original);
                File.Delete(done);
            }
        }

        [Fact]
        public void J05_VersionInfoFromTheSystemMenu()
        {
            Ui.Reset();
            Ui.Run(() => { using (var form = new D00010()) form.ShowDialog(); },
                Ui.On<D00010>(f => Ui.SystemMenu(f, 1)),
                Ui.On<D09010>(f =>
                {
                    Assert.Equal(Properties.Resources.ApplicationTitle, Ui.Find<Label>(f, "titleLabel").Text);
                    Assert.Contains(Application.ProductVersion, Ui.Find<Label>(f, "versionLabel").Text);
                    // The informational version attribute is checked separately from the
                    // ProductVersion text in versionLabel.
                    Assert.Equal("1.0.0", typeof(D09010).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D00010>(f => Ui.Click(f, "cancelButton")));
        }
    
        private static DkDataGridView Grid(Form f)
        {
            return Ui.Find<DkDataGridView>(f, "gridView");
        }

        private static string[] Codes(Form f)
        {
            // Column 0 holds the code, cast to string.
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        [Fact]
        public void J06_ChooseCollectionAtStartAndFromTheMainWindow()
        {
            Ui.Reset();
            Ui.Run(RunMain,
                SignIn(),
                Ui.On<D01010>(f =>
                {
                    var list = Ui.Find<ListView>(f, "listView");
                    Assert.Equal(2, list.Items.Count);
                    // Chooses the second of the two collections. The test expects createButton
                    // disabled for it and enabled for the first.
                    list.Items[1].Selected = true;
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D01020>(f =>
                {
                    Assert.Equal("2019年度の収集", Ui.Find<Label>(f, "collectionNameLabel").Text);
                    Assert.False(Ui.Find<ImageButton>(f, "createButton").Enabled);
                    Ui.Click(f, "selectButton");
                }),
                Ui.On<D01010>(f =>
                {
                    var list = Ui.Find<ListView>(f, "listView");
                    // D01010 reopens with the current collection still selected. It is deselected
                    // before the first is chosen, so only one item stays selected.
                    Assert.True(list.Items[1].Selected);
                    list.Items[1].Selected = false;
                    list.Items[0].Selected = true;
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D01020>(f =>
                {
                    Assert.Equal("2020年度以降の収集", Ui.Find<Label>(f, "collectionNameLabel").Text);
                    Assert.True(Ui.Find<ImageButton>(f, "createButton").Enabled);
                    Ui.Click(f, "closeButton");
                }));
            // Closing D01020 is expected to log out.
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
        }

        [Fact]
        public void J07_EmployeeListSortedCountedSearchedAndLogged()
        {
            Ui.Reset();
            Ui.Login();
            AddEmployee("B2", "乙");
            AddEmployee("A1", "丙");
            AddEmployee("A1", "甲");
            Ui.ShowMain(Ui.On<D01020>(f =>
            {
                Assert.Equal(new[] { "A1", "A1", "B2" }, Codes(f));
                // For the two A1 rows, the grid is expected to show 丙 before 甲.
                Assert.Equal(new[] { "丙", "甲" }, Grid(f).Rows.Cast<DataGridViewRow>().Take(2).Select(r => (string)r.Cells[1].Value));
                Assert.Equal("3件のデータ", Ui.Find<Label>(f, "counterLabel").Text);
                // Sorting by code descending must bring B2 to the top.
                Grid(f).Sort(Grid(f).Columns[0], System.ComponentModel.ListSortDirection.Descending);
                Assert.Equal("B2", Codes(f)[0]);
                var search = Ui.Find<GridViewSearchControl>(f, "searchControl");
                // The search control's single TextBox and Button are found by type. The matching
                // row is then expected to be selected.
                search.Controls.OfType<TextBox>().Single().Text = "甲";
                search.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal("甲", Grid(f).SelectedRows[0].Cells[1].Value);
                Ui.Click(f, "closeButton");
            }));
            // Showing the list must add the access-log entry checked here.
            Assert.Contains("データの表示", Ui.AccessLog());
        }

        [Fact]
        public void J08_FilterNarrowsTheListAndResets()
        {
            Ui.Reset();
            Ui.Login();
            AddEmployee("A1", "甲");
            AddEmployee("B1", "乙", "要確認");
            Ui.ShowMain(
                Ui.On<D01020>(f => Ui.Click(f, "filterButton")),
                Ui.On<D01110>(f =>
                {
                    // Starts-with on code B keeps only B1. The counter then reports both the total
                    // and the matches.
                    Ui.Find<RadioButton>(f, "employeeStartWithRadioButton").Checked = true;
                    Ui.Find<DkTextBox>(f, "employeeCodeTextBox").Text = "B";
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D01020>(f =>
                {
                    Assert.Equal(new[] { "B1" }, Codes(f));
                    Assert.Equal("2件中1件のデータが該当しました", Ui.Find<Label>(f, "counterLabel").Text);
                    Ui.Click(f, "filterButton");
                }),
                Ui.On<D01110>(f =>
                {
                    // The filter form reopens with its last values, and reset returns it to all
                    // employees.
                    Assert.Equal("B", Ui.Find<DkTextBox>(f, "employeeCodeTextBox").Text);
                    Ui.Click(f, "resetButton");
                    Assert.True(Ui.Find<RadioButton>(f, "employeeAllRadioButton").Checked);
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D01020>(f =>
                {
                    Assert.Equal(2, Grid(f).Rows.Count);
                    Assert.Equal("2件のデータ", Ui.Find<Label>(f, "counterLabel").Text);
                    Ui.Click(f, "closeButton");
                }));
        }

        [Fact]
        public void J17_ChangePassword()
        {
            Ui.Reset();
            Ui.Login();
            Action<D00030, string, string, string> type = (f, current, changed, repeated) =>
            {
                Ui.Find<DkTextBox>(f, "passwordTextBox").Text = current;
                Ui.Find<DkTextBox>(f, "newPasswordTextBox").Text = changed;
                Ui.Find<DkTextBox>(f, "repeatedPasswordTextBox").Text = repeated;
                Ui.Click(f, "okButton");
            };
            // Attempts in order: all fields empty, a mismatched repeat, a wrong current password,
            // a new password equal to the current one. Each is expected to raise its own message
            // before the valid change closes D00030.
            Ui.ShowMain(
                Ui.On<D01020>(f => Ui.SystemMenu(f, 2)),
                Ui.On<D00030>(f => type(f, "", "", "")),
                Ui.Message(MsgId.DKMS_10340),
                Ui.On<D00030>(f => type(f, Ui.Password, "New-Pass2", "Other")),
                Ui.Message(MsgId.DKMS_10370),
                Ui.On<D00030>(f => type(f, "wrong", "New-Pass2", "New-Pass2")),
                Ui.Message(MsgId.DKMS_10380),
                Ui.On<D00030>(f => type(f, Ui.Password, Ui.Password, Ui.Password)),
                Ui.Message(MsgId.DKMS_10390),
                Ui.On<D00030>(f => type(f, Ui.Password, "New-Pass2", "New-Pass2")),
                Ui.On<D01020>(f => Ui.Click(f, "closeButton")));
            // Logging in with the new password shows the change reached the account.
            BelmeNiaLoginManager.Instance.LoginExecute(Ui.ProductCode, Ui.LoginId, "New-Pass2");
            Assert.True(BelmeNiaLoginManager.Instance.IsLogin());
        }

        [Fact]
        public void J18_LostSessionAsksForLoginAgain()
        {
            Ui.Reset();
            Ui.Login();
            // Both the timer field and its handler are non-public and reached by reflection.
            // Invoking the handler directly avoids waiting for the real interval.
            var timer = typeof(D01020).GetField("timerLoginCheck", BindingFlags.Instance | BindingFlags.NonPublic);
            var tick = typeof(D01020).GetMethod("timerLoginCheck_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.ShowMain(
                Ui.On<D01020>(f =>
                {
                    tick.Invoke(f, new object[] { null, EventArgs.Empty });
                    // After a tick with a live session, the timer is expected to run at five
                    // minutes, 300000 ms.
                    Assert.Equal(5 * 60 * 1000, ((Timer)timer.GetValue(f)).Interval);
                    Assert.True(((Timer)timer.GetValue(f)).Enabled);
                    // Logs out on the server side, using the auth info in the login manager's
                    // private miniLoginInfo, so the next tick finds the session gone.
                    new RenratiaClient.Mini.Authentication.TccapMiniAuthentication().Logout(
                        ((RenratiaClient.LoginInfo.TccapLifMiniLoginInfo)typeof(BelmeNiaLoginManager).GetField("miniLoginInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(BelmeNiaLoginManager.Instance)).CubeServerInfo.AuthInfo);
                    tick.Invoke(f, new object[] { null, EventArgs.Empty });
                }),
                Ui.Message(MsgId.DKMS_10240),
                SignIn(),
                Ui.On<D01020>(f =>
                {
                    // After signing in again from DKMS_10240, the session is live and the check
                    // timer runs again.
                    Assert.True(BelmeNiaLoginManager.Instance.IsLogin());
                    Assert.True(((Timer)timer.GetValue(f)).Enabled);
                    Ui.Click(f, "closeButton");
                }));
        }

        [Fact]
        public void J19_CloseLogsOutAndTheWindowComesBackWhereItWas()
        {
            Ui.Reset();
            Ui.Login();
            Ui.ShowMain(Ui.On<D01020>(f =>
            {
                // Bounds set before closing are expected saved with state 0 and the same position
                // and size, then restored the next time the form is shown.
                f.Bounds = new System.Drawing.Rectangle(40, 30, 700, 500);
                Ui.Click(f, "closeButton");
            }));
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
            // Write then Read shows the bounds survive the config file, not just memory.
            BelmeNiaConfigManager.Instance.Write();
            BelmeNiaConfigManager.Instance.Read();
            var frame = BelmeNiaConfigManager.Instance.Config.MainFrame;
            Assert.Equal(new[] { 0, 40, 30, 700, 500 }, new[] { frame.State, frame.LocationX, frame.LocationY, frame.Width, frame.Height });
            Ui.Login();
            Ui.ShowMain(Ui.On<D01020>(f =>
            {
                Assert.Equal(new System.Drawing.Rectangle(40, 30, 700, 500), f.Bounds);
                Ui.Click(f, "closeButton");
            }));
        }

        [Fact]
        public void J20_HelpButtonsShowTheHelpPage()
        {
            // Mono has no help viewer: its Help.ShowHelp says so in a box that names the page.
            Ui.Reset();
            Ui.Login();
            // helpFileName is resolved against the startup path, and the file must exist.
            var page = Path.Combine(Application.StartupPath, System.Configuration.ConfigurationManager.AppSettings["helpFileName"]);
            Assert.True(File.Exists(page));
            // Accepts the box only if its text names the help page. The same answer serves both
            // help buttons.
            Action<Form> viewer = f => { Assert.Contains(page, Ui.MessageText(f)); f.DialogResult = DialogResult.OK; };
            Ui.ShowMain(
                Ui.On<D01020>(f => Ui.Click(f, "helpButton")),
                viewer,
                Ui.On<D01020>(f => Ui.Click(f, "importButton")),
                Ui.On<D01040>(f => Ui.Click(f, "helpButton")),
                viewer,
                Ui.On<D01040>(f => Ui.Click(f, "cancelButton")),
                Ui.On<D01020>(f => Ui.Click(f, "closeButton")));
        }
    }
}
