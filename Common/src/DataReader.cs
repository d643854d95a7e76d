/*
 * Turns a delimited text line into named state strings and decimal values, following a spreadsheet
 * configuration that the static constructor loads once for the type. The static constructor fills
 * two shared config tables, one for states and one for values. Each instance keeps its own state
 * and value maps seeded from those tables. ReadValues parses raw numeric fields and then evaluates
 * computed values through a one-row DataTable. ReadStates runs that same value update, then sets
 * each state from a condition on values, from dependency formulas over other states, or from one
 * character of a field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// Dựa trên data_v2.xlsx file
    /// Class này sẽ đọc giá trị của biến đầu vào (state và value) xem nó như thế nào
    /// Sau đó sẽ trả về giá trị của tín hiệu, có 2 kiểu
    /// -  1, 0: Đối với tín hiệu state
    /// -  giá trị kiểu số thập phân; Đối với tín hiệu value
    /// ReadStates và ReadValues có 2 giá trị là rawData biến có kiểu chuỗi đầu vào, ngăn cách nhau bởi dấu ,
    /// </summary>
    public class DataReader
    {
        /// <summary>
        /// Rows whose type column is exactly "State", keyed by the name column; a duplicate name
        /// makes Add throw inside the static constructor, so the type cannot be initialized.
        /// </summary>
        private static readonly Dictionary<string, DataConfiguration> _stateConfigDict;
        /// <summary>
        /// Rows whose type column is exactly "Value", keyed the same way and with the same
        /// duplicate rule.
        /// </summary>
        private static readonly Dictionary<string, DataConfiguration> _valueConfigDict;

        /// <summary>
        /// Current state per config name for this instance; the DataState objects are changed in
        /// place, never replaced.
        /// </summary>
        private Dictionary<string, DataState> _stateDict;
        /// <summary>
        /// Current value per config name; raw values keep their last parsed number when a parse
        /// fails, and computed values are rewritten after each update.
        /// </summary>
        private Dictionary<string, decimal> _valueDict;

        static DataReader()
        {
            XSSFWorkbook wb;
            // The path is relative to the working directory; if the file cannot be opened, the
            // static constructor throws.
            string filePath = Path.Combine("", string.Format(@"cfg/{0}", "data_v2.xlsx"));
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                wb = new XSSFWorkbook(fileStream);
            }

            if (wb != null)
            {
                _stateConfigDict = new Dictionary<string, DataConfiguration>();
                _valueConfigDict = new Dictionary<string, DataConfiguration>();

                var sheet = wb.GetSheetAt(0);
                // Row 0 is treated as a header and skipped.
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                        continue;
                    ICell cell;
                    string name = "";
                    string type = "";
                    int section = -1;
                    int block = -1;
                    int index = -1;
                    string expression = "";
                    string condition = "";
                    bool postUpdate = false;
                    bool keepOldValue = false;
                    string initial = "";

                    cell = row.GetCell(0);
                    name = cell != null ? cell.ToString() : "";

                    cell = row.GetCell(1);
                    type = cell != null ? cell.ToString() : "";

                    cell = row.GetCell(2);
                    if (cell != null)
                    {
                        // A number cell that does not parse becomes -1, which InBounds later
                        // rejects, so that row never reads a field.
                        if (!Int32.TryParse(cell.ToString(), out section))
                            section = -1;
                    }

                    cell = row.GetCell(3);
                    if (cell != null)
                    {
                        if (!Int32.TryParse(cell.ToString(), out block))
                            block = -1;
                    }

                    cell = row.GetCell(4);
                    if (cell != null)
                    {
                        if (!Int32.TryParse(cell.ToString(), out index))
                            index = -1;
                    }

                    cell = row.GetCell(5);
                    expression = cell != null ? cell.ToString() : "";

                    cell = row.GetCell(6);
                    condition = cell != null ? cell.ToString() : "";

                    cell = row.GetCell(7);
                    // Any non-blank text counts as true, so "0" or "no" in this column still sets
                    // the flag.
                    postUpdate = cell != null ? !String.IsNullOrWhiteSpace(cell.ToString()) : false;

                    cell = row.GetCell(8);
                    keepOldValue = cell != null ? !String.IsNullOrWhiteSpace(cell.ToString()) : false;

                    cell = row.GetCell(9);
                    initial = cell != null ? cell.ToString() : "";

                    // Rows without a name or type are dropped only after all their cells have been
                    // read.
                    if (String.IsNullOrWhiteSpace(name) || String.IsNullOrWhiteSpace(type))
                        continue;

                    int j = 10;
                    Dictionary<string, BooleanFormula.Formula> dependencies = new Dictionary<string, BooleanFormula.Formula>();
                    // Dependency cells are scanned from column 10 until the first missing cell; a
                    // cell that does not split into exactly two parts on ':' is skipped without
                    // ending the scan, and a repeated key makes Add throw.
                    while ((cell = row.GetCell(j)) != null)
                    {
                        string[] parts = cell.ToString().Split(':');
                        if (parts.Length == 2)
                        {
                            dependencies.Add(parts[0], new BooleanFormula.Formula(parts[1]));
                        }
                        j++;
                    }

                    DataConfiguration dataConfig = new DataConfiguration
                    {
                        Section = section,
                        Block = block,
                        Index = index,
                        Expression = expression,
                        Condition = !String.IsNullOrWhiteSpace(condition) ? new ComparisonFormula.Formula(condition) : null,
                        PostUpdate = postUpdate,
                        KeepOldValue = keepOldValue,
                        Initial = !String.IsNullOrWhiteSpace(initial) ? initial : DataDefault.STATUS_OFF,
                        Dependencies = dependencies
                    };

                    // The comparison is case-sensitive; any other type text leaves the row unused.
                    if (type == "State")
                    {
                        _stateConfigDict.Add(name, dataConfig);
                    }
                    else if (type == "Value")
                    {
                        _valueConfigDict.Add(name, dataConfig);
                    }
                }
            }
        }

        public DataReader()
        {
            // Initiate States
            _stateDict = _stateConfigDict.ToDictionary(kvp => kvp.Key, kvp => new DataState() { State = kvp.Value.Initial });
            // Values start at 0 until a field or expression supplies one.
            _valueDict = _valueConfigDict.ToDictionary(kvp => kvp.Key, kvp => (decimal)0);
        }

        /// <summary>
        /// Copies only names this instance also has, writing into its own DataState objects so the
        /// two readers never share them.
        /// </summary>
        public void CopyFrom(DataReader source)
        {
            foreach (var kvp in source._stateDict)
            {
                if (!this._stateDict.ContainsKey(kvp.Key))
                    continue;
                this._stateDict[kvp.Key].State = kvp.Value.State;
            }
            foreach (var kvp in source._valueDict)
            {
                if (!this._valueDict.ContainsKey(kvp.Key))
                    continue;
                this._valueDict[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// Non-PostUpdate states are updated before the snapshot and PostUpdate states after it, so
        /// a PostUpdate state is returned with the value it got on the previous call (its Initial
        /// on the first call).
        /// </summary>
        public Dictionary<string, string> ReadStates(string rawData)
        {
            UpdateStatesDictionary(rawData, postUpdate: false);
            Dictionary<string, string> result = _stateDict.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.State);
            UpdateStatesDictionary(rawData, postUpdate: true);
            return result;
        }

        public Dictionary<string, decimal> ReadValues(string rawData)
        {
            UpdateValueDictionary(rawData);
            return new Dictionary<string, decimal>(_valueDict);
        }

        /// <summary>
        /// Only states go back to their Initial text; values are left as they are.
        /// </summary>
        public void ResetStateDict()
        {
            foreach (var kvp in _stateDict)
            {
                kvp.Value.State = _stateConfigDict[kvp.Key].Initial;
            }
        }

        #region Private method

        private void UpdateStatesDictionary(string rawData, bool postUpdate)
        {
            string[] fields = rawData.Trim().Split(DataDefault.DELIMITER_CHAR);

            if (!InBounds(1, fields))
                return;

            int logicalSectionIndex;
            // Field 1 must be an integer; otherwise the method returns before updating values or
            // states.
            if (!Int32.TryParse(fields[1], out logicalSectionIndex))
                return;

            UpdateValueDictionary(rawData);

            // Keys are lowercased for the formula; two value names differing only in case make
            // ToDictionary throw.
            Dictionary<string, double> paramDictionary = _valueDict
                .ToDictionary(kvp => kvp.Key.ToLower(), kvp => Convert.ToDouble(kvp.Value));

            Hashtable paramHashtable = new Hashtable(paramDictionary);

            foreach (var kvp in _stateConfigDict)
            {
                var configKey = kvp.Key;
                var config = kvp.Value;
                // Each call handles only the configs of one phase, as chosen by ReadStates.
                if (config.PostUpdate != postUpdate)
                    continue;

                DataState state;
                if (!_stateDict.TryGetValue(configKey, out state))
                    continue;

                string newValue = DataDefault.STATUS_OFF;

                // A condition takes priority over dependencies, and dependencies take priority
                // over reading a field character.
                if (config.Condition != null)
                {
                    // State must satisfy the statecommand condition
                    double compareResult = config.Condition.evaluate(paramHashtable);
                    newValue = (compareResult > 0) ? DataDefault.STATUS_ON : DataDefault.STATUS_OFF;
                }
                else if (config.Dependencies.Count > 0)
                {
                    // Rebuilt for each config, so states already changed earlier in this loop are
                    // seen by later formulas.
                    Dictionary<string, bool> stateParamDictionary = _stateDict
                        .ToDictionary(kvp2 => kvp2.Key.ToLower(), kvp2 => kvp2.Value.BooleanState);
                    // Exposes the section number from field 1 as a variable that is always true;
                    // Add throws if a state name already lowercases to the same text.
                    stateParamDictionary.Add(logicalSectionIndex.ToString(), true);
                    Hashtable stateParamHashtable = new Hashtable(stateParamDictionary);

                    bool noMatch = true;
                    // The first formula that evaluates true wins, and its key text becomes the new
                    // state.
                    foreach (var kvp2 in config.Dependencies)
                    {
                        if (kvp2.Value.evaluate(stateParamHashtable))
                        {
                            newValue = kvp2.Key;
                            noMatch = false;
                            break;
                        }
                    }
                    // With no match, the state is OFF unless KeepOldValue keeps the previous text.
                    if (noMatch && config.KeepOldValue == true)
                        newValue = state.State;
                }
                else
                {
                    // State is defined explicitly
                    if (!InBounds(config.Block, fields))
                        continue;

                    if (config.Index < 0 || config.Index >= fields[config.Block].Length)
                        continue;

                    // For example, with fields[2] equal to "1010" and Index 1, the character '0'
                    // is compared with STATUSCODE_OFF; any other character means ON.
                    char statusChar = fields[config.Block][config.Index];
                    newValue = statusChar.Equals(DataDefault.STATUSCODE_OFF) ? DataDefault.STATUS_OFF : DataDefault.STATUS_ON;
                }

                state.State = newValue;
            }
        }

        private void UpdateValueDictionary(string rawData)
        {
            string[] fields = rawData.Trim().Split(DataDefault.DELIMITER_CHAR);

            foreach (var kvp in _valueConfigDict)
            {
                // Only configs without an Expression read a raw field; computed ones are filled by
                // CalcColumns.
                if (!String.IsNullOrEmpty(kvp.Value.Expression))
                    continue;

                if (!InBounds(kvp.Value.Block, fields))
                    continue;

                string valueStr = fields[kvp.Value.Block];
                decimal value;
                // A failed parse keeps the previous value, which is 0 if the field has never
                // parsed.
                if (Decimal.TryParse(valueStr, out value))
                {
                    _valueDict[kvp.Key] = value;
                }
            }

            // Runs after the raw values are stored, so expressions see this line's numbers.
            CalcColumns(_valueDict);
        }

        /// <summary>
        /// Builds one DataTable row from the raw values, adds each expression as a computed column,
        /// then writes every column's result back into paramDict. For example, raw a = 2 and b = 3
        /// with an expression "a + b" put 5 under that config's name.
        /// </summary>
        private void CalcColumns(Dictionary<string, decimal> paramDict)
        {
            DataTable table = new DataTable();
            DataRow row = table.NewRow();

            foreach (var kvp in _valueConfigDict)
            {
                if (String.IsNullOrEmpty(kvp.Value.Expression))
                {
                    decimal value;
                    if (paramDict.TryGetValue(kvp.Key, out value))
                    {
                        DataColumn valueColumn = new DataColumn();
                        valueColumn.DataType = System.Type.GetType("System.Decimal");
                        valueColumn.ColumnName = kvp.Key;
                        table.Columns.Add(valueColumn);
                        // The column is added just before this assignment, so the name lookup
                        // finds it.
                        row[kvp.Key] = value;
                    }
                }
                else
                {
                    DataColumn calculatedColumn = new DataColumn();
                    calculatedColumn.DataType = System.Type.GetType("System.Decimal");
                    calculatedColumn.ColumnName = kvp.Key;
                    calculatedColumn.Expression = kvp.Value.Expression;
                    // Only EvaluateException is caught; a skipped expression keeps its previous
                    // value in paramDict, and other expression errors propagate.
                    try
                    {
                        table.Columns.Add(calculatedColumn);
                    }
                    catch (EvaluateException)
                    {
                        continue;
                    }
                }
            }

            // Computed columns are evaluated against this row once it belongs to the table.
            table.Rows.Add(row);

            int colLength = row.ItemArray.Length;

            for (var i = 0; i < colLength; i++)
            {
                string columnName = table.Columns[i].ColumnName;
                // ItemArray follows the column order, so index i pairs each value with
                // table.Columns[i].
                paramDict[columnName] = Convert.ToDecimal(row.ItemArray[i]);
            }
        }

        #endregion



        /// <summary>
        /// Kiểm tra phần tử có hợp lệ không?
        /// </summary>
        private bool InBounds(int index, Array array)
        {
            // Rejects negative indexes, including the -1 set for unparseable config cells.
            return index >= 0 && index < array.Length;
        }
    }
}
