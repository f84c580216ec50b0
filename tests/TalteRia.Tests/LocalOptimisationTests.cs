using Xunit;

namespace TalteRia.Tests
{
    public class LocalOptimisationTests
    {
        [Fact]
        public void E04mfWithItsOptionsIsRefused()
        {
            using var w = new WarningCapture();
            var options = new E04.e04mfOptions();
            Assert.Contains("E04WBF returned with ifail = -399", w.Text);

            // Minimise x1 + x2 subject to x1 + x2 >= 1 and 0 <= x <= 10.
            double[,] a = { { 1.0, 1.0 } };
            double[] bl = { 0, 0, 1 }, bu = { 10, 10, 1e20 }, cvec = { 1, 1 }, x = { 0.5, 0.5 };
            E04.e04mf(2, 1, a, bl, bu, cvec, new int[3], x, out int iter, out double obj, new double[1], new double[3], options, out int ifail);
            w.AssertRefused(ifail, "e04mf");
        }

        [Fact]
        public void E04nfuGivesTheHessianProductOrOneColumn()
        {
            using var w = new WarningCapture();
            var options = new E04.e04nfOptions();
            double[,] h = { { 2, 1 }, { 1, 3 } };
            double[] hx = new double[2];
            E04.e04nfu(2, 0, h, new double[] { 1, 2 }, hx, options);
            Assert.Equal(new double[] { 4, 7 }, hx);
            E04.e04nfu(2, 2, h, new double[] { 1, 2 }, hx, options);
            Assert.Equal(new double[] { 1, 3 }, hx);

            // An h with fewer than n columns is refused and hx is left as it was.
            E04.e04nfu(2, 0, new double[2, 1], new double[] { 1, 2 }, hx, options);
            Assert.Equal(new double[] { 1, 3 }, hx);
            Assert.Contains("Invalid dimension for array h", w.Text);
        }
    }
}
