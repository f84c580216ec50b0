using System;
namespace TalteRia
{
    /// <summary>
    /// F06EA - dot product of two real vectors, conjg(x)'*y or x'*y, using additional precision
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06EAFT")]
        private static extern double F06EAFT(ref int call_vendor_boolean_int, ref int n, [System.Runtime.InteropServices.In] double[] x, ref int incx, [System.Runtime.InteropServices.In] double[] y, ref int incy);

        /// <summary>F06EA computes a vector dot product for real vectors x and y stored with arbitrary spacing, accumulating the inner products in quadruple or double precision (depending upon the implementation).
        /// <para>
        ///  
        ///          Where RDOTA denotes the vector product over n elements of the arguments x and y, stored
        ///          with spacing incx and incy, respectively.
        /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          The number of elements in each of the vectors x and y; and that n ≥ 0.
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          Backing store for the array x(1+(i-1)×incx), for
        ///          i = 1, 2, …, n.
        /// </param>
        /// <param name="incx">
        ///        
        ///          The increment between elements of x.
        ///           Constraint: incx > 0.
        /// 
        /// </param>
        /// <param name="y">
        ///        
        ///          Backing store for the array y(1+(p-1)×incy), for
        ///          p = 1, 2, …, n.
        /// 
        /// </param>
        /// <param name="incy">
        ///        
        ///          The increment between elements of y.
        ///           Constraint: incy > 0.
        /// 
        /// </param>
        /// <returns>
        /// 
        ///          
        ///          The value of RDOTA, the vector product of the arguments x(1+(i–1)×incx) and y(1+(p–1)×incy) for
        ///          i = 1, 2, …, n, and for p = 1, 2, …, n.
        /// </returns>
        public static double f06ea(int n, double[] x, int incx, double[] y, int incy, out int ifail)
        {

            double ret = default(double);
            ifail = 0;
            // Always true here, so the native routine is always told to take the vendor path.
            bool call_vendor_boolean = true;
            string strg, tstg;
            int call_vendor_boolean_int;
            try
            {
                // constraint checks
                strg = "";
                // Zero increments are not rejected even though the documented constraint is incx >
                // 0.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                if (incy < 0)
                {
                    strg = strg + "parameter incy has invalid value . incy should be positive";
                }
                // Both x and y are length-checked against their increments and n.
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
                    // Argument errors come back as ifail = -6000 and a return value of zero.
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }
                // conversion to fortran calling sequence
                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);

                // call to the wrapped code
                ret = F06.F06EAFT(ref call_vendor_boolean_int, ref n, x, ref incx, y, ref incy);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06ea";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06ea";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            // When ifail is not zero this is the default of zero, not a computed dot product.
            return ret;
        }
    }
}
