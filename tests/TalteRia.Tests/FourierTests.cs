using Xunit;

namespace TalteRia.Tests
{
    public class FourierTests
    {
        [Fact]
        public void C06eaIsRefusedWithoutALicence()
        {
            using var w = new WarningCapture();
            double[] x = { 1.0, 2.0, 3.0, 4.0 };
            C06.c06ea(x, x.Length, out int ifail);
            w.AssertRefused(ifail, "c06ea");
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, x);
        }
    }
}
