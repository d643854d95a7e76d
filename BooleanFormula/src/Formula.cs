using System;
using System.Collections;

namespace BooleanFormula
{
	/// <summary>
	/// Formula class parses and evaulates Boolean formulas using variables
	/// </summary>
	public class Formula
	{
        /// <summary>
        /// Root of the parsed tree; null only if the constructor threw.
        /// </summary>
        FormulaObject formula;
        /// <summary>
        /// Constructor for Formula class takes a string which is parsed as a formula
        /// </summary>
        /// <param name="formulaString"></param>
        public Formula(string formulaString)
        {
            formula = null;
            // Infix input is first rewritten to space-separated prefix text, which the node parse
            // methods then consume.
            string s = ToPrefix(formulaString);
            s = s.Trim(); // Remove any white space
            FormulaObject a = new And();
            FormulaObject o = new Or();
            FormulaObject n = new Not();
            FormulaObject v = new Variable();
            if (a.nextIs(s))
            {
                s = a.parse(s);
                formula = a;
            }
            else if (o.nextIs(s))
            {
                s = o.parse(s);
                formula = o;
            }
            else if (n.nextIs(s))
            {
                s = n.parse(s);
                formula = n;
            }
            else if (v.nextIs(s))
            {
                s = v.parse(s);
                formula = v;
            }
            else if (s.Equals(""))
            {
                throw new Exception("Unexpected end of formula");
            }
            else
            {
                throw new Exception("Unknown token during parse [" + s[0] + "]");
            }
            // A complete parse must use the whole prefix string; leftover tokens mean the formula
            // had more than one top-level expression.
            if (!s.Trim().Equals(""))
            {
                throw new Exception("Unexpected remaining formula");
            }
        }

        /// <summary>
        /// Calculate the result of a Boolean formula
        /// </summary>
        /// <param name="variables">map of variable and Boolean values</param>
        /// <returns>Result of formula processing</returns>
        public bool evaluate(Hashtable variables)
        {
            // Never true after a successful constructor, since a failed parse throws before the
            // object exists.
            if (formula == null)
            {
                throw new Exception("Formula not parsed");
            }
            return formula.evaluate(variables);
        }

        /// <summary>
        /// Return the names of all the variables in the formula
        /// </summary>
        /// <returns>ArrayList of variable names</returns>
        public ArrayList getVarableNames()
        {
            // Get all of the variable names
            ArrayList allVariables = formula.getVariableNames();

            // Create a hastable and ArrayList for parsing
            Hashtable hashVariables = new Hashtable();
            // The Hashtable gives fast membership tests while the ArrayList keeps first-seen
            // order.
            ArrayList noDupVariables = new ArrayList();

            // go through all of the variables
            for (int i=0; i < allVariables.Count; i++)
            {
                // See if the variable is in the hash map
                if (!hashVariables.ContainsKey(allVariables[i].ToString()))
                {
                    // Add the variable to the hash map
                    hashVariables.Add(allVariables[i].ToString(), allVariables[i].ToString());
                    // Add the variable to the non duplicated list
                    noDupVariables.Add(allVariables[i].ToString());
                }
            }

            // Return the ArrayList
            return noDupVariables;
        }

