/*
 * Builds an m-by-m correlation or variance-covariance matrix from an n-by-m data matrix through
 * the native routine G02BQFT, with itype passed through unchanged. The caller's x is only read: it
 * is transposed into an m-by-n buffer, and only the transposed rr buffer is copied back after the
 * call. Scratch arrays sized from n are allocated for each call and then dropped. A nonzero native
 * ifail is turned into a printed warning. Exceptions raised in this method end the call with ifail
 * set to -4000, -8000 or -9000 and are not rethrown.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        /// G02BQ calculates a correlation or variance-covariance matrix from a set of data with missing values excluded by casewise deletion.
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
        /// If itype=1 then rr(j1,j2) contains the variance-covariance, rij, between the ith and the jth variables.
        /// </param>
        /// <param name="ifail">
        /// before entry, ifail must be set to 0, -1 or 1.For users not familiar with this parameter(described in the Essential Introduction) the recommended value is 0.When the value -1 or 1 is used it is essential to test the value of ifail on exit.Unless the routine detects an error (see Section 6), ifail contains 0 on exit.
        /// </param>
        public static void g02bq(int n, int m, double[,] x, int itype, double[,] rr, out int ifail)
        {
            // Gives the out parameter a value before anything can throw. A catch or the native
            // call replaces it afterwards.
            ifail = 0;
            try
            {
                // Parameters
                byte[] cwrk = new byte[200];
                // The stated capacity of the message buffer; the native routine is told it may
                // write up to this many bytes into cwrk.
                int lcwrk = 200;
                int _n = 1;

                // n is passed as the leading dimension, which is the length of each variable's run
                // in myx.
                int nd1i = n;

                // The size checks are skipped only for an empty x with m equal to 1. Otherwise x
                // must have at least n rows and m columns, and any extra rows or columns are
                // ignored.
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
                // Element x[i, j] goes to myx[j, i], giving a column-major block. With n = 4, x[2,
                // 1] sits at flat offset 1 * 4 + 2 = 6.
                double[,] myx = new double[m, nd1i];
                // If either dimension of x is zero, nothing is copied and the buffer holds zeros.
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
                // The output buffer uses the same transposed layout as myx and is read back into
                // rr after the call.
                double[,] myrr = new double[m, nd2r];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                // nvalid, pattern, z and c are each of length n and serve only as native
                // workspace. Their contents are not returned.
                int[] mynvalid = new int[n];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                int[] mypattern = new int[n];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                double[] myz = new double[n];
                if ((n < 0))
                {
                    throw new ZentaraException("The expression n evaluates to a negative value", -8000);
                }
                double[] myc = new double[n];

                // ifail is forced to 1 for the native call, regardless of its value before this
                // point.
                ifail = 1;
                // mex parameters
                G02BQFT(ref _n,
                        ref n,
                        ref m,
                        myx,
                        ref nd1i,
                        ref itype,
                        myrr,
                        ref nd2r,
                        mynvalid,
                        mypattern,
                        myz,
                        myc,
                        cwrk,
                        lcwrk,
                        ref ifail);

                // Post code
                // write the warning
                if (ifail != 0)
                {
                    string myErrorString = "";
                    string myfunctionName = "g02bq";

                    ASCIIEncoding myeasy = new ASCIIEncoding();
                    // The buffer is read in full as ASCII text. Token 1 of the regex matches is
                    // the message code, and tokens 3 and 4 hold the values placed into the
                    // message.
                    string mywarning = myeasy.GetString(cwrk);
                    MatchCollection mymc = Regex.Matches(mywarning, "[a-zA-Z0-9---.\\+]+");
                    Int32 mymcCount = mymc.Count;
                    // The licence case is chosen from ifail alone, before any tokens are
                    // inspected.
                    if (ifail == -399)
                    {
                        myErrorString = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else
                    {
                        if (mymcCount > 2)
                        {
                            string myassignMcString = mymc[1].Value;
                            // A non-numeric code token makes Int32.Parse throw, and the general
                            // catch then reports ifail -9000 instead of the native value.
                            int myassignMcSInt = Int32.Parse(myassignMcString);
                            // Each branch requires a matching code, token count and ifail. If none
                            // applies, the warning is printed with an empty message and the ifail
                            // value.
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
                    // After the warning, execution continues, so rr is still filled from the
                    // buffer when ifail is nonzero.
                    PrintManager.Warning("\n  Message \n" + myErrorString + "\n    Call to    " + myfunctionName + " returned with ifail = " + ifail + "\n");
                }
                // rr is validated only after the native routine has run, so an undersized rr
                // discards the result and ends with ifail -4000.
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
                            // Transposes the result back, so rr[i, j] takes myrr[j, i].
                            rr[myi, myj] = myrr[myj, myi];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                // The exception's number, -4000 for dimensions or -8000 for negative sizes, is
                // returned as ifail.
                ifail = e.ErrorNumber;
                string functionName = "g02bq";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Every other exception, including a failed parse of the message code, is returned
                // as ifail -9000.
                ifail = -9000;
                string functionName = "g02bq";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + functionName + " returned with ifail -9000, execution failed. ");

            }

        }
    }
}
