using Xunit;

namespace TalteRia.Tests
{
    public class TimeSeriesTests
    {
        [Fact]
        public void G13aaIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[] x = { 1, 3, 2, 5, 4, 6 };
            G13.g13aa(x, x.Length, 1, 0, 0, new double[x.Length], out int nxd, out int ifail);
            w.AssertRefused(ifail, "g13aa");
        }

        [Fact]
        public void G13dlTakesAZWithMoreRowsThanSeries()
        {
            using var w = new WarningCapture();
            G13.g13dl(1, 3, new double[2, 3], new[] { "N" }, new[] { 0 }, new double[2, 1], new double[2, 3], out int nd, out int ifail);
            w.AssertRefused(ifail, "g13dl");
        }
    }
}
