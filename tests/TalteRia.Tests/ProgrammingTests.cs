using Xunit;

namespace TalteRia.Tests
{
    public class ProgrammingTests
    {
        [Fact]
        public void H02bbWithItsOptionsIsRefused()
        {
            using var w = new WarningCapture();
            var options = new H.h02bbOptions();
            Assert.Contains("H02WBF returned with ifail = -399", w.Text);

            // Maximise x1 + x2 over integers with x1 + 2 x2 <= 4 and 0 <= x <= 3.
            int itmax = 50;
            double toliv = 1e-5, tolfes = 1e-8, bigbnd = 1e20;
            double[,] a = { { 1, 2 } };
            double[] bl = { 0, 0, -1e20 }, bu = { 3, 3, 4 }, cvec = { -1, -1 }, x = new double[2];
            H.h02bb(ref itmax, 0, 2, 1, a, bl, bu, new[] { 1, 1 }, cvec, 100, 1, 10, ref toliv, ref tolfes, ref bigbnd,
                x, out double objmip, new int[1000], new double[1000], options, out int ifail);
            w.AssertRefused(ifail, "h02bb");
        }
    }
}
