/*
 * Uses NPOI to load item code, name and default value rows from the first sheet of an xlsx
 * workbook into a list. All the loading happens in the constructor, and ConfigList then exposes
 * the result without reloading.
 */
using System.Collections.Generic;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace Common
{
    public class ValueTableConfiguration
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal DefaultValue { get; set; }
    }

    public class ValueTableReader
    {
        private List<ValueTableConfiguration> _valueConfigsList;

        /// <summary>
        /// Returns the reader's own list instance, so callers that change it change the reader's
        /// data.
        /// </summary>
        public List<ValueTableConfiguration> ConfigList
        {
            get
            {
                return _valueConfigsList;
            }
        }

        public ValueTableReader()
        {
            XSSFWorkbook wb;
            // Path.Combine with an empty first part returns the second part unchanged, so the file
            // is found relative to the current working directory.
            string pathConfig = Path.Combine("", string.Format("cfg/{0}", "valuetable.xlsx"));
            // A missing file throws here, and the exception leaves the constructor.
            using (FileStream fileStream = new FileStream(pathConfig, FileMode.Open, FileAccess.Read))
            {
                wb = new XSSFWorkbook(fileStream);
            }
            if (wb != null)
            {
                _valueConfigsList = new List<ValueTableConfiguration>();
                ISheet sheet = wb.GetSheetAt(0);
                // Starts at 1 to skip the header row; LastRowNum is zero-based and inclusive, so
                // the last row is read.
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // GetRow returns null for rows that were never written, and those rows are
                    // skipped.
                    if (row != null)
                    {
                        ICell cell;

                        string itemCode = "";
                        string itemName = "";
                        decimal defaultValueTmp = 0;
                        decimal defaultValue = 0;

                        cell = row.GetCell(0);
                        itemCode = cell != null ? cell.ToString() : "";


                        cell = row.GetCell(1);
                        itemName = cell != null ? cell.ToString() : "";

                        cell = row.GetCell(2);
                        if (cell != null)
                        {
                            // TryParse uses the current culture; text "12.5" gives 12.5, while a
                            // blank or non-numeric cell leaves the value at 0.
                            if (decimal.TryParse(cell.ToString(), out defaultValueTmp))
                            {
                                defaultValue = defaultValueTmp;
                            }
                        }

                        // Rows with a blank code or name are dropped, and duplicate codes are kept
                        // as separate entries.
                        if (!string.IsNullOrWhiteSpace(itemCode) && !string.IsNullOrWhiteSpace(itemName))
                        {
                            _valueConfigsList.Add(
                                new ValueTableConfiguration { ItemCode = itemCode, ItemName = itemName, DefaultValue = defaultValue }
                                );
                        }
                    }
                }
            }
        }
    }
}
