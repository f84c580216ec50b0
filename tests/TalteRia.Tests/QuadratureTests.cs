using System;
using Xunit;

namespace TalteRia.Tests
{
    public class QuadratureTests
    {
        [Fact]
        public void D01bdIntegratesThroughTheCallback()
        {
            D01.d01bd(x => x * x, 0.0, 1.0, 0.0, 1e-10, out double result, out double abserr, out int ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(1.0 / 3.0, result, 12);
            Assert.True(abserr < 1e-10);
        }
    }
}
