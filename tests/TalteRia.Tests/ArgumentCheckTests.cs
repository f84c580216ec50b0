using Xunit;

namespace TalteRia.Tests
{
    /// <summary>
    /// The wrappers' own checks stop a call before it reaches the engine, so none of these
    /// reports the licence refusal.
    /// </summary>
    public class ArgumentCheckTests
    {
        [Fact]
        public void ArrayTooSmallForItsDimensionIsRejected()
        {
            using var w = new WarningCapture();
            F01.f01ed("U", 2, new double[1, 2], out int ifail);
            Assert.Equal(-4000, ifail);
            Assert.Contains("Invalid dimension for array a", w.Text);
            Assert.DoesNotContain("Licence", w.Text);
        }

        [Fact]
        public void InvalidFlagOrIncrementIsAnInvalidParameter()
        {
            using var w = new WarningCapture();
            double dot = F06.f06ea(2, new[] { 1.0, 2.0 }, -1, new[] { 3.0, 4.0 }, 1, out int ifail);
            Assert.Equal(-6000, ifail);
            Assert.Equal(0.0, dot);

            double[] y = { 5, 5 };
            F06.f06pa("X", 2, 2, 1.0, new double[2, 2], new double[] { 1, 1 }, 1, 0.0, y, 1, out ifail);
            Assert.Equal(-6000, ifail);
            Assert.Equal(new double[] { 5, 5 }, y);
            Assert.Contains("trans has invalid values", w.Text);
            Assert.Equal(2, w.Messages.FindAll(m => m.Contains("Invalid Parameters")).Count);
        }

        [Fact]
        public void ArraysShorterThanTheEngineUsesAreRejected()
        {
            using var w = new WarningCapture();
            double[] y = { 5 };
            F06.f06fd(2, 1.0, new double[] { 1, 2 }, 1, y, 1, out int ifail);
            Assert.Equal(-6000, ifail);
            Assert.Equal(new double[] { 5 }, y);

            // With 'T' the product reads m elements of x.
            F06.f06pa("T", 3, 2, 1.0, new double[3, 2], new double[] { 1, 1 }, 1, 0.0, new double[2], 1, out ifail);
            Assert.Equal(-6000, ifail);
            Assert.Contains("parameter x has invalid dimension", w.Messages[^1]);

            G02.g02aa(new double[2, 3], 3, 0.0, 0, 0, new double[3, 3], out int iter, out int feval, out double nrmgrd, out ifail);
            Assert.Equal(-4000, ifail);
            Assert.Contains("Invalid dimension for array g", w.Text);

            E04.e04vj(1, 2, null, new int[4], new int[3], out int nea, new double[4], new int[4], new int[4], out int neg,
                new double[2], new double[2], new double[2], new E04.e04vhOptions(), out ifail);
            Assert.Equal(-1000, ifail);

            G13.g13aj(new int[7], new double[1], 0.0, 1, new double[4], 4, out double rms, new double[4], out int nst,
                2, new double[2], new double[1], new int[4], out ifail);
            Assert.Equal(-1000, ifail);
            Assert.Equal(2, w.Messages.FindAll(m => m.Contains("The array lengths are not the same")).Count);
        }

        [Fact]
        public void UnknownWaveletNameIsRejected()
        {
            using var w = new WarningCapture();
            new C09.C09Communications("DB42", "S", "Z", 8, out int ifail);
            Assert.Equal(-6000, ifail);
            Assert.Contains("wavnam", w.Text);
        }

        [Fact]
        public void CommunicationsMadeForAnotherOrderIsRejected()
        {
            using var w = new WarningCapture();
            var communications = new C05.c05qdCommunications(3);
            int irevcm = 0;
            C05.c05qd(ref irevcm, 2, new double[2], new double[2], 1e-8, 1, 1, 0.0, 1, new double[2], 100.0,
                new double[2, 2], new double[3], new double[2], communications, out int ifail);
            Assert.Equal(-3001, ifail);
            Assert.Contains("communications class constructor", w.Text);
        }
    }
}
