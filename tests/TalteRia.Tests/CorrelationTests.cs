using Xunit;

namespace TalteRia.Tests
{
    public class CorrelationTests
    {
        [Fact]
        public void G02caIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[] x = { 1, 2, 3, 4 }, y = { 2, 4, 5, 8 };
            G02.g02ca(x.Length, x, y, new double[20], out int ifail);
            w.AssertRefused(ifail, "g02ca");
        }

        [Fact]
        public void G02qgTakesSeveralSetsOfDependentVariables()
        {
            using var w = new WarningCapture();
            var state = new G05.G05State(1, 1, new[] { 1762543 }, out int ifail);
            // ntau = -2: two sets of variables, one y for each.
            G02.g02qg(1, 1, 4, 1, new double[4, 2], new[] { 1 }, 1, new double[8], new double[4], -2, new double[1], out double df,
                new double[1, 2], new double[1, 2], new double[1, 2], new double[1, 1, 2], new double[4, 2], new G02.g02qgOptions(), state, new int[100], out ifail);
            w.AssertRefused(ifail, "g02qg");
        }
    }
}
