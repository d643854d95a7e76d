/*
 * Represents logical negation in the prefix formula tree. parse consumes a leading '!' and exactly
 * one operand subtree, and evaluate inverts that operand's result. getVariableNames passes the
 * operand's list through unchanged.
 */
using System;
using System.Collections;

namespace BooleanFormula
{
    class Not : FormulaObject
    {
        /// <summary>
        /// For "! &amp; a b" the operand becomes And(a, b) and the text after it is returned. A
        /// bare "!" throws the end-of-formula exception.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim(); // Remove any white space
            if ( !s.StartsWith("!") )
            {
                throw new Exception("Illegal parse of not");
            }
            string substring;
            substring = s.Substring(1); // Move past the !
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
                // Checked only after every nextIs call fails, because the else branch reads
                // substring[0], which would fail on an empty string.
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
            if (operand1 == null)
            {
                throw new Exception("NULL operand in Not");
            }

            // Negates the whole subtree's result; for example, "! & a b" with a true and b false
            // gives true.
            return !operand1.evaluate(variables);
        }

        public bool nextIs(string s)
        {
            s = s.Trim(); // Remove any white space
            if (s.StartsWith("!", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
        public ArrayList getVariableNames()
        {
            // Requires parse to have run, because operand1 stays null until then.
            return operand1.getVariableNames();
        }

        FormulaObject operand1 = null;
    }
}
