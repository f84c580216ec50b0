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
    }
}
