using Xunit;

namespace TalteRia.Tests
{
    public class MatrixOperationTests
    {
        [Fact]
        public void F01edIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[,] a = { { 2, 1 }, { 1, 2 } };
            F01.f01ed("U", 2, a, out int ifail);
            w.AssertRefused(ifail, "f01ed");
        }
    }
}
