/*
 * Converts between CSV text and rows of string cells: ReadToList scans character by character with
 * a flag for being inside quotes, and GetCellData quotes a single cell so that ReadToList reads it
 * back unchanged.
 */
using System.Collections.Generic;
using System.Text;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// CSV ユーティリティ
    /// </summary>
    public static class CsvUtility
    {
        /// <summary>
        /// CSV テキストを行ごとのセルの一覧にする。
        /// ダブルクォートで囲んだセルはカンマ・改行を含められ、"" は " 1 文字になる。改行は CRLF / LF / CR。
        /// 空行は空文字 1 セルの行になる。末尾の改行の後には行を作らない。
        /// </summary>
        /// <param name="text">CSV テキスト</param>
        /// <returns>行の一覧</returns>
        public static List<List<string>> ReadToList(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            int i = 0;

            while (i < text.Length)
            {
                char c = text[i++];

                if (quoted)
                {
                    // Inside quotes, commas and line breaks are kept as text; an unclosed quote
                    // takes the rest of the input into the last cell.
                    if (c != '"')
                    {
                        cell.Append(c);
                    }
                    else if (i < text.Length && text[i] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else
                    {
                        // Text after the closing quote is still added to the same cell, so "ab"c
                        // reads as abc.
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                }
                else if (c == '\r' || c == '\n')
                {
                    // CR followed by LF counts as one break, so CRLF text gives no empty rows in
                    // between.
                    if (c == '\r' && i < text.Length && text[i] == '\n')
                    {
                        i++;
                    }

                    row.Add(cell.ToString());
                    cell.Clear();
                    rows.Add(row);
                    row = new List<string>();
                }
                else
                {
                    cell.Append(c);
                }
            }

            // 最終行（末尾に改行がない場合）
            if (row.Count > 0 || cell.Length > 0 || (text.Length > 0 && text[text.Length - 1] != '\n' && text[text.Length - 1] != '\r'))
            {
                // A final row is added when text is left after the last break: a,b with no
                // trailing break gives one row of two cells, text ending with a break adds
                // nothing, and empty input returns no rows.
                row.Add(cell.ToString());
                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// セルの文字列を、カンマで連結できる形にする。
        /// カンマ・ダブルクォート・改行を含む場合はダブルクォートで囲み、中の " は "" にする。
        /// </summary>
        /// <param name="value">値（null は空文字）</param>
        /// <returns>CSV のセル</returns>
        public static string GetCellData(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Line breaks are included so that a multi-line cell stays within one row when read
            // back.
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }

            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
