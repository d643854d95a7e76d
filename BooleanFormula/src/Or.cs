/*
 * Represents a binary disjunction node in a prefix-notation Boolean formula tree. parse consumes a
 * leading '|' and builds two operand subtrees by trying fresh And, Or, Not and Variable nodes on
 * the next token. It returns the text left after them. evaluate and getVariableNames walk those
 * operands, so they depend on parse having filled both.
 */
using System;
using System.Collections;

namespace BooleanFormula
{
    class Or : FormulaObject
    {
        /// <summary>
        /// For "| ! a b", operand1 becomes Not(a) and the remaining "b" becomes a Variable for
        /// operand2. The method then returns "" for the caller to check.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim(); // Remove any white space
            if (!s.StartsWith("|"))
            {
                throw new Exception("Illegal parse of or");
            }
            string substring;
            substring = s.Substring(1); // Move past the |
            substring = substring.Trim(); // Remove any white space

            // Try to parse the remaining string with all possiable types
            FormulaObject a = new And();
            FormulaObject o = new Or();
            FormulaObject n = new Not();
            FormulaObject v = new Variable();
            if (a.nextIs(substring))
            {
                substring = a.parse(substring);
                operand1 = a;
            }
            else if (o.nextIs(substring))
            {
                substring = o.parse(substring);
                operand1 = o;
            }
            else if (n.nextIs(substring))
            {
                substring = n.parse(substring);
                operand1 = n;
            }
            else if (v.nextIs(substring))
            {
                substring = v.parse(substring);
                operand1 = v;
            }
            else if (substring.Equals(""))
            {
                // Reached only when no node type claims the text. Emptiness is tested before the
                // else branch, whose substring[0] would fail on an empty string.
                throw new Exception("Unexpected end of formula");
            }
            else
            {
                throw new Exception("Unknown token during parse [" + substring[0] + "]");
            }
            // Trims so that the second operand's first token starts the string for the next nextIs
            // round.
            substring = substring.Trim();

            // Try to parse the remaining string with all possiable types
            a = new And();
            // New instances are needed because the node chosen earlier is now held as operand1,
            // and reparsing it would replace that subtree.
            o = new Or();
            n = new Not();
            v = new Variable();
            if (a.nextIs(substring))
            {
                substring = a.parse(substring);
                operand2 = a;
            }
            else if (o.nextIs(substring))
            {
                substring = o.parse(substring);
                operand2 = o;
            }
            else if (n.nextIs(substring))
            {
                substring = n.parse(substring);
                operand2 = n;
            }
            else if (v.nextIs(substring))
            {
                substring = v.parse(substring);
                operand2 = v;
            }
            else if (substring.Equals(""))
            {
                throw new Exception("Unexpected end of formula");
            }
            else
            {
                throw new Exception("Unknown token during parse [" + substring[0] + "]");
            }
            substring = substring.Trim();
            return substring;
        }

        public bool evaluate(Hashtable variables)
        {
            if (operand1 == null || operand2 == null)
            {
                throw new Exception("NULL operand in Or");
            }

            // || short-circuits, so operand2 is skipped when operand1 is already true.
            return (operand1.evaluate(variables) || operand2.evaluate(variables));
        }

        public bool nextIs(string s)
        {
            s = s.Trim(); // Remove any white space
            if (s.StartsWith("|", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
        public ArrayList getVariableNames()
        {
            ArrayList a;
            // Adds operand2's names to the list operand1 returned, so the order is left to right
            // and duplicates remain.
            a = operand1.getVariableNames();
            ArrayList b = operand2.getVariableNames();
            for (int i = 0; i < b.Count; i++)
            {
                a.Add(b[i]);
            }
            return a;
        }

        FormulaObject operand1 = null;
        FormulaObject operand2 = null;
    }
}
