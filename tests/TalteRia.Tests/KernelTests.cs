using Xunit;

namespace TalteRia.Tests
{
    public class KernelTests
    {
        static readonly double[,] A = { { 1, 2, 3 }, { 4, 5, 6 } };
        static readonly double[,] B = { { 7, 8 }, { 9, 10 }, { 11, 12 } };
        static readonly double[,] AB = { { 58, 64 }, { 139, 154 } };

        [Fact]
        public void DotProductMatrixProductAndTransposedMatrixVectorProduct()
        {
            Assert.Equal(32.0, F06.f06ea(3, new double[] { 1, 2, 3 }, 1, new double[] { 4, 5, 6 }, 1, out int ifail));
            Assert.Equal(0, ifail);

            var c = new double[2, 2];
            F06.f06ya("N", "N", 2, 2, 3, 1.0, A, B, 0.0, c, out ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(AB, c);

            // y := 2 B'x + y for the 3-by-2 B.
            double[] y = { 1, 1 };
            F06.f06pa("T", 3, 2, 2.0, B, new double[] { 1, 1, 1 }, 1, 1.0, y, 1, out ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(new double[] { 55, 61 }, y);
        }

        [Fact]
        public void VectorKernelsFollowTheirIncrements()
        {
            Assert.Equal(32.0, F06.f06ea(3, new double[] { 1, 0, 2, 0, 3 }, 2, new double[] { 4, 5, 6 }, 1, out int ifail));
            Assert.Equal(15.0, F06.f06jj(2, new[] { new Complex(3, -4), new Complex(100, 0), new Complex(-6, 8) }, 2, out ifail));
            Assert.Equal(6.0, F06.f06ej(3, new double[] { -1, 9, 2, 9, -3 }, 2, out ifail));

            double[] y = { 1, 7, 1, 7 };
            F06.f06ef(2, new double[] { -2, 3 }, 1, y, 2, out ifail);
            Assert.Equal(new double[] { 3, 7, 4, 7 }, y);

            y = new double[] { 0, 0 };
            F06.f06fd(2, 3.0, new double[] { 1, 9, 2 }, 2, y, 1, out ifail);
            Assert.Equal(new double[] { 3, 6 }, y);

            int[] k = { 0, 0, 0, 0, 0 };
            F06.f06db(3, 4, k, 2, out ifail);
            Assert.Equal(new[] { 4, 0, 4, 0, 4 }, k);
            Assert.Equal(0, ifail);
        }

        [Fact]
        public void TransposeFlagsAreHonoured()
        {
            // (A')' (B')' from A' and B' stored as given.
            double[,] at = { { 1, 4 }, { 2, 5 }, { 3, 6 } }, bt = { { 7, 9, 11 }, { 8, 10, 12 } };
            var c = new double[2, 2];
            F06.f06ya("t", "T", 2, 2, 3, 1.0, at, bt, 0.0, c, out int ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(AB, c);

            // Solves U'X = B for the upper triangular U, where B = U'X with X = {{1,2},{3,4}}.
            double[,] u = { { 2, 1 }, { 0, 3 } }, b = { { 2, 4 }, { 10, 14 } };
            F06.f06yj("L", "U", "T", "N", 2, 2, 1.0, u, b, out ifail);
            Assert.Equal(0, ifail);
            Assert.Equal(new double[,] { { 1, 2 }, { 3, 4 } }, b);

            double[] x = { 1, 1 };
            F06.f06pj("U", "T", "N", 2, u, x, 1, out ifail);
            Assert.Equal(new double[] { 2, 4 }, x);
        }

        [Fact]
        public void F06qfAndF06qhSetOnlyTheUpperOrLowerPart()
        {
            double[,] a = { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
            var b = new double[3, 3];
            F06.f06qf("U", 3, 3, a, b, out int ifail);
            Assert.Equal(new double[,] { { 1, 2, 3 }, { 0, 5, 6 }, { 0, 0, 9 } }, b);
            double[,] c = { { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
            F06.f06qf("L", 3, 3, a, c, out ifail);
            Assert.Equal(new double[,] { { 1, -1, -1 }, { 4, 5, -1 }, { 7, 8, 9 } }, c);
            F06.f06qf("G", 3, 3, a, b, out ifail);
            Assert.Equal(a, b);
            Assert.Equal(0, ifail);

            // The part outside the set triangle keeps its values.
            F06.f06qh("U", 3, 3, 0.0, 1.0, a, out ifail);
            Assert.Equal(new double[,] { { 1, 0, 0 }, { 4, 1, 0 }, { 7, 8, 1 } }, a);
        }
    }
}
