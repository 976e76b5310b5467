using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
using RenratiaClient.Mini.Authentication;
using Xunit;

namespace Mivofen.Mini.Tests
{
    /// <summary>
    /// Runs the program's forms on a UI thread and answers each window that opens modally, in order, as a user would.
    /// </summary>
    internal static class Ui
    {
        public const string ProductCode = "MV24A7K3Q9X1";
        public const string LoginId = "sample";
        public const string Password = "Sample-Pass1";

        /// <summary>
        /// Runs body on an STA thread; each answer gets the next window shown with ShowDialog or a message box.
        /// </summary>
        public static void Run(Action body, params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            Form top = null, seen = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                var started = DateTime.Now;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Each time another window comes on top (a new one, or one whose child closed), the next answer acts on it.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == top)
                    {
                        if (DateTime.Now - started > TimeSpan.FromSeconds(60) && error == null)
                        {
                            error = new TimeoutException("no answer for " + (form == null ? "nothing" : Describe(form)));
                            CloseAll();
                        }
                        return;
                    }
                    // It counts once it stays on top for a tick: a window under a dialog that has just closed comes on top
                    // while that dialog's loop still runs, before the code after its ShowDialog.
                    if (form != seen)
                    {
                        seen = form;
                        return;
                    }
                    top = form;
                    if (form == null)
                    {
                        return;
                    }
                    if (queue.Count == 0)
                    {
                        error = error ?? new InvalidOperationException("unexpected window: " + Describe(form));
                        CloseAll();
                        return;
                    }
                    var answer = queue.Dequeue();
                    form.BeginInvoke((MethodInvoker)(() =>
                    {
                        try { answer(form); }
                        catch (Exception ex) { error = error ?? ex; CloseAll(); }
                    }));
                };
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = error ?? ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception("UI run failed", error);
            Assert.True(queue.Count == 0, queue.Count + " expected window(s) never opened");
        }

        private static void CloseAll()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        private static string Describe(Form form)
        {
            return form.GetType().Name + " " + form.Text + " " + MessageText(form);
        }

        /// <summary>The text of a message box (Mono keeps it in a field of its message box form).</summary>
        public static string MessageText(Form form)
        {
            var field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(form);
        }

        /// <summary>An answer that checks the message box shows id's text, then closes it with result.</summary>
        public static Action<Form> Message(MsgId id, DialogResult result = DialogResult.OK)
        {
            return form =>
            {
                var messages = (System.Collections.IDictionary)typeof(BelmeNiaMessage)
                    .GetField("messages", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                var expected = (string)messages[id].GetType().GetProperty("Item1").GetValue(messages[id]);
                Assert.Equal(expected, MessageText(form));
                form.DialogResult = result;
            };
        }

        /// <summary>An answer for a window of type T.</summary>
        public static Action<Form> On<T>(Action<T> act) where T : Form
        {
            return form => act(Assert.IsType<T>(form));
        }

        /// <summary>Shows the main window modally, as the program restores and shows it.</summary>
        public static void ShowMain(params Action<Form>[] answers)
        {
            Run(() => { using (var form = new D01020()) { form.Initialize(); form.ShowDialog(); } }, answers);
        }

        /// <summary>An answer for an open or save file dialog (under Mono a CommonDialog.DialogForm): types path and presses its OK button.</summary>
        public static Action<Form> FileAnswer(string path)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            return form =>
            {
                var dialog = (FileDialog)typeof(CommonDialog).GetNestedType("DialogForm", flags).GetField("owner", flags).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            };
        }

        /// <summary>The access log that the stand-in business data server keeps for the seeded account.</summary>
        public static string AccessLog()
        {
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renratia", "SRV_BUSINESS_OPERATOR", "GRP000000001", "access.log");
            return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Picks a command of the window's system menu, as Windows sends it.</summary>
        public static void SystemMenu(Form form, int id)
        {
            var message = System.Windows.Forms.Message.Create(form.Handle, 0x112, (IntPtr)id, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { message });
        }

        public static void Click(Control root, string name)
        {
            var control = root.Controls.Find(name, true).Single();
            if (control is IButtonControl button) button.PerformClick();
            else throw new ArgumentException(name + " is no button");
        }

        /// <summary>Fresh stand-in servers (seed data), config and sign-in state; grants the service right when asked.</summary>
        public static void Reset(bool grantRight = true)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var state = Path.Combine(bin, "renratia");
            if (Directory.Exists(state)) Directory.Delete(state, true);
            foreach (var file in Directory.GetFiles(Path.Combine(bin, "renratia-seed"), "*", SearchOption.AllDirectories))
            {
                var target = state + file.Substring(Path.Combine(bin, "renratia-seed").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            var config = Path.Combine(bin, "data", "BelmeNia.config");
            if (File.Exists(config)) File.Delete(config);
            BelmeNiaLoginManager.Instance.LogoutExecute();
            BelmeNiaConfigManager.Instance.Read();
            D01020.MncDataHeader = null;
            ((System.Collections.IList)typeof(TccapMiniAuthentication)
                .GetField("testGrants", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            if (grantRight)
            {
                TccapMiniAuthentication.GrantServiceRightForTest(Statics.ServiceKeyName, DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1));
            }
        }

        /// <summary>Signs in with the seeded account, as the login dialog does.</summary>
        public static void Login()
        {
            BelmeNiaLoginManager.Instance.LoginExecute(ProductCode, LoginId, Password);
            BelmeNiaLoginManager.Instance.IsAvailableService();
        }
    }
}
