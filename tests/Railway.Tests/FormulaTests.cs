using Xunit;

namespace Railway.Tests
{
    public class FormulaTests
    {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
