using System;
using TalteRia;

namespace TalteRia.Example
{
    /// <summary>
    /// Calls a few TalteRia routines the way a user would and prints what comes back.
    /// </summary>
    static class Program
    {
        static double Integrand(double x)
        {
            return Math.Exp(-x * x);
        }

        static void Main()
        {
            Console.WriteLine("x01aa (pi)                     = {0}", X01.x01aa());
            Console.WriteLine("s15ab(1.0) (normal P(x))       = {0}", S.s15ab(1.0));

            double[] x = { 1, 2, 3 }, y = { 4, 5, 6 };
            double dot = F06.f06ea(3, x, 1, y, 1, out int ifail);
            Console.WriteLine("f06ea (1,2,3).(4,5,6)          = {0} (ifail {1})", dot, ifail);

            D01.d01bd(Integrand, 0.0, 1.0, 0.0, 1e-10, out double result, out double abserr, out ifail);
            Console.WriteLine("d01bd exp(-x^2) over [0, 1]    = {0} (abserr {1:E2}, ifail {2})", result, abserr, ifail);

            // A licensed routine: the library reports its answer through PrintManager.Warning.
            double x0 = 1.0;
            C05.c05au(ref x0, 0.1, 1e-5, 0.0, v => v * v - 2, out double a, out double b, out ifail);
            Console.WriteLine("c05au on x^2 - 2               : ifail {0}", ifail);
        }
    }
}
