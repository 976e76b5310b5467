/*
 * ListView that sorts by the clicked column through a DkListViewItemSorter supplied by the caller,
 * and can save and restore column widths under a name. The widths live in a static dictionary
 * shared by every instance. A list in one form can therefore load widths that another saved under
 * the same name. Nothing is kept after the process ends.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Mivofen.Common.Utility;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 見出しクリックでの並べ替えと列幅の保存・復元ができる ListView。
    /// </summary>
    public class DkListView : ListView
    {
        /// <summary>名前ごとの列幅 (実行中のみ保持)</summary>
        private static readonly Dictionary<string, int[]> columnWidths = new Dictionary<string, int[]>();

        private DkListViewItemSorter sorter;

        /// <summary>
        /// 見出しクリックで使う並べ替えを設定する。同じ列のクリックで昇順・降順を切り替える。
        /// </summary>
        public void InitializeSorter(DkListViewItemSorter sorter)
        {
            this.sorter = sorter;
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (this.sorter != null)
            {
                // Clicking the same column again while this sorter is active flips the order; any
                // other column starts ascending.
                if (this.ListViewItemSorter == this.sorter && this.sorter.Column == e.Column)
                {
                    this.sorter.Order = this.sorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                }
                else
                {
                    this.sorter.Column = e.Column;
                    this.sorter.Order = SortOrder.Ascending;
                }
                this.ListViewItemSorter = this.sorter;
                // Sort is called explicitly because the same sorter object may already be
                // assigned, with only its Column or Order changed.
                this.Sort();
            }
            base.OnColumnClick(e);
        }

        /// <summary>
        /// SaveColumnHeaderWidth で保存した列幅を戻す。
        /// </summary>
        /// <param name="name">保存名 (画面の型名など)</param>
        public void LoadColumnHeaderWidth(string name)
        {
            int[] widths;
            // Widths are applied only when the saved count equals the current column count, so a
            // list whose columns changed keeps its designer widths.
            if (columnWidths.TryGetValue(name, out widths) && widths.Length == this.Columns.Count)
            {
                for (int i = 0; i < widths.Length; i++) this.Columns[i].Width = widths[i];
            }
        }

        /// <summary>
        /// 列幅を保存する。
        /// </summary>
        /// <param name="name">保存名 (画面の型名など)</param>
        public void SaveColumnHeaderWidth(string name)
        {
            var widths = new int[this.Columns.Count];
            for (int i = 0; i < widths.Length; i++) widths[i] = this.Columns[i].Width;
            columnWidths[name] = widths;
        }
    }
}
