/*
 * TccomException subtype with a fixed code and message saying the trial period has ended and
 * startup cannot continue.
 */
using RenratiaClient.Common;

namespace Mivofen.Mini
{
    /// <summary>
    /// 体験版終了日指定時エラー
    /// </summary>
    public class BelmeNiaTrialValidTermTimeoutException : TccomException
    {
        public BelmeNiaTrialValidTermTimeoutException()
            : base("ECMDK_TRIAL_VALID_TERMTIMEOUT", "体験版の利用期間が終了したため、起動できません。")
        {
        }
    }
}
