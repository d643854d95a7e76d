/*
 * Represents a leaf of the formula tree that holds one variable name. parse collects a run of
 * lowercase letters, digits and underscores from the front of the text into variableName and
 * returns the rest. evaluate looks that name up in the caller's table, and getVariableNames
 * reports it as a one-item list. nextIs decides whether a token starts here by testing only its
 * first character.
 */
using System;
using System.Collections;

namespace BooleanFormula
{
    class Variable : FormulaObject
    {
        /// <summary>
        /// For "b2 c", the loop stops at the space at index 2, so variableName becomes "b2" and the
        /// trimmed remainder "c" is returned.
        /// </summary>
        public string parse(string s)
        {
            s = s.Trim(); // Remove any white space
            // i ends as the length of the name prefix, which is also the cut point for the
            // returned remainder.
            int i = 0;
            // Get the alphnumeric characters
            while (i < s.Length && (s[i].Equals('_') || s[i].Equals('a') || s[i].Equals('b') ||
                s[i].Equals('c') || s[i].Equals('d') || s[i].Equals('e') ||
                s[i].Equals('f') || s[i].Equals('g') || s[i].Equals('h') ||
                s[i].Equals('i') || s[i].Equals('j') || s[i].Equals('k') ||
                s[i].Equals('l') || s[i].Equals('m') || s[i].Equals('n') ||
                s[i].Equals('o') || s[i].Equals('p') || s[i].Equals('q') ||
                s[i].Equals('r') || s[i].Equals('s') || s[i].Equals('t') ||
                s[i].Equals('u') || s[i].Equals('v') || s[i].Equals('w') ||
                s[i].Equals('x') || s[i].Equals('y') || s[i].Equals('z') ||
                s[i].Equals('0') || s[i].Equals('1') || s[i].Equals('2') ||
                s[i].Equals('3') || s[i].Equals('4') || s[i].Equals('5') ||
                s[i].Equals('6') || s[i].Equals('7') || s[i].Equals('8') ||
                s[i].Equals('9')))
            {
                // Appends to the field's current value rather than assigning, so the name builds
                // up one character at a time from its empty start.
                variableName += s[i];
                i++;
            }

            // return substring not in variable
            return s.Substring(i).Trim();
        }

        public bool evaluate(Hashtable variables)
        {
            // Names absent from the table evaluate to false rather than throwing. The key must
            // match the parsed lowercase name exactly. A present key's value is cast to bool, so
            // it has to be stored as a bool.
            if (variables.Contains(variableName)) 
            {
                return (bool)variables[variableName];
            }
            
            return false;
        }

        /// <summary>
        /// Uppercase letters also pass here because each StartsWith ignores case, but parse
        /// collects only lowercase characters. Formula lowercases its input in ToPrefix before any
        /// node sees it.
        /// </summary>
        public bool nextIs(string s)
        {
            // Leading spaces are trimmed so the test looks at the first real character. An empty
            // or blank string matches none of the prefixes and returns false.
            s = s.Trim(); // Remove any white space;
            // first character must be a letter, digit or underscore
            if (s.StartsWith("_", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("a", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("b", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("c", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("d", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("e", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("f", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("g", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("h", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("i", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("j", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("k", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("l", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("m", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("n", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("o", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("p", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("q", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("r", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("s", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("t", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("u", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("v", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("w", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("x", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("y", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("z", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("0", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("1", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("2", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("3", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("4", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("5", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("6", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("7", StringComparison.InvariantCultureIgnoreCase) || 
                s.StartsWith("8", StringComparison.InvariantCultureIgnoreCase) ||
                s.StartsWith("9", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
        public ArrayList getVariableNames()
        {
            // Builds a new list on each call, so And and Or can append to it in place without
            // changing this node.
            ArrayList retVal = new ArrayList();
            retVal.Add(variableName);
            return retVal;
        }

        /// <summary>
        /// Starts empty and is filled only by parse.
        /// </summary>
        string variableName = "";
    }
}
