using System;
using System.Windows.Forms;
using Mivofen.Common.Controls;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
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
    }
}
