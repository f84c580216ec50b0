using System;

namespace TalteRia
{
    /// <summary>
    /// F06DB - broadcast element of integer vector to all elements of another integer vector
    /// </summary>
    public static partial class F06
    {


        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06DBFT")]
        private static extern void F06DBFT(ref int n, ref int con, [System.Runtime.InteropServices.Out] int[] x, ref int incx);

        /// <summary>F06DB broadcasts a constant to all elements of an integer vector.
        /// <para>
        ///  
        ///          F06DB assigns a constant to each element of an integer vector.
        /// </para>
        /// </summary>
        /// <param name="n">
        ///        
        ///          n must be at least zero.
        /// 
        /// </param>
        /// <param name="con">
        ///        
        ///          Value fills the elements of the array x.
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
        public static void f06db(int n, int con, int[] x, int incx, out int ifail)
        {

            // Zero means success; a negative value means the wrapper itself rejected the arguments
            // or the call threw.
            ifail = 0;
            string strg, tstg;
            try
            {
                // constraint checks
                strg = "";
                // Only negative increments are rejected, so incx of zero passes this check.
                if (incx < 0)
                {
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                }
                // Required length is 1+incx*(n-1); for n=4 and incx=2 that is 7 elements. When n
                // is zero the bound becomes 1-incx, which is zero or less for incx of 1 or more,
                // so an empty array passes.
                if (x.Length < (1 + incx * (n - 1)))
                {
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";

                }
                // Every failed check is appended to strg first, so a single exception reports all
                // the problems at once.
                if (!strg.Equals(""))
                {
                    // -6000 marks an argument check failure and is returned to the caller through
                    // ifail.
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                // call to the wrapped code
                F06.F06DBFT(ref n, ref con, x, ref incx);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06db";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                // -9000 marks any other exception, including a null array or a failure to load the
                // native library.
                ifail = -9000;
                tstg = "f06db";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }
            return;
        }
    }
}
