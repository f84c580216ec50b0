using Xunit;

namespace TalteRia.Tests
{
    public class WaveletTests
    {
        [Fact]
        public void TransformOnItsCommunicationsIsRefused()
        {
            using var w = new WarningCapture();
            var communications = new C09.C09Communications("DB4", "S", "Z", 8, out int ifail);
            w.AssertRefused(ifail, "c09aa");

            double[] x = { 1, 2, 3, 4, 5, 6, 7, 8 }, ca = new double[4], cd = new double[4];
            C09.c09ca(8, x, ca, cd, communications, out ifail);
            w.AssertRefused(ifail, "c09ca");
        }
    }
}
