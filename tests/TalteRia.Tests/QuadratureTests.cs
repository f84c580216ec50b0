using System;
using Xunit;

namespace TalteRia.Tests
{
    public class QuadratureTests
    {
        [Fact]
        public void D01bdIntegratesAndAdaptiveD01ajIsRefused()
        {
            D01.d01bd(x => x * x, 0.0, 1.0, 0.0, 1e-10, out double result, out double abserr, out int ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(1.0 / 3.0, result, 12);
            Assert.True(abserr < 1e-10);

            using var w = new WarningCapture();
            D01.d01aj(x => x * x, 0.0, 1.0, 0.0, 1e-10, out result, out abserr, new double[800], out int subintervals, out ifail);
            w.AssertRefused(ifail, "d01aj");
        }
    }
}
