/*
 * Runs a principal component analysis through a native routine and adapts C# arrays to it. g03aa
 * cuts each option string to one upper-case character, checks the size of x, and copies x into an
 * m by n buffer. It then calls G03AAFT, which writes into its own transposed output buffers. When
 * ifail is nonzero it turns the native error text into a warning. Afterwards it checks the
 * caller's e, p and v arrays and copies the buffers back into them. Exceptions become an ifail
 * value and are reported through PrintManager.Warning instead of being rethrown.
 */
using System;
using System.Runtime.InteropServices;
using TalteRia;


namespace TalteRia
{

     /// <summary>
     /// Holds the native entry point and the one public wrapper that calls it; the class keeps no
     /// state between calls.
     /// </summary>
     public static class G03
    {
         /// <summary>
         /// Each option code goes across as a byte array followed by its length. s is the only
         /// array marked both In and Out. e, p and v are marked Out and receive the results. errbuf
         /// receives the text that the wrapper splits into tokens when ifail is nonzero.
         /// </summary>
         [DllImport("DTW3A02DA.dll", EntryPoint = "G03AAFT")]
         private static extern void G03AAFT(ref int sorder, byte[] matrix, int matrix_len, byte[] std, int std_len, byte[] weight, int weight_len,
                                 ref int n, ref int m, [In] double[,] x, ref int ldx, [In] int[] isx, [In, Out] double[] s, [In] double[] wt,
                                 ref int nvar, [Out] double[,] e, ref int lde, [Out] double[,] p, ref int ldp, [Out] double[,] v, ref int ldv,
                                 [In] double[] wk, byte[] errbuf, int errbuf_len, ref int ifail);
      
