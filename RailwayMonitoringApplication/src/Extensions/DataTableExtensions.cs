/*
 * Every writer starts from the same four lines built by HeaderLines, then one row of column
 * captions, then one row per DataRow, with each value turned to text by Convert.ToString. The .xls
 * and .xlsx writers share ToWorkbookFile and differ only in the workbook object they pass it. The
 * CSV and PDF writers lay out their own output. Each writer opens its path with File.Create or
 * File.WriteAllText, so an existing file at that path is replaced.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Info = RailwayMonitoringApplication.CommonInfo;

namespace Common.Extensions
{
    /// <summary>
    /// Saves a report table as .xls, .xlsx, .csv or .pdf: the header lines of CommonInfo's
    /// AlarmExporter region (HEADER_3 with the station name), then the column captions and the
    /// rows.
    /// </summary>
    public static class DataTableExtensions
    {
        public static void ToXlsFile(this DataTable dataTable, string path, string stationName)
        {
            // HSSFWorkbook writes the binary .xls format, whose sheets hold at most 65,536 rows,
            // counting the header and caption rows.
            ToWorkbookFile(dataTable, new HSSFWorkbook(), path, stationName);
        }

        public static void ToXlsxFile(this DataTable dataTable, string path, string stationName)
        {
            // XSSFWorkbook writes the .xlsx format, which allows far more rows per sheet than
            // .xls.
            ToWorkbookFile(dataTable, new XSSFWorkbook(), path, stationName);
        }

        /// <summary>
        /// UTF-8 with a byte order mark, lines ending in CRLF; a field holding a comma, a quote or
        /// a line break is quoted.
        /// </summary>
        public static void ToCsvFile(this DataTable dataTable, string path, string stationName)
        {
            // Each header line becomes a CSV line with a single field, quoted only if it holds a
            // comma, quote or line break.
            var lines = HeaderLines(stationName).Select(CsvField).ToList();
            lines.Add(string.Join(",", dataTable.Columns.Cast<DataColumn>().Select(c => CsvField(c.Caption))));
            foreach (DataRow row in dataTable.Rows)
                lines.Add(string.Join(",", row.ItemArray.Select(v => CsvField(Convert.ToString(v)))));
            // The trailing CRLF ends the last row as well; the byte order mark lets spreadsheet
            // programs detect UTF-8 and show the diacritics correctly.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(true));
        }

        /// <summary>
        /// Laid out as Report.ExportToPDF lays out a grid: times.ttf from the Fonts folder embedded
        /// for the diacritics, the header lines centred, then the table with shaded captions.
        /// </summary>
        public static void ToPdfFile(this DataTable dataTable, string path, string stationName)
        {
            // The font file must be present in the Windows Fonts folder; IDENTITY_H with EMBEDDED
            // writes Unicode glyphs into the PDF itself.
            string fontpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "times.ttf");
            BaseFont baseFont = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            Font font = new Font(baseFont, 12, Font.NORMAL);
            // One font for each of the first three header lines, matched by index to lines[0] to
            // lines[2] in the loop below.
            Font[] headerFonts = { new Font(baseFont, 16, Font.BOLD), new Font(baseFont, 16, Font.NORMAL), new Font(baseFont, 12, Font.BOLD) };

            // The table has one column per DataTable column, and cells fill it left to right, so
            // each DataRow's ItemArray fills exactly one table row.
            PdfPTable table = new PdfPTable(dataTable.Columns.Count);
            table.DefaultCell.Padding = 3;
            table.WidthPercentage = 100;
            table.HorizontalAlignment = Element.ALIGN_LEFT;
            table.DefaultCell.BorderWidth = 1;
            foreach (DataColumn column in dataTable.Columns)
            {
                PdfPCell cell = new PdfPCell(new Phrase(column.Caption, font));
                cell.BackgroundColor = new BaseColor(240, 240, 240);
                table.AddCell(cell);
            }
            foreach (DataRow row in dataTable.Rows)
            {
                foreach (object value in row.ItemArray)
                    table.AddCell(new Phrase(Convert.ToString(value), font));
            }

            using (FileStream stream = File.Create(path))
            {
                // A4 page with left, right and top margins of 10 points and no bottom margin.
                Document doc = new Document(PageSize.A4, 10f, 10f, 10f, 0f);
                // The writer must be attached before Open; Close then finishes the PDF into the
                // stream before the using block disposes it.
                PdfWriter.GetInstance(doc, stream);
                doc.Open();
                string[] lines = HeaderLines(stationName);
                for (int i = 0; i < headerFonts.Length; i++)
                    doc.Add(new Paragraph(lines[i], headerFonts[i]) { Alignment = Element.ALIGN_CENTER });
                // The fourth header line uses the default font and alignment.
                doc.Add(new Paragraph(lines[3]));
                doc.Add(table);
                doc.Close();
            }
        }

        private static void ToWorkbookFile(DataTable dataTable, IWorkbook workbook, string path, string stationName)
        {
            ISheet sheet = workbook.CreateSheet("Báo cáo");
            // Header lines take rows 0 to 3 and the captions row 4, so a table of 10 rows ends on
            // row 14.
            int rowIndex = 0;
            foreach (string line in HeaderLines(stationName))
                sheet.CreateRow(rowIndex++).CreateCell(0).SetCellValue(line);
            IRow captions = sheet.CreateRow(rowIndex++);
            for (int c = 0; c < dataTable.Columns.Count; c++)
                captions.CreateCell(c).SetCellValue(dataTable.Columns[c].Caption);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    row.CreateCell(c).SetCellValue(Convert.ToString(dataRow[c]));
            }
            using (FileStream stream = File.Create(path))
            {
                workbook.Write(stream);
            }
        }

        private static string[] HeaderLines(string stationName)
        {
            // HEADER_3 is a format string whose {0} receives the station name.
            return new[] { Info.HEADER_1, Info.HEADER_2, string.Format(Info.HEADER_3, stationName), Info.HEADER_4 };
        }

        private static string CsvField(string value)
        {
            // Inner quotes are doubled inside the added quotes: He said "hi" becomes "He said
            // ""hi""".
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
