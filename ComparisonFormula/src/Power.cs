/*
 * Represents an exponentiation node with a base and an exponent child in a parsed prefix formula.
 * parse reads a leading '^', then builds the base and the exponent in turn, each through
 * first-match dispatch over the node types and recursion into the chosen node. evaluate raises the
 * base's value to the exponent's value, and getVariableNames combines the two children's names.
 * Both need parse to have run first.
 */
using System;
using System.Collections;

namespace ComparisonFormula
{
    class Power : FormulaObject
    {
        /// <summary>
        /// Base and exponent nodes, in the order they follow the '^'. They are null until parse
        /// fills them.
        /// </summary>
        private FormulaObject operand1 = null;
        private FormulaObject operand2 = null;

        /// <summary>
        /// Expects '^' first, parses base then exponent from the text after it, and returns the
        /// trimmed leftover text.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim();
            if (!s.StartsWith("^"))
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
            // Operator symbols are tested before the operand types, and the first accepting nextIs
            // selects the node. If none accepts, empty text and an unknown first character raise
            // different errors.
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
            // Fresh objects are needed because the base node is now held in operand1, and parsing
            // over it would make both operands the same node.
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
            // Math.Pow rules apply: base 2 with exponent 3 gives 8, and a negative base with a
            // fractional exponent gives NaN.
            return Math.Pow(operand1.evaluate(variables), operand2.evaluate(variables));
        }

        public bool nextIs(string s)
        {
            s = s.Trim();
            return s.StartsWith("^", StringComparison.InvariantCultureIgnoreCase);
        }

        public ArrayList getVariableNames()
        {
            // Joins base names then exponent names into the list from operand1, keeping repeats.
            ArrayList names = operand1.getVariableNames();
            ArrayList theseNames = operand2.getVariableNames();
            for (int i = 0; i < theseNames.Count; i++)
                names.Add(theseNames[i]);
            return names;
        }
    }
}
