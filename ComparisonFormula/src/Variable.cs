/*
 * Reads a name from the front of formula text and later looks up a numeric value for it. nextIs
 * tests whether trimmed text starts with a letter, parse consumes the name and returns the text
 * after it, evaluate reads that name from a table of values, and getVariableNames reports it as a
 * one-item list.
 */
using System;
using System.Collections;
using System.Linq;

namespace ComparisonFormula {
    class Variable : FormulaObject {
        /// <summary>
        /// Starts empty and parse appends to it, so every parse call extends whatever name the
        /// instance already holds.
        /// </summary>
        private string variableName = "";

        public string parse(string s) {
            s = s.Trim();
            int i = 0;
            // Collects lowercase letters and underscores only; for "ab_1 + c" the loop stops at
            // '1' with the name "ab_".
            for (; i < s.Length && (s[i].Equals('_') || s[i].Equals('a') || s[i].Equals('b') || s[i].Equals('c') || s[i].Equals('d') || s[i].Equals('e') || s[i].Equals('f') || s[i].Equals('g') || s[i].Equals('h') || s[i].Equals('i') || s[i].Equals('j') || s[i].Equals('k') || s[i].Equals('l') || s[i].Equals('m') || s[i].Equals('n') || s[i].Equals('o') || s[i].Equals('p') || s[i].Equals('q') || s[i].Equals('r') || s[i].Equals('s') || s[i].Equals('t') || s[i].Equals('u') || s[i].Equals('v') || s[i].Equals('w') || s[i].Equals('x') || s[i].Equals('y') || s[i].Equals('z')); i++){
                variableName += s[i];
            }

            // Returns the unconsumed rest, trimmed, e.g. "1 + c" from the example above; empty
            // text gives an empty name and an empty rest.
            return s.Substring(i).Trim();
        }

        public double evaluate(Hashtable variables) {
            if (variables.Contains(variableName)) {
                return Convert.ToDouble(variables[variableName]);
            } else {
                throw new Exception("Undefined variable '" + variableName + "'");
            }
        }

        public bool nextIs(string s) {
            s = s.Trim();
            // Matches any letter from a to z ignoring case, so "X1" passes, while text starting
            // with an underscore or digit does not.
            return s.StartsWith("a", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("b", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("c", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("d", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("e", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("f", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("g", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("h", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("i", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("j", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("k", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("l", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("m", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("n", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("o", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("p", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("q", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("r", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("s", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("t", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("u", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("v", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("w", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("x", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("y", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("z", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames() {
            ArrayList res = new ArrayList();
            res.Add(variableName);
            return res;
        }
    }
}
