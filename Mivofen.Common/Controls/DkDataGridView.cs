/*
 * DataGridView with double-buffered drawing, a begin/end pair that suspends layout and optionally
 * painting, and helpers for sort glyphs and the selected row. BeginUpdate sets the updating flag,
 * OnPaint reads it and EndUpdate clears it.
 */
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 一括更新・ソート表示の解除・選択行の表示などを加えた DataGridView。
    /// </summary>
    public class DkDataGridView : DataGridView
    {
        private bool updating;

        public DkDataGridView()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 一括更新を始める。EndUpdate までレイアウトを止める。
        /// </summary>
        /// <param name="drawing">false のとき、EndUpdate まで描画も止める。</param>
        public void BeginUpdate(bool drawing)
        {
            // The paint flag is a single bool, not a count, so the first EndUpdate turns painting
            // back on.
            this.updating = !drawing;
            this.SuspendLayout();
        }

        /// <summary>
        /// 一括更新を終え、レイアウトと描画を再開する。
        /// </summary>
        public void EndUpdate()
        {
            this.updating = false;
            this.ResumeLayout();
            // Repaints whatever was skipped while OnPaint was suppressed.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.updating) base.OnPaint(e);
        }

        /// <summary>
        /// 全列の見出しのソート記号を消す。
        /// </summary>
        public void ClearSortGlyph()
        {
            foreach (DataGridViewColumn column in this.Columns)
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
        }

        /// <summary>
        /// 行があって 1 行も選択されていなければ、先頭行を選択する。
        /// </summary>
        public void TopSelectWhenNotSelected()
        {
            if (this.Rows.Count > 0 && this.SelectedRows.Count == 0)
            {
                this.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 選択されている最初の行が見えるようにスクロールする。
        /// </summary>
        public void EnsureVisible()
        {
            // SelectedRows is not ordered by index, so the loop keeps the smallest visible index;
            // with rows 7 and 2 selected, it scrolls to row 2.
            int index = -1;
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                if (row.Visible && (index < 0 || row.Index < index)) index = row.Index;
            }
            // Frozen rows stay on screen without scrolling, so they are not used as the scroll
            // target.
            if (index >= 0 && !this.Rows[index].Frozen)
            {
                this.FirstDisplayedScrollingRowIndex = index;
            }
        }
    }
}
