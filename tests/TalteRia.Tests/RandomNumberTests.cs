using Xunit;

namespace TalteRia.Tests
{
    public class RandomNumberTests
    {
        [Fact]
        public void GeneratorOnASeededStateIsRefused()
        {
            using var w = new WarningCapture();
            var state = new G05.G05State(1, 1, new[] { 1762543 }, out int ifail);
            w.AssertRefused(ifail, "g05kf");

            double[] x = new double[3];
            G05.g05sk(x.Length, 0.0, 1.0, state, x, out ifail);
            w.AssertRefused(ifail, "g05sk");
        }
    }
}
