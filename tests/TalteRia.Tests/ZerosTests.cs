using Xunit;

namespace TalteRia.Tests
{
    public class ZerosTests
    {
        [Fact]
        public void C05RoutinesAreRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double x0 = 1.0;
            C05.c05au(ref x0, 0.1, 1e-5, 0.0, v => v * v - 2, out double a, out double b, out int ifail);
            w.AssertRefused(ifail, "c05au");

            const int n = 2;
            var communications = new C05.c05qdCommunications(n);
            int irevcm = 0;
            double[] x = { 1.0, 1.0 }, fvec = new double[n], diag = new double[n], r = new double[n * (n + 1) / 2], qtf = new double[n];
            C05.c05qd(ref irevcm, n, x, fvec, 1e-8, n - 1, n - 1, 0.0, 1, diag, 100.0, new double[n, n], r, qtf, communications, out ifail);
            Assert.Equal(0, irevcm);
            w.AssertRefused(ifail, "c05qd");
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
