using System;
using System.Linq;
namespace TalteRia
{
    /// <summary>
    /// F06QF - copying all or part of a real 2D matrix
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06QFFT")]
        private static extern void F06QFFT(ref int sorder, byte[] matrix, int matrix_len, ref int m, ref int n, [System.Runtime.InteropServices.In] double[,] a, ref int lda, [System.Runtime.InteropServices.Out] double[,] b, ref int ldb);

        /// <summary>F06QF copies some or all of an m by n real matrix A to another matrix B.
        /// <para>
        ///  
        ///          F06QF copies all or part of a real 2D matrix A to another matrix B.
        /// </para>
        /// </summary>
        /// <param name="matrix">
        ///        
        ///          This parameter indicates which part of A is to be copied to B.
        ///           matrix='U'
        ///          copy the upper triangular part of A .
        ///           matrix='L'
        ///          copy the lower triangular part of A .
        ///           otherwise
        ///          copy A in its entirety.
        /// 
        /// </param>
        /// <param name="m">
        ///        
        ///          integer: Represents the number of rows in A and B.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: Represents the number of columns in A and B. 
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: The matrix A.
        /// 
        /// </param>
        /// <param name="b">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: The copy of A.
        /// </param>
        public static void f06qf(string matrix, int m, int n, double[,] a, double[,] b, out int ifail)
        {
            ifail = 0;
            int sorder;
            byte[] matrix_byte;
            byte[] matrix_byte_copy;
            string strg, tstg;
            try
            {
                // An empty matrix code becomes a blank; the documentation says any code other than
                // 'U' or 'L' copies the whole of A.
                if (matrix.Length == 0)
                    matrix = " ";
                else
                    matrix = matrix.Substring(0, 1).ToUpper();
                sorder = 1;
                matrix_byte = new byte[1];

                // conversion to fortran calling sequence
                matrix_byte_copy = ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byte);



                int lda;
                int ldb;
                // Both leading dimensions come from m, so a and b must each have at least m rows.
                lda = Math.Max(1, m);
                ldb = Math.Max(1, m);
                // constraint checks
                strg = "";
                // No argument checks are collected here, so this branch never throws.
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                int len_matrix;
                len_matrix = 1;
                double[,] a_tmp;
                // An empty a is accepted only when n is 1.
                if (a.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (a.GetLength(0) < lda)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    if (a.GetLength(1) < n)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    if (lda < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    if (n < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                }
                // a_tmp holds the transpose of a's leading m by n block, giving column-by-column
                // storage for the native call.
                a_tmp = new double[n, lda];
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // to convert A matirx from CS2Fort
                    for (int k = 0; k < lda; k++)
                    {
                        for (int l = 0; l < n; l++)
                        {
                            a_tmp[l, k] = a[k, l];
                        }
                    }
                }
                // A negative n has already thrown in the a checks, unless a was empty with n equal
                // to 1.
                if (n < 0)
                    throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                if (ldb < 0)
                    throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                double[,] b_tmp;
                // b_tmp holds the transpose of b's current contents when b is large enough, and the
                // native routine fills only the part selected by the matrix code.
                b_tmp = new double[n, ldb];
                if ((b.GetLength(0) >= ldb) && (b.GetLength(1) >= n))
                {
                    for (int q = 0; q < ldb; q++)
                        for (int p = 0; p < n; p++)
                            b_tmp[p, q] = b[q, p];
                }
                // call to the wrapped code
                F06.F06QFFT(ref sorder, matrix_byte_copy, len_matrix, ref m, ref n, a_tmp, ref lda, b_tmp, ref ldb);

                // b is checked only after the native call, so a too-small b is found after the
                // work has been done, and b is left unchanged.
                if (b.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (b.GetLength(0) < ldb)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                    if (b.GetLength(1) < n)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                    if (ldb < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                    if (n < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                }
                // b is only written here, after every check has passed, so on any exception the
                // caller's b is left unchanged.
                if ((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
                {
                    // to convert array b from cs2fort 
                    for (int q = 0; q < ldb; q++)
                    {
                        for (int p = 0; p < n; p++)
                        {
                            // Entries that the native routine did not set keep b's previous
                            // values.
                            b[q, p] = b_tmp[p, q];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06qf";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06qf";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            return;
        }
    }
}
