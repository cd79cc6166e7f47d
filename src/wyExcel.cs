/*
 * Keeps workbooks in memory as lists of string rows, keyed by file name. EXCEL_Create or
 * EXCEL_Open must run before EXCEL_WriteEx for that name, or the dictionary lookup throws.
 * EXCEL_Close is the only method that writes to disk, and it also drops the entry. Reading and
 * saving go through MiniExcel, with rows keyed by column letter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiniExcelLibs;

namespace wyExcel
{
    /* xlsx表格读写, 打开的表格保存在内存中, 关闭时写回文件 */
    public class Excel
    {
        private Dictionary<string, List<string[]>> mBooks = new Dictionary<string, List<string[]>>();

        public bool EXCEL_IsExists(string fileName)
        {
            return File.Exists(fileName);
        }

        public void EXCEL_Create(string fileName, string[] head)
        {
            mBooks[fileName] = new List<string[]> { head };
        }

        public void EXCEL_Open(string fileName)
        {
            // Rows are read without a header row, so a header saved by EXCEL_Close comes back as
            // row zero. Every cell is turned into its string form.
            mBooks[fileName] = MiniExcel.Query(fileName).Cast<IDictionary<string, object>>()
                .Select(row => row.Values
                    .Select(cell => Convert.ToString(cell)).ToArray())
                .ToList();
        }

        /* 第col列已有row[col]时不写入, 返回false */
        public bool EXCEL_WriteEx(string fileName, string[] row, int col)
        {
            List<string[]> rows = mBooks[fileName];
            // Scans every row, header included, for the same text in column col. Rows too short to
            // have that column are skipped, but row itself must reach index col.
            if (rows.Any(r => col < r.Length && r[col] == row[col]))
            {
                return false;
            }
            rows.Add(row);
            return true;
        }

        public void EXCEL_Close(string fileName)
        {
            List<string[]> rows = mBooks[fileName];
            mBooks.Remove(fileName);
            // Rows may differ in length, so each is padded with nulls to the widest. An empty list
            // makes Max throw.
            int width = rows.Max(r => r.Length);
            // printHeader false keeps the letter keys out of the file, so the first stored row
            // stays the first line.
            MiniExcel.SaveAs(fileName, rows.Select(r => Enumerable.Range(0, width).ToDictionary(
                c => ((char)('A' + c)).ToString(), c => (object)(c < r.Length ? r[c] : null))),
                printHeader: false, overwriteFile: true);
        }
    }
}
