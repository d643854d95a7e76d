using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// Reads the simulator workbook: row 0 a header; then per row the item (control name), the
    /// property target (a PropertyTarget name), and from column 2 onward "state:value" cells.
    /// </summary>
    public static class SimulatorConfigReader
    {
        public static List<SimulatorConfiguration> ReadConfig(string path)
        {
            XSSFWorkbook wb;
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                wb = new XSSFWorkbook(fileStream);
            }

            var result = new List<SimulatorConfiguration>();
            var sheet = wb.GetSheetAt(0);
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null)
                    continue;
                ICell cell;

                cell = row.GetCell(0);
                string itemName = cell != null ? cell.ToString() : "";

                cell = row.GetCell(1);
                string target = cell != null ? cell.ToString() : "";

                PropertyTarget propertyTarget;
                if (String.IsNullOrWhiteSpace(itemName) || !Enum.TryParse(target.Trim(), true, out propertyTarget))
                    continue;

                // State cells are read until the first missing cell, as in data_v2.xlsx. The
                // text is split at its first colon, so a value may itself hold colons or be
                // empty.
                var states = new Dictionary<string, string>();
                int j = 2;
                while ((cell = row.GetCell(j)) != null)
                {
                    string rawState = cell.ToString();
                    int colon = rawState.IndexOf(':');
                    if (colon > 0)
                    {
                        states[rawState.Substring(0, colon)] = rawState.Substring(colon + 1);
                    }
                    j++;
                }

                result.Add(new SimulatorConfiguration
                {
                    ItemName = itemName.Trim(),
                    PropertyTarget = propertyTarget,
                    States = states
                });
            }
            return result;
        }
    }
}
