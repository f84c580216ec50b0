using Xunit;

namespace TalteRia.Tests
{
    public class FittingTests
    {
        [Fact]
        public void E02bbIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[] lamda = { 0, 0, 0, 0, 1, 1, 1, 1 }, c = { 1, 2, 3, 4, 0, 0, 0, 0 };
            E02.e02bb(lamda.Length, lamda, c, 0.5, out double s, out int ifail);
            w.AssertRefused(ifail, "e02bb");
        }
    }
}
