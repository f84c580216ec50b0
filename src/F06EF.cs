using System;

namespace TalteRia
{
    /// <summary>
    /// F06EF - cumulative absolute value of real vector x (temporary replacement for F06EJ)
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06EFFT")]
        private static extern void F06EFFT(ref int call_vendor_boolean_int, ref int n, [System.Runtime.InteropServices.In] double[] x, ref int incx, [System.Runtime.InteropServices.Out] double[] y, ref int incy);

        /// <summary>F06EF computes, res, where x(1+(i–1)×incx) denotes element i of the n–element vector x stored with
        ///          an increment of incx.
        /// <para>
        ///  
        ///          F06EF computes y = abs(x) + y where each of the elements of the n-element vector x, is
        ///          stored with an increment of incx; and similarly for the n-element vector y with an increment of incy.
        /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          The number of elements which are to participate in the sum (i.e., the order of vector x).
        ///           Constraint: n .GE. 0.
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          Backing store for the array x(1+(i-1)×incx), for
        ///          i = 1, 2, …, n.
        ///           Constraint: incx .NE. 0.
        /// 
        /// </param>
        /// <param name="incx">
        ///        
        ///          Increment between elements of x.
        /// 
        /// </param>
        /// <param name="y">
        ///        
        ///          The vector y.
        /// 
        /// </param>
        /// <param name="incy">
        ///        
        ///          Increment between elements of y.
        /// </param>
        public static void f06ef(int n, double[] x, int incx, double[] y, int incy, out int ifail)
        {
            ifail = 0;
            // The native routine always receives this flag set to true.
            bool call_vendor_boolean = true;
            string strg, tstg;
            int call_vendor_boolean_int;
            try
            {
                // constraint checks
                strg = "";
                // Both increment checks only reject negative values; zero passes.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                if (incy < 0)
                {
                    strg = strg + "parameter incy has invalid value . incy should be positive";
                }
                // y is written by the native routine, so y must already hold at least
                // 1+incy*(n-1) elements.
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
                    // ifail = -6000 here, and y is left as the caller supplied it.
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }
                // conversion to fortran calling sequence
                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);

                // call to the wrapped code
                F06.F06EFFT(ref call_vendor_boolean_int, ref n, x, ref incx, y, ref incy);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06ef";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any exception other than an argument error, such as a null x or y, gives -9000.
                ifail = -9000;
                tstg = "f06ef";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }
            return;
        }
    }
}
