using System;
namespace TalteRia
{
    /// <summary>
    /// F06EJ - sum of absolute values of real vector x
    /// </summary>
    public static partial class F06
    {
        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06EJFT")]
        private static extern double F06EJFT(ref int call_vendor_boolean_int, ref int n, [System.Runtime.InteropServices.In] double[] x, ref int incx);

        /// <summary>F06EJ returns ∑xi, where x(i) denotes element i of the n-element vector x which is stored with an
        ///          increment of incx.
        /// <para>
        ///  
        ///          F06EJ returns the sum of the absolute values of the elements of the real vector x; also known as the l1-norm.
        /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          The number of elements which are to participate in the sum.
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
        /// </param>
        /// <returns>
        /// 
        ///          
        ///          The cumulative sum of the values of |x(1+(i–1)×incx)| for i = 1, 2, …, n.
        /// </returns>
        public static double f06ej(int n, double[] x, int incx, out int ifail)
        {

            double ret = default(double);
            ifail = 0;
            // Passed to the native routine as an integer that is always true.
            bool call_vendor_boolean = true;
            string strg, tstg;
            int call_vendor_boolean_int;
            try
            {
                // constraint checks
                strg = "";
                // incx of zero is not rejected here, even though the documented constraint is incx
                // .NE. 0.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                // For n=3 and incx=2, x needs at least 5 elements. With n of zero the bound is
                // 1-incx, so an empty array is accepted.
                if (x.Length < (1 + incx * (n - 1)))
                {
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";

                }
                // All failed checks are collected before a single exception is thrown with code
                // -6000.
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }
                // conversion to fortran calling sequence
                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);

                // call to the wrapped code
                ret = F06.F06EJFT(ref call_vendor_boolean_int, ref n, x, ref incx);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06ej";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06ej";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            // Zero is returned both when the sum really is zero and when the call failed; check
            // ifail to tell them apart.
            return ret;
        }
    }
}
