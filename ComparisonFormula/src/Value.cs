/*
 * Parses a numeric literal from formula text and holds it. evaluate returns the stored number, and
 * the node reports no variable names.
 */
using System;
using System.Collections;

namespace ComparisonFormula
{
    class Value : FormulaObject
    {
        /// <summary>
        /// Stays 0 until parse stores the literal.
        /// </summary>
        private double value = 0;
        /// <summary>
        /// Reads the leading run of digits and dots. "3.25 &gt; x" stores 3.25 and returns "&gt;
        /// x". A second '.' throws, and an empty run makes Double.Parse throw a FormatException.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            int i = 0;
            string processed = "";
            bool hasDecimal = false;

            while (i < s.Length && (s[i].Equals('0') || s[i].Equals('1') || s[i].Equals('2') || s[i].Equals('3') ||
                s[i].Equals('4') || s[i].Equals('5') || s[i].Equals('6') || s[i].Equals('7') ||
                s[i].Equals('8') || s[i].Equals('9') || s[i].Equals('.')))
            {
                processed += s[i].ToString();
                if (s[i].Equals('.'))
                {
                    if (!hasDecimal)
                        hasDecimal = true;
                    else
                        throw new Exception("A Value can only have one .");
                }
                i++;
            }
            // Invariant culture keeps '.' as the decimal separator whatever the current culture
            // is.
            value = Double.Parse(processed, System.Globalization.CultureInfo.InvariantCulture);
            return s.Substring(i).Trim();
        }

        public double evaluate(Hashtable variables)
        {
            return value;
        }

        /// <summary>
        /// Only a leading digit counts, so text starting with '.' is not taken as a number by the
        /// dispatchers.
        /// </summary>
        public bool nextIs(string s)
        {
            s = s.Trim();
            return s.StartsWith("0", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("1", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("2", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("3", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("4", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("5", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("6", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("7", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("8", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("9", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Returns a new list on each call, so callers that append other nodes' names to it
            // change nothing stored here.
            return new ArrayList();
        }
    }
}
