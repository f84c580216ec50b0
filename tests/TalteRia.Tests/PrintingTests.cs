using Xunit;

namespace TalteRia.Tests
{
    public class PrintingTests
    {
        [Fact]
        public void X04cbWithLabelsIsRefused()
        {
            using var w = new WarningCapture();
            double[,] a = { { 1, 2 }, { 3, 4 } };
            X04.x04cb("G", "N", 2, 2, a, "F8.2", "A matrix", "C", new[] { "first", "second" }, "C", new[] { "x", "y" }, 80, 0, out int ifail);
            w.AssertRefused(ifail, "x04cb");
        }
    }
}
