/*
 * Represents a division node in a parsed prefix formula and holds two child nodes. parse reads a
 * leading '/' and then two operand subexpressions in turn. For each operand it picks the node type
 * by trying the types' nextIs checks in a fixed order, then recurses into that node's parse, so a
 * nested operator consumes its own operands before control returns. evaluate divides the first
 * child's value by the second's, and getVariableNames joins the children's name lists. Both rely
 * on parse having filled the operands.
 */
using System;
using System.Collections;

namespace ComparisonFormula
{
    class Divide : FormulaObject
    {
        /// <summary>
        /// Dividend and divisor nodes. They stay null until parse fills them, in the order they
        /// appear after the '/'.
        /// </summary>
        private FormulaObject operand1 = null;
        private FormulaObject operand2 = null;

        /// <summary>
        /// Accepts text whose first non-blank character is '/', builds both operands from the text
        /// after it, and returns whatever is left, trimmed, for the caller to continue with.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            if (!s.StartsWith("/"))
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
            // The first node type whose nextIs accepts the text wins, so the operator symbols are
            // tested before the operand checks. An empty or unrecognized start falls through to
            // the errors below.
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
            // New instances are needed because the node chosen above is now held in operand1.
            // Parsing into that same object again would overwrite its fields and leave both
            // operands pointing at one node.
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
            // Plain double division, so a divisor that evaluates to 0 gives infinity or NaN
            // instead of an exception. Operand values 6 and 3 give 2.
            return operand1.evaluate(variables) / operand2.evaluate(variables);
        }

        public bool nextIs(string s)
        { 
            s = s.Trim();
            return s.StartsWith("/", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Appends operand2's names to the list operand1 returns, so names come out left to
            // right and repeats are kept.
            ArrayList names = operand1.getVariableNames();
            ArrayList theseNames = operand2.getVariableNames();
            for (int i = 0; i < theseNames.Count; i++)
                names.Add(theseNames[i]);
            return names;
        }
    }
}