        /// <summary>
        /// Convert a Boolean formula from infix format to prefix format
        ///  designed after the usual infix to postfix stack conversion,
        ///  except no error checking for number of variables and unary operator are not included
        /// </summary>
        /// <param name="input">Boolean formula in Infix format</param>
        /// <returns>Boolean formula in prefix format</returns>
        public static string ToPrefix(string input)
        {
            input = input.ToLower();
            Stack stk = new Stack();
            string retVal = "";

            for (int i = input.Length - 1; i >= 0; i--)
            {
                if (input[i] == '!' || input[i] == '&' || input[i] == '|')
                {
                    // It is an operator
                    if (stk.Count > 0)
                    {
                        int top = OperatorValue(stk.Peek().ToString()[0]);
                        int current = OperatorValue(input[i]);
                        // A lower-priority operator flushes waiting higher-priority ones to the
                        // output up to an open ")", so "&" binds tighter than "|": "a | b & c"
                        // gives "| a & b c".
                        if (current < top)
                        {
                            while (stk.Count > 0 && !stk.Peek().Equals(")") && OperatorValue(stk.Peek().ToString()[0]) > current)
                            {
                                retVal = stk.Pop() + " " + retVal;
                            }
                            stk.Push(input[i].ToString());
                        }
                        else
                            stk.Push(input[i].ToString());
                    }
                    else
                        stk.Push(input[i].ToString());
                }
                else if (input[i] == '(')
                {
                    // Peek on an empty stack throws, which is reported as an unmatched
                    // parenthesis.
                    try
                    {
                        while (!stk.Peek().ToString().Equals(")"))
                        {
                            retVal = stk.Pop() + " " + retVal;
                        }
                        stk.Pop();
                    }
                    catch (Exception)
                    {
                        throw new Exception("Missing ) in formula");
                    }
                }
                else if (input[i] == ')')
                {
                    stk.Push(input[i].ToString());
                }
                else if (input[i] == '_' || input[i] == 'a' || input[i] == 'b' || 
                         input[i] == 'c' || input[i] == 'd' || input[i] == 'e' || 
                         input[i] == 'f' || input[i] == 'g' || input[i] == 'h' || 
                         input[i] == 'i' || input[i] == 'j' || input[i] == 'k' || 
                         input[i] == 'l' || input[i] == 'm' || input[i] == 'n' || 
                         input[i] == 'o' || input[i] == 'p' || input[i] == 'q' || 
                         input[i] == 'r' || input[i] == 's' || input[i] == 't' || 
                         input[i] == 'u' || input[i] == 'v' || input[i] == 'w' || 
                         input[i] == 'x' || input[i] == 'y' || input[i] == 'z' ||
                         input[i] == '0' || input[i] == '1' || input[i] == '2' ||
                         input[i] == '3' || input[i] == '4' || input[i] == '5' ||
                         input[i] == '6' || input[i] == '7' || input[i] == '8' ||
                         input[i] == '9')
                {
                    // Reads the whole name backwards; the loop stops one past its start, so i is
                    // moved back up for the for loop's decrement.
                    string name = "";
                    while (i >= 0 && (input[i] == '_' || input[i] == 'a' || input[i] == 'b' ||
                            input[i] == 'c' || input[i] == 'd' || input[i] == 'e' ||
                            input[i] == 'f' || input[i] == 'g' || input[i] == 'h' ||
                            input[i] == 'i' || input[i] == 'j' || input[i] == 'k' ||
                            input[i] == 'l' || input[i] == 'm' || input[i] == 'n' ||
                            input[i] == 'o' || input[i] == 'p' || input[i] == 'q' ||
                            input[i] == 'r' || input[i] == 's' || input[i] == 't' ||
                            input[i] == 'u' || input[i] == 'v' || input[i] == 'w' ||
                            input[i] == 'x' || input[i] == 'y' || input[i] == 'z' ||
                            input[i] == '0' || input[i] == '1' || input[i] == '2' ||
                            input[i] == '3' || input[i] == '4' || input[i] == '5' ||
                            input[i] == '6' || input[i] == '7' || input[i] == '8' ||
                            input[i] == '9'))
                    {
                        name = input[i] + name;
                        i--;
                    }
                    i++;
                    retVal = name + " " + retVal;
                    
                }
                else if (input[i] == ' ')
                {
                    // do nothing
                }
                else
                    throw new Exception("UNKNOWN token");
            }

            // Flushes remaining operators; any leftover ")" (an unmatched one) is dropped
            // silently.
            while (stk.Count > 0)
            {
                if (!stk.Peek().Equals(")"))
                {
                    retVal = stk.Pop() + " " + retVal;
                }
                else
                {
                    stk.Pop();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Return integer value for operator
        /// </summary>
        /// <param name="value">char representing operator</param>
        /// <returns>integer representing the operator</returns>
        public static int OperatorValue(char value)
        {
            if (value == '|')
            {
                return 0;
            }
            else if (value == '&')
            {
                return 1;
            }
            else if (value == '!')
            {
                return 2;
            }
            else if (value == ')')
            {
                return 3;
            }
            else if (value == '(')
            {
                return 4;
            }

            throw new Exception("Unknown Operator");
        }
	}
}
