/*
 * Represents an equality test between two child nodes in a parsed prefix formula. parse consumes a
 * leading '=' and then builds the left and right operands one after the other, using the same
 * first-match dispatch over the node types and recursing into whichever node matches. evaluate
 * compares the two child values and yields 1 or 0, so the result can feed into another operator as
 * a number. getVariableNames merges both children's names.
 */
using System;
using System.Collections;

namespace ComparisonFormula
{
    class Equal : FormulaObject
    {
        /// <summary>
        /// Left and right sides of the comparison. They are null until parse assigns them, which
        /// evaluate checks before use.
        /// </summary>
        private FormulaObject operand1 = null;
        private FormulaObject operand2 = null;

        /// <summary>
        /// Consumes the '=' and exactly two operand subexpressions, then returns the unread
        /// remainder of the text, trimmed.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            if (!s.StartsWith("="))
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
            // Operators are checked before the operand types, and the first nextIs that accepts
            // the text decides the node. If none does, the text was empty or began with an
            // unrecognized character.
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
            // Fresh objects for the second operand, because the node just parsed is stored in
            // operand1 and must not be parsed over.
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
                throw new Exception("NULL operand in Add");
            // Exact double comparison: 1/3 against 0.333 gives 0. NaN on either side, as from 0/0,
            // also gives 0 because NaN equals nothing.
            if (operand1.evaluate(variables) == operand2.evaluate(variables))
                return 1;
            return 0;
        }

        public bool nextIs(string s)
        { 
            s = s.Trim();
            return s.StartsWith("=", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Grows operand1's list with operand2's names. Duplicates stay, and the operands must
            // already be parsed.
            ArrayList names = operand1.getVariableNames();
            ArrayList theseNames = operand2.getVariableNames();
            for (int i = 0; i < theseNames.Count; i++)
                names.Add(theseNames[i]);
            return names;
        }
    }
}
