using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        /// G02BM calculates a correlationmatrix from the sums of squaresand cross-products of deviations from means(returned by G02BZ or G02BU) and the vectorof means and the vector of standard deviations (returned by G02BZ) With missing values excluded from the calculations.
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
        /// <param name="miss">
        /// a vector. If miss[j-1]!=0miss[j-1] specifies xmiss[j-1]as a missing value for the jth variable. If miss[j-1]=0no value of the jth variable is treated as amissing value.Constraint:0 less than or equal to  miss[j-1]<=nFor j=1,2,...,m.
        /// </param>
        /// <param name="xmiss">
        /// missing values for the jth variable, for j=1,2,...,mwith miss[j-1]!=0.When xmiss[j-1]has been declared missing for the jth variable, the value associated with it in x is ignored in the calculations.Specified missing values must be different from the smallest value associated with a variable in x by at least the smallest positive number that the machine can represent.
        /// </param>
        /// <param name="nvars">
        /// the number of selected variables to be used to form the correlations, with nvars=0indicating that all variables are to be used.Constraint:nvars=0or2 less than or equal to  nvars less than or equal to  m.
        /// </param>
        /// <param name="kvar">
        /// if nvars greater than or equal to 2and the elements of kvarmust be defined as follows:
        /// </param>
        /// <param name="xbar">
        /// xbar[kvar[j-1]-1] contains the mean of the kvar[j-1]th variable, for j=1,2,...,nvars.
        /// </param>
        /// <param name="std">
        /// std[kvar[j-1]-1] contains contains the standard deviationof the kvar[j-1]th variable not including the observationwith missing values, for j=1,2,...,nvars.
        /// </param>
        /// <param name="sspz">
        /// contains the sums of squares and cross products of deviations from means, for the variables defined by kvar.
        /// </param>
        /// <param name="ncases">
        /// the number of cases actually used in the calculations (excluding any with missing values).
        /// </param>
        /// <param name="cnt">
        /// receives the counts computed for each pair of selected variables.
        /// </param>
        /// <param name="rz">
        /// receives the correlation matrix for the selected variables.
        /// </param>
        /// <param name="ifail">
        /// before entry, ifail must be set to 0, -1 or 1.For users not familiar with this parameter(described in the Essential Introduction) the recommended value is 0.When the value -1 or 1 is used it is essential to test the value of ifail on exit.Unless the routine detects an error (see Section 6), ifail contains 0 on exit.
        /// </param>
        public static void g02bm(int n, int m, double[,] x, int[] miss, double[] xmiss, int nvars, int[] kvar, double[] xbar, double[] std, double[,] sspz, double[,] rz, out int ncases, double[,] cnt, out int ifail)
        {
            // ncases is set here so the out parameter holds a value even when an exception is
            // thrown before the native call assigns it.
            ncases = default(int);
            // ifail is assigned at once because every exit path, including both catch blocks, must
            // leave the out parameter set.
            ifail = 0;
            try
            {
                // Parameters
                byte[] cwrk = new byte[200];
                // This length is passed to the native routine with cwrk, so it must stay equal to
                // the buffer size. The routine writes its message text into at most this many
                // bytes.
                int lcwrk = 200;
                int _n = 1;

                // Sizes handed to the native routine. x has n rows, and the three output buffers
                // are all nvars by nvars. With nvars = 0 the output buffers become 0 by 0, and the
                // copy-back loops after the call do nothing.
                int nd1i = n;
                int nd2i = nvars;
                int nd2r = nvars;
                int nd1c = nvars;
                // An empty x with m == 1 skips the size checks. Any other shape must be at least n
                // by m, or a ZentaraException with -4000 ends the call before the native routine runs.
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
                // The native routine reads x in column-major order, so the data is transposed into
                // an m by n buffer whose row-major layout matches it. For n = 3 and m = 2, x[2,1]
                // lands in myx[1,2].
                double[,] myx = new double[m, nd1i];
                // If x has a zero-length dimension, the copy is skipped and the native routine
                // receives an all-zero buffer.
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
                if ((nvars < 0))
                {
                    throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
                }
                if ((nd2i < 0))
                {
                    throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
                }
                if ((nvars < 0))
                {
                    throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
                }
                if ((nd2r < 0))
                {
                    throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
                }
                if ((nvars < 0))
                {
                    throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000);
                }
                if ((nd1c < 0))
                {
                    throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000);
                }
                // These are filled by the native routine in its own layout and are transposed into
                // the caller's arrays after the call.
                double[,] mysspz = new double[nvars, nd2i];
                double[,] myrz = new double[nvars, nd2r];
                double[,] mycnt = new double[nvars, nd1c];

                // ifail is 1 on entry to the native routine, which is one of the entry values
                // listed for ifail. On return it holds 0 or an error code.
                ifail = 1;
                // mex parameters
                G02BMFT(ref _n,
                        ref n,
                        ref m,
                        myx,
                        ref nd1i,
                        miss,
                        xmiss,
                        ref nvars,
                        kvar,
                        xbar,
                        std,
                        mysspz,
                        ref nd2i,
                        myrz,
                        ref nd2r,
                        out ncases,
                        mycnt,
                        ref nd1c,
                        cwrk,
                        lcwrk,
                        ref ifail);

                // Post code
                // write the warning
                if (ifail != 0)
                {
                    // If no message pattern below matches, this stays empty and the warning
                    // carries only the function name and ifail.
                    string myErrorString = "";
                    string myfunctionName = "g02bm";

                    ASCIIEncoding myeasy = new ASCIIEncoding();
                    // The native routine writes its message into cwrk as ASCII text. Unused bytes
                    // remain zero and decode as NUL characters, which the token pattern skips.
                    string mywarning = myeasy.GetString(cwrk);
                    // The message is split into word and number tokens. Token 1 is a numeric
                    // message code, and tokens from 3 onward are the values shown in the message.
                    MatchCollection mymc = Regex.Matches(mywarning, "[a-zA-Z0-9---.\\+]+");
                    Int32 mymcCount = mymc.Count;
                    // -399 means the licence check failed, and it is handled before any token
                    // parsing.
                    if (ifail == -399)
                    {
                        myErrorString = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else
                    {
                        // At least three tokens are needed before token 1 can be read as a code.
                        if (mymcCount > 2)
                        {
                            string myassignMcString = mymc[1].Value;
                            // Int32.Parse throws a FormatException if token 1 is not an integer.
                            // The general catch below then turns this into ifail = -9000.
                            int myassignMcSInt = Int32.Parse(myassignMcString);
                            // Each branch needs the code, the token count and ifail to agree. For
                            // example, code 99997 with 5 tokens fills the message from tokens 3
                            // and 4. Any mismatch leaves the message empty.
                            if (String.CompareOrdinal(myassignMcString, "99992") == 0 && mymcCount == 3 && ifail == 5)
                            {
                                //  When ifail = 5
                                myErrorString = string.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99993") == 0 && mymcCount == 6 && ifail == 4)
                            {
                                //  When ifail = 4
                                myErrorString = string.Format("On entry, I_vardef = {0}, kvar[(I_vardef)-1] = {1} and\n m = {2}.\n Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m."
                                    , mymc[3].Value
                                    , mymc[4].Value
                                    , mymc[5].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99994") == 0 && mymcCount == 5 && ifail == 3)
                            {
                                //  When ifail = 3
                                myErrorString = string.Format("On entry, first dimension of array cnt = {0} and nvars = {1}.\n Constraint: first dimension of array cnt >= nvars"
                                    , mymc[3].Value
                                    , mymc[4].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99995") == 0 && mymcCount == 5 && ifail == 3)
                            {
                                //  When ifail = 3
                                myErrorString = string.Format("On entry, first dimension of array rz = {0} and nvars = {1}.\n Constraint: first dimension of array rz >= nvars."
                                    , mymc[3].Value
                                    , mymc[4].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99996") == 0 && mymcCount == 5 && ifail == 3)
                            {
                                //  When ifail = 3
                                myErrorString = string.Format("On entry, first dimension of array sspz = {0} and\n nvars = {1}.\n Constraint: first dimension of array sspz >= nvars."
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
                            else if (String.CompareOrdinal(myassignMcString, "99998") == 0 && mymcCount == 5 && ifail == 2)
                            {
                                //  When ifail = 2
                                myErrorString = string.Format("On entry, nvars = {0} and m = {1}.\n Constraint: nvars >= 2 and nvars <= m."
                                    , mymc[3].Value
                                    , mymc[4].Value);
                            }
                            else if (String.CompareOrdinal(myassignMcString, "99999") == 0 && mymcCount == 4 && ifail == 1)
                            {
                                //  When ifail = 1
                                myErrorString = string.Format("On entry, n = {0}.\n Constraint: n >= 2."
                                    , mymc[3].Value);
                            }
                        }
                    }
                    // The warning is only reported; execution continues, and the output arrays are
                    // still copied back below even when ifail is nonzero.
                    PrintManager.Warning("\n  Message \n" + myErrorString + "\n    Call to    " + myfunctionName + " returned with ifail = " + ifail + "\n");
                }
                // An empty sspz with nvars == 1 skips the checks. Otherwise sspz must be at least
                // nvars by nvars, because the loop below writes that many elements.
                if ((sspz.Length == 0 && nvars == 1))
                {
                }
                else
                {
                    if ((sspz.GetLength(0) < nd2i))
                    {
                        throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((sspz.GetLength(1) < nvars))
                    {
                        throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if ((nd2i < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((nvars < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // The native buffer is transposed back into the caller's row-major array.
                // mysspz[j,i] becomes sspz[i,j], for example mysspz[0,1] goes to sspz[1,0].
                if ((sspz.GetLength(0) > 0 && sspz.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd2i); myi++)
                    {

                        for (int myj = 0; (myj < nvars); myj++)
                        {
                            sspz[myi, myj] = mysspz[myj, myi];
                        }
                    }
                }
                // rz follows the same rule as sspz: at least nvars by nvars unless it is empty
                // with nvars == 1.
                if ((rz.Length == 0 && nvars == 1))
                {
                }
                else
                {
                    if ((rz.GetLength(0) < nd2r))
                    {
                        throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((rz.GetLength(1) < nvars))
                    {
                        throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if ((nd2r < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((nvars < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if ((rz.GetLength(0) > 0 && rz.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd2r); myi++)
                    {

                        for (int myj = 0; (myj < nvars); myj++)
                        {
                            rz[myi, myj] = myrz[myj, myi];
                        }
                    }
                }
                // cnt follows the same rule as sspz and rz. The counts are copied back as doubles.
                if ((cnt.Length == 0 && nvars == 1))
                {
                }
                else
                {
                    if ((cnt.GetLength(0) < nd1c))
                    {
                        throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if ((cnt.GetLength(1) < nvars))
                    {
                        throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if ((nd1c < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if ((nvars < 0))
                    {
                        throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if ((cnt.GetLength(0) > 0 && cnt.GetLength(1) > 0))
                {
                    for (int myi = 0; (myi < nd1c); myi++)
                    {

                        for (int myj = 0; (myj < nvars); myj++)
                        {
                            cnt[myi, myj] = mycnt[myj, myi];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                // Size failures raised in this wrapper carry their own code, -4000, which becomes
                // ifail so the caller can tell them apart from native error codes.
                ifail = e.ErrorNumber;
                string functionName = "g02bm";
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, including a failed parse of the message code or a null
                // array, is reported as ifail = -9000.
                ifail = -9000;
                string functionName = "g02bm";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + functionName + " returned with ifail -9000, execution failed. ");

            }

        }
    }
}
