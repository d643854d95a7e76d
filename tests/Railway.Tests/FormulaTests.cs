/*
 * Parses formulas with BooleanFormula and ComparisonFormula, then evaluates them against a
 * Hashtable of variable values. Boolean results are checked against the equivalent C# expressions
 * for all 16 assignments of four variables. Comparison results come back as 1.0 for true and 0.0
 * for false. Malformed text throws at construction, and a missing variable throws at evaluation.
 */
using System;
using System.Collections;
using Xunit;

namespace Railway.Tests
{
    /// <summary>Boolean and comparison formulas parsed once, evaluated with variables.</summary>
    public class FormulaTests
    {
        [Fact]
        public void BooleanFormulaEvaluatesWithVariables()
        {
            var f = new BooleanFormula.Formula("A & (b | !c)");
            // Variable names come back lower-cased, so "A" in the text and the key "a" are the
            // same variable.
            Assert.Equal(new ArrayList { "a", "b", "c" }, f.getVarableNames());
            // With a true and b and c false, !c is true, so b | !c is true and the whole formula
            // is true. Making c true turns it false.
            Assert.True(f.evaluate(new Hashtable { { "a", true }, { "b", false }, { "c", false } }));
            Assert.False(f.evaluate(new Hashtable { { "a", true }, { "b", false }, { "c", true } }));
            // "&" binds tighter than "|": every assignment of a mixed formula.
            var mixed = new BooleanFormula.Formula("a & !b | c");
            var nested = new BooleanFormula.Formula("a & !b & c | !(d | a)");
            for (int i = 0; i < 16; i++)
            {
                // Bits 0 to 3 of i give a, b, c and d, so i from 0 to 15 covers every assignment.
                // For example, i = 5 makes a and c true.
                bool a = (i & 1) != 0, b = (i & 2) != 0, c = (i & 4) != 0, d = (i & 8) != 0;
                var values = new Hashtable { { "a", a }, { "b", b }, { "c", c }, { "d", d } };
                Assert.Equal(a && !b || c, mixed.evaluate(values));
                Assert.Equal(a && !b && c || !(d || a), nested.evaluate(values));
            }
            Assert.ThrowsAny<Exception>(() => new BooleanFormula.Formula("a & (b"));
            Assert.ThrowsAny<Exception>(() => new BooleanFormula.Formula("a &"));
        }

        [Fact]
        public void ComparisonFormulaEvaluatesWithVariables()
        {
            var f = new ComparisonFormula.Formula("volt / 10 > limit ^ 2");
            var vars = new Hashtable { { "volt", 125 }, { "limit", 3 } };
            // 125 / 10 = 12.5 and 3 ^ 2 = 9, and 12.5 > 9 gives 1.0. With volt at 90, 9 > 9 is
            // false and gives 0.0.
            Assert.Equal(1.0, f.evaluate(vars));
            vars["volt"] = 90;
            Assert.Equal(0.0, f.evaluate(vars));
            Assert.Equal(1.0, new ComparisonFormula.Formula("(a / b) = 2").evaluate(new Hashtable { { "a", 8 }, { "b", 4 } }));
            // "^" before "/" before the comparisons, also after a parenthesised group.
            Assert.Equal(1.0, new ComparisonFormula.Formula("a / b ^ 2 > c").evaluate(new Hashtable { { "a", 8 }, { "b", 2 }, { "c", 1 } }));
            Assert.Equal(1.0, new ComparisonFormula.Formula("x > (a ^ 2) / b").evaluate(new Hashtable { { "x", 5 }, { "a", 2 }, { "b", 2 } }));
            // Here the group is the base of ^: (4 / 2) ^ 2 = 4, which equals a. Reading it as 4 /
            // 2 ^ 2 would give 1 instead.
            Assert.Equal(1.0, new ComparisonFormula.Formula("a = (b / c) ^ 2").evaluate(new Hashtable { { "a", 4 }, { "b", 4 }, { "c", 2 } }));
            // A literal reads with a point under any culture.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma, yet the literal must still read as 2.5.
            // The finally block restores the thread's culture for later tests.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.0, new ComparisonFormula.Formula("x > 2.5").evaluate(new Hashtable { { "x", 3 } }));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("a >"));
            // Text the parser does not accept throws at construction, while an empty variable
            // table throws only at evaluation.
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("a + b"));
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("x > 1").evaluate(new Hashtable()));
        }
    }
}
