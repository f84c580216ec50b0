using Xunit;

namespace TalteRia.Tests
{
    public class InterpolationTests
    {
        [Fact]
        public void E01baIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[] x = { 0, 1, 2, 3, 4, 5 }, y = { 0, 1, 4, 9, 16, 25 };
            E01.e01ba(x.Length, x, y, new double[x.Length + 4], new double[x.Length + 4], out int ifail);
            w.AssertRefused(ifail, "e01ba");
        }
    }
}
