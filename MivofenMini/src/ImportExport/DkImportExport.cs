namespace Mivofen.Mini.ImportExport
{
    /// <summary>
    /// 取込モード
    /// </summary>
    public enum ImportMode
    {

        /// <summary>
        /// CSV
        /// </summary>
        CSV,

        /// <summary>
        /// EXCEL
        /// </summary>
        Excel

    }
    /// <summary>
    /// データファイルの形式
    /// </summary>
    public enum ExportMode
    {
        /// <summary>
        /// CSV
        /// </summary>
        CSV

    }
    /// <summary>
    /// Dk取込エラー種別です
    /// </summary>
    public enum BelmeNiaImportErrorType
    {
        /// <summary>
        /// 引数エラー
        /// </summary>
        InvalidArgument,
        /// <summary>
        /// 件数超過
        /// </summary>
        CountOver,

        /// <summary>
        /// 重複エラー
        /// </summary>
        KeyDuplicated,

        /// <summary>
        /// 重複エラー検索外
        /// </summary>
        KeyDuplicatedOutside,

        /// <summary>
        /// データが見つからない
        /// </summary>
        DataNotFound,

        /// <summary>
        /// 排他により更新不可（削除済みのデータを含む）
        /// </summary>
        DenyAccess,

        /// <summary>
        /// 設定対象ユーザーが一般ユーザーではない
        /// </summary>
        OwnerNotDBUser,

        /// <summary>
        /// 基準日より前の日付
        /// </summary>
        DatesBeforeToday,

        /// <summary>
        /// 更新不可(存在しない項目の更新など)
        /// </summary>
        InvalidUpdate,

        /// <summary>
        /// データ種別不正
        /// </summary>
        InvalidConsignmentSource,

        /// <summary>
        /// ログイン不正
        /// </summary>
        NotLogin,

        /// <summary>
        /// 権限がない
        /// </summary>
        InsufficientPrivileges,

        /// <summary>
        /// 想定外のエラー
        /// </summary>
        Unexpected

    }
}
