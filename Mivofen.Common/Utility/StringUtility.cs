/*
 * Extension helpers with no shared state: a string comparison that sorts empty values last,
 * whitespace stripping, and splitting a list into fixed-size chunks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// 文字列とリストのユーティリティ
    /// </summary>
    public static class StringUtility
    {
        /// <summary>
        /// 文字列を比べる。null と空文字は、どの文字列よりも後ろに並ぶ (両方空なら等しい)。
        /// それ以外は序数で比べる。
        /// </summary>
        public static int CompareWithEmptyBehind(this string value1, string value2)
        {
            bool empty1 = string.IsNullOrEmpty(value1);
            bool empty2 = string.IsNullOrEmpty(value2);
            // Example: null against "a" gives 1, "a" against "" gives -1, and null against ""
            // gives 0, so a sort puts every null or empty value at the end.
            if (empty1 || empty2) return empty1 == empty2 ? 0 : empty1 ? 1 : -1;
            return string.CompareOrdinal(value1, value2);
        }

        /// <summary>
        /// 空白文字 (全角空白を含む) をすべて取り除く。null は null のまま返す。
        /// </summary>
        public static string RemoveWhiteSpace(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// リストを先頭から count 件ずつのリストに分ける (最後のリストは count 件以下)。
        /// </summary>
        public static List<List<T>> Divide<T>(this List<T> list, int count)
        {
            // Rejecting zero also keeps the loop below from adding 0 to i and never ending.
            if (count <= 0) throw new ArgumentOutOfRangeException("count");
            var result = new List<List<T>>();
            for (int i = 0; i < list.Count; i += count)
            {
                // Five items with count 2 give chunks of 2, 2 and 1; an empty list gives an empty
                // result.
                result.Add(list.GetRange(i, Math.Min(count, list.Count - i)));
            }
            return result;
        }
    }
}
