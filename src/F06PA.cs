using System;
using System.Linq;
namespace TalteRia
{
    /// <summary>
    /// F06PA - perform one of the matrix-vector operations y := alpha*A*x + beta*y or y := alpha*A'*x + beta*y
    /// </summary>
    public static partial class F06
    {
        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06PAFT")]
        private static extern void F06PAFT(ref int call_vendor_boolean_int, ref int sorder, byte[] trans, int trans_len, ref int m, ref int n, ref double alpha, [System.Runtime.InteropServices.In] double[,] a, ref int lda, [System.Runtime.InteropServices.In] double[] x, ref int incx, ref double beta, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] double[] y, ref int incy, byte[] routine_name, int routine_name_len);

        /// <summary>F06PA performs one of the matrix-vector operations y := alpha*A*x+beta*y or y := alpha*A'*x+beta*y.
        /// <para>
        ///  
        ///          Level-2 Blas routine dgemv.
        /// </para>
        /// </summary>
        /// <param name="trans">
        ///        
        ///          character: Indicates whether the operation involves the matrix A or its transpose.
        ///           trans='N'
        ///          Operation involves matrix A .
        ///           trans='T' or 'C'
        ///          Operation involves transpose of matrix A .
        /// 
        /// </param>
        /// <param name="m">
        ///        
        ///          integer: Represents the number of rows of the matrix A.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: Represents the number of columns of the matrix A.
        /// 
        /// </param>
        /// <param name="alpha">
        ///        
        ///          real: The scalar alpha. 
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the array a. 
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          double: Represents the array x.
        ///           If trans='N', x must contain the vector x.
        ///           If trans='T' or 'C', x must contain the vector x.
        /// 
        /// </param>
        /// <param name="incx">
        ///        
        ///          integer: The increment between elements of x.
        ///           Constraint: incx>0.
        /// 
        /// </param>
        /// <param name="beta">
        ///        
        ///          real: The scalar beta. When beta is supplied as zero, then y need not be set on input. 
        /// 
        /// </param>
        /// <param name="y">
        ///        
        ///          double: The array y.
        ///           If trans='N', the length of x must be atleast (1+(n-1)*abs(incx)).
        ///           If trans='T' or 'C', the length of y must be atleast (1+(num-1)*abs(incy)), where num
        ///          = n when trans = 'N' or 'T' or 'C' and num = m otherwise.
        /// 
        /// </param>
        /// <param name="incy">
        ///        
        ///          integer: The increment between elements of y.
        ///           Constraint: incy>0.
        /// </param>
        public static void f06pa(string trans, int m, int n, double alpha, double[,] a, double[] x, int incx, double beta, double[] y, int incy, out int ifail)
        {
            ifail = 0;
            bool call_vendor_boolean = true;
            int call_vendor_boolean_int;
            string tstg;

            string strg;
            byte[] trans_byte;
            byte[] trans_byte_copy;
            byte[] routine_name;
            byte[] routine_name_byte;
            int sorder;
            string routine_name_s;
            try
            {
                // Only the first character is kept and upper-cased, so "no" becomes "N"; an empty
                // string becomes a blank, which then fails the trans check. A null trans throws
                // here and ends as -9000.
                if (trans.Length == 0)
                    trans = " ";
                else
                    trans = trans.Substring(0, 1).ToUpper();


                // Fixed the order of scalar properties
                sorder = 1;


                // The native routine receives this name as a byte array, without a terminator,
                // together with its length.
                routine_name_s = "F06PAF";


                trans_byte = new byte[1];

                // conversion to fortran calling sequence
                trans_byte_copy = ZentaraUtils.GetByteArrayFromString(trans, 1, trans_byte);



                routine_name = new byte[routine_name_s.Length];

                // conversion to fortran calling sequence
                routine_name_byte = ZentaraUtils.GetByteArrayFromString(routine_name_s, routine_name_s.Length, routine_name);


                int lda;
                // The leading dimension is derived from m, not from the array, so a with more than
                // m rows only has its first m rows used.
                lda = Math.Max(1, m);
                // constraint checks
                strg = "";
                if (incx < 0)
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                if (incy < 0)
                    strg = strg + "parameter incy has invalid value . incy should be positive";
                // Checks x and y against the number of elements the product reads and writes
                // for the given trans.
                int xlen = (trans == "N") ? n : m;
                int ylen = (trans == "N") ? m : n;
                if (x.Length < (1 + incx * (xlen - 1)))
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";
                if (y.Length < (1 + incy * (ylen - 1)))
                    strg = strg + "parameter y has invalid dimension . y should be atleast  1+incy*(m-1) ";
                // Runs after the upper-casing above, so lower-case input is accepted.
                if (!(trans == "N") && (!(trans == "T")) && (!(trans == "C")))
                    strg = strg + "trans has invalid values ";
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                // The vendor flag is converted only after validation, so a rejected call never
                // reaches the native routine.
                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);


                int ncolm;
                // Every character argument is passed with a length of 1.
                ncolm = 1;
                int len_routine_name;
                len_routine_name = routine_name_s.Length;
                double[,] a_tmp;
                // An empty a with n == 1 skips the size checks; a_tmp is then a zero-filled n by
                // lda block.
                if (a.Length == 0 && n == 1)
                {
                }
                else
                {
                    // These checks throw -4000 rather than collecting into strg, so only the first
                    // dimension error is reported.
                    if (a.GetLength(0) < lda)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    if (a.GetLength(1) < n)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    if (lda < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    if (n < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                }
                // Transposed layout: a[p,q] goes to a_tmp[q,p], so each row of a_tmp holds one
                // column of A and the native side can read it column by column. For m=2 and n=3,
                // a_tmp is 3 by 2.
                a_tmp = new double[n, lda];
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // to convert A matirx from CS2Fort
                    for (int p = 0; p < lda; p++)
                    {
                        for (int q = 0; q < n; q++)
                        {
                            // Copies only the first lda rows and first n columns; anything beyond
                            // them in a is ignored.
                            a_tmp[q, p] = a[p, q];
                        }
                    }
                }




                // call to the wrapped code
                F06.F06PAFT(ref call_vendor_boolean_int, ref sorder, trans_byte_copy, ncolm, ref m, ref n, ref alpha, a_tmp, ref lda, x, ref incx, ref beta, y, ref incy, routine_name_byte, len_routine_name);



            }
            catch (ZentaraException e)
            {
                // -6000 for bad arguments, -4000 for bad dimensions of a.
                ifail = e.ErrorNumber;
                tstg = "f06pa";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06pa";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            return;
        }
    }
}
