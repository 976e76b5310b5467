// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using RenratiaClient.Common;

namespace RenratiaClient.Bop.Common
{
    public class TccapBopDataNotFoundException : TccomException
    {
        public TccapBopDataNotFoundException(string message = "データが見つかりません。")
            : base("ETCCAP_BOP_DATA_NOT_FOUND", message) { }
    }

    public class TccapBopNotLoginException : TccomException
    {
        public TccapBopNotLoginException() : base("ETCCAP_BOP_NOT_LOGIN", "ログインしていません。") { }
    }

    public class TccapBopInsufficientPrivilegesErrorException : TccomException
    {
        public TccapBopInsufficientPrivilegesErrorException() : base("ETCCAP_BOP_INSUFFICIENT_PRIVILEGES", "権限がありません。") { }
    }

    public class TccapBopOverDataCountLimitException : TccomException
    {
        public TccapBopOverDataCountLimitException() : base("ETCCAP_BOP_OVER_DATA_COUNT_LIMIT", "登録件数の上限を超えています。") { }
    }

    public class TccapBopInvalidOperationException : TccomException
    {
        public TccapBopInvalidOperationException(string message) : base("ETCCAP_BOP_INVALID_OPERATION", message) { }
    }
}

namespace RenratiaClient.Bop.Common.Data
{
    /// <summary>
    /// Kind of a failed import row; the members match the program's BelmeNiaImportErrorType by name.
    /// </summary>
    public enum TccapBopImportErrorType
    {
        InvalidArgument,
        CountOver,
        KeyDuplicated,
        KeyDuplicatedOutside,
        DataNotFound,
        DenyAccess,
        OwnerNotDBUser,
        DatesBeforeToday,
        InvalidUpdate,
        InvalidConsignmentSource,
        NotLogin,
        InsufficientPrivileges,
        Unexpected
    }

    /// <summary>
    /// One failed row of an import: its index in the list given.
    /// </summary>
    public class TccapBopImportErrorInfo
    {
        public int DataIndex { get; set; }
        public TccapBopImportErrorType ErrorCategory { get; set; }
        public string ErrorDetail { get; set; }
    }
}
