/*
 * Decides whether a list value passes a filter kind, with one method each for text, presence and
 * date; each method passes any kind it does not handle.
 */
using System;
using Mivofen.Common.Data;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// 一覧の絞込み条件の判定
    /// </summary>
    public static class FilterUtility
    {
        /// <summary>
        /// 文字列が条件に合うか。All は常に合う。Blank は空 (null を含む) なら合う。
        /// Start・Contain・NotContain は text で始まる・含む・含まない (null は空として扱う)。
        /// </summary>
        public static bool StringFilter(string data, StringFilterKind kind, string text)
        {
            // After nulls become empty, Contain with empty text matches every value and NotContain
            // matches none, since every string contains the empty string.
            data = data ?? string.Empty;
            text = text ?? string.Empty;
            switch (kind)
            {
                case StringFilterKind.Blank: return data.Length == 0;
                // Ordinal comparison makes matching case-sensitive and independent of culture.
                case StringFilterKind.Start: return data.StartsWith(text, StringComparison.Ordinal);
                case StringFilterKind.Contain: return data.IndexOf(text, StringComparison.Ordinal) >= 0;
                case StringFilterKind.NotContain: return data.IndexOf(text, StringComparison.Ordinal) < 0;
                default: return true;
            }
        }

        /// <summary>
        /// 有無が条件に合うか。
        /// </summary>
        public static bool ExistFilter(bool exist, ExistFilterKind kind)
        {
            switch (kind)
            {
                case ExistFilterKind.Exist: return exist;
                case ExistFilterKind.NotExist: return !exist;
                default: return true;
            }
        }

        /// <summary>
        /// 日付が条件に合うか (日単位)。All は常に合う。日付がなければ他の条件には合わない。
        /// ThisDay は start と同じ日、Between は start の日から end の日まで (指定のない側は制限なし)。
        /// </summary>
        public static bool DateTermFilter(DateTime? date, DateTermFilterKind kind, DateTime? start, DateTime? end)
        {
            // All is tested before the null check, so a row without a date still passes it.
            if (kind == DateTermFilterKind.All) return true;
            if (!date.HasValue) return false;
            DateTime day = date.Value.Date;
            switch (kind)
            {
                case DateTermFilterKind.ThisDay:
                    // ThisDay without a start never matches.
                    return start.HasValue && day == start.Value.Date;
                case DateTermFilterKind.Between:
                    // Only the date part is compared, so a value late on the end day still passes;
                    // an open side sets no limit.
                    return (!start.HasValue || start.Value.Date <= day) && (!end.HasValue || day <= end.Value.Date);
                default:
                    return true;
            }
        }
    }
}
