using System;

namespace TalteRia
{
    /// <summary>
    /// F06YA - perform one of the matrix-matrix operations C := alpha*op( A )*op( B ) + beta*C , op( A ) = A or A^T  and op( B ) = B or B^T
    /// </summary>
    public static partial class F06
    {
       [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06YAFT")]
        private static extern void F06YAFT(ref int call_vendor, ref int sorder, byte[] transa, int transa_len, byte[] transb, int transb_len, ref int m, ref int n, ref int k, ref double alpha, double[,] a, ref int lda, double[,] b, ref int ldb, ref double beta, double[,] c, ref int ldc, byte[] srname, int srname_len);

        /// <summary>F06YA performs one of the matrix-matrix operations C := alpha*op( A )*op( B ) + beta*C , where op( A ) = A or A^T  and op( B ) = B or B^T , alpha and beta are scalars and  A, B and C are matrices, with op( A ) m by k, op( B ) k by n and C m by n.
        /// <para>
        ///  
        ///          F06YA performs to matrix multiplication for a general matrix y = alpha * op(A) * op(B) + beta * C
        /// </para>
        /// </summary>
        /// <param name="transa">
        ///        
        ///          character: Indicates whether Matrix A needs to be transposed or not.
        /// 
        /// </param>
        /// <param name="transb">
        ///        
        ///          character: Indicates whether Matrix B needs to be transposed or not.
        /// 
        /// </param>
        /// <param name="m">
        ///        
        ///          integer: Represents the number of rows of the matrix op(A)  and of the matrix C.
        /// 
        /// </param>
        /// <param name="n">
        ///        
        ///          integer: Represents the number of columns of the matrix op(B)  and of the matrix C.
        /// 
        /// </param>
        /// <param name="k">
        ///        
        ///          integer: Represents the number of columns of the matrix op(A)  and the number of rows of the matrix op(B) .
        /// 
        /// </param>
        /// <param name="alpha">
        ///        
        ///          real: The scalar alpha.
        /// 
        /// </param>
        /// <param name="a">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the matrix A.
        /// 
        /// </param>
        /// <param name="b">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the matrix B.
        /// 
        /// </param>
        /// <param name="beta">
        ///        
        ///          real: The scalar beta.
        /// 
        /// </param>
        /// <param name="c">
        ///        
        ///          two-dimensional real Zentara_ColMajor matrix: Represents the matrix C.
        /// </param>
        public static void f06ya(string transa, string transb, int m, int n, int k, double alpha, double[,] a, double[,] b, double beta, double[,] c, out int ifail)
        {

            string routine_name_s;
            routine_name_s = "F06YAF";
            byte[] transa_byte;
            transa_byte = new byte[1];
            byte[] transa_byte_copy;
            // The flags are converted before the try block, so a null transa or transb throws
            // outside the handlers and reaches the caller as an exception.
            transa_byte_copy = ZentaraUtils.GetByteArrayFromString(transa, 1, transa_byte);
            byte[] transb_byte;
            transb_byte = new byte[1];
            byte[] transb_byte_copy;
            transb_byte_copy = ZentaraUtils.GetByteArrayFromString(transb, 1, transb_byte);
            byte[] routine_name;
            routine_name = new byte[routine_name_s.Length];
            byte[] routine_name_byte;
            routine_name_byte = ZentaraUtils.GetByteArrayFromString(routine_name_s, routine_name_s.Length, routine_name);
            // Leading dimensions are the column counts of the row-major arrays, because row-major
            // storage steps by a whole row between rows; for a 3 by 4 array a, lda is 4.
            int lda = a.GetLength(1);
            int ldb = b.GetLength(1);
            int ldc = c.GetLength(1);

            ifail = 0;
            int rows = 1;


            int len_routine_name = routine_name_s.Length;
            string strg, tstg;
            try
            {
                // constraint checks
                strg = "";
                // The whole string is upper-cased, not just its first character, so "no" fails the
                // check below.
                transa = transa.ToUpper();
                transb = transb.ToUpper();
                if (!((transa == "N") || (transa == "T") || (transa == "C")))
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + "transa has invalid values ";
                }
                if (!((transb == "N") || (transb == "T") || (transb == "C")))
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + "transb has invalid values ";
                }
                if (m < 0)
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + " m should be  >=0";
                }
                if (n < 0)
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + " n should be  >=0 ";
                }
                if (k < 0)
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + " k should be  >=0 ";
                }
                if (transa == "N")
                {
                    // In row-major storage op(A) = A is m by k, so each row of a needs at least k
                    // entries.
                    if ((lda < k) || (lda < 1))
                    {
                        if (!(strg == ""))
                        {
                            strg = strg + ",";
                        }
                        strg = strg + " if transa = N then lda should be >= MAX(1,k)";
                    }
                }
                else
                {
                    // For 'T' or 'C', a holds the transpose, k by m, so each row needs at least m
                    // entries.
                    if ((lda < m) || (lda < 1))
                    {
                        if (!(strg == ""))
                        {
                            strg = strg + ",";
                        }

                        strg = strg + " if transa = T or C, lda should be >= MAX(1,m)";
                    }
                }
                if (transb == "N")
                {
                    if ((ldb < n) || (ldb < 1))
                    {
                        if (!(strg == ""))
                        {
                            strg = strg + ",";
                        }
                        strg = strg + "if transb = N then ldb should be >= MAX(1,n)";
                    }
                }
                else
                {
                    if ((ldb < k) || (ldb < 1))
                    {
                        if (!(strg == ""))
                        {
                            strg = strg + ",";
                        }
                        strg = strg + " if transb = T or C then ldb should be  >= MAX(1,k)";
                    }
                }
                // C is m by n in row-major storage, so each row of c needs at least n entries.
                if ((ldc < n) || (ldc < 1))
                {
                    if (!(strg == ""))
                    {
                        strg = strg + ",";
                    }
                    strg = strg + " ldc should be  >= MAX(1,n)";
                }





                if (!strg.Equals(""))
                {
                    // Unlike the other wrappers this code is +6000, not -6000.
                    throw new ZentaraException("Invalid Parameters  " + strg, 6000);
                }

                // conversion to fortran calling sequence
                int call_vendor;
                call_vendor = 1;
                // Order code 1 is passed here, as in the other wrappers.
                int order = 1;

                // call to the wrapped code
                F06.F06YAFT(ref call_vendor, ref order, transb_byte_copy, rows, transa_byte_copy, rows, ref n, ref m, ref k, ref alpha, b, ref ldb, a, ref lda, ref beta, c, ref ldc, routine_name_byte, len_routine_name);


            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                tstg = "f06ya";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   routine  " + tstg + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception gives 999999, not the -9000 used by the other wrappers.
                ifail = 999999;
                tstg = "f06ya";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   routine  " + tstg + " returned with  ifail 999999");
            }
            return;
        }
    }
}
