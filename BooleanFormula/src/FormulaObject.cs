/*
 * Common contract for formula tree nodes: nextIs peeks at the next token, parse consumes it, and
 * evaluate computes the result.
 */
using System.Collections;

namespace BooleanFormula
{
    interface FormulaObject
    {
        string parse(string s);

        bool evaluate(Hashtable variables);

        bool nextIs(string s);

        ArrayList getVariableNames();
    }
}
