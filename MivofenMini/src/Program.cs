/*
 * Runs the application's startup sequence. It installs global exception handlers and exits early
 * if another instance is running or an update was launched. Otherwise it shows the D00010 dialog,
 * then the D01010 selection dialog when the count from D00010 is two or more, and finally runs the
 * main form. After D00010 has been shown, EndProcess logs out and saves the config on each normal
 * exit path, ignoring errors in either step.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Mivofen.Mini.Config;
using Mivofen.Mini.Forms;
using RenratiaClient.Club.InfoPublisher.Com;
using RenratiaClient.Common.Forms;

namespace Mivofen.Mini
{
    /// <summary>
    /// アプリケーション起動クラス
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント。インスタンスが多重実行されていたら、先行インスタンスをアクティブにして終了する。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Handlers are registered first so that failures anywhere later in startup reach them.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException +=
                CurrentDomain_UnhandledException;

            var previousProcess = new TccomPreviousProcess();
            if (previousProcess.Process != null)
            {
                // Returning here skips EndProcess, so a second instance never reads or writes the
                // config.
                previousProcess.Activate();
                return;
            }

            // アプリケーションの視覚効果を設定する
            Application.EnableVisualStyles();
            // アプリケーションの既定のテキスト描画を設定する
            Application.SetCompatibleTextRenderingDefault(true);

            // The config must be loaded before the update check and the dialogs that follow.
            BelmeNiaConfigManager.Instance.Read();            

            //アップデートチェック
            if (!UpdateCheck())
            {
                // When an update was launched, the process quits without logging out or writing
                // the config.
                return;
            }

            var mncDataCount = 0;

            using (var d00010 = new D00010())
            {
                d00010.MncDataCountCheck = true;
                d00010.ShowInTaskbar = true;
                if (d00010.ShowDialog() == DialogResult.OK)
                {
                    mncDataCount = d00010.MncDataCount;
                }
                else
                {
                    EndProcess();
                    return;
                }
            }

            using (var mainForm = new D01020())
            {

                // For example, a count of 1 skips the selection. A count of 2 or more requires a
                // choice, and cancelling it ends the process.
                if (mncDataCount >= 2)
                {
                    using (var d01010 = new D01010())
                    {
                        d01010.ShowInTaskbar = true;
                        d01010.StartPosition =FormStartPosition.CenterScreen;
                        if (d01010.ShowDialog() == DialogResult.OK)
                        {
                            // The choice is stored in a static property before mainForm.Initialize
                            // runs.
                            D01020.MncDataHeader = d01010.SelectedMncDataHeader;
                        }
                        else
                        {
                            EndProcess();
                            return;
                        }
                    }
                }

                mainForm.Initialize();

                Application.Run(mainForm);
            }

            EndProcess();
        }

        private static void EndProcess()
        {
            try{
                // Each step has its own try, so a failed logout does not prevent the config from
                // being saved.
                BelmeNiaLoginManager.Instance.LogoutExecute();
            }catch{
                //無視
            }

            try{
                BelmeNiaConfigManager.Instance.Write();
            }catch{
                //無視
            }
        }

        /// <summary>
        /// アップデートチェックを行う
        /// </summary>
        /// <returns>アップデートを開始した場合は <c>false</c></returns>
        private static bool UpdateCheck()
        {
            var module = Process.GetCurrentProcess().MainModule;

            try
            {
                string updateLocation;
                var publisher = new TccapIpComInfoPublisher();
                publisher.GetVersionTopic(module.ModuleName,
                    module.FileVersionInfo.FileVersion, out updateLocation);

                // A non-blank location is opened with the shell and startup stops. Any exception
                // during the check is swallowed and startup continues.
                if (!string.IsNullOrWhiteSpace(updateLocation))
                {
                    Process.Start(updateLocation);
                    return false;
                }
            }
            catch
            {
            }

            return true;
        }

        private static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            // Both handlers show the same message, log out and then exit the message loop.
            BelmeNiaMessage.Show(MsgId.DKMS_10060);

            BelmeNiaLoginManager.Instance.LogoutExecute();
            Application.Exit();
        }

        private static void CurrentDomain_UnhandledException(
            object sender, UnhandledExceptionEventArgs e)
        {
            BelmeNiaMessage.Show(MsgId.DKMS_10060);

            BelmeNiaLoginManager.Instance.LogoutExecute();
            Application.Exit();
        }

    }
}
