/*
 * Represents a binary conjunction node in a prefix-notation Boolean formula tree. parse consumes a
 * leading '&' and then builds two operand subtrees. For each operand it asks fresh And, Or, Not
 * and Variable nodes whether the next token is theirs, and it hands back the text it did not
 * consume. evaluate and getVariableNames then walk those operands, so both depend on parse having
 * filled them.
 */
using System;
using System.Collections;

namespace BooleanFormula
{
    class And : FormulaObject
    {
        /// <summary>
        /// For prefix text such as "&amp; a | b c", the first operand becomes Variable a and the
        /// rest, "| b c", becomes an Or for the second operand. The method returns "", which the
        /// caller then checks.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim(); // Remove any white space
            if (!s.StartsWith("&"))
            {
                throw new Exception("Illegal parse of and");
            }
            string substring;
            substring = s.Substring(1); // Move past the &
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
                // else branch because that branch reads substring[0], which would fail on an empty
                // string.
                throw new Exception("Unexpected end of formula");
            }
            else
            {
                throw new Exception("Unknown token during parse [" + substring[0] + "]");
            }
            // Leaves the second operand's token at the front, so the next round of nextIs checks
            // sees it directly.
            substring = substring.Trim();

            // Try to parse the remaining string with all possiable types
            a = new And();
            // Fresh nodes are needed because the node chosen in the first round is now held as
            // operand1, and reparsing it would replace that subtree.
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
                throw new Exception("NULL operand in And");
            }

            // C# && short-circuits, so operand2 is not evaluated when operand1 is false.
            return (operand1.evaluate(variables) && operand2.evaluate(variables));

        }

        public bool nextIs(string s)
        {
            s = s.Trim(); // Remove any white space
            if (s.StartsWith("&", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
        public ArrayList getVariableNames()
        {
            ArrayList a;
            // Appends operand2's names onto the list operand1 returned, keeping left-to-right
            // order. Repeated names stay here; Formula.getVarableNames removes them later.
            a = operand1.getVariableNames();
            ArrayList b = operand2.getVariableNames();
            for(int i = 0; i < b.Count; i++)
            {
                a.Add(b[i]);
            }
            return a;
        }

        FormulaObject operand1 = null;
        FormulaObject operand2 = null;
    }
}
