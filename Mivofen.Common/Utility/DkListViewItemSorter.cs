/*
 * Compares ListView rows by the ordinal text of one column and reverses the sign for descending
 * order; subclasses may override the typed Compare and reuse ApplyOrder.
 */
using System.Collections;
using System.Windows.Forms;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// DkListView の列の並べ替え。既定では列の文字列で比べる。
    /// </summary>
    public class DkListViewItemSorter : IComparer
    {
        /// <summary>並べ替える列の番号</summary>
        public int Column { get; set; }

        /// <summary>並び順 (Ascending または Descending)</summary>
        public SortOrder Order { get; set; } = SortOrder.Ascending;

        int IComparer.Compare(object x, object y)
        {
            return this.Compare((ListViewItem)x, (ListViewItem)y);
        }

        /// <summary>
        /// Column の列の文字列で比べる (並び順を適用済み)。
        /// </summary>
        public virtual int Compare(ListViewItem x, ListViewItem y)
        {
            // Ordinal comparison is case-sensitive and ignores culture, so digits in text sort by
            // character, with "10" before "9".
            return this.ApplyOrder(string.CompareOrdinal(ColumnText(x, this.Column), ColumnText(y, this.Column)));
        }

        /// <summary>
        /// 昇順の比較結果に並び順を適用する (降順なら符号を反転する)。
        /// </summary>
        protected int ApplyOrder(int result)
        {
            return this.Order == SortOrder.Descending ? -result : result;
        }

        private static string ColumnText(ListViewItem item, int column)
        {
            // A row with fewer sub-items than Column compares as empty text, so it comes first in
            // ascending order.
            return column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty;
        }
    }
}
