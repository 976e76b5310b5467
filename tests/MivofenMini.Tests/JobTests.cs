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
            Ui.Find<FormatCodeTextBox>(form, "pcodeTextBox").RawText = pcode;
            Ui.Find<DkTextBox>(form, "loginIdTextBox").Text = id;
            Ui.Find<DkTextBox>(form, "passwordTextBox").Text = password;
        }

        private static Action<Form> SignIn()
        {
            return Ui.On<D00010>(f => { Type(f, Ui.ProductCode, Ui.LoginId, Ui.Password); Ui.Click(f, "loginButton"); });
        }

        private static void RunMain()
        {
            typeof(BelmeNiaLoginManager).Assembly.GetType("Mivofen.Mini.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        private static string Accesslog()
        {
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renratia", "SRV_BUSINESS_OPERATOR", "GRP000000001", "access.log");
            return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
        }

        private static void AddEmployee(string code, string name, string memo = null)
        {
            var service = BelmeNiaLoginManager.Instance.GetBopMiniService();
            service.AddEmployeeInfo(service.GetMncDataHeaderList()[0].CollectionKeyName, new TccapBopMncEmployee
            {
                Self = new TccapBopMncEmployeeSelf { Code = code, Name = name, Memo = memo },
            });
        }

        [Fact]
        public void J01_StartShowsTheLoginWindow()
        {
            Ui.Reset();
            Ui.Run(RunMain, Ui.On<D00010>(f =>
            {
                Assert.True(f.ShowInTaskbar);
                Ui.Click(f, "cancelButton");
            }));
            Assert.False(BelmeNiaLoginManager.Instance.IsLogin());
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "BelmeNia.config")));
        }

        [Fact]
        public void J02_Login()
        {
            Ui.Reset();
            DialogResult result = DialogResult.None;
            Ui.Run(() =>
            {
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
                Assert.Equal("", Ui.Find<DkTextBox>(f, "passwordTextBox").Text);
                Type(f, Ui.ProductCode, Ui.LoginId, Ui.Password);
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
            Ui.Reset(grantRight: false);
            Ui.Run(() => { using (var form = new D00010()) form.ShowDialog(); },
                SignIn(),
                Ui.Message(MsgId.DKMS_10290),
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
            BelmeNiaConfigManager.Instance.Write();
            var file = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "BelmeNia.config"));
            Assert.DoesNotContain("ppass", file);
            Assert.DoesNotContain("proxy.example", file);
            BelmeNiaConfigManager.Instance.Read();
            var info = BelmeNiaConfigManager.Instance.Config.NetworkInfo;
            Assert.True(info.Division);
            Assert.Equal(new[] { "proxy.example", "8080", "puser", "ppass" }, new[] { info.Proxy, info.Port, info.UserId, info.Password });
            Ui.Login();
            Assert.True(BelmeNiaLoginManager.Instance.IsLogin());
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
                    Ui.Click(f, "okButton");
                }),
                Ui.On<D00010>(f => Ui.Click(f, "cancelButton")));
        }
    }
}
