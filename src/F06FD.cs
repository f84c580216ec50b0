using System;

namespace TalteRia
{
    /// <summary>
    /// F06FD - copy real vector
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06FDFT")]
        private static extern void F06FDFT(ref int n, ref double alpha, [System.Runtime.InteropServices.In] double[] x, ref int incx, [System.Runtime.InteropServices.Out] double[] y, ref int incy);

        /// <summary>F06FD copies one column of the real array x into another column of the real array y.
        /// <para>
        ///  
        ///          F06FD computes y := x√|α| if α &gt;  -0.0, or y := x for α ≤ -0.0, where x and y are stored
        ///          with arbitrary increments incx and incy, respectively. 
        /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          The number of elements which are to participate in the sum of absolute values (i.e.,
        ///          the order of the vector x).
        /// 
        /// </param>
        /// <param name="alpha">
        ///        
        ///          Determines whether the sign of alpha is taken into account when copying vector x into
        ///          vector y.
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          The vector x.
        /// </param>
        /// <param name="incx">
        ///        
        ///          The increment between elements of x.
        /// 
        /// </param>
        /// <param name="y">
        ///        
        ///          The vector y.
        /// </param>
        /// <param name="incy">
        ///        
        ///          The increment between elements of y.
        /// </param>
        public static void f06fd(int n, double alpha, double[] x, int incx, double[] y, int incy, out int ifail)
        {
            // Zero on success, -6000 for rejected arguments, -9000 for any other exception.
            ifail = 0;
            string strg, tstg;
            try
            {
                // constraint checks
                strg = "";
                // Negative increments are rejected; zero passes through.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                if (incy < 0)
                {
                    strg = strg + "parameter incy has invalid value . incy should be positive";
                }
                // Both the source vector and the destination vector y are length-checked
                // here.
                if (x.Length < (1 + incx * (n - 1)))
                {
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";

                }
                if (y.Length < (1 + incy * (n - 1)))
                {
                    strg = strg + "parameter y has invalid dimension . y should be atleast  1+incy*(n-1) ";

                }
                if (!strg.Equals(""))
                {
                    // y is left untouched when the arguments are rejected.
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                // call to the wrapped code
                F06.F06FDFT(ref n, ref alpha, x, ref incx, y, ref incy);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06fd";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                // A null x or y ends up here as -9000.
                ifail = -9000;
                tstg = "f06fd";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }
            return;
        }
    }
}
