/*
 * Date helpers sort empty dates last and write a date in Japanese era form, using a table of era
 * names and start days.
 */
using System;
using Comm.BaseParts;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// 日付のユーティリティ
    /// </summary>
    public static class DateUtility
    {
        /// <summary>元号と開始日 (新しい順)</summary>
        private static readonly Tuple<string, DateTime>[] eras =
        {
            Tuple.Create("令和", new DateTime(2019, 5, 1)),
            Tuple.Create("平成", new DateTime(1989, 1, 8)),
            Tuple.Create("昭和", new DateTime(1926, 12, 25)),
            Tuple.Create("大正", new DateTime(1912, 7, 30)),
            Tuple.Create("明治", new DateTime(1868, 9, 8)),
        };

        /// <summary>
        /// 日付を比べる。null はどの日付よりも後ろに並ぶ (両方 null なら等しい)。
        /// </summary>
        public static int Compare(DateTime? date1, DateTime? date2)
        {
            // With one side null, nulls order after values: null against a date gives 1, and a
            // date against null gives -1.
            if (!date1.HasValue || !date2.HasValue) return date1.HasValue == date2.HasValue ? 0 : date1.HasValue ? -1 : 1;
            return date1.Value.CompareTo(date2.Value);
        }

        /// <summary>
        /// 日付を書式に従って文字列にする。null は空文字。
        /// GGYYMMDD_ZeroPadding は和暦 (例: 昭和60年01月15日)。明治より前は西暦で表す。
        /// </summary>
        public static string ToString(DateTime? date, DateTimeTypicalFormats format)
        {
            if (!date.HasValue) return string.Empty;
            DateTime d = date.Value;
            foreach (var era in eras)
            {
                // The table is newest first, so the first era starting on or before the day wins;
                // the time of day is ignored.
                if (d.Date >= era.Item2)
                {
                    // The era year counts from 1: a day in 2020 after the Reiwa start gives 2020 -
                    // 2019 + 1, printed as 02.
                    return string.Format("{0}{1:00}年{2:00}月{3:00}日", era.Item1, d.Year - era.Item2.Year + 1, d.Month, d.Day);
                }
            }
            return string.Format("{0:0000}年{1:00}月{2:00}日", d.Year, d.Month, d.Day);
        }
    }
}
