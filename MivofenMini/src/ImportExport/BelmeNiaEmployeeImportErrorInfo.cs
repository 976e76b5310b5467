/*
 * Holds one import error record for a collected person: code, name, date of birth, an error
 * category and a detail text. Both constructors end in Initialize, and the one taking the
 * service-side category converts it to the local enum first. ErrorComment is not stored: each read
 * turns the current ErrorCategory into a fixed message through GetErrorComment.
 */
using System;

#region ユーザ独自参照
using RenratiaClient.Bop.Common.Data;
using Mivofen.Common.Utility;
#endregion
                    
namespace Mivofen.Mini.ImportExport
{
    /// <summary>
    /// 収集対象者情報エラー情報
    /// </summary>
    internal class BelmeNiaEmployeeImportErrorInfo
    {
        /// <summary>
        /// レコード以外の場合はnull
        /// </summary>
        public String Code { get; set; }
        public String Name { get; set; }
        public DateTime? DateOfBirth { get; set; }
        /// <summary>
        /// ErrorCategory has a public setter, so it can change after construction, and ErrorComment
        /// follows that change.
        /// </summary>
        public BelmeNiaImportErrorType ErrorCategory { get; set; }
        public String ErrorComment
        {
            get
            {
                // ErrorComment has no backing field, so each read recomputes the message from the
                // current property values.
                return GetErrorComment(ErrorCategory, ErrorDetail);
            }
        }
        public String ErrorDetail { get; set; }

        public BelmeNiaEmployeeImportErrorInfo(String code, String name, DateTime? dateOfBirth, BelmeNiaImportErrorType category, String detail)
        {
            this.Initialize(code, name, dateOfBirth, category, detail);
        }

        /// <summary>
        /// Accepts the service-side error type and maps it onto BelmeNiaImportErrorType through
        /// ConvertEnum, so both enums must keep matching members.
        /// </summary>
        public BelmeNiaEmployeeImportErrorInfo(String code, String name, DateTime? dateOfBirth, TccapBopImportErrorType category, String detail)
        {
            // The conversion runs before Initialize, so ErrorCategory always holds the local enum
            // type whichever constructor was used.
            this.Initialize(code, name, dateOfBirth, DkCommonUtility.ConvertEnum<TccapBopImportErrorType, BelmeNiaImportErrorType>(category), detail);
        }

        /// <summary>
        /// Every field is assigned here for both constructors. A null code, name or date is stored
        /// as given, and the Code comment above says Code is null when the error is not about a
        /// record.
        /// </summary>
        private void Initialize(String code, String name, DateTime? dateOfBirth, BelmeNiaImportErrorType category, String detail)
        {
            this.Code = code;
            this.Name = name;
            this.DateOfBirth = dateOfBirth;
            this.ErrorCategory = category;
            this.ErrorDetail = detail;
        }

        protected String GetErrorComment(BelmeNiaImportErrorType errorType, String detail)
        {
            // Only six categories produce text: CountOver, OwnerNotDBUser, DatesBeforeToday,
            // NotLogin, InsufficientPrivileges and Unexpected. Every other listed category returns
            // an empty string.
            switch (errorType)
            {
                case BelmeNiaImportErrorType.InvalidArgument:
                    return String.Empty;
                case BelmeNiaImportErrorType.CountOver:
                    return "登録可能な件数の上限を超えるため、新規追加処理に失敗しました。";
                case BelmeNiaImportErrorType.KeyDuplicated:
                    return String.Empty;
                case BelmeNiaImportErrorType.KeyDuplicatedOutside:
                    return String.Empty;
                case BelmeNiaImportErrorType.DataNotFound:
                    return String.Empty;
                case BelmeNiaImportErrorType.DenyAccess:
                    return String.Empty;
                case BelmeNiaImportErrorType.OwnerNotDBUser:
                    return "アクセス権設定者に指定されている利用者は、利用権限がない利用者、または存在しない利用者であるため設定できません。新規追加処理に失敗しました。";
                case BelmeNiaImportErrorType.DatesBeforeToday:
                    return "利用期間は、現在の日付以降で設定する必要があります。新規追加処理に失敗しました。";
                case BelmeNiaImportErrorType.InvalidUpdate:
                    return String.Empty;
                case BelmeNiaImportErrorType.InvalidConsignmentSource:
                    return String.Empty;
                case BelmeNiaImportErrorType.NotLogin:
                    return "達人Cubeにログインしていません。新規追加処理に失敗しました。";
                case BelmeNiaImportErrorType.InsufficientPrivileges:
                    return "権限がありません。新規追加処理に失敗しました。";
                case BelmeNiaImportErrorType.Unexpected:
                    return "センターとの接続が切れました。新規追加処理に失敗しました。";
                // A value with no case, such as an integer cast to the enum, also gives an empty
                // string rather than an exception.
                default:
                    return String.Empty;
            }
        }    
    }
}
