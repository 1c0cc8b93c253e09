// The admin site's Excel import (NPOI reads .xls/.xlsx) and export (a tab-separated .xls download).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using NPOI.SS.UserModel;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// Excel 读写
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 读取 Excel（.xls/.xlsx）的一个工作表为 DataTable：第 sheetNumber 个工作表（从 1 起），
        /// 第 headerRowIndex 行（从 0 起）为列名，其后各行为数据
        /// </summary>
        public static DataTable ReadExcel(string fileName, int sheetNumber, int headerRowIndex)
        {
            using (var stream = File.OpenRead(fileName))
            {
                // WorkbookFactory picks the .xls or .xlsx reader from the stream contents, not
                // from the file extension.
                IWorkbook workbook = WorkbookFactory.Create(stream);
                // sheetNumber is 1-based, so 1 reads the first sheet; 0 or a number past the last
                // sheet fails inside NPOI.
                ISheet sheet = workbook.GetSheetAt(sheetNumber - 1);
                var table = new DataTable(sheet.SheetName);
                IRow header = sheet.GetRow(headerRowIndex);
                // A missing header row yields a table named after the sheet with no columns and no
                // rows.
                if (header == null)
                {
                    return table;
                }
                for (int c = 0; c < header.LastCellNum; c++)
                {
                    // The index prefix keeps duplicate or blank headers unique: "Name" in the
                    // third cell becomes "2:Name", and an absent header cell gives "2:".
                    table.Columns.Add(c + ":" + header.GetCell(c));
                }
                for (int r = headerRowIndex + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // Rows NPOI never created are skipped, so blank rows do not appear in the
                    // table.
                    if (row == null)
                    {
                        continue;
                    }
                    DataRow dataRow = table.NewRow();
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        ICell cell = row.GetCell(c);
                        // Every value becomes text through ICell.ToString; cells beyond the header
                        // width are ignored.
                        dataRow[c] = cell == null ? "" : cell.ToString();
                    }
                    table.Rows.Add(dataRow);
                }
                return table;
            }
        }

        /// <summary>
        /// 把列表导出为 Excel 下载（制表符分隔，GB2312）：columnInfo 的键为属性名，值为列标题
        /// </summary>
        public static void ExExcel<T>(List<T> objList, string fileName, Dictionary<string, string> columnInfo)
        {
            // Nothing is written, not even an empty file, when either list is empty.
            if (columnInfo.Count == 0 || objList.Count == 0)
            {
                return;
            }
            // Properties come from the first element's runtime type; columnInfo names with no such
            // property are dropped without notice.
            Type t = objList[0].GetType();
            List<PropertyInfo> properties = columnInfo.Keys.Select(name => t.GetProperty(name)).Where(p => p != null).ToList();
            if (properties.Count == 0)
            {
                return;
            }
            var excel = new StringBuilder();
            // Each line ends with a tab before the newline; values go in unquoted, so a tab or
            // newline inside a value shifts the columns.
            excel.Append(string.Join("\t", properties.Select(p => columnInfo[p.Name]))).Append("\t\n");
            foreach (T obj in objList)
            {
                // A null property value becomes an empty cell, since string.Join writes null as
                // empty.
                excel.Append(string.Join("\t", properties.Select(p => p.GetValue(obj, null)))).Append("\t\n");
            }
            HttpResponse response = HttpContext.Current.Response;
            response.ContentEncoding = Encoding.GetEncoding("GB2312");
            response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            response.ContentType = "application/ms-excel";
            response.Write(excel.ToString());
            // Response.End ends the request by throwing ThreadAbortException, so no code after
            // this call runs.
            response.End();
        }
    }
}
