using System;
using System.Collections;
using System.Linq;

namespace ComparisonFormula {
    class Variable : FormulaObject {
        private string variableName = "";

        public string parse(string s) {
            s = s.Trim();
            int i = 0;
            // Only lowercase ASCII letters and underscore are taken, and the loop stops at the
            // first other character. For "abc < 5" the name is "abc" and "< 5" is returned; for
            // "Abc" nothing is read and the name stays empty.
            for (; i < s.Length && (s[i].Equals('_') || s[i].Equals('a') || s[i].Equals('b') || s[i].Equals('c') || s[i].Equals('d') || s[i].Equals('e') || s[i].Equals('f') || s[i].Equals('g') || s[i].Equals('h') || s[i].Equals('i') || s[i].Equals('j') || s[i].Equals('k') || s[i].Equals('l') || s[i].Equals('m') || s[i].Equals('n') || s[i].Equals('o') || s[i].Equals('p') || s[i].Equals('q') || s[i].Equals('r') || s[i].Equals('s') || s[i].Equals('t') || s[i].Equals('u') || s[i].Equals('v') || s[i].Equals('w') || s[i].Equals('x') || s[i].Equals('y') || s[i].Equals('z')); i++){
                // Appends to the stored name, so a second parse on the same instance extends the
                // earlier name; use one instance per parse.
                variableName += s[i];
            }

            return s.Substring(i).Trim();
        }

        public double evaluate(Hashtable variables) {
            // Lookup uses the name exactly as parsed, so the table's keys must match its case.
            if (variables.Contains(variableName)) {
                // A stored null converts to 0, while a value Convert cannot turn into a double
                // throws here instead.
                return Convert.ToDouble(variables[variableName]);
            } else {
                throw new Exception("Undefined variable '" + variableName + "'");
            }
        }

        public bool nextIs(string s) {
            s = s.Trim();
            // Lowercase letters only, as parse reads them; unlike parse, a leading underscore is
            // not accepted.
            return s.StartsWith("a", StringComparison.Ordinal) || s.StartsWith("b", StringComparison.Ordinal) || s.StartsWith("c", StringComparison.Ordinal) || s.StartsWith("d", StringComparison.Ordinal) || s.StartsWith("e", StringComparison.Ordinal) || s.StartsWith("f", StringComparison.Ordinal) || s.StartsWith("g", StringComparison.Ordinal) || s.StartsWith("h", StringComparison.Ordinal) || s.StartsWith("i", StringComparison.Ordinal) || s.StartsWith("j", StringComparison.Ordinal) || s.StartsWith("k", StringComparison.Ordinal) || s.StartsWith("l", StringComparison.Ordinal) || s.StartsWith("m", StringComparison.Ordinal) || s.StartsWith("n", StringComparison.Ordinal) || s.StartsWith("o", StringComparison.Ordinal) || s.StartsWith("p", StringComparison.Ordinal) || s.StartsWith("q", StringComparison.Ordinal) || s.StartsWith("r", StringComparison.Ordinal) || s.StartsWith("s", StringComparison.Ordinal) || s.StartsWith("t", StringComparison.Ordinal) || s.StartsWith("u", StringComparison.Ordinal) || s.StartsWith("v", StringComparison.Ordinal) || s.StartsWith("w", StringComparison.Ordinal) || s.StartsWith("x", StringComparison.Ordinal) || s.StartsWith("y", StringComparison.Ordinal) || s.StartsWith("z", StringComparison.Ordinal);
        }

        public ArrayList getVariableNames() {
            ArrayList res = new ArrayList();
            res.Add(variableName);
            return res;
        }
    }
}
