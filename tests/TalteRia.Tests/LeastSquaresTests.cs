using Xunit;

namespace TalteRia.Tests
{
    public class LeastSquaresTests
    {
        [Fact]
        public void F08aaWorkspaceQueryThenSolveIsRefused()
        {
            using var w = new WarningCapture();
            double[,] a = { { 1, 1 }, { 1, 2 }, { 1, 3 } }, b = { { 1 }, { 2 }, { 2 } };
            F08.f08aa("N", 3, 2, 1, a, b, out int info);
            w.AssertRefused(info, "f08aa");
            Assert.Single(w.Messages);
        }
    }
}
