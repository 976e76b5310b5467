/*
 * Shared helpers: opening the help file named in the app settings, recovering a lost login by
 * logging out and showing D00010 again, and checking the check digit of a 12-digit number.
 */
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Globalization;

using Mivofen.Common.Utility;
using Mivofen.Mini.Forms;

namespace Mivofen.Mini.Utility
{
    /// <summary>
    /// ユーティリティークラス
    /// </summary>
    internal static class MiniUtility
    {

        /// <summary>
        /// 通常操作ヘルプを起動する
        /// </summary>
        public static void Help()
        {
            string helpFileName = ConfigurationManager.AppSettings["helpFileName"];

            // The help file name from the settings is resolved against the application's startup
            // folder.
            System.Windows.Forms.Help.ShowHelp(new Control(), Path.Combine(Application.StartupPath , helpFileName));
        }

        /// <summary>
        /// ログイン状態を調べて、切れていたらログインをやり直す
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        /// <returns>ログインをやり直して成功した場合は <c>true</c></returns>
        public static bool CheckLoginAndTry(IWin32Window owner)
        {
            var result = false;

            try
            {
                // Only an exception from CheckLogin leads to a re-login. When it does not throw,
                // the method returns false, so false means either still logged in or re-login
                // cancelled.
                BelmeNiaLoginManager.Instance.CheckLogin();
            }
            catch
            {
                using (new WaitCursor())
                {
                    BelmeNiaLoginManager.Instance.LogoutExecute();
                }

                BelmeNiaMessage.Show(MsgId.DKMS_10240);

                using (var dialog = new D00010())
                {
                    // The dialog is centered on its owner when D01020.IsView is set, otherwise on
                    // the screen.
                    dialog.StartPosition = D01020.IsView ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;

                    if (dialog.ShowDialog(owner) == DialogResult.OK)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 個人番号の検査桁の値が基準を満たすかを調べる
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>12桁で検査桁が正しい場合は <c>true</c></returns>
        public static bool IsValidCheckDigitOfNationalIdentificationNumber(string value)
        {
            if (value.Length != 12)
            {
                return false;
            }

            long number;
            // NumberStyles.None accepts digits only, so signs, spaces and separators fail here;
            // any 12 digits fit in a long.
            if (!long.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }

            // Worked example for "123456789018": the check digit is 8, and the remaining digits,
            // read from the right, are 1,0,9,8,7,6,5,4,3,2,1.
            var checkDigit = (int)(number % 10);
            number /= 10;

            var sum = 0;

            for (var i = 0; i < 11; i++)
            {
                var digit = (int)(number % 10);

                var n = i + 1;
                // Weights are 2 to 7 for the six rightmost remaining digits and 2 to 6 for the
                // next five. In the example the sum is 2+0+36+40+42+42+10+12+12+10+6 = 212.
                var q = n <= 6 ? n + 1 : n - 5;

                sum += digit * q;

                number /= 10;
            }

            var remainder = sum % 11;

            var expectedCheckDigit = 0;

            // Remainders 0 and 1 expect 0; otherwise the expected digit is 11 minus the remainder.
            // In the example, 212 % 11 = 3 gives 8, so the value passes.
            if (remainder > 1)
            {
                expectedCheckDigit = 11 - remainder;
            }

            return checkDigit == expectedCheckDigit;
        }

    }
}
