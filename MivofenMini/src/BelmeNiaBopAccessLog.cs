/*
 * Writes an access-log entry for the MncDataHeader data to the BOP service. GetLogData combines
 * the caller's operation, description and secret-access flag with the current MncDataHeader
 * values. WriteMnc then sends the entry through the mini service that
 * BelmeNiaLoginManager.Instance supplies. BeforeWriteMnc and AfterWriteMnc both call WriteMnc but
 * handle failure differently. BeforeWriteMnc shows a message and returns false, so the caller can
 * skip the operation. AfterWriteMnc ignores every error.
 */
using RenratiaClient.Common;
using RenratiaClient.Bop.Common;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Bop.MnCollection.Data;
using static Mivofen.Mini.Forms.D01020;
using Mivofen.Mini.Properties;

namespace Mivofen.Mini
{
    /// <summary>
    /// 管理台帳DKのBOPログ出力
    /// </summary>
    class BelmeNiaBopAccessLog
    {
        /// <summary>
        /// 前データ出力。
        /// </summary>
        /// <param name="operation">処理名</param>
        /// <param name="description">処理概要</param>
        /// <param name="isSecretDataAccess">機密データアクセスの処理ならtrue</param>
        /// <returns></returns>
        public static bool BeforeWriteMnc(string operation, string description, bool isSecretDataAccess)
        {
            // Only TccomException and its subtypes are caught here, so any other exception from
            // WriteMnc reaches the caller instead of returning false.
            try
            {
                // BOP側に記録
                WriteMnc(operation, description, isSecretDataAccess);
            }
            catch (TccomException e)
            {
                // A missing-privilege or not-logged-in failure gets its own message; any other
                // TccomException falls through to the general message below.
                if (e is TccapBopInsufficientPrivilegesErrorException
                    || e is TccapBopNotLoginException)
                {
                    BelmeNiaMessage.Show(MsgId.DKMS_10270);
                }
                else
                {
                    BelmeNiaMessage.Show(MsgId.DKMS_10280);
                }

                // 入退出の記録ができなかったら、入退出しない。
                return false;
            }

            // True means WriteMnc finished without throwing, which callers can treat as permission
            // to go ahead.
            return true;
        }

        /// <summary>
        /// 後データ出力。
        /// </summary>
        /// <param name="operation">処理名</param>
        /// <param name="description">処理概要</param>
        /// <param name="isSecretDataAccess">機密データアクセスの処理ならtrue</param>
        public static void AfterWriteMnc(string operation, string description, bool isSecretDataAccess)
        {
            // The bare catch swallows every exception type, not only TccomException, so a failed
            // after-entry never interrupts the caller and leaves no trace.
            try
            {
                // BOP側に記録
                WriteMnc(operation, description, isSecretDataAccess);
            }
            catch
            {
                // エラー表示は不要。
            }
        }

        /// <summary>
        /// 管理台帳BOPログ出力。
        /// </summary>
        /// <param name="operation">処理名</param>
        /// <param name="description">処理概要</param>
        /// <param name="isSecretDataAccess">機密データアクセスの処理ならtrue</param>
        private static void WriteMnc(string operation, string description, bool isSecretDataAccess)
        {
            // Both the service lookup and the add call run inside the callers' try blocks, so an
            // exception from either one is handled by BeforeWriteMnc or AfterWriteMnc.
            TccapBopMiniService bopMiniService = BelmeNiaLoginManager.Instance.GetBopMiniService();
            bopMiniService.AddMncDataAccessLog(GetLogData(operation, description, isSecretDataAccess));
        }

        /// <summary>
        /// 記録項目を準備する。
        /// </summary>
        /// <param name="operation">処理名</param>
        /// <param name="description">処理概要</param>
        /// <param name="isSecretDataAccess">機密データアクセスの処理ならtrue</param>
        /// <returns></returns>
        private static TccapBopNewMncDataAccessLog GetLogData(string operation, string description, bool isSecretDataAccess)
        {
            // Header fields are read from MncDataHeader on each call, so a before-entry and an
            // after-entry can differ if the header changes between them. ComputerName is always
            // the same literal.
            return new TccapBopNewMncDataAccessLog()
            {
                ComputerName = "－",
                ProgramName = Resources.ApplicationTitle,
                CollectionName = MncDataHeader.CollectionName,
                CollectionStartDate = MncDataHeader.CollectionStartDate,
                CollectionEndDate = MncDataHeader.CollectionEndDate,
                UseEndDate = MncDataHeader.UseEndDate,
                RemarkBopCode = MncDataHeader.RemarkBopCode,
                RemarkBopName = MncDataHeader.RemarkBopName,
                RemarkDate = MncDataHeader.RemarkDate,
                Remark = MncDataHeader.Remark,
                Operation = operation,
                Description = description,
                IsSecretDataAccess = isSecretDataAccess
            };
        }
    }
}
