/*
 * Hands vector ARMA estimation (g13dd) and forecasting (g13dj) to the native routines G13DDFT and
 * G13DJFT, adding managed argument checks and status reporting around each call. Each method
 * checks the shape of every 2-D argument, copies it into a new array whose two dimensions are
 * swapped, and passes that array with explicit integer sizes. Afterwards it copies the output
 * arrays back with the dimensions swapped again. Status comes back through ifail: the native
 * value, the ErrorNumber of a ZentaraException, or -9000 for any other exception. A nonzero value
 * becomes a warning built from tokens in a 200-byte error buffer.
 */
using System;
using System.Text;

namespace TalteRia
{
    /// <summary>
    /// This class contains a collection of subprogram(s)  : 
    /// g13dd   -    maximum likelihood estimation in the time domain : 
    /// g13dj     dynamic prediction function (DPF) forecasting from a vector ARMA model for a series;
    /// </summary>
    public static partial class G13
    {
		/// <summary>
		/// <para> g13dd : computes estimates of the parameters in the vector ARMA model using ML estimation in the time domain. The series may be subject to missing values. 
		/// </para>
		/// </summary>
		/// <param name="k">
		/// Type : Int32; The number of series which make up the multiple/multivariate time series. This must be at least 1. 
		///</param>
		/// <param name="n">
		/// Type : Int32; The number of observations in each series. 
		///</param>
		/// <param name="ip">
		/// Type : Int32; The number of AR parameters in the model. 
		///</param>
		/// <param name="iq">
		/// Type : Int32; The number of MA parameters in the model. 
		///</param>
		/// <param name="mean">
		/// Type : Bool; Indicates if a mean is to be estimated. If it is to be estimated then mean should be true else it should be false. 
		///</param>
		/// <param name="par">
		/// Type : Double[] , Size : Dim1 = npar ; The vector of length npar of parameters for the VARMA model.  
		///</param>
		/// <param name="qq">
		/// Type : Double[,] , Size : Dim1 = kmax , Dim2 = k ; The covariance matrix. 
		///</param>
		/// <param name="w">
		/// Type : Double[,] , Size : Dim1 = kmax , Dim2 = n ; W contains the observations on the multiple time series.
		///</param>
		/// <param name="parhld">
		/// Type : Bool[] , Size : Dim1 = npar ; Values which specify the parameters which are to be fixed in the estimation process. 
		///</param>
		/// <param name="exact">
		/// Type : Bool; If true then the exact log-likelihood function will be computed using the Algorithm of Ansley (1979).
		/// 
		/// If false then the conditional log-likelihood function is computed. 
		///</param>
		/// <param name="iprint">
		/// Type : Int32; The frequency with which information is printed regarding the progress of the likelihood maximisation. 
		///</param>
		/// <param name="cgetol">
		/// Type : Double; The accuracy of the log-likelihood at the solution. 
		///</param>
		/// <param name="maxcal">
		/// Type : Int32; The maximum number of log- likelihood calculations allowed.
		///</param>
		/// <param name="ishow">
		/// Type : Int32; Indicates what information on the computation is to be printed during its execution.
		/// *  ISHOW =  0 :  only the error messages are to be printed. 
		/// * ISHOW = 1 : some basic information on the computation is to be printed.
		/// * ISHOW = 2 : more detailed information indicating the progress of the computation is to be printed.
		///</param>
		/// <param name="niter">
		/// Type : Int32; The number of iterations performed. 
		///</param>
		/// <param name="rlogl">
		/// Type : Double; The value of the log-likelihood at the solution. 
		///</param>
		/// <param name="v">
		/// Type : Double[,] , Size : Dim1 = kmax , Dim2 = n ; Receives the values returned in the corresponding output array of the computation. 
		///</param>
		/// <param name="g">
		/// Type : Double[] , Size : Dim1 = npar ; If IFAIL = 0 the vector of solution values of the gradient.
		///</param>
		/// <param name="cm">
		/// Type : Double[,] , Size : Dim1 = dim of par , Dim2 = dim of par ; If  IFAIL = 0 the computed covariance matrix of the parameters at the solution.
		///</param>
		/// <param name="ifail">
		/// Type : Int32; ifail = 0
		/// for successful exit or no warnings and ifail != 0 for error and warning conditions. See Error and Warnings section in method documentation. 
		///</param>
		public static void g13dd(int k, int n, int ip, int iq, bool mean, double[] par, double[,] qq, double[,] w, bool[] parhld, bool exact, int iprint, double cgetol, int maxcal, int ishow, out int niter, out double rlogl, double[,] v, double[] g, double[,] cm, out int ifail)
		{
            // The three out values are set before the try block, so every exit path leaves them
            // defined. niter and rlogl are overwritten only when G13DDFT runs; a check that throws
            // before the call leaves them at zero.
            niter = 0;
            rlogl = 0;
            ifail = 0;

            try
            {
                // Setting up variables in local CS for dll call
                byte[] errbuf = new byte[200];
                // The buffer and its length are passed to the native routine as a pair. If the
                // byte array is resized without changing errbuf_len, the routine is told a length
                // that no longer describes the buffer.
                Int32 errbuf_len = 200;
                Int32 mmean;

                // Setting up other variables
                mmean = 6;
                Int32 soverride;
                // soverride is a fixed 1 and is always the first argument of the native call, as
                // it is in g13dj.
                soverride = 1;

                Int32 l1;
                Int32 l2;
                // l1 is the parameter count. It is passed as the size of par and also sets both
                // dimensions of cmTmp through lcm.
                l1 = par.GetLength(0);
                l2 = par.GetLength(0);
                // The condition that can actually fail here is parhld or g being shorter than par;
                // that raises -1000 through the catch block. Arrays longer than par pass the
                // check.
                if (par.GetLength(0) != l2 || parhld.GetLength(0) < l2 || g.GetLength(0) < l2)
                {
                    throw new ZentaraException("The array lengths are not the same for arrays " + " PAR " + "PARHLD" + " G " + "CM " + "CM" + " ", -1000);
                }
                Int32 lqq;
                Int32 lcm;
                // lqq is the row count the native routine is given for qq. Because it equals k,
                // the caller's qq and w (and later v) must each have at least k rows.
                lqq = k;
                lcm = l1;

                Int32 mmean2;
                // Both booleans are turned into Int32 flags by the helper: mean goes into mmean2
                // and exact goes into soverride2. The native routine receives these integers
                // rather than the bools.
                mmean2 = ZentaraUtils.getIntValFromBool(mean);

                Int32 soverride2;
                soverride2 = ZentaraUtils.getIntValFromBool(exact);

                // parhld is passed as an int array converted from the caller's bool array. Nothing
                // is written back to parhld afterwards.
                Int32[] parhldTmp = ZentaraUtils.getIntArrayFromBoolArray(parhld);

                // An empty qq together with k == 1 skips every shape check. The copy loop below
                // then skips as well, so qqTmp stays a 1×1 zero matrix.
                if (qq.Length - 1 < 0 && k == 1)
                {
                    /* no-op */
                }
                else
                {
                    // qq needs at least k rows and k columns. Rows or columns beyond k are
                    // accepted but are never copied.
                    if (qq.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (qq.GetLength(1) < k)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    // The sign checks still matter after the size checks. For k = -1, both
                    // GetLength comparisons against a negative bound are false, so this test is
                    // what throws -4000 and not the OverflowException that allocating a
                    // negative-sized array would raise, which would end as -9000.
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (k < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // qqTmp is allocated with its dimensions swapped relative to the caller's k×k
                // block.
                Double[,] qqTmp = new double[k, lqq];

                // The copy is a transpose: qq[0,1] lands in qqTmp[1,0]. When qq has a zero-length
                // dimension the copy is skipped and qqTmp keeps its zeros.
                if (qq.GetLength(0) > 0 && qq.GetLength(1) > 0)
                {
                    for (int dim2_1 = 0; dim2_1 < lqq; dim2_1++)
                    {
                        for (int dim1_1 = 0; dim1_1 < k; dim1_1++)
                        {
                            qqTmp[dim1_1, dim2_1] = qq[dim2_1, dim1_1];
                        }
                    }
                }
                // An empty w with n == 1 bypasses the checks, just as qq does with k == 1. Any
                // other w must pass all four tests below.
                if (w.Length - 1 < 0 && n == 1)
                {
                    /* no-op */
                }
                else
                {
                    // w must have at least k rows (one per series) and at least n columns (one per
                    // observation). Extra rows and columns are ignored.
                    if (w.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (w.GetLength(1) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // wTmp is n×k, and wTmp[t, s] = w[s, t]. With k = 2 and n = 3, the third
                // observation of the second series, w[1,2], ends up in wTmp[2,1].
                Double[,] wTmp = new double[n, lqq];

                if (w.GetLength(0) > 0 && w.GetLength(1) > 0)
                {
                    for (int dim2_1 = 0; dim2_1 < lqq; dim2_1++)
                    {
                        for (int dim1_1 = 0; dim1_1 < n; dim1_1++)
                        {
                            wTmp[dim1_1, dim2_1] = w[dim2_1, dim1_1];
                        }
                    }
                }

                // Only the signs of the sizes for v and cm are checked before the call. Their
                // actual row and column counts are checked after G13DDFT has run, so an undersized
                // v or cm is reported as -4000 only after the estimation has finished.
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
                }
                if (lqq < 0)
                {
                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
                }

                if (l1 < 0)
                {
                    throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is negative  ", -4000);
                }
                if (lcm < 0)
                {
                    throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is negative  ", -4000);
                }

                // Both output staging arrays start zero-filled. cmTmp is square with side equal to
                // the parameter count, so a model with 8 parameters gets an 8×8 cmTmp.
                Double[,] vTmp = new double[n, lqq];
                Double[,] cmTmp = new double[l1, lcm];

                #region G13DDFT
                // ifail is passed by reference holding 1, and whatever the routine leaves in it
                // becomes the status tested below.
                ifail = 1;
                // The arguments are positional and must keep this order. l1 follows par, lqq
                // follows qqTmp, and lcm follows cmTmp, so each size sits next to the array it
                // describes. niter and rlogl are filled directly from the routine's out arguments.
                G13DDFT(ref soverride, TalteRia.PrintManager.Message, TalteRia.PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref k, ref n, ref ip, ref iq, ref mmean2, par, ref l1, qqTmp,
                        ref lqq, wTmp, parhldTmp, ref soverride2, ref iprint, ref cgetol, ref maxcal, ref ishow, ref mmean, out niter, out rlogl, vTmp, g, cmTmp, ref lcm,
                        errbuf, errbuf_len, ref ifail);
                #endregion G13DDFT

                /* Setup the ifail return value */
                if (ifail != 0)
                {
                    // Message stays empty unless one of the branches below matches. The warning is
                    // still printed in that case, carrying only the ifail value.
                    String Message = "";
                    String functionNameString = "g13dd";
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

                    // All 200 bytes are decoded, including any zero bytes after the text. The
                    // regex does not match those bytes, so they only separate tokens and never
                    // become tokens themselves.
                    String messageResult = encoding.GetString(errbuf);
                    // The pattern splits the text into runs of letters, digits and the characters
                    // '-', '.' and '+'. Token 1 is read as the message code, and tokens from index
                    // 3 onward are the values inserted into the message.
                    System.Text.RegularExpressions.MatchCollection messages = System.Text.RegularExpressions.Regex.Matches(messageResult, "[a-zA-Z0-9---.\\+]+");
                    int messageCount = messages.Count;
                    switch (ifail)
                    {
                        // The licence case is matched on ifail alone and returns a fixed text
                        // without reading the buffer, so it works even when the buffer holds no
                        // usable tokens.
                        case -399: // No licence key found - need this error to come back straight away!
                            {
                                Message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Numerics for .NET in the program files menu.\n The Contoso Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n", new object[] { });
                                break;
                            }
                        default:
                            {
                                // At least three tokens are needed before token 1 is read.
                                // int.Parse throws if token 1 is not a plain integer, and the
                                // generic catch then replaces the native status with -9000.
                                if (messageCount > 2)
                                {
                                    String substring = messages[1].Value;
                                    int messageId = int.Parse(substring);

                                    // A branch applies only when the code, the exact token count
                                    // and the ifail value all match. For example, five tokens with
                                    // code 1017 and ifail 1 use tokens 3 and 4 as the first
                                    // dimension of qq and k. A mismatch in any one of the three
                                    // leaves Message empty.
                                    if (substring == "1010" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, k = {0}.\n Constraint: k >= 1.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1011" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, dimension of array par = {0}.\n Constraint: dimension of array par >= 0.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1012" && messageCount == 6 && 1 == ifail)
                                    {
                                        // The constraint in this message is worth a worked case.
                                        // With k = 2, n = 10 and 8 parameters, n*k = 20 must
                                        // exceed 8 + 2*3/2 = 11, which holds; with n = 5 it would
                                        // be 10 against 11 and fail.
                                        Message = String.Format("On entry, n = {0}, k = {1} and\n dimension of array par = {2}.\n Constraint: n* k > dimension of array par + k*( k + 1) / 2.", new object[] { messages[3].Value, messages[4].Value, messages[5].Value });
                                    }
                                    else if (substring == "1013" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1014" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, iq = {0}.\n Constraint: iq >= 0.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1015" && messageCount == 3 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, ip = 0 and iq = 0.", new object[] { });
                                    }
                                    else if (substring == "1016" && messageCount == 5 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, dimension of array par = {0}.\n Constraint: dimension of array par = {1}.", new object[] { messages[3].Value, messages[4].Value });
                                    }
                                    else if (substring == "1017" && messageCount == 5 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, first dimension of array qq = {0} and k = {1}.\n Constraint: first dimension of array qq >= k.", new object[] { messages[3].Value, messages[4].Value });
                                    }
                                    else if (substring == "1018" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1019" && messageCount == 4 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, ishow = {0}.\n Constraint: 0 <= ishow <= 2.", new object[] { messages[3].Value });
                                    }
                                    else if (substring == "1020" && messageCount == 5 && 1 == ifail)
                                    {
                                        Message = String.Format("On entry, first dimension of array cm = {0} and dimension of array par = {1}.\n Constraint: first dimension of array cm >= dimension of array par.", new object[] { messages[3].Value, messages[4].Value });
                                    }
                                    else if (substring == "1101" && messageCount == 3 && 2 == ifail)
                                    {
                                        // Codes 1101 to 1104 go with ifail 2. Each of them
                                        // describes a starting point in par or qq that the routine
                                        // rejected before any iteration.
                                        Message = String.Format("The initial estimate of Sigma is not positive definite.\nTo proceed, you must try a different starting point.", new object[] { });
                                    }
                                    else if (substring == "1102" && messageCount == 3 && 2 == ifail)
                                    {
                                        Message = String.Format("The initial AR parameter estimates are outside the stationarity region.\n To proceed, you must try a different starting point.", new object[] { });
                                    }
                                    else if (substring == "1103" && messageCount == 3 && 2 == ifail)
                                    {
                                        Message = String.Format("The initial MA parameter estimates are outside the invertibility region.\nTo proceed, you must try a different starting point.", new object[] { });
                                    }
                                    else if (substring == "1104" && messageCount == 3 && 2 == ifail)
                                    {
                                        Message = String.Format("The starting point is too close to the boundary of the admissibility region.", new object[] { });
                                    }
                                    else if (substring == "1201" && messageCount == 3 && 3 == ifail)
                                    {
                                        Message = String.Format("The method cannot compute a sufficiently accurate\nestimate of the gradient vector at the user-supplied starting point.\nThis usually occurs if either the initial\nparameter estimates are very close to the ML parameter\nestimates, or you have supplied a very poor estimate of\n Sigma , or the starting point is very close to the boundary\nof the stationarity or invertibility region. To proceed,\nyou must try a different starting point.", new object[] { });
                                    }
                                    else if (substring == "1301" && messageCount == 3 && 4 == ifail)
                                    {
                                        // Code 1301 goes with ifail 4, and 1401 goes with ifail 5.
                                        // The copy-back below still runs for these, so the caller
                                        // receives whatever the routine left in qqTmp, vTmp and
                                        // cmTmp.
                                        Message = String.Format("There have been maxcal log-likelihood evaluations made in the method .\n See the method document for further details.", new object[] { });
                                    }
                                    else if (substring == "1401" && messageCount == 3 && 5 == ifail)
                                    {
                                        Message = String.Format("The conditions for a solution have not all been met,\nbut a point at which the log-likelihood took a larger\nvalue could not be found.\n See the method document for further details.", new object[] { });
                                    }
                                    else if (substring == "1501" && messageCount == 3 && 6 == ifail)
                                    {
                                        // Codes 1501, 1601 and 1701 say that cm, and for the first
                                        // two also g, were set to zero. The copy-back below runs
                                        // unconditionally, so those zeros do reach the caller's
                                        // cm.
                                        Message = String.Format("The ML solution is so close to the boundary of either\nthe stationarity region or the invertibility region that\nG13DD cannot evaluate the Hessian\nmatrix. The elements of cm are set to zero, as are\nthe elements of g. All other output quantities are correct.", new object[] { });
                                    }
                                    else if (substring == "1601" && messageCount == 3 && 7 == ifail)
                                    {
                                        Message = String.Format("An estimate of the second derivative matrix and\nthe gradient vector at the solution point was computed.\nEither the Hessian matrix was found to be too\nill-conditioned to be evaluated accurately or the gradient\nvector could not be computed to an acceptable degree\nof accuracy. The elements of cm are set to zero,\nas are the elements of g. All other output quantities are correct.", new object[] { });
                                    }
                                    else if (substring == "1701" && messageCount == 3 && 8 == ifail)
                                    {
                                        Message = String.Format("The second-derivative matrix at the solution point is not positive definite.\nThe elements of cm are set to zero.\nAll other output quantities are correct.", new object[] { });
                                    }
                                    else if (messageCount == 3 && ifail == -999)
                                    {
                                        // The -999 text is produced only when the buffer yields
                                        // exactly three tokens. With any other count, this status
                                        // is printed with an empty message.
                                        Message = String.Format("Dynamic memory allocation failed.", new object[] { });
                                    }
                                }
                                break;
                            }
                    }
                    // Any nonzero ifail reaches this warning, including the positive codes that
                    // accompany otherwise usable results. The method does not return here, so the
                    // output arrays are still copied back.
                    TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                    printit("\n  Message \n" + Message + "\n    Call to    " + functionNameString + " returned with ifail = " + ifail + "\n");
                }
                /* Setup modified or array variables in R arguments*/
                if (qq.Length - 1 < 0 && k == 1)
                {
                    /* no-op */
                }
                else
                {
                    // These repeat the entry checks on qq, so for an unchanged qq they pass again.
                    // qq is then overwritten from qqTmp whatever ifail holds.
                    if (qq.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (qq.GetLength(1) < k)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (k < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if (qq.GetLength(0) > 0 && qq.GetLength(1) > 0)
                {
                    // This reverses the entry transpose: qq[s, r] = qqTmp[r, s] over the leading
                    // k×k block.
                    for (int dim2_1 = 0; dim2_1 < lqq; dim2_1++)
                    {
                        for (int dim1_1 = 0; dim1_1 < k; dim1_1++)
                        {
                            qq[dim2_1, dim1_1] = qqTmp[dim1_1, dim2_1];
                        }
                    }
                }

                // This is the first time v's size is tested. An empty v with n == 1 is skipped.
                // Otherwise, too few rows or columns throw -4000 after qq has already been written
                // back, leaving v and cm untouched.
                if (v.Length - 1 < 0 && n == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (v.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (v.GetLength(1) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // The copy-back transposes vTmp (n×k) into the first k rows and n columns of v.
                // For example, vTmp[4,1] goes to v[1,4].
                if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
                {
                    for (int dim2_1 = 0; dim2_1 < lqq; dim2_1++)
                    {
                        for (int dim1_1 = 0; dim1_1 < n; dim1_1++)
                        {
                            v[dim2_1, dim1_1] = vTmp[dim1_1, dim2_1];
                        }
                    }
                }
                // cm must be at least npar×npar unless it is empty while npar == 1. A failure here
                // throws -4000 after qq and v have already been updated.
                if (cm.Length - 1 < 0 && l1 == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (cm.GetLength(0) < lcm)
                    {
                        throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (cm.GetLength(1) < l1)
                    {
                        throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lcm < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (l1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // This loop transposes cmTmp back into the leading l1×l1 block of cm.
                if (cm.GetLength(0) > 0 && cm.GetLength(1) > 0)
                {
                    for (int dim2_1 = 0; dim2_1 < lcm; dim2_1++)
                    {
                        for (int dim1_1 = 0; dim1_1 < l1; dim1_1++)
                        {
                            cm[dim2_1, dim1_1] = cmTmp[dim1_1, dim2_1];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                /* There is a problem somewhere in the code, print it as a warning */
                ifail = e.ErrorNumber;
                // ErrorNumber carries the managed code: -1000 for the par, parhld and g length
                // check, and -4000 for any dimension check. Outputs copied back before the throw
                // remain in the caller's arrays.
                String functionNameString = "g13dd";
                TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                printit("\n  Message : " + e.Message + "\n   Call to   " + functionNameString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Every other exception is reported as -9000, for example an OverflowException
                // from allocation or a FormatException from int.Parse. The exception text is
                // included in the warning.
                ifail = -9000;
                String functionNameString = "g13dd";
                TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                printit("\n  Message : " + e.Message + "\n    Call to   " + functionNameString + " returned with ifail -9000, execution failed. ");
            }

        }

        /// <summary>
        /// <para> The function performs dynamic prediction function (DPF) forecasting from a vector ARMA model for a multiple/multivariate time series.
        /// </para>
        /// </summary>
        /// <param name="k">
        /// Type : Int32; The number of series which make up the multiple time series. 
        ///</param>
        /// <param name="n">
        /// Type : Int32; The number of observations in each time series. 
        ///</param>
        /// <param name="z">
        /// Type : Double[,] , Size : Dim1 = kmax , Dim2 = n ; z[l,t] contains the observation on the lth  series at time point t, for l = 1,2,ldots,k and t = 1,2,ldots,n.
        ///</param>
        /// <param name="tr">
        /// Type : String[] , Size : Dim1 = k ; The transformation to be applied to each series.
        ///</param>
        /// <param name="id">
        /// Type : Int32[] , Size : Dim1 = k ; The order of differencing for each series.
        ///  0 <= ID(i) < n - max(ip,iq). for i = 1,2,ldots,k, 
        ///</param>
        /// <param name="delta">
        /// Type : Double[,] , Size : Dim1 = kmax , Dim2 = Math.Max(1 , max(id)) ; The differencing parameters for each series. 
        ///</param>
        /// <param name="ip">
        /// Type : Int32; The number of autoregressive parameters in the vector ARMA model. 
        ///</param>
        /// <param name="iq">
        /// Type : Int32; The number of moving average parameters in the ARMA model. 
        ///</param>
        /// <param name="mean">
        /// Type : String; Indicates if the time series is assumed to have a non-zero mean. Only the first character is used. 
        ///</param>
        /// <param name="par">
        /// Type : Double[] ; The parameters of the model. 
        ///</param>
        /// <param name="qq">
        /// Type : Double[,] , Size : Dim1 = kmax , Dim2 = k ; The (i,j)th element of quantity contains the covariance of the noises for the ith and jth time series. 
        ///</param>
        /// <param name="v">
        /// Type : Double[,] , Size : Dim1 = kmax , Dim2 = Math.Max(1, n - max(id)) ; input 
        ///</param>
        /// <param name="lmax">
        /// Type : Int32; The number of forecasts required.  
        ///</param>
        /// <param name="predz">
        /// Type : Double[,] , Size : Dim1 = k , Dim2 = lmax ; The set of forecasts. The tth forecast of the lth series is found in predz[l,t].  
        ///</param>
        /// <param name="sefz">
        /// Type : Double[,] , Size : Dim1 = k , Dim2 = lmax ; The associated standard errors of predz.  
        ///</param>
        /// <param name="dnref">
        /// Type : Double[] ; Reference vector passed to the computation. 
        ///</param>
        /// <param name="ifail">
        /// Type : Int32; ifail = 0
        /// for successful exit or no warnings and ifail != 0 for error and warning conditions. See Error and Warnings section in method documentation. 
        ///</param>
		public static void g13dj(int k, int n, double[,] z, string[] tr, int[] id, double[,] delta, int ip, int iq, string mean, double[] par, double[,] qq, double[,] v, int lmax, double[,] predz, double[,] sefz, double[] dnref, out int ifail)
		{
            // ifail is the only out parameter, so it is cleared first, before anything in the try
            // block can throw.
            ifail = 0;

            try
            {
                // Setting up variables in local CS for dll call
                byte[] errbuf = new byte[200];
                Int32 errbuf_len = 200;
                // mean is reduced to one uppercase character: "m" becomes "M" and "mean" also
                // becomes "M". An empty string becomes a single space, so the one-byte buffer
                // below always has a character to hold.
                if (mean.Length == 0)
                {
                    mean = " ";
                }
                else
                {
                    mean = mean.Substring(0, 1).ToUpper();
                }
                Int32 soverride;
                // soverride is a fixed 1 passed first on each of the three G13DJFT calls.
                soverride = 1;

                // Setting up other variables
                Int32 ichrcnt;
                // ichrcnt is the largest differencing order among the first k entries of id. It
                // starts at 0, so id = {1, 3} gives 3 and id = {0, -1} gives 0. If id has fewer
                // than k entries, the loop throws IndexOutOfRangeException, which ends as -9000.
                ichrcnt = 0;

                for (int i = 0; i < k; i++)
                {
                    int temPVariable = id[i];
                    if (temPVariable > ichrcnt) ichrcnt = temPVariable;
                }

                byte[] modumodumean;
                modumodumean = new byte[1];
                // The normalised mean is packed into a one-byte array, and modumean_len = 1 is
                // passed with it.
                modumodumean = ZentaraUtils.GetByteArrayFromString(mean, 1, modumodumean);
                Int32 lpar;
                Int32 lref;
                Int32 lz;
                Int32 mtr_element_len;
                Int32 modumean_len;
                // lpar and lref are taken from the caller's arrays and passed as their sizes. par
                // and dnref themselves are passed directly, without a staging copy.
                lpar = par.GetLength(0);
                lref = dnref.GetLength(0);
                lz = k;
                mtr_element_len = 1;
                modumean_len = 1;
                Byte[] modumodutr;
                modumodutr = new byte[k];
                // tr is packed into k bytes with element length 1, the same value passed as
                // mtr_element_len. The same k is used as the required length in the check just
                // below.
                modumodutr = ZentaraUtils.GetByteArrayFromStringArray(tr, k, 1, modumodutr);
                Int32 ldf;
                // ldf is the column count required for delta: at least 1 even when no series is
                // differenced. For example, id = {1, 3} gives ldf = 3.
                ldf = Math.Max(1, ichrcnt);
                // A tr shorter than k is reported as ifail -5000 through the ZentaraException handler
                // below.
                if (tr.GetLength(0) < k)
                {
                    throw new ZentaraException("Array tr is too short", -5000);
                }
                Int32 lqq;
                Int32 lv;
                Int32 lv2;
                Int32 lpredz;
                Int32 lsefz;
                Int32 lmax3;
                lqq = k;
                lv = k;
                // lv2 is the column count for v: n minus the largest differencing order, but never
                // below 1. With n = 20 and ichrcnt = 3 it is 17, and with n = 2 and ichrcnt = 3 it
                // is 1.
                lv2 = Math.Max(1, n - ichrcnt);
                lpredz = k;
                lsefz = k;
                lmax3 = lmax;

                // z follows the same rule as w in g13dd. An empty z with n == 1 is not checked;
                // otherwise z needs at least k rows and n columns.
                if (z.Length - 1 < 0 && n == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (z.GetLength(0) < lz)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (z.GetLength(1) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lz < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // zTmp is n×k and holds the transpose of the first k rows and n columns of z.
                Double[,] zTmp = new double[n, lz];

                if (z.GetLength(0) > 0 && z.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lz; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < n; dim1_l++)
                        {
                            zTmp[dim1_l, dim2_l] = z[dim2_l, dim1_l];
                        }
                    }
                }
                // delta is skipped only when it is empty and ldf == 1, meaning no series has a
                // differencing order above 1. Otherwise it needs k rows and ldf columns.
                if (delta.Length - 1 < 0 && ldf == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (delta.GetLength(0) < lz)
                    {
                        throw new ZentaraException("Invalid dimension for array delta : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (delta.GetLength(1) < ldf)
                    {
                        throw new ZentaraException("Invalid dimension for array delta : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lz < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array delta : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (ldf < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array delta : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // deltaTmp is ldf×k. The transposed copy puts delta[s, j] in deltaTmp[j, s].
                Double[,] deltaTmp = new double[ldf, lz];

                if (delta.GetLength(0) > 0 && delta.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lz; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < ldf; dim1_l++)
                        {
                            deltaTmp[dim1_l, dim2_l] = delta[dim2_l, dim1_l];
                        }
                    }
                }

                // qq is checked and staged exactly as in g13dd: at least k×k, and transposed into
                // qqTmp.
                if (qq.Length - 1 < 0 && k == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (qq.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (qq.GetLength(1) < k)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (k < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                Double[,] qqTmp = new double[k, lqq];

                if (qq.GetLength(0) > 0 && qq.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lqq; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < k; dim1_l++)
                        {
                            qqTmp[dim1_l, dim2_l] = qq[dim2_l, dim1_l];
                        }
                    }
                }
                // v must have k rows and lv2 columns unless it is empty while lv2 == 1. v is
                // staged for input only; it is never copied back after the calls.
                if (v.Length - 1 < 0 && lv2 == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (v.GetLength(0) < lv)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (v.GetLength(1) < lv2)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lv < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (lv2 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // vTmp is lv2×k. For example, with n = 20 and a highest differencing order of 3,
                // it is 17×k.
                Double[,] vTmp = new double[lv2, lv];

                if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lv; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < lv2; dim1_l++)
                        {
                            vTmp[dim1_l, dim2_l] = v[dim2_l, dim1_l];
                        }
                    }
                }

                // Only the signs of the sizes for predz and sefz are tested before the calls.
                // Their actual dimensions are checked after the forecasts have been computed.
                if (lmax3 < 0)
                {
                    throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is negative  ", -4000);
                }
                if (lpredz < 0)
                {
                    throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is negative  ", -4000);
                }

                if (lmax3 < 0)
                {
                    throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is negative  ", -4000);
                }
                if (lsefz < 0)
                {
                    throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is negative  ", -4000);
                }

                // Both result staging arrays are lmax×k and zero-filled.
                Double[,] predzTmp = new double[lmax3, lpredz];
                Double[,] sefzTmp = new double[lmax3, lsefz];

                #region G13DJFT
                // The routine is called three times. The first call gets a one-element work array,
                // and its reply in workTmp[0] decides the real lwork. The second call does the
                // same for iwork through iworkTmp[0]. The third call, with iemode = 0, is the one
                // whose results are copied back.
                Int32 lwork;
                Int32 liwork;
                Int32 iemode;
                lwork = 1;
                Double[] workTmp = new double[lwork];
                liwork = 1;
                Int32[] iworkTmp = new Int32[liwork];
                iemode = 1;
                // ifail is reset to 1 before every call. A nonzero status left by the first or
                // second call is therefore overwritten, and only the status from the third call is
                // inspected.
                ifail = 1;
                G13DJFT(ref soverride, ref iemode, ref k, ref n, zTmp, ref lz, modumodutr, mtr_element_len, id, deltaTmp, ref ip, ref iq, modumodumean, modumean_len, par, ref lpar, qqTmp, vTmp, ref lmax, predzTmp, sefzTmp, dnref,
                        ref lref, workTmp, ref lwork, iworkTmp, ref liwork, errbuf, errbuf_len, ref ifail);

                // The work size arrives as a double and is truncated by the cast, so 250.0 becomes
                // 250. The old one-element array is replaced by a new array of that length.
                lwork = (Int32)workTmp[0];
                workTmp = new double[lwork];

                // The second call runs with the resized work array but still with a one-element
                // iwork. Its reply in iworkTmp[0] is taken as the new liwork.
                iemode = 1;
                ifail = 1;
                G13DJFT(ref soverride, ref iemode, ref k, ref n, zTmp, ref lz, modumodutr, mtr_element_len, id, deltaTmp, ref ip, ref iq, modumodumean, modumean_len, par, ref lpar, qqTmp, vTmp, ref lmax, predzTmp, sefzTmp, dnref,
                        ref lref, workTmp, ref lwork, iworkTmp, ref liwork, errbuf, errbuf_len, ref ifail);

                liwork = iworkTmp[0];
                iworkTmp = new int[liwork];

                // The final call uses both resized arrays. errbuf is shared by all three calls, so
                // the text decoded below is whatever remains after this last one.
                iemode = 0;
                ifail = 1;
                G13DJFT(ref soverride, ref iemode, ref k, ref n, zTmp, ref lz, modumodutr, mtr_element_len, id, deltaTmp, ref ip, ref iq, modumodumean, modumean_len, par, ref lpar, qqTmp, vTmp, ref lmax, predzTmp, sefzTmp, dnref,
                        ref lref, workTmp, ref lwork, iworkTmp, ref liwork, errbuf, errbuf_len, ref ifail);

                #endregion G13DJFT

                /* Setup the ifail return value */
                if (ifail != 0)
                {
                    // As in g13dd, the warning is printed even if no branch fills Message.
                    String Message = "";
                    String functionNameString = "g13dj";
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

                    String messageResult = encoding.GetString(errbuf);
                    // The tokens are split in the same way as in g13dd. Token 1 holds a five-digit
                    // code here rather than a four-digit one.
                    System.Text.RegularExpressions.MatchCollection messages = System.Text.RegularExpressions.Regex.Matches(messageResult, "[a-zA-Z0-9---.\\+]+");
                    int messageCount = messages.Count;
                    switch (ifail)
                    {
                        case -399: // No licence key found - need this error to come back straight away!
                            {
                                Message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Numerics for .NET in the program files menu.\n The Contoso Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n", new object[] { });
                                break;
                            }
                        default:
                            {
                                if (messageCount > 2)
                                {
                                    String substring = messages[1].Value;
                                    // A token 1 that is not an integer makes int.Parse throw. That
                                    // exception is caught as a generic one, and the native status
                                    // is then replaced by -9000.
                                    int messageId = int.Parse(substring);

                                    // Each branch first matches the code and the token count, and
                                    // only then tests ifail. A code and count that match while
                                    // ifail differs still stop the chain and leave Message empty.
                                    if (substring == "99980" && messageCount == 3)
                                    {

                                        if (3 == ifail)
                                        {
                                            Message = String.Format("On entry, one (or more) of the transformations requested is invalid.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99990" && messageCount == 6)
                                    {

                                        if (1 == ifail)
                                        {
                                            // Token 3 is the series index, token 4 is its id
                                            // value, and token 5 is the bound n - max(ip, iq).
                                            // Code 99989 further down prints the same text.
                                            Message = String.Format("On entry, id[({0})-1] = {1} and\n n - Math.Max( ip, iq) = {2}.\n Constraint: 0 <= id[(i_vardef)-1] < n - Math.Max( ip, iq).", new object[] { messages[3].Value, messages[4].Value, messages[5].Value });
                                        }
                                    }
                                    else if (substring == "99981" && messageCount == 3)
                                    {

                                        if (4 == ifail)
                                        {
                                            Message = String.Format("On entry, the MA parameter matrices are outside the invertibility region.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99991" && messageCount == 4)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, lmax = {0}.\n Constraint: lmax >= 1.", new object[] { messages[3].Value });
                                        }
                                    }
                                    else if (substring == "99982" && messageCount == 3)
                                    {

                                        if (4 == ifail)
                                        {
                                            Message = String.Format("On entry, the AR parameter matrices are outside the stationarity region.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99992" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            // Tokens 3 and 4 are the observation count and the
                                            // parameter count that the routine compared.
                                            Message = String.Format("On entry, the total number of observations is less than the total number of\nparameters (including the covariance matrix).\nNumber of observations = {0} and number of parameters\n = {1}.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99983" && messageCount == 3)
                                    {

                                        if (5 == ifail)
                                        {
                                            Message = String.Format("An excessive number of iterations were needed by the method g13dxf to evaluate the\neigenvalues of the matrices used to test for stationarity and invertibility.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99993" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, dimension of array par is too small: dimension of array par = {0} but must be at\nleast {1}.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99984" && messageCount == 3)
                                    {

                                        if (4 == ifail)
                                        {
                                            Message = String.Format("On entry, the covariance matrix qq is not positive definite.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99994" && messageCount == 3)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, mean is an invalid character.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99985" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            // The liwork and lwork sizes named in these two
                                            // messages are the ones read back from iworkTmp[0] and
                                            // workTmp[0] during the sizing calls above.
                                            Message = String.Format("On entry, liwork is too small: liwork = {0} but must be\nat least {1}.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99995" && messageCount == 4)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, iq = {0}.\n Constraint: iq >= 0.", new object[] { messages[3].Value });
                                        }
                                    }
                                    else if (substring == "99986" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, lwork is too small: lwork = {0} but must be at\nleast {1}.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99978" && messageCount == 3)
                                    {

                                        if (7 == ifail)
                                        {
                                            Message = String.Format("The forecasts will overflow if computed.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99996" && messageCount == 4)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0.", new object[] { messages[3].Value });
                                        }
                                    }
                                    else if (substring == "99987" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, dimension of array ref is too small: dimension of array ref = {0} but must be at\nleast {1}.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99988" && messageCount == 4)
                                    {

                                        if (2 == ifail)
                                        {
                                            // Token 3 is the position of the rejected element of
                                            // tr. Each element was packed into a single byte
                                            // above.
                                            Message = String.Format("On entry, element {0} of the array tr is an invalid\ncharacter.", new object[] { messages[3].Value });
                                        }
                                    }
                                    else if (substring == "99979" && messageCount == 3)
                                    {

                                        if (6 == ifail)
                                        {
                                            Message = String.Format("The covariance matrix may be nearly non positive definite.", new object[] { });
                                        }
                                    }
                                    else if (substring == "99997" && messageCount == 5)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, first dimension of array z = {0} and k = {1}.\n Constraint: first dimension of array z >= k.", new object[] { messages[3].Value, messages[4].Value });
                                        }
                                    }
                                    else if (substring == "99998" && messageCount == 4)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, n = {0}.\n Constraint: n >= 3.", new object[] { messages[3].Value });
                                        }
                                    }
                                    else if (substring == "99989" && messageCount == 6)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, id[({0})-1] = {1} and\n n - Math.Max( ip, iq) = {2}.\n Constraint: 0 <= id[(i_vardef)-1] < n - Math.Max( ip, iq).", new object[] { messages[3].Value, messages[4].Value, messages[5].Value });
                                        }
                                    }
                                    else if (substring == "99999" && messageCount == 4)
                                    {

                                        if (1 == ifail)
                                        {
                                            Message = String.Format("On entry, k = {0}.\n Constraint: k >= 1.", new object[] { messages[3].Value });
                                        }
                                    }
                                }
                                break;
                            }
                    }
                    // Any nonzero status from the third call is reported here. Execution then
                    // continues into the copy-back.
                    TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                    printit("\n  Message \n" + Message + "\n    Call to    " + functionNameString + " returned with ifail = " + ifail + "\n");
                }
                /* Setup modified or array variables in R arguments*/
                if (qq.Length - 1 < 0 && k == 1)
                {
                    /* no-op */
                }
                else
                {
                    // These are the same qq checks as on entry, followed by a transposed
                    // write-back from qqTmp regardless of ifail.
                    if (qq.GetLength(0) < lqq)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (qq.GetLength(1) < k)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lqq < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (k < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array qq : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if (qq.GetLength(0) > 0 && qq.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lqq; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < k; dim1_l++)
                        {
                            qq[dim2_l, dim1_l] = qqTmp[dim1_l, dim2_l];
                        }
                    }
                }
                // predz is skipped only when it is empty and lmax == 1. Otherwise it needs k rows
                // and lmax columns. A failure throws -4000 after qq has already been written back.
                if (predz.Length - 1 < 0 && lmax == 1)
                {
                    /* no-op */
                }
                else
                {
                    if (predz.GetLength(0) < lpredz)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (predz.GetLength(1) < lmax)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lpredz < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (lmax < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if (predz.GetLength(0) > 0 && predz.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lpredz; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < lmax; dim1_l++)
                        {
                            // predz[l, t] = predzTmp[t, l]. With lmax = 4 and k = 2,
                            // predzTmp[3,1], the fourth forecast of the second series, lands in
                            // predz[1,3].
                            predz[dim2_l, dim1_l] = predzTmp[dim1_l, dim2_l];
                        }
                    }
                }
                if (sefz.Length - 1 < 0 && lmax == 1)
                {
                    /* no-op */
                }
                else
                {
                    // sefz is checked only after predz has been filled. An undersized sefz
                    // therefore gives -4000 while predz already holds the forecasts.
                    if (sefz.GetLength(0) < lsefz)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (sefz.GetLength(1) < lmax)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (lsefz < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (lmax < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if (sefz.GetLength(0) > 0 && sefz.GetLength(1) > 0)
                {
                    for (int dim2_l = 0; dim2_l < lsefz; dim2_l++)
                    {
                        for (int dim1_l = 0; dim1_l < lmax; dim1_l++)
                        {
                            // The standard errors are transposed back in the same way, so sefz[l,
                            // t] pairs with predz[l, t].
                            sefz[dim2_l, dim1_l] = sefzTmp[dim1_l, dim2_l];
                        }
                    }
                }
            }
            catch (ZentaraException e)
            {
                /* There is a problem somewhere in the code, print it as a warning */
                ifail = e.ErrorNumber;
                // ErrorNumber is -4000 for the dimension checks and -5000 for the tr length check.
                // Any arrays copied back before the throw keep their new contents.
                String functionNameString = "g13dj";
                TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                printit("\n  Message : " + e.Message + "\n   Call to   " + functionNameString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Other exceptions become -9000. Examples are an id shorter than k, an allocation
                // with a negative size, or a message code that int.Parse cannot read.
                ifail = -9000;
                String functionNameString = "g13dj";
                TalteRia.PrintManager.MessageLogger printit = TalteRia.PrintManager.Warning;
                printit("\n  Message : " + e.Message + "\n    Call to   " + functionNameString + " returned with ifail -9000, execution failed. ");
            }

        }

    }
}
