using Xunit;

namespace TalteRia.Tests
{
    public class GlobalOptimisationTests
    {
        [Fact]
        public void E05jbIsRefusedAndE05uczGivesPointsInsideTheBounds()
        {
            using var w = new WarningCapture();
            var options = new E05.e05jbOptions();
            double[] bl = { -1, -2 }, bu = { 1, 3 }, x = new double[2];
            E05.e05jb(2, (int n, double[] v, out double f, int nstate, out int inform) => { f = v[0] * v[0] + v[1] * v[1]; inform = 0; },
                0, 0, bl, bu, new double[2, 3], new int[2], new int[2], null, x, out double obj, options, out int ifail);
            w.AssertRefused(ifail, "e05jb");

            const int npts = 5;
            var quas = new double[2, npts];
            int mode = 0;
            E05.e05ucz(npts, quas, 2, true, bl, bu, ref mode);
            for (int j = 0; j < npts; j++)
                for (int i = 0; i < 2; i++)
                    Assert.InRange(quas[i, j], bl[i], bu[i]);
            Assert.NotEqual(quas[0, 0], quas[0, 1]);
        }
    }
}
