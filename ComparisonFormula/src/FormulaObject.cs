/*
 * Shared contract for formula parts that parse text, evaluate values and list variable names.
 */
using System.Collections;

namespace ComparisonFormula {
    interface FormulaObject {
        string parse(string s);
        double evaluate(Hashtable variables);
        bool nextIs(string s);
        ArrayList getVariableNames();
    }
}
