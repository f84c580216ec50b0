using Xunit;

namespace TalteRia.Tests
{
    public class MultivariateTests
    {
        [Fact]
        public void G03aaIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[,] x = { { 7, 4, 3 }, { 4, 1, 8 }, { 6, 3, 5 }, { 8, 6, 1 }, { 8, 5, 7 } };
            G03.g03aa("V", "U", "U", 5, 3, x, new[] { 1, 1, 1 }, new double[3], new double[5], 3,
                new double[3, 6], new double[3, 3], new double[5, 3], out int ifail);
            w.AssertRefused(ifail, "g03aa");
        }
    }
}
