/*
 * Search box bound to a DataGridView. The button or the Enter key runs one search that starts
 * after the current row and wraps around. It selects the first visible row that has a visible cell
 * containing the text, ignoring case. Nothing happens when no grid is set, the text is empty or
 * the grid has no rows. A search that finds nothing beeps.
 */
using System;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// DataGridView の中の文字列を探し、次に見つかった行を選択する検索欄。
    /// </summary>
    public class GridViewSearchControl : UserControl
    {
        private readonly TextBox searchTextBox = new TextBox();
        private readonly Button searchButton = new Button();

        public GridViewSearchControl()
        {
            this.searchButton.Text = "検索";
            this.searchButton.Dock = DockStyle.Right;
            this.searchButton.Width = 60;
            this.searchButton.Click += (sender, e) => this.Search();
            this.searchTextBox.Dock = DockStyle.Fill;
            this.searchTextBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // SuppressKeyPress keeps the Enter key from reaching KeyPress once it has
                    // started the search.
                    e.SuppressKeyPress = true;
                    this.Search();
                }
            };
            this.Padding = new Padding(3, 5, 3, 5);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchButton);
        }

        /// <summary>検索する DataGridView</summary>
        [DefaultValue(null)]
        public DataGridView SearchDataGridView { get; set; }

        /// <summary>
        /// 現在の行の次の行から (最後まで行ったら先頭に戻って) 文字列を含むセルのある行を探して選択する。
        /// </summary>
        private void Search()
        {
            DataGridView grid = this.SearchDataGridView;
            string text = this.searchTextBox.Text;
            if (grid == null || text.Length == 0 || grid.Rows.Count == 0) return;

            // With no current or selected row, the index is -1, so the scan starts at row 0.
            int current = grid.CurrentRow != null ? grid.CurrentRow.Index
                : grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1;
            // n runs up to Count, so the current row itself is checked last; with 5 rows and
            // current row 3, the order is 4, 0, 1, 2, 3.
            for (int n = 1; n <= grid.Rows.Count; n++)
            {
                DataGridViewRow row = grid.Rows[(current + n) % grid.Rows.Count];
                if (!row.Visible) continue;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible && cell.Value != null && cell.Value.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        grid.ClearSelection();
                        // Making the match the current cell means the next search continues from
                        // this row.
                        grid.CurrentCell = cell;
                        row.Selected = true;
                        if (!row.Displayed) grid.FirstDisplayedScrollingRowIndex = row.Index;
                        return;
                    }
                }
            }
            SystemSounds.Beep.Play();
        }
    }
}
