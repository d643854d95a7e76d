using System;
using System.Collections;
using Xunit;

namespace Railway.Tests
{
    /// <summary>L2, L3: Boolean and comparison formulas parsed once, evaluated with variables.</summary>
    public class FormulaTests
    {
        [Fact]
        public void BooleanFormulaEvaluatesWithVariables()
        {
            var f = new BooleanFormula.Formula("A & (b | !c)");
            Assert.Equal(new ArrayList { "a", "b", "c" }, f.getVarableNames());
            Assert.True(f.evaluate(new Hashtable { { "a", true }, { "b", false }, { "c", false } }));
            Assert.False(f.evaluate(new Hashtable { { "a", true }, { "b", false }, { "c", true } }));
            Assert.ThrowsAny<Exception>(() => new BooleanFormula.Formula("a & (b"));
            Assert.ThrowsAny<Exception>(() => new BooleanFormula.Formula("a &"));
        }

        [Fact]
        public void ComparisonFormulaEvaluatesWithVariables()
        {
            var f = new ComparisonFormula.Formula("volt / 10 > limit ^ 2");
            var vars = new Hashtable { { "volt", 125 }, { "limit", 3 } };
            Assert.Equal(1.0, f.evaluate(vars));
            vars["volt"] = 90;
            Assert.Equal(0.0, f.evaluate(vars));
            Assert.Equal(1.0, new ComparisonFormula.Formula("(a / b) = 2").evaluate(new Hashtable { { "a", 8 }, { "b", 4 } }));
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("a >"));
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("a + b"));
            Assert.ThrowsAny<Exception>(() => new ComparisonFormula.Formula("x > 1").evaluate(new Hashtable()));
        }
    }
}
