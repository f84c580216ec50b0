using System;

namespace TalteRia
{
    /// <summary>
    /// F06JJ - absolute value (modulus) of complex number with extended range
    /// </summary>
    public static partial class F06
    {
        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06JJFT")]
        private static extern double F06JJFT(ref int call_vendor_boolean_int, ref int n, [System.Runtime.InteropServices.In] Complex[] x, ref int incx);

        /// <summary>F06JJ returns ∑xi, where x(i) denotes element i of the n-element complex vector x, which is stored with an increment of incx.
        /// <para>
         ///       F06JJ returns the sum of the absolute values of the elements of an n-element complex vector x. x is 
                  ///  stored with an increment of incx.
         /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          The number of elements which are to participate in the sum (i.e., the order of vector
        ///          x).
        ///           Constraint: n .GE. 0.
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          Backing store for the n-element complex vector x.
        /// 
        /// </param>
          ///<param name="incx">
          /// 
          ///        Increment between elements of x.
          /// </param>
        /// <returns>
        /// 
        ///          The sum of the absolute values of the elements of x.
        /// </returns>
        public static double f06jj(int n, Complex[] x, int incx, out int ifail)
        {

            double ret = default(double);
            ifail = 0;
            // The flag is constant true, so the vendor path is always requested.
            bool call_vendor_boolean = true;
            string strg, tstg;
            int call_vendor_boolean_int;
            try
            {
                // constraint checks
                strg = "";
                // Zero increments still pass this check.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                // Counts Complex elements, not doubles: for n=3 and incx=1, x needs 3 entries.
                if (x.Length < (1 + incx * (n - 1)))
                {
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";

                }
                if (!strg.Equals(""))
                {
                    // Argument errors produce ifail = -6000 and a return value of zero.
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }
                // conversion to fortran calling sequence
                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);

                // call to the wrapped code
                ret = F06.F06JJFT(ref call_vendor_boolean_int, ref n, x, ref incx);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06jj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06jj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            // Zero when ifail is not zero.
            return ret;
        }
    }
}
