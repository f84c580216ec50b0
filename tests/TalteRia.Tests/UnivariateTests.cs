using Xunit;

namespace TalteRia.Tests
{
    public class UnivariateTests
    {
        [Fact]
        public void G07gbIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            bool converged = G07.g07gb(10, 0.5, 2.0, 1.0, out double x, out double lx, out double ux, out int ifail);
            Assert.False(converged);
            w.AssertRefused(ifail, "g07gb");
        }
    }
}
