using System;
using System.Linq;
namespace TalteRia
{
    /// <summary>
    /// F06PJ - perform one of the matrix-vector operations x := A*x or x := A'*x
    /// </summary>
    public static partial class F06
    {


        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06PJFT")]
        private static extern void F06PJFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, byte[] trans, int trans_len, byte[] diag, int diag_len, ref int n, [System.Runtime.InteropServices.In] double[,] a, ref int lda, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] double[] x, ref int incx, byte[] routine_name, int routine_name_len);

        /// <summary>F06PJ performs one of the matrix-vector operations x := A*x or x := A'*x.
        /// <para>
        ///  
        ///          Level-2 Blas routine dtrmv.
        /// </para>
        /// </summary>
        /// <param name="uplo">
        ///        
        ///          character: Indicates whether A is upper or lower triangular.
        ///           uplo='U'
        ///          A is an upper triangular matrix.
        ///           For uplo='L'
        ///          A is a lower triangular matrix.
        /// 
        /// </param>
        /// <param name="trans">
        ///        
        ///          character: Indicates whether the operation involves A or A'.
        ///           trans='N'
        ///          y := Ax.
        ///           trans='T' || 'C'
        ///          y := A'x.
        /// 
        /// </param>
        /// <param name="diag">
        ///        
        ///          character: Indicates whether A is unit triangular.
        ///           diag='U'
        ///          Indicates A=1.
        ///           diag='N'
        ///          Indicates A is not unit triangular.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: The order of matrix A. The product Ax fails if n is negative.
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          double: Represents A matrix.
        /// 
        /// </param>
        /// <param name="incx">
        ///        
        ///          The increment between elements of x.
        ///           Constraint: incx > 0.
        /// 
        /// </param>
        /// <param name="x">
        ///        
        ///          array x, dimension (1 + (n - 1)*|incx|). The matrix-vector product appears in this array.
        /// </param>
        public static void f06pj(string uplo, string trans, string diag, int n, double[,] a, double[] x, int incx, out int ifail)
        {
            ifail = 0;
            bool call_vendor_boolean = true;
            int call_vendor_boolean_int;
            string tstg;

            string strg;
            byte[] uplo_byte;
            byte[] uplo_byte_copy;
            byte[] trans_byte;
            byte[] trans_byte_copy;
            byte[] diag_byte;
            byte[] diag_byte_copy;
            byte[] routine_name;
            byte[] routine_name_byte;

            // Fixed the order of scalar properties
            int sorder;

            string routine_name_s;
            try
            {
                // Each flag keeps only its first character, upper-cased; an empty string becomes a
                // blank, which the native routine receives without further checks here.
                if (uplo.Length == 0)
                    uplo = " ";
                else
                    uplo = uplo.Substring(0, 1).ToUpper();
                if (trans.Length == 0)
                    trans = " ";
                else
                    trans = trans.Substring(0, 1).ToUpper();
                // uplo and diag are never checked against their allowed letters in this wrapper;
                // any character is passed on to the native routine.
                if (diag.Length == 0)
                    diag = " ";
                else
                    diag = diag.Substring(0, 1).ToUpper();


                // The same storage-order code as in f06pa, which matches the transposed a_tmp
                // below.
                sorder = 1;



                routine_name_s = "F06PJF";


                uplo_byte = new byte[1];

                // conversion to fortran calling sequence
                uplo_byte_copy = ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_byte);

                trans_byte = new byte[1];

                // conversion to fortran calling sequence
                trans_byte_copy = ZentaraUtils.GetByteArrayFromString(trans, 1, trans_byte);

                diag_byte = new byte[1];

                // conversion to fortran calling sequence
                diag_byte_copy = ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byte);




                routine_name = new byte[routine_name_s.Length];

                // conversion to fortran calling sequence
                routine_name_byte = ZentaraUtils.GetByteArrayFromString(routine_name_s, routine_name_s.Length, routine_name);


                int lda;
                // A is square, so the leading dimension is the order n, at least 1.
                lda = Math.Max(1, n);
                // constraint checks
                strg = "";
                // incx is checked, and x is length-checked against 1+incx*(n-1).
                if (incx < 0)
                    strg = strg + "parameter incx has invalid value . incx should be positive";
                if (x.Length < (1 + incx * (n - 1)))
                    strg = strg + "parameter x has invalid dimension . x should be atleast  1+incx*(n-1) ";
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);


                int ncolm;
                ncolm = 1;
                int len_routine_name;
                len_routine_name = routine_name_s.Length;
                double[,] a_tmp;
                // An empty a is accepted only when n is 1; in every other case a must have at
                // least lda rows and n columns.
                if (a.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (a.GetLength(0) < lda)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    if (a.GetLength(1) < n)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    // lda is Math.Max(1, n) and so is never negative; the check for a negative n
                    // only runs after the earlier checks on a.
                    if (lda < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    // A negative n fails the array size checks first, since those compare
                    // a.GetLength values against lda and n.
                    if (n < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                }
                // Transposed copy: for n=3, a_tmp is 3 by 3 with a_tmp[p,o] = a[o,p], which gives
                // column-by-column storage.
                a_tmp = new double[n, lda];
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // to convert A matirx from CS2Fort
                    for (int o = 0; o < lda; o++)
                    {
                        for (int p = 0; p < n; p++)
                        {
                            // Only the leading n by n block of a is copied.
                            a_tmp[p, o] = a[o, p];
                        }
                    }
                }




                // call to the wrapped code
                F06.F06PJFT(ref call_vendor_boolean_int, ref sorder, uplo_byte_copy, ncolm, trans_byte_copy, ncolm, diag_byte_copy, ncolm, ref n, a_tmp, ref lda, x, ref incx, routine_name_byte, len_routine_name);



            }
            catch (ZentaraException e)
            {
                // -6000 for a negative incx, -4000 for a badly sized a.
                ifail = e.ErrorNumber;
                tstg = "f06pj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06pj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            return;
        }
    }
}
