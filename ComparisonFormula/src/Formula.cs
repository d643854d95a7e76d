/*
 * Converts an infix comparison string into a prefix token string with an operator stack, then
 * builds a tree of node objects from that prefix text and evaluates it against a table of variable
 * values. The constructor runs ToPrefix, feeds the result to the same first-match dispatch the
 * operator nodes use, and rejects leftover text, so it either sets the root or throws. evaluate
 * and getVarableNames delegate to the root node, and the latter removes duplicate names.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ComparisonFormula
{
    public class Formula
    {
        /// <summary>
        /// Root node of the parsed tree, assigned by the dispatch in the constructor.
        /// </summary>
        private FormulaObject formula;

        public Formula(string formulaString)
        {
            formula = null;

            // run ToPrefix for all input strings
            string parseMe = ToPrefix(formulaString);
            // ToPrefix prepends each token followed by a space, so its result ends in a space that
            // this trim removes.
            parseMe = parseMe.Trim();
            FormulaObject gt = new Greater();
            FormulaObject lt = new Less();
            FormulaObject eq = new Equal();
            FormulaObject div = new Divide();
            FormulaObject power = new Power();
            FormulaObject var = new Variable();
            FormulaObject val = new Value();
            // The first token in prefix order becomes the root. If it is an operator, its parse
            // recursively consumes the operands that follow.
            if (gt.nextIs(parseMe))
            {
                parseMe = gt.parse(parseMe);
                formula = gt;
            }
            else if (lt.nextIs(parseMe))
            {
                parseMe = lt.parse(parseMe);
                formula = lt;
            }
            else if (eq.nextIs(parseMe))
            {
                parseMe = eq.parse(parseMe);
                formula = eq;
            }
            else if (div.nextIs(parseMe))
            {
                parseMe = div.parse(parseMe);
                formula = div;
            }
            else if (power.nextIs(parseMe))
            {
                parseMe = power.parse(parseMe);
                formula = power;
            }
            else if (var.nextIs(parseMe))
            {
                parseMe = var.parse(parseMe);
                formula = var;
            }
            else if (val.nextIs(parseMe))
            {
                parseMe = val.parse(parseMe);
                formula = val;
            }
            else
            {
                if (parseMe.Equals(""))
                    throw new Exception("Unexpected end of formula");
                throw new Exception("Unknown token during parse [" + parseMe[0] + "]");
            }
            // Text left after the root node's parse means the prefix held more than one complete
            // expression, and it is rejected instead of being ignored.
            if (!parseMe.Trim().Equals(""))
                throw new Exception("Unexpected remaining formula");
        }

        public double evaluate(Hashtable variables)
        {
            if (formula == null)
                throw new Exception("Formula not parsed");
            return formula.evaluate(variables);
        }

        public ArrayList getVarableNames()
        {
            // The node lists keep every occurrence. The Hashtable records names already emitted,
            // so each name appears once, in order of first appearance; a > a gives the single
            // entry a.
            ArrayList names = formula.getVariableNames();
            Hashtable table = new Hashtable();
            ArrayList newList = new ArrayList();
            for (int i = 0; i < names.Count; i++)
                if (!table.ContainsKey(names[i].ToString()))
                {
                    table.Add(names[i].ToString(), names[i].ToString());
                    newList.Add(names[i].ToString());
                }
            return newList;
        }

        /// <summary>
        /// Turns infix text into space-separated prefix by scanning right to left and prepending
        /// each token. For a/b&gt;c: c is emitted, '&gt;' is stacked, b is emitted, '/' (3 is not
        /// below 1) is stacked on top, then a; the final drain prepends '/' and then '&gt;', giving
        /// "&gt; / a b c ", which is a/b compared with c. For a&gt;b/c, '&gt;' (1) is below '/'
        /// (3), so '/' is emitted first, giving "&gt; a / b c ".
        /// </summary>
        public static string ToPrefix(string input)
        {
            // Lowercasing lets upper-case letters pass the a–z name checks below, so names always
            // come out in lower case.
            input = input.ToLower();
            // Holds pending operator characters and ')' markers as one-character strings.
            Stack operatorStack = new Stack();
            string prefix = "";
            for (int i = input.Length - 1; i >= 0; i--)
            {
                // Precedence comes from OperatorValue. A lower value flushes the waiting operators
                // of higher value, up to the nearest ')' marker. An equal or higher value is simply stacked.
                if (input[i] == '/' || input[i] == '=' || input[i] == '>' || input[i] == '<' || input[i] == '^')
                {
                    if (operatorStack.Count > 0)
                    {
                        int old = OperatorValue(operatorStack.Peek().ToString()[0]);
                        int current = OperatorValue(input[i]);

                        // With equal values nothing is popped. In a/b/c both '/' are stacked and
                        // drained together, giving "/ / a b c ", which the parser reads as
                        // (a/b)/c.
                        if (current < old)
                        {
                            // Only operators of strictly higher value are popped. A ')' on top
                            // stops the loop, so operators inside a group wait until their '(' is
                            // reached.
                            while (operatorStack.Count > 0 && !operatorStack.Peek().Equals(")") && OperatorValue(operatorStack.Peek().ToString()[0]) > current)
                                prefix = operatorStack.Pop().ToString() + " " + prefix;
                            operatorStack.Push(input[i].ToString());
                        }
                        else
                            operatorStack.Push(input[i].ToString());
                    }
                    else
                        operatorStack.Push(input[i].ToString());
                }
                else if (input[i] == '(')
                {
                    // If no ')' marker is stacked, Peek or Pop on the empty stack throws, and that
                    // is reported as a missing ')'.
                    try
                    {
                        // The group's operators go out, then its ')' marker is popped.
                        while (!operatorStack.Peek().ToString().Equals(")"))
                            prefix = operatorStack.Pop().ToString() + " " + prefix;
                        operatorStack.Pop();
                    }
                    catch (Exception)
                    {
                        throw new Exception("Missing ) in formula");
                    }
                }
                else if (input[i] == ')')
                {
                    // In a right-to-left scan a ')' is the first bracket of a group met, so it is
                    // stacked as the marker that opens the group.
                    operatorStack.Push(input[i].ToString());
                }
                else if (input[i] == '0' || input[i] == '1' || input[i] == '2' || input[i] == '3' ||
                    input[i] == '4' || input[i] == '5' || input[i] == '6' || input[i] == '7' ||
                    input[i] == '8' || input[i] == '9')
                {
                    string number = "";
                    // Collects the number leftwards, including any '.'. 12.5 is read from 5 back
                    // to 1 and rebuilt in order.
                    while (i >= 0 && (input[i] == '0' || input[i] == '1' || input[i] == '2' || input[i] == '3' ||
                    input[i] == '4' || input[i] == '5' || input[i] == '6' || input[i] == '7' ||
                    input[i] == '8' || input[i] == '9' ||  input[i] == '.'))
                    {
                        number = input[i].ToString() + number;
                        i--;
                    }
                    // The inner loop stops one position before the number's first character. This
                    // step back cancels the for loop's own decrement so that character is not
                    // skipped.
                    i++;
                    prefix = number + " " + prefix;
                }
                else if (input[i] == 'a' || input[i] == 'b' || input[i] == 'c' || input[i] == 'd' ||
                    input[i] == 'e' || input[i] == 'f' || input[i] == 'g' || input[i] == 'h' ||
                    input[i] == 'i' || input[i] == 'j' || input[i] == 'k' || input[i] == 'l' ||
                    input[i] == 'm' || input[i] == 'n' || input[i] == 'o' || input[i] == 'p' ||
                    input[i] == 'q' || input[i] == 'r' || input[i] == 's' || input[i] == 't' ||
                    input[i] == 'u' || input[i] == 'v' || input[i] == 'w' || input[i] == 'x' ||
                    input[i] == 'y' || input[i] == 'z')
                {
                    string name = "";
                    // Underscores are accepted only inside this loop, so a name must end in a
                    // letter. Digits are not accepted, so in x1 the 1 is emitted as a separate
                    // number token before x.
                    while (i >= 0 && (input[i] == '_' || input[i] == 'a' || input[i] == 'b' ||
                    input[i] == 'c' || input[i] == 'd' ||
                    input[i] == 'e' || input[i] == 'f' || input[i] == 'g' || input[i] == 'h' ||
                    input[i] == 'i' || input[i] == 'j' || input[i] == 'k' || input[i] == 'l' ||
                    input[i] == 'm' || input[i] == 'n' || input[i] == 'o' || input[i] == 'p' ||
                    input[i] == 'q' || input[i] == 'r' || input[i] == 's' || input[i] == 't' ||
                    input[i] == 'u' || input[i] == 'v' || input[i] == 'w' || input[i] == 'x' ||
                    input[i] == 'y' || input[i] == 'z'))
                    {
                        name = input[i].ToString() + name;
                        i--;
                    }
                    i++;
                    prefix = name + " " + prefix;
                }

                else if (input[i] != ' ')
                    throw new Exception("UNKNOWN token");
            }
            // Remaining operators are prepended in stack order, and any ')' marker left without a
            // matching '(' is dropped.
            while (operatorStack.Count > 0)
                if (!operatorStack.Peek().Equals(")"))
                    prefix = operatorStack.Pop().ToString() + " " + prefix;
                else
                    operatorStack.Pop();
            return prefix;
        }

        /// <summary>
        /// Ranks characters for the stack comparison: &lt; 0, &gt; 1, = 2, / 3, ^ 4. ')' gets 5,
        /// above every operator, so a marker on top never gets popped as an operator. Any other
        /// character throws.
        /// </summary>
        public static int OperatorValue(char value)
        {
            if (value == '<')
                return 0;
            if (value == '>')
                return 1;
            if (value == '=')
                return 2;
            if (value == '/')
                return 3;
            if (value == '^')
                return 4;
            if (value == ')')
                return 5;
            if (value == '(')
                return 6;
            throw new Exception("Unknown Operator");
        }
    }

}
