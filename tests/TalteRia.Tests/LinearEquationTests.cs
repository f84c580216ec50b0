using Xunit;

namespace TalteRia.Tests
{
    public class LinearEquationTests
    {
        [Fact]
        public void F07tjIsRefusedWithInfo()
        {
            using var w = new WarningCapture();
            double[,] a = { { 2, 1 }, { 0, 3 } };
            F07.f07tj("U", "N", 2, a, out int info);
            w.AssertRefused(info, "f07tj");
        }
    }
}