         /// <summary>
         /// TalteRia G03AA
         /// performs principal component analysis.
         /// </summary>
         /// <param name="matrix">
         /// matrix indicates whether the principal component analysis is to be based upon a correlation or a covariance matrix.
         /// matrix not changed on exit.
         /// matrix= 'C' the calculations are based on a correlation matrix.
         /// mmatrix= 'V' The calculations are based on a variance/covariance matrix.
         /// matrix = 'S' The calculations are based on a sums of squares and products matrix.
         /// Constraint: matrix = 'C', 'V'  or 'S'  ('N' or 'P').
         /// </param>
         /// <param name="std">
         /// std indicates whether or not the variables should be standardized to have
         /// mean zero and unit standard deviation.
         /// std not changed on exit.
         /// std = 'S' The variables are to be standardized.
         /// std = 'N' (or 'U') The variables are not standardized.
         /// Constraint: std = 'S', 'N', or 'U'.
         /// </param>
         /// <param name="weight">
         /// weight indicates whether or not to weight the variables in order of declination.
         /// weight not changed on exit.
         /// weight = 'W' A weighting vector is supplied in wt.
         /// weight = 'N' 
         /// Constraint: weight = 'W' or 'N'.
         /// </param>
         /// <param name="n">
         /// Number of observations(cases).
         /// not changed on exit.
         /// n >= 2.
         /// </param>
         /// <param name="m">
         /// m number of variables included in the analysis.
         /// not changed on exit.
         /// Constraint: m >= 1.
         /// </param>
         /// <param name="x">
         /// x[(i-1), (j-1)] must store the (i,j)th element of the matrix X for i = 1, 2, ..., n and j = 1, 2, ..., m.
         /// the n by m matrix X.
         /// </param>
         /// <param name="isx">
         /// isx[j-1] indicates whether or not the jth variable should be included in the principal component analysis..
         /// Constraint: isx[j-1] >= 0, for j = 1, 2, ..., m.
         /// if isx[j-1]>0, the jth variable will be included in the analysis.
         /// if isx[j-1]<=0, the jth variable will be excluded from the analysis.
         /// </param>
         /// <param name="wt">
         /// If weight = 'W', the weighting vector.
         /// </param>
         /// <param name="nvar">
         /// if nvar >0: nvar specifies the required number of principal components.
         /// 
         /// Constraint: nvar >= 1.
         /// </param>
         /// <param name="e">
         /// The principal component loadings.
         /// If nvar >= 1 then e[(j-1),(i-1)] contains the loading of the jth variable on the ith component.
         /// </param>
         /// <param name="p">
         ///  If nvar >= 1, then p[(i-1),(k-1)] contains the score for the ith observation on the kth principal component.
         /// </param>
         /// <param name="v">
         /// If nvar >= 1, v(i, j) is the (i, j)th value of V, for i = 1, 2,..., n and j = 1, 2,..., k.
         /// </param>
         /// <param name="ifail">on exit: ifail = 0 unless the function detects an error (see Section 5).</param>
         public static void g03aa(string matrix, string std, string weight,
                                        int n, int m, double[,] x, int[] isx, double[] s, double[] wt, int nvar,
                                        double[,] e, double[,] p, double[,] v, out int ifail)
         {
             // ifail must be set before the try because it is an out parameter; every later
             // failure path overwrites it.
             ifail = 0;
             try
             {
                // The native routine writes its error text here. It is read only when ifail comes
                // back nonzero, and then decoded as ASCII.
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                
                // An empty string becomes a single space so that Substring(0, 1) is never called
                // on an empty string, which would throw. A null string throws
                // NullReferenceException here, which the general catch turns into ifail -9000.
                if (matrix.Length == 0)
                {
                    matrix = " ";
                }
                else
                {
                    // Only the first character is kept, upper-cased, so "corr" is sent as "C" and
                    // "v" as "V".
                    matrix = matrix.Substring(0, 1).ToUpper();
                }

                // std is normalized the same way as matrix, so "standard" becomes "S".
                if (std.Length == 0)
                {
                    std = " ";
                }
                else
                {
                    std = std.Substring(0, 1).ToUpper();
                }

                // weight is normalized the same way, so "w" becomes "W" and an empty string
                // becomes a space.
                if (weight.Length == 0)
                {
                    weight = " ";
                }
                else
                {
                    weight = weight.Substring(0, 1).ToUpper();
                }

                // sorder is fixed at 1 because x is always transposed below before it is sent.
                int sorder = 1;
                // A one-element array is passed as the wk argument of the native call.
                double[] w1 = new double[1];
                byte[] xxmatrix = new byte[1];
                // Each option code is packed into its own one-byte buffer, and the matching length
                // of 1 is passed with it.
                byte[] matrix_B = ZentaraUtils.GetByteArrayFromString(matrix, 1, xxmatrix);
                byte[] xxstd = new byte[1];
                byte[] std_B = ZentaraUtils.GetByteArrayFromString(std, 1, xxstd);
                byte[] xxweight = new byte[1];
                byte[] weight_B = ZentaraUtils.GetByteArrayFromString(weight, 1, xxweight);
                // These locals exist because the native call takes its sizes by reference. The
                // leading dimension passed for x is n, and lde and ldp start out as nvar and n.
                int n_intuse = n;
                int nvar_intuse = nvar;
                int lde_intuse = nvar;
                int ldp_intuse = n;
                int matrix_len = 1;
                int weight_len = 1;
                int std_len = 1;

                // When x is empty and m is 1, the size checks are skipped. Otherwise x must have
                // at least n rows and m columns, or a -4000 ZentaraException is thrown.
                if (!(x.Length == 0 && m ==1))
                {
                    if (x.GetLength(0) < (n_intuse))
                        throw new ZentaraException("Invalid dimension for array x : " +
                                    "Supplied value for the first dimension is less than the required value ",
                                    -4000);
                    if (x.GetLength(1) < (m))
                        throw new ZentaraException("Invalid dimension for array x : " +
                                    "Supplied value for the second dimension is less than the required value ",
                                    -4000);
                    if (n_intuse < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                                    "Supplied value for the first dimension is negative  ",
                                    -4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                                    "Supplied value for the second dimension is negative  ",
                                    -4000);
                }

                // C# stores a [m, n] array row by row, so element [j, i] sits at offset j*n + i.
                // That gives the column-major n by m layout with leading dimension n. For example,
                // with n = 3 and m = 2, x[1,0] lands at offset 1. A negative m or n makes this
                // allocation throw OverflowException, which ends as ifail -9000.
                double[,] x_transpose = new double[m, n_intuse];

                // The copy runs only when x has both dimensions nonzero; otherwise the buffer
                // stays all zeros. The checks above keep x[ii, jj] in range for ii < n and jj < m.
                if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
                {
                    for(int ii = 0; ii < n_intuse; ii++)
                    {
                        for (int jj = 0; jj < m; jj++)
                        {
                            x_transpose[jj,ii] = x[ii,jj];
                        }
                    }
                }

                // These checks catch only a negative nvar, which would also make the buffer
                // allocations below throw.
                if (nvar_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array e : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                if (nvar_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array p : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (nvar_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array p : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                if (nvar_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array v : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (n_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array v : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                
                // The e buffer always has 6 rows and nvar columns, whatever m is. The copy-back
                // later reads exactly those 6 rows for each of the nvar components.
                double[,] e_transpose = new double[6, nvar];
                // The p buffer is nvar by nvar and the v buffer is nvar by n. Each is transposed
                // again into the caller's array after the call.
                double[,] p_transpose = new double[nvar, nvar_intuse];
                double[,] v_transpose = new double[nvar, n_intuse];

                // ifail goes in by reference, and the value left after the call decides whether a
                // warning is built.
                ifail = 1;

                // The leading dimensions passed are n for x, nvar_intuse for e, lde_intuse (also
                // nvar) for p and ldp_intuse (n) for v.
                G03AAFT(ref sorder, matrix_B, matrix_len, std_B, std_len, weight_B, weight_len, 
                         ref n, ref m, x_transpose, ref n_intuse, isx, s, wt, ref nvar, 
                         e_transpose, ref nvar_intuse, p_transpose, ref lde_intuse, v_transpose, ref ldp_intuse, w1, errbuf, errbuf_len, ref ifail);
                 


                 // A nonzero ifail only produces a warning. The copy-back into e, p and v below
                 // still runs afterwards.
                 if (ifail != 0)
                 {
                     string msg = "";
                     string _zentara_routine_name = "g03aa";
                     System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                     string errstr = encoding.GetString(errbuf);
                     // The character class allows letters, digits, '-', '.' and '+', because "---"
                     // is a range from '-' to '-'. The text is therefore split into tokens at
                     // spaces and any other punctuation.
                     System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
                     int matchcount = matches.Count;

                     // -399 gets a fixed licence message, no matter what the error buffer holds.
                     if (ifail == -399)
                     {

                         msg = string.Format("Licence Key not found :\n" +
                                 " The installation creates a 'Request or install license key' menu item \n" +
                                 " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                                 " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                                 " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                     }
                     else if (matchcount > 2)
                     {
                         string matchKey;
                         int matchKeyAsInt;
                         matchKey = matches[1].Value;
                         matchKeyAsInt = int.Parse(matchKey);
                         // Each branch must match the key, the exact token count and the ifail
                         // value together. The fourth and fifth tokens fill the placeholders. For
                         // example, key 99982 with five tokens and ifail 1 gives the nvar <= m
                         // text, with tokens four and five as the two numbers.
                         if (matchKey == "99990" && matchcount == 4 && ifail == 2)
                         {
                             msg = string.Format("On entry, wt[({0})-1] < 0.0.", matches[3].Value);
                         }
                         else if (matchKey == "99991" && matchcount == 4 && ifail == 1)
                         {
                             msg = string.Format("On entry, std is not valid: std = '{0}'." , matches[3].Value);
                         }
                         else if (matchKey == "99982" && matchcount == 5 && ifail == 1)
                         {
                             msg = string.Format("On entry, nvar = {0} and m = {1}.\n Constraint: nvar <= m." ,matches[3].Value, matches[4].Value);
                         }
                         else if (matchKey == "99992" && matchcount == 4 && ifail == 1)
                         {
                             msg = string.Format("On entry, weight is not valid: weight = '{0}'.", matches[3].Value);
                         }
                         else if (matchKey == "99983" && matchcount == 4 && ifail == 1)
                         {
                             msg = string.Format("On entry, nvar = {0}.\n Constraint: nvar >= 1." , matches[3].Value );
                         }
                         else if (matchKey == "99984" && matchcount == 3 && ifail == 6)
                         {
                             msg = string.Format("All eigenvalues are zero.");
                         }
                         else if (matchKey == "99993" && matchcount == 4 && ifail == 1)
                         {
                             msg = string.Format("On entry, matrix is not valid: matrix = '{0}'.", matches[3].Value);
                         }
                         else if (matchKey == "99994" && matchcount == 5 && ifail == 1)
                         {
                             msg = string.Format("On entry, first dimension of array e = {0} and nvar = {1}." +
                                     "\n Constraint: first dimension of array e >= nvar.", matches[3].Value, matches[4].Value);
                         }
                         else if (matchKey == "99985" && matchcount == 5 && ifail == 1)
                         {
                             msg = string.Format("On entry, n = {0} and nvar = {1}.\n Constraint: n > nvar.", matches[3].Value, matches[4].Value);
                         }
                         else if (matchKey == "99986" && matchcount == 3 && ifail == 5)
                         {
                             msg = string.Format("SVD failed to converge.");
                         }
                         else if (matchKey == "99995" && matchcount == 5 && ifail == 1)
                         {
                             msg = string.Format("On entry, first dimension of array p = {0} and nvar = {1}." +
                                     "\n Constraint: first dimension of array p >= nvar.", matches[3].Value , matches[4].Value );
                         }
                         else if (matchKey == "99987" && matchcount == 4 && ifail == 4)
                         {
                             msg = string.Format("On entry, s[({0})-1] <= 0.0." , matches[3].Value);
                         }
                         else if (matchKey == "99996" && matchcount == 5 && ifail == 1)
                        {
                            msg = string.Format("On entry, first dimension of array v = {0} and n = {1}." +
                                    "\n Constraint: first dimension of array v >= n.", matches[3].Value , matches[4].Value);
                        }
                         else if(matchKey == "99988" && matchcount == 3 && ifail == 3)
                        {
                            msg = string.Format("Number of selected variables >= effective number of observations.");
                        }
                         else if(matchKey == "99997" && matchcount == 5 && ifail == 1)
                        {
                            msg = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
                                    "\n Constraint: first dimension of array x >= n.", matches[3].Value , matches[4].Value);
                        }
                         else if (matchKey == "99989" && matchcount == 5 && ifail == 3)
                        {
                            msg = string.Format("On entry, {0} values in isx > 0\nthere should be nvar = {1}." , matches[3].Value , matches[4].Value);
                         }
                         else if(matchKey == "99998" && matchcount == 4 && ifail == 1)
                        {
                            msg = string.Format("On entry, n = {0}.\n Constraint: n >= 2." , matches[3].Value);
                        }
                         else if(matchKey == "99999" && matchcount == 4 && ifail == 1)
                            {
                                msg = string.Format("On entry, m = {0}.\n Constraint: m >= 1." ,matches[3].Value );
                            }
                         else if (matchcount == 3 && ifail == -999)
                         {
                             msg = string.Format("Dynamic memory allocation failed.");
                         }
                     }

                     // The warning goes to the global PrintManager.Warning, not to an options
                     // object, and execution continues to the copy-back.
                     PrintManager.Warning("\n  Message \n" + msg + "\n    Call to    " + _zentara_routine_name + " returned with ifail = " + ifail + "\n");
                 }
                 
                // e must have at least nvar rows. The copy also writes 6 columns for each row, so
                // an e with fewer than 6 columns throws IndexOutOfRangeException and ends as ifail
                // -9000.
                if (e.GetLength(0) < (nvar_intuse))
                    throw new ZentaraException("Invalid dimension for array e : " +
                                "Supplied value for the first dimension is less than the required value ",
                                -4000);
                if (nvar_intuse < 0)
                    throw new ZentaraException("Invalid dimension for array e : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                // Nothing is copied when e has a zero dimension; otherwise row ii of e takes
                // column ii of the 6 by nvar buffer.
                if ((e.GetLength(0) > 0) && (e.GetLength(1) > 0))
                {
                    for (int ii = 0; ii < nvar_intuse; ii++)
                    {
                        for (int jj = 0; jj < 6; jj++)
                        {
                            e[ii, jj] = e_transpose[jj, ii];
                        }
                    }

                }

                // An empty p with nvar 1 skips the checks. Otherwise p needs at least nvar rows
                // (lde_intuse) and nvar columns, or a -4000 exception is thrown.
                if (!(p.Length ==0 && nvar ==1))
                {
                    if (p.GetLength(0) < (lde_intuse))
                        throw new ZentaraException("Invalid dimension for array p : " +
                                    "Supplied value for the first dimension is less than the required value ",
                                    -4000);
                    if (p.GetLength(1) < (nvar))
                        throw new ZentaraException("Invalid dimension for array p : " +
                                    "Supplied value for the second dimension is less than the required value ",
                                    -4000);
                    if (lde_intuse < 0)
                        throw new ZentaraException("Invalid dimension for array p : " +
                                    "Supplied value for the first dimension is negative  ",
                                    -4000);
                    if (nvar < 0)
                        throw new ZentaraException("Invalid dimension for array p : " +
                                    "Supplied value for the second dimension is negative  ",
                                    -4000);
                }

                // Copies the nvar by nvar block back, with p[ii, jj] taking p_transpose[jj, ii].
                if ((p.GetLength(0) > 0) && (p.GetLength(1) > 0))
                {
                    for (int ii = 0; ii < lde_intuse; ii++)
                    {
                        for (int jj = 0; jj < nvar; jj++)
                        {
                            p[ii, jj] = p_transpose[jj, ii];
                        }
                    }

                }

                // An empty v with nvar 1 leaves this branch empty and skips the checks. Otherwise
                // v must have at least n rows and nvar columns.
                if (v.Length == 0 && nvar ==1)
                {
                }
                else
                {
                    if (v.GetLength(0) < (ldp_intuse))
                        throw new ZentaraException("Invalid dimension for array v : " +
                                    "Supplied value for the first dimension is less than the required value ",
                                    -4000);
                    if (v.GetLength(1) < (nvar))
                        throw new ZentaraException("Invalid dimension for array v : " +
                                    "Supplied value for the second dimension is less than the required value ",
                                    -4000);
                    if (ldp_intuse < 0)
                        throw new ZentaraException("Invalid dimension for array v : " +
                                    "Supplied value for the first dimension is negative  ",
                                    -4000);
                    if (nvar < 0)
                        throw new ZentaraException("Invalid dimension for array v : " +
                                    "Supplied value for the second dimension is negative  ",
                                    -4000);
                }

                // Copies n rows of nvar values, with v[ii, jj] taking v_transpose[jj, ii]. For n =
                // 3 and nvar = 2 that fills v[0..2, 0..1].
                if ((v.GetLength(0) > 0) && (v.GetLength(1) > 0))
                {
                    for (int ii = 0; ii < ldp_intuse; ii++)
                    {
                        for (int jj = 0; jj < nvar; jj++)
                        {
                            v[ii, jj] = v_transpose[jj, ii];
                        }
                    }

                }
             }
             catch (ZentaraException ex)
             {
                 // Dimension failures arrive here with ErrorNumber -4000, and that number becomes
                 // ifail. The message is logged, and no exception reaches the caller.
                 ifail = ex.ErrorNumber;
                 string _zentara_routine_name = "g03aa";
                 PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + _zentara_routine_name +
                                      " returned with ifail " + ifail + "\n");
             }
             catch (Exception ex)
             {
                 // Any other exception gives ifail -9000. That covers null strings, negative
                 // sizes, a non-numeric key token and out-of-range copy indexes.
                 ifail = -9000;
                 string _zentara_routine_name = "g03aa";
                 PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + _zentara_routine_name +
                                      " returned with ifail -9000, execution failed. ");
             }
             return;

        }
    }
}
