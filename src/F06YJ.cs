using System;
using System.Linq;
namespace TalteRia
{
    /// <summary>
    /// F06YJ(DTRSM) - perform one of the matrix-matrix operations B := alpha*inv( A )*B, or B := alpha*B*inv( A )
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06YJFT")]
        private static extern void F06YJFT(ref int call_vendor_boolean_int, ref int sorder, byte[] side, int side_len, byte[] uplo, int uplo_len, byte[] transa, int transa_len, byte[] diag, int diag_len, ref int m, ref int n, ref double alpha, [System.Runtime.InteropServices.In] double[,] a, ref int lda, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] double[,] b, ref int ldb, byte[] routine_name, int routine_name_len);

        /// <summary>F06YJ solves one of the matrix-matrix equations A*X=B or X*A=B, where A is a triangular matrix and X and B are m by n matrices.
        /// <para>
        ///  
        ///          Level-3 Blas routine dtrsm.
        /// </para>
        /// </summary>
        /// <param name="side">
        ///        
        ///          character: Indicates whether A appears on the left or right side of .
        ///           side='L'
        ///          A appears on the left side of .
        ///           side='R'
        ///          A appears on the right side of .
        /// 
        /// </param>
        /// <param name="uplo">
        ///        
        ///          character: Indicates whether A is upper or lower triangular.
        ///           uplo='U'
        ///          A is an upper triangular matrix.
        ///           uplo='L'
        ///          A is a lower triangular matrix.
        /// 
        /// </param>
        /// <param name="transa">
        ///        
        ///          character: Indicates whether A is transposed or not.
        ///           transa='N'
        ///          A is used.
        ///           transa='T' or 'C'
        ///          A^T is used.
        /// 
        /// </param>
        /// <param name="diag">
        ///        
        ///          character: Indicates whether or not A is unit triangular.
        ///           diag='U'
        ///          A=1.
        ///           diag='N'
        ///          A should be of proper dimension.
        /// 
        /// </param>
        /// <param name="m">
        ///        
        ///          integer: Represents the number of rows of the matrix B.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: Represents the number of columns of the matrix B. 
        /// 
        /// </param>
        /// <param name="alpha">
        ///        
        ///          real: The scalar alpha. 
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the triangular matrix A.
        /// 
        /// </param>
        /// <param name="b">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the matrix B.
        /// </param>
        public static void f06yj(string side, string uplo, string transa, string diag, int m, int n, double alpha, double[,] a, double[,] b, out int ifail)
        {
            ifail = 0;
            bool call_vendor_boolean = true;
            int call_vendor_boolean_int;
            string tstg;
            try
            {
                int order;
                // The same storage-order code as the other transposing wrappers, matching the
                // transposed copies made below.
                order = 1;




                byte[] side_byte;

                // conversion to fortran calling sequence
                if (side.Length == 0)
                    side = " ";
                else
                    side = side.Substring(0, 1).ToUpper();
                // Each flag keeps only its first character, upper-cased; an empty string becomes a
                // blank and is rejected by the checks below.
                side_byte = new byte[1];
                byte[] side_byte_copy;
                side_byte_copy = ZentaraUtils.GetByteArrayFromString(side, 1, side_byte);


                byte[] uplo_byte;

                // conversion to fortran calling sequence
                if (uplo.Length == 0)
                    uplo = " ";
                else
                    uplo = uplo.Substring(0, 1).ToUpper();
                uplo_byte = new byte[1];
                byte[] uplo_byte_copy;
                uplo_byte_copy = ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_byte);


                byte[] transa_byte;

                // conversion to fortran calling sequence
                if (transa.Length == 0)
                    transa = " ";
                else
                    transa = transa.Substring(0, 1).ToUpper();
                transa_byte = new byte[1];
                byte[] transa_byte_copy;
                transa_byte_copy = ZentaraUtils.GetByteArrayFromString(transa, 1, transa_byte);


                byte[] diag_byte;

                // conversion to fortran calling sequence
                if (diag.Length == 0)
                    diag = " ";
                else
                    diag = diag.Substring(0, 1).ToUpper();
                diag_byte = new byte[1];
                byte[] diag_byte_copy;
                diag_byte_copy = ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byte);




                string routine_name_s;
                routine_name_s = "F06YJF";


                byte[] routine_name;
                routine_name = new byte[routine_name_s.Length];

                // conversion to fortran calling sequence
                byte[] routine_name_byte;
                routine_name_byte = ZentaraUtils.GetByteArrayFromString(routine_name_s, routine_name_s.Length, routine_name);
                int lda;
                // Compute minium of dimension of lda
                lda = 0;
                if (side == "L")
                {
                    lda = Math.Max(1, m);
                }
                else if (side == "R")
                {
                    lda = Math.Max(1, n);
                }
                int ldb;
                // B is m by n, so b needs at least m rows.
                ldb = Math.Max(1, m);
                // constraint checks

                string strg;

                strg = "";
                if (!((transa == "N") || (transa == "T") || (transa == "C")))
                    strg = strg + "transa has invalid values ";
                if (!((side == "L") || (side == "R")))
                    strg = strg + "side has invalid values ";
                // Repeats the side check, so a bad side is reported twice in the message.
                if (!((side == "L") || (side == "R")))
                    strg = strg + "side has invalid values ";
                if (!((uplo == "U") || (uplo == "L")))
                    strg = strg + "uplo has invalid values ";
                if (!((diag == "N") || (diag == "U")))
                    strg = strg + "diag has invalid values ";
                if (!strg.Equals(""))
                {
                    throw new ZentaraException("Invalid Parameters  " + strg, -6000);
                }

                call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);



                int ncolb;
                ncolb = 1;
                int len_routine_name;
                len_routine_name = routine_name_s.Length;

                // Compute maximum value of temporary variable for checking validity of a
                int max_a;
                max_a = 0;
                // A is square: its order is m when it sits on the left and n when it sits on the
                // right.
                if (side == "L")
                {
                    max_a = Math.Max(1, m);
                }
                else if (side == "R")
                {
                    max_a = Math.Max(1, n);
                }
                double[,] a_tmp;
                // An empty a is accepted only when A's order is 1.
                if (a.Length == 0 && max_a == 1)
                {
                }
                else
                {
                    if (a.GetLength(0) < lda)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    if (a.GetLength(1) < max_a)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    if (lda < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    if (max_a < 0)
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                }
                // Transposed copy of A's leading block: for side 'L' with m=3, a_tmp is 3 by 3.
                a_tmp = new double[max_a, lda];
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // to convert A matirx from CS2Fort
                    for (int k = 0; k < lda; k++)
                    {
                        for (int l = 0; l < max_a; l++)
                        {
                            a_tmp[l, k] = a[k, l];
                        }
                    }
                }
                // Math.Max(1, n) is at least 1, so n of zero still needs a column in b unless b is
                // empty.
                if (b.Length == 0 && Math.Max(1, n) == 1)
                {
                }
                else
                {
                    if (b.GetLength(0) < ldb)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                    if (b.GetLength(1) < Math.Max(1, n))
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                    if (ldb < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                    // Can never be negative after Math.Max, so this check never throws.
                    if (Math.Max(1, n) < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                }
                double[,] b_tmp;
                // b_tmp holds the transpose of b, since the native routine reads B and overwrites
                // it column by column.
                b_tmp = new double[Math.Max(1, n), ldb];
                if ((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
                {
                    // to convert b matirx from CS2Fort
                    for (int k = 0; k < ldb; k++)
                    {
                        for (int l = 0; l < Math.Max(1, n); l++)
                        {
                            b_tmp[l, k] = b[k, l];
                        }
                    }
                }

                // call to the wrapped code
                F06.F06YJFT(ref call_vendor_boolean_int, ref order, side_byte_copy, ncolb, uplo_byte_copy, ncolb, transa_byte_copy, ncolb, diag_byte_copy, ncolb, ref m, ref n, ref alpha, a_tmp, ref lda, b_tmp, ref ldb, routine_name_byte, len_routine_name);



                // Repeats the earlier checks on b, which already passed before the native call.
                if (b.Length == 0 && Math.Max(1, n) == 1)
                {
                }
                else
                {
                    if (b.GetLength(0) < ldb)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                    if (b.GetLength(1) < Math.Max(1, n))
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                    if (ldb < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                    if (Math.Max(1, n) < 0)
                        throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                }
                if ((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
                {
                    // to convert b matrix from cs2fort
                    for (int k = 0; k < ldb; k++)
                    {
                        for (int l = 0; l < Math.Max(1, n); l++)
                        {
                            // Reverses the transpose so b holds the result X in the caller's
                            // row-major layout.
                            b[k, l] = b_tmp[l, k];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                // -6000 for bad flag letters, -4000 for badly sized arrays.
                ifail = e.ErrorNumber;
                tstg = "f06yj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + tstg + " returned with ifail = " + ifail + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                tstg = "f06yj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + tstg + ", execution failed. ");
            }

            return;
        }
    }
}
