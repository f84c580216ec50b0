using Xunit;

namespace TalteRia.Tests
{
    public class ZerosTests
    {
        [Fact]
        public void C05auIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double x = 1.0;
            C05.c05au(ref x, 0.1, 1e-5, 0.0, v => v * v - 2, out double a, out double b, out int ifail);
            w.AssertRefused(ifail, "c05au");
        }

        [Fact]
        public void C05avLoopEndsAndWarnsOnce()
        {
            using var w = new WarningCapture();
            double x = 1.0, h = 0.1, y = 0.0;
            double[] c = new double[26];
            int ind = 1, ifail = 0, calls = 0;
            while (ind != 0 && calls < 10)
            {
                C05.c05av(ref x, x * x - 2, ref h, 0.0, 10.0, ref y, c, ref ind, out ifail);
                calls++;
            }
            Assert.Equal(1, calls);
            Assert.Single(w.Messages);
            w.AssertRefused(ifail, "c05av");
        }
    }
}
