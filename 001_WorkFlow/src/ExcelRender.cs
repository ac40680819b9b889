/*
 * Reads binary .xls workbooks through NPOI's HSSF classes. HasData is a quick check that the first
 * sheet has rows past row 0. RenderFromExcel turns one sheet into a DataTable of string columns:
 * one header row supplies the column names, and each later row with any non-blank value becomes a
 * data row. Both methods take ownership of the stream and dispose it before returning.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace WorkFlow
{
    /// <summary>
    /// Excel导入（NPOI）
    /// </summary>
    public class ExcelRender
    {
        public static bool HasData(Stream excelFileStream)
        {
            using (excelFileStream)
            {
                IWorkbook workbook = new HSSFWorkbook(excelFileStream);
                // LastRowNum is zero-based, so a first sheet holding only row 0, such as a lone
                // header, counts as having no data.
                return workbook.NumberOfSheets > 0 && workbook.GetSheetAt(0).LastRowNum > 0;
            }
        }

        public static DataTable RenderFromExcel(Stream excelFileStream, int sheetIndex, int headerRowIndex)
        {
            DataTable table = new DataTable();
            using (excelFileStream)
            {
                IWorkbook workbook = new HSSFWorkbook(excelFileStream);
                ISheet sheet = workbook.GetSheetAt(sheetIndex);
                DataFormatter formatter = new DataFormatter();
                IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
                IRow headerRow = sheet.GetRow(headerRowIndex);
                // LastCellNum is one past the last cell index. A missing header row gives zero
                // columns, and then no data row is ever kept, so the table comes back empty.
                int cellCount = headerRow == null ? 0 : headerRow.LastCellNum;
                for (int i = 0; i < cellCount; i++)
                {
                    string name = formatter.FormatCellValue(headerRow.GetCell(i)).Trim();
                    // Blank or repeated header text falls back to a position name: headers "Qty",
                    // "", "Qty" become Qty, Column1, Column2.
                    if (name == "" || table.Columns.Contains(name))
                    {
                        name = "Column" + i;
                    }
                    table.Columns.Add(name);
                }
                for (int i = headerRowIndex + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                    {
                        continue;
                    }
                    DataRow dataRow = table.NewRow();
                    bool empty = true;
                    for (int j = 0; j < cellCount; j++)
                    {
                        ICell cell = row.GetCell(j);
                        // Only numeric cells with a date format become yyyy-MM-dd text, and any
                        // time part is dropped. A formula cell reports CellType Formula, so it
                        // goes through the formatter with the evaluator instead.
                        string value = (cell != null && cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell)) ? cell.DateCellValue.ToString("yyyy-MM-dd") : formatter.FormatCellValue(cell, evaluator).Trim();
                        dataRow[j] = value;
                        empty = empty && value == "";
                    }
                    if (!empty)
                    {
                        table.Rows.Add(dataRow);
                    }
                }
            }
            return table;
        }
    }
}
