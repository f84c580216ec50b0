using System;
using System.Linq;
namespace TalteRia
{
    /// <summary>
    /// F06QH - setting all or part of a real 2D matrix to a constant matrix or to the identity matrix
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06QHFT")]
        private static extern void F06QHFT(ref int sorder, byte[] matrix, int matrix_len, ref int m, ref int n, ref double con, ref double diag, [System.Runtime.InteropServices.Out] double[,] a, ref int lda);

        /// <summary>F06QH sets elements of a real m by n matrix A either to a constant or to the unit matrix.
        /// <para>
        ///  
        ///          F06QH sets all or part of a real matrix to a constant or to the unit matrix.
        /// </para>
        /// </summary>
        /// <param name="matrix">
        ///        
        ///          This parameter indicates which part of A is to be set.
        ///           matrix='U'
        ///          A is strictly upper triangular.
        ///           matrix='L'
        ///          A is strictly lower triangular.
        ///           Constraint: matrix = 'G', 'U' or 'L'.
        /// 
        /// </param>
        /// <param name="m">
        ///        
        ///          integer: Represents the row of the matrix A.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: Represents the column of the matrix A.
        /// 
        /// </param>
        /// <param name="con">
        ///        
        ///          real: The value of the constant.
        /// 
        /// </param>
        /// <param name="diag">
        ///        
        ///          real: The value of the diagonal.
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          real matrix: An m by n matrix.
        /// </param>
        public static void f06qh(string matrix, int m, int n, double con, double diag, double[,] a, out int ifail)
        {
            ifail = 0;
            int sorder;
            byte[] matrix_byte;
            byte[] matrix_byte_copy;
            string strg, tstg;
            try
            {
                // The first character is upper-cased, so "lower" becomes "L".
                if (matrix.Length == 0)
                    matrix = " ";
                else
                    matrix = matrix.Substring(0, 1).ToUpper();


                sorder = 1;


                matrix_byte = new byte[1];

                // conversion to fortran calling sequence
                matrix_byte_copy = ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byte);


                int lda;
                lda = Math.Max(1, m);
                // constraint checks
                strg = "";
                // Unlike f06qf, this wrapper rejects codes other than 'G', 'U' and 'L'.
                if (!((matrix == "G") || (matrix == "U") || (matrix == "L")))
                    strg = strg + "matrix has invalid values ";
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                int len_matrix;
                len_matrix = 1;
                // These checks run before a is examined, so a negative n gives -4000 before any
                // native call.
                if (n < 0)
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                if (lda < 0)
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                double[,] a_tmp;
                // a_tmp is an n by lda block holding the transpose of a's current contents
                // when a is large enough, so the native routine sees the existing values.
                a_tmp = new double[n, lda];
                if ((a.GetLength(0) >= lda) && (a.GetLength(1) >= n))
                {
                    for (int k = 0; k < lda; k++)
                        for (int l = 0; l < n; l++)
                            a_tmp[l, k] = a[k, l];
                }

                // call to the wrapped code
                F06.F06QHFT(ref sorder, matrix_byte_copy, len_matrix, ref m, ref n, ref con, ref diag, a_tmp, ref lda);

                // a is checked only after the native call, so a wrongly sized a gives -4000 and
                // stays unchanged.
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
                // The whole leading m by n block is copied back, so with 'U' or 'L' the entries
                // outside the set triangle keep their previous values.
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // to convert matrix a from cs2fort
                    for (int k = 0; k < lda; k++)
                    {
                        for (int l = 0; l < n; l++)
                        {
                            // Reverses the transpose: a_tmp[l,k] holds row k, column l of the
                            // result.
                            a[k, l] = a_tmp[l, k];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06qh";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06qh";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            return;
        }
    }
}
