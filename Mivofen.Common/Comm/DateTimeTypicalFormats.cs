namespace Comm.BaseParts
{
    /// <summary>
    /// 日付の代表的な書式
    /// </summary>
    public enum DateTimeTypicalFormats
    {
        /// <summary>和暦・ゼロ埋め (例: 昭和60年01月15日)</summary>
        GGYYMMDD_ZeroPadding
    }
}
