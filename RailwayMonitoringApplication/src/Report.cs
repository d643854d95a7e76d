/*
 * Writes a DataGridView's contents into an A4 PDF: three centred heading lines, a blank line, then
 * a table with one column per grid column. A Times font from the system Fonts folder is embedded
 * with IDENTITY_H encoding so Unicode text can be written. Two private helpers copy the whole
 * grid, headers included, to the clipboard and release a COM object.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RailwayMonitoringApplication
{
    public class Report
    {
        // Export to pdf
        public static void ExportToPDF(ref DataGridView dataGridView1, ref FileStream myStream)
        {
            // CreateFont throws when times.ttf is not in the Fonts folder.
            string fontpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "times.ttf");

            iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontpath, iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.EMBEDDED);

            iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 12, iTextSharp.text.Font.NORMAL);
            iTextSharp.text.Font newFont = new iTextSharp.text.Font(baseFont, 16, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font newFont1 = new iTextSharp.text.Font(baseFont, 16, iTextSharp.text.Font.NORMAL);
            iTextSharp.text.Font newFont2 = new iTextSharp.text.Font(baseFont, 12, iTextSharp.text.Font.BOLD);

            iTextSharp.text.Paragraph headerOne = new iTextSharp.text.Paragraph("HỆ THỐNG GIÁM SÁT TỪ XA ĐƯỜNG NGANG CẢNH BÁO TỰ ĐỘNG", newFont);
            headerOne.Alignment = iTextSharp.text.Element.ALIGN_CENTER;

            iTextSharp.text.Paragraph headerTwo = new iTextSharp.text.Paragraph("DOANH NGHIỆP VÍ DỤ", newFont1);
            headerTwo.Alignment = iTextSharp.text.Element.ALIGN_CENTER;

            // Takes the first row's first cell for the third heading; an empty grid or a null
            // value there throws.
            string LyTrinh = dataGridView1.Rows[0].Cells[0].Value.ToString();
            string myString = string.Format("Số liệu theo dõi hoạt động dường ngang CBTĐ {0}", LyTrinh);


            iTextSharp.text.Paragraph headerThree = new iTextSharp.text.Paragraph(myString, newFont2);
            headerThree.Alignment = iTextSharp.text.Element.ALIGN_CENTER;

            iTextSharp.text.Paragraph blankLine = new iTextSharp.text.Paragraph(" ");

            // The table width equals the grid's column count, so header cells and then value cells
            // fill rows left to right.
            iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(dataGridView1.ColumnCount);

            table.DefaultCell.Padding = 3;
            table.WidthPercentage = 100;
            table.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            table.DefaultCell.BorderWidth = 1;

            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(column.HeaderText, font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
                table.AddCell(cell);
            }

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    try
                    {
                        table.AddCell(new iTextSharp.text.Phrase(cell.Value.ToString(), font));
                    }
                    catch (NullReferenceException)
                    {
                        table.AddCell("");
                    }
                }
            }

            // The using block disposes the caller's stream, so the caller cannot write to it
            // afterwards.
            using (myStream)
            {
                // Margins are 10 points left, right and top, and 0 at the bottom.
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 10f, 10f, 10f, 0f);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, myStream);
                doc.Open();
                doc.Add(headerOne);
                doc.Add(headerTwo);
                doc.Add(headerThree);
                doc.Add(blankLine);
                doc.Add(table);
                doc.Close();
                myStream.Close();
            }


        }

        private static void copyAlltoClipboard(ref DataGridView dataGridView1)
        {
            // Selecting everything replaces the user's current selection and switches MultiSelect
            // on.
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridView1.MultiSelect = true;
            dataGridView1.SelectAll();
            DataObject dataObj = dataGridView1.GetClipboardContent();
            // GetClipboardContent returns null when nothing is selected, for example on an empty
            // grid, and the clipboard is then left as it was.
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }

        /// <summary>
        /// A failed release is shown in a message box instead of being thrown. GC.Collect runs in
        /// both cases, and setting obj to null only clears the local parameter.
        /// </summary>
        private static void releaseObject(Object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occurred while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
