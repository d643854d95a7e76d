/*
 * Represents a greater-than test between two child nodes of a parsed prefix formula. parse
 * consumes a leading '>' and then parses the left and right operands in sequence, choosing each
 * one's node type by the first matching nextIs and recursing into that node. evaluate turns the
 * comparison into 1 or 0 so it can be nested inside other operators, and getVariableNames gathers
 * the names from both sides.
 */
using System;
using System.Collections;

namespace ComparisonFormula
{
    class Greater : FormulaObject
    {
        /// <summary>
        /// Left and right operands, in the order they follow the '&gt;'. Both are null until parse
        /// sets them.
        /// </summary>
        private FormulaObject operand1 = null;
        private FormulaObject operand2 = null;

        /// <summary>
        /// Strips the '&gt;', parses two operand subexpressions, and hands back the trimmed text
        /// that remains after the second.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            if (!s.StartsWith(">"))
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
            // Dispatch order puts the operator symbols first and the operand types last. When
            // nothing matches, the error raised depends on whether any text is left.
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
            // A second set of instances, because reusing the node now stored in operand1 would
            // overwrite it and make both operands the same object.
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
                throw new Exception("NULL operand in Greater");
            // 1 when the left value is strictly larger, such as 3 against 2. Equal values, or a
            // NaN on either side such as from 0/0, give 0.
            if (operand1.evaluate(variables) > operand2.evaluate(variables))
                return 1;
            return 0;
        }

        public bool nextIs(string s)
        {
            s = s.Trim();
            return s.StartsWith(">", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Extends the left operand's list with the right operand's names, so order follows the
            // formula and repeats are kept. The operands must already be parsed.
            ArrayList names = operand1.getVariableNames();
            ArrayList theseNames = operand2.getVariableNames();
            for (int i = 0; i < theseNames.Count; i++)
                names.Add(theseNames[i]);
            return names;
        }
    }
}
