using System;
using System.Collections;

namespace ComparisonFormula
{
    /// <summary>
    /// Represents a less-than test between two child nodes of a parsed prefix formula. parse
    /// consumes a leading '&lt;' and then the left and right operands, each chosen by the first
    /// node type whose nextIs accepts the text and built by that node's own recursive parse.
    /// evaluate returns 1 when the comparison holds and 0 otherwise, so results can nest
    /// numerically, and getVariableNames collects names from both sides.
    /// </summary>
    class Less : FormulaObject
    {
        /// <summary>
        /// Operands of the comparison, left then right. They stay null until parse assigns them.
        /// </summary>
        private FormulaObject operand1 = null;
        private FormulaObject operand2 = null;

        /// <summary>
        /// Requires a leading '&lt;', builds two operand subexpressions from what follows, and
        /// returns the trimmed rest for the caller.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            if (!s.StartsWith("<"))
                throw new Exception("Illegal parse of add");
            string rest = s.Substring(1);
            rest = rest.Trim();
            FormulaObject gt = new Greater();
            FormulaObject lt = new Less();
            FormulaObject eq = new Equal();
            FormulaObject div = new Divide();
            FormulaObject power = new Power();
            FormulaObject var = new Variable();
            FormulaObject val = new Value();
            // The first nextIs that accepts the text picks the node, with operators tried before
            // operand types. Empty text and an unrecognized first character raise different
            // errors.
            if (gt.nextIs(rest))
            {
                rest = gt.parse(rest);
                operand1 = gt;
            }
            else if (lt.nextIs(rest))
            {
                rest = lt.parse(rest);
                operand1 = lt;
            }
            else if (eq.nextIs(rest))
            {
                rest = eq.parse(rest);
                operand1 = eq;
            }
            else if (div.nextIs(rest))
            {
                rest = div.parse(rest);
                operand1 = div;
            }
            else if (power.nextIs(rest))
            {
                rest = power.parse(rest);
                operand1 = power;
            }
            else if (var.nextIs(rest))
            {
                rest = var.parse(rest);
                operand1 = var;
            }
            else if (val.nextIs(rest))
            {
                rest = val.parse(rest);
                operand1 = val;
            }
            else
            {
                if (rest.Equals(""))
                    throw new Exception("Unexpected end of formula");
                throw new Exception("Unknown token during parse [" + rest[0] + "]");
            }
            rest = rest.Trim();
            // New instances are needed because operand1 holds the node just parsed. Parsing into
            // it again would overwrite it and leave both operands as one object.
            gt = new Greater();
            lt = new Less();
            eq = new Equal();
            div = new Divide();
            power = new Power();
            var = new Variable();
            val = new Value();
            if (gt.nextIs(rest))
            {
                rest = gt.parse(rest);
                operand2 = gt;
            }
            else if (lt.nextIs(rest))
            {
                rest = lt.parse(rest);
                operand2 = lt;
            }
            else if (eq.nextIs(rest))
            {
                rest = eq.parse(rest);
                operand2 = eq;
            }
            else if (div.nextIs(rest))
            {
                rest = div.parse(rest);
                operand2 = div;
            }
            else if (power.nextIs(rest))
            {
                rest = power.parse(rest);
                operand2 = power;
            }
            else if (var.nextIs(rest))
            {
                rest = var.parse(rest);
                operand2 = var;
            }
            else if (val.nextIs(rest))
            {
                rest = val.parse(rest);
                operand2 = val;
            }
            else
            {
                if (rest.Equals(""))
                    throw new Exception("Unexpected end of formula");
                throw new Exception("Unknown token during parse [" + rest[0] + "]");
            }
            rest = rest.Trim();
            return rest;
        }

        public double evaluate(Hashtable variables)
        {
            if (operand1 == null || operand2 == null)
                throw new Exception("NULL operand in Less");
            // 1 only when the left value is strictly smaller, such as 2 against 3. Equal values,
            // or NaN on either side, give 0.
            if (operand1.evaluate(variables) < operand2.evaluate(variables))
                return 1;
            return 0;
        }

        public bool nextIs(string s)
        {
            s = s.Trim();
            return s.StartsWith("<", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Adds the right operand's names after the left operand's, so order follows the
            // formula and duplicates are left in. The operands must already be parsed.
            ArrayList names = operand1.getVariableNames();
            ArrayList theseNames = operand2.getVariableNames();
            for (int i = 0; i < theseNames.Count; i++)
                names.Add(theseNames[i]);
            return names;
        }
    }
}
