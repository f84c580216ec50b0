/*
 * Computes an m-by-m matrix from an n-by-m data matrix by passing the work to the native routine
 * G02BNFT, with itype passed through to choose between correlation and variance-covariance output.
 * The arrays are transposed on the way in and on the way out. x is copied into an m-by-n buffer
 * and scratch arrays are allocated. The native call then fills the rr buffer and a 200-byte
 * message buffer, and x and rr are copied back into the caller's arrays. A nonzero ifail from the
 * native side becomes a printed warning. Exceptions raised here become ifail codes -4000, -8000 or
 * -9000 with a warning, and are not propagated.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        /// G02BN calculates a correlation or variance-covariance matrix from a set of data with missing values excluded by Listwise deletion.
        /// </summary>
        /// <param name="n">
        /// the number of cases, n.Constraint:n greater than or equal to  2.
        /// </param>
        /// <param name="m">
        /// the number of variables.Constraint:m greater than or equal to  2.
        /// </param>
        /// <param name="x">
        /// members required to store the complete data matrix.
        /// </param>
        /// <param name="itype">
        /// indicate whether the calculation will yield a correlation (itype<=0) or a variance-covariance matrix (itype>0).Constraint:itype equal to 1 or -1.
        /// </param>
        /// <param name="rr">
        /// If itype=1 then rr(i,j) contains the variance-covariance, rij, between the ith and the jth variables.
        /// </param>
        /// <param name="ifail">
        /// before entry, ifail must be set to 0, -1 or 1.For users not familiar with this parameter(described in the Essential Introduction) the recommended value is 0.When the value -1 or 1 is used it is essential to test the value of ifail on exit.Unless the routine detects an error (see Section 6), ifail contains 0 on exit.
        /// </param>
        public static void g02bn(int n, int m, double[,] x, int itype, double[,] rr, out int ifail)
        {
            // The out parameter needs a value before the try block. Each catch overwrites it, and
            // on the normal path the native call replaces it.
            ifail = 0;
            try
            {
                // Parameters
                byte[] cwrk = new byte[200];
                // Tells the native routine the capacity of cwrk, into which it writes its message
                // text, so this value must stay equal to the length of cwrk.
                int lcwrk = 200;
                int _n = 1;

                // The leading dimension handed to the native routine is n, which matches the
                // second dimension of the transposed buffer myx.
                int nd1i = n;

                // An empty x with m equal to 1 skips every size check. Any other x must have at
                // least n rows and m columns, or the call ends with ifail -4000 before the native
                // routine runs. Larger arrays are accepted, and only their top-left n-by-m block
                // is used.
                if ((x.Length == 0 && m == 1))
                {
                }
                else
                {
                    if ((x.GetLength(0) < nd1i))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((x.GetLength(1) < m))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    // A negative n passes the row comparison above, so it is caught here instead.
                    if ((nd1i < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((m < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // myx[j, i] holds x[i, j], so each variable's n values lie next to each other in
                // memory, which is a column-major layout with leading dimension n. For n = 3 and m
                // = 2, x[1, 0] lands at flat offset 1 and x[0, 1] at offset 3.
                double[,] myx = new double[m, nd1i];
                // When x has a zero-length dimension the copy is skipped and myx stays all zeros.
                if ((x.GetLength(0) > 0 && x.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd1i); myi++)
                    {

                        for (int myj = 0; (myj < m); myj++)
                        {
                            myx[myj, myi] = x[myi, myj];
                        }
                    }
                }
                // rr must be at least m by m. nd1r is used only in the checks after the native
                // call.
                int nd1r = m;
                int nd2r = m;

                if ((m < 0))
                {
                    throw new ZentaraException("Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000);
                }
                if ((nd2r < 0))
                {
                    throw new ZentaraException("Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000);
                }
                // Like myx, this output buffer is transposed, and it is read back into rr after
                // the call.
                double[,] myrr = new double[m, nd2r];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                // nvalid, pattern, xbar and sd are scratch space for the native routine, sized n,
                // n, m and m. They are discarded on return, so the means and standard deviations
                // it computes are not given back to the caller.
                int[] mynvalid = new int[n];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                int[] mypattern = new int[n];
                if ((m < 0))
                {
                    throw new ZentaraException("The expression m evaluates to a negative value", -8000);
                }
                double[] myxbar = new double[m];
                if ((m < 0))
                {
                    throw new ZentaraException("The expression m evaluates to a negative value", -8000);
                }
                double[] mysd = new double[m];

                // The native routine always receives 1 here, whatever ifail held on entry.
                ifail = 1;
                // mex parameters
                G02BNFT(ref _n,
                        ref n,
                        ref m,
                        myx,
                        ref nd1i,
                        ref itype,
                        myrr,
                        ref nd2r,
                        mynvalid,
                        mypattern,
                        myxbar,
                        mysd,
                        cwrk,
                        lcwrk,
                        ref ifail);

                // Post code
                // write the warning
                if (ifail != 0)
                {
                    string myErrorString = "";
                    string myfunctionName = "g02bn";

                    ASCIIEncoding myeasy = new ASCIIEncoding();
                    // The whole 200-byte buffer is decoded as ASCII and split into runs of the
                    // characters in the pattern. The token at index 1 is treated as a message
                    // code, and the tokens from index 3 on supply the values shown in the text.
                    string mywarning = myeasy.GetString(cwrk);
                    MatchCollection mymc = Regex.Matches(mywarning, "[a-zA-Z0-9---.\\+]+");
                    Int32 mymcCount = mymc.Count;
                    // The value -399 selects the licence message without looking at the buffer.
                    if (ifail == -399)
                    {
                        myErrorString = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else
                    {
                        if (mymcCount > 2)
                        {
                            string myassignMcString = mymc[1].Value;
                            // If the code token is not an integer, Int32.Parse throws and the
                            // outer catch sets ifail to -9000, replacing the native ifail.
                            int myassignMcSInt = Int32.Parse(myassignMcString);
                            // A message is chosen only when the code, the token count and ifail
                            // all agree. With no match, myErrorString stays empty and only the
                            // line with ifail is printed.
                            if (String.CompareOrdinal(myassignMcString, "99995") == 0 && mymcCount == 4 && ifail == 4)
                            {
                                //  When ifail = 4
                                myErrorString = string.Format("On entry, itype = {0}.\n Constraint: itype = -1 , 1."
                                    , mymc[3].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99996") == 0 && mymcCount == 5 && ifail == 3)
                            {
                                //  When ifail = 3
                                myErrorString = string.Format("On entry, first dimension of array rr = {0} and m = {1}.\n Constraint: first dimension of array rr >= m."
                                    , mymc[3].Value
                                    , mymc[4].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99997") == 0 && mymcCount == 5 && ifail == 3)
                            {
                                //  When ifail = 3
                                myErrorString = string.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n."
                                    , mymc[3].Value
                                    , mymc[4].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99998") == 0 && mymcCount == 4 && ifail == 2)
                            {
                                //  When ifail = 2
                                myErrorString = string.Format("On entry, m = {0}.\n Constraint: m >= 2."
                                    , mymc[3].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99999") == 0 && mymcCount == 4 && ifail == 1)
                            {
                                //  When ifail = 1
                                myErrorString = string.Format("On entry, n = {0}.\n Constraint: n >= 2."
                                    , mymc[3].Value);
                            }
                        }
                    }
                    // Printing the warning does not stop the method, so x and rr are still copied
                    // back below even when ifail is nonzero.
                    PrintManager.Warning("\n  Message \n" + myErrorString + "\n    Call to    " + myfunctionName + " returned with ifail = " + ifail + "\n");
                }
                // The same checks used before the call guard the copy of myx back into x, so the
                // caller's x is overwritten with the buffer's contents as they stand after the
                // native call.
                if ((x.Length == 0 && m == 1))
                {
                }
                else
                {
                    if ((x.GetLength(0) < nd1i))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((x.GetLength(1) < m))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if ((nd1i < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((m < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if ((x.GetLength(0) > 0 && x.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd1i); myi++)
                    {

                        for (int myj = 0; (myj < m); myj++)
                        {
                            x[myi, myj] = myx[myj, myi];
                        }
                    }
                }
                // rr is checked only after the native call, so an rr smaller than m by m throws
                // here, the computed result is lost, and ifail is set to -4000.
                if ((rr.Length == 0 && m == 1))
                {
                }
                else
                {
                    if ((rr.GetLength(0) < nd1r))
                    {
                        throw new ZentaraException("Invalid dimension for array rr : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((rr.GetLength(1) < m))
                    {
                        throw new ZentaraException("Invalid dimension for array rr : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if ((nd1r < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((m < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if ((rr.GetLength(0) > 0 && rr.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd1r); myi++)
                    {

                        for (int myj = 0; (myj < m); myj++)
                        {
                            // rr[i, j] receives myrr[j, i], which undoes the layout change made
                            // for the native call.
                            rr[myi, myj] = myrr[myj, myi];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                // Dimension errors carry -4000 and negative-size errors carry -8000, and that
                // number becomes ifail.
                ifail = e.ErrorNumber;
                string functionName = "g02bn";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, including one raised while parsing the message buffer, is
                // reported as -9000.
                ifail = -9000;
                string functionName = "g02bn";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + functionName + " returned with ifail -9000, execution failed. ");

            }

        }
    }
}
