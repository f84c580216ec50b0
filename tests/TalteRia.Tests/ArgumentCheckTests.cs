using Xunit;

namespace TalteRia.Tests
{
    /// <summary>
    /// The wrappers' own checks stop a call before it reaches the engine.
    /// </summary>
    public class ArgumentCheckTests
    {
        [Fact]
        public void NegativeIncrementIsAnInvalidParameter()
        {
            using var w = new WarningCapture();
            double dot = F06.f06ea(2, new[] { 1.0, 2.0 }, -1, new[] { 3.0, 4.0 }, 1, out int ifail);
            Assert.Equal(-6000, ifail);
            Assert.Equal(0.0, dot);
            Assert.Contains("Invalid Parameters", w.Text);
        }
    }
}
