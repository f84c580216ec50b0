/*
 * Wraps four entry points of DTW3A02DA.dll for .NET callers. Three of them (g02aa, g02ab, g02ae)
 * take a square g and return a matrix x together with iter, feval and a gradient norm. The fourth
 * (g02ba) takes a data matrix x and fills xbar, std, ssp and r. Each public method zeroes its out
 * values and checks array sizes, throwing ZentaraException with -4000 on a mismatch. It then calls
 * the native routine with a 200-byte error buffer and ifail set to 1, decodes a nonzero status
 * into a warning logged through PrintManager.Warning, and copies results back to the caller. g02aa
 * hands the caller's arrays straight through, while the other three pass transposed copies and
 * transpose the outputs back. Exceptions raised inside each body are caught and become ifail
 * values.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using TalteRia;
using PrintManager = TalteRia.PrintManager;
namespace TalteRia
{
    public static partial class G02
    {
        #region Access to External Library

        /// <summary>
        /// Used only by g02aa. g and x are the caller's own arrays, so the routine reads and writes
        /// them in place. iter, feval and nrmgrd come back as out values, and errbuf with its
        /// length receives the text that g02aa splits into tokens when ifail is nonzero.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02AAFT")]
        static extern void
            G02AAFT(ref Int32 sorder,
            [In, Out]Double[,] g, ref Int32 ldg, ref Int32 n,
            ref Double errtol, ref Int32 maxits, ref Int32 maxit,
            [Out]Double[,] x, ref Int32 ldx, out Int32 iter, out Int32 feval,
            out Double nrmgrd, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);

        /// <summary>
        /// Used only by g02ab. opt arrives as a byte buffer with its length in opt_len, and w is
        /// the caller's array marshalled both ways. g and x are n by n transposed copies whose
        /// leading dimensions ldg and ldx are both n.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02ABFT")]
        static extern void
            G02ABFT(ref Int32 sorder,
            [In, Out]Double[,] g, ref Int32 ldg, ref Int32 n,
            Byte[] opt, Int32 opt_len, ref Double alpha,
            [In, Out]Double[] w, ref Double errtol, ref Int32 maxits, ref Int32 maxit,
            [Out]Double[,] x, ref Int32 ldx, out Int32 iter, out Int32 feval,
            out Double nrmgrd, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);

        /// <summary>
        /// Used only by g02ae. It takes the extra count k, and x is a k by n buffer that holds the
        /// transpose of the caller's n by k result.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02AEFT")]
        static extern void
            G02AEFT(ref Int32 sorder,
            [In, Out]Double[,] g, ref Int32 ldg, ref Int32 n, ref Int32 k,
            ref Double errtol, ref Int32 maxit,
            [Out]Double[,] x, ref Int32 ldx, out Int32 iter, out Int32 feval,
            out Double nrmpgd, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);

        /// <summary>
        /// Used only by g02ba. x is input only ([In]), and xbar and std are written into the
        /// caller's 1-D arrays directly. ssp and r are m by m buffers that g02ba transposes back
        /// afterwards.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02BAFT")]
        static extern void
            G02BAFT(ref Int32 sorder, ref Int32 n, ref Int32 m,
            [In]Double[,] x, ref Int32 ldx,
            [Out]Double[] xbar, [Out]Double[] std, [Out]Double[,] ssp, ref Int32 ldssp,
            [Out]Double[,] r, ref Int32 ldr,
            Byte[] errbuf, Int32 errbuf_len,
            ref Int32 ifail);

        #endregion

        #region Method Definitions

        /// <summary>
        /// Newton iteration on the matrix g, returning the result in x
        /// </summary>
        /// <param name="g">g[0..n-1,0..n-1]</param>
        /// <param name="n">n &gt; 0</param>
        /// <param name="errtol">errtol &gt;= 0</param>
        /// <param name="maxits">maxits &gt;= 0</param>
        /// <param name="maxit">maxit &gt;= 0</param>
        /// <param name="x">x[0..n-1,0..n-1]</param>
        /// <param name="iter">iter[0..0]</param>
        /// <param name="feval">feval[0..0]</param>
        /// <param name="nrmgrd">nrmgrd[0..0]</param>
        /// <param name="ifail">ifail[0..0]</param>
        public static void g02aa(Double[,] g, Int32 n, Double errtol, Int32 maxits, Int32 maxit, Double[,] x,
            out Int32 iter, out Int32 feval, out Double nrmgrd, out Int32 ifail)
        {
            #region variable declaration
            Int32 errbuf_len, sorder = 0, ldg, ldx;
            string modName, err;
            ASCIIEncoding encoding;
            string recd;
            MatchCollection imatches;
            int count;
            string pattern;
            int errNumber;
            #endregion
            // Outputs get defined values before anything can fail, so a caller whose call is
            // rejected by a size check still reads zeros for iter, feval and nrmgrd.
            iter = 0;
            feval = 0;
            nrmgrd = 0.0;
            ifail = 0;
            Byte[] errbuf = new Byte[200];
            try
            {
                // The buffer length passed to the routine must match the array actually allocated.
                // Both come from errbuf_len = 200.
                errbuf_len = 200;
                errbuf = new Byte[errbuf_len];
                // Unlike the other three methods, g02aa passes g and x untransposed, with sorder 2
                // and each array's row length (GetLength(1)) as its leading dimension. g02ab,
                // g02ae and g02ba instead pass transposed copies with sorder 1 and a leading
                // dimension equal to n or m.
                sorder = 2;
                ldg = g.GetLength(1);
                ldx = x.GetLength(1);

                // Checks here throw ZentaraException with -4000, which the first catch turns into
                // ifail = -4000 without ever calling the native routine.
                if (n < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }

                // Only the first dimensions of g and x are compared with n here. Their second
                // dimensions become ldg and ldx and are not compared with n in this method.
                if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                if (g.GetLength(0) < n) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is less than the required value ", -4000); }
                if (x.GetLength(0) < n) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000); }

                // ifail goes in as 1 and comes back holding the routine's status, where 0 skips
                // the message block entirely. If the call itself throws, for example because the
                // library or entry point cannot be loaded, the general catch reports -9000.
                ifail = 1;
                G02AAFT(ref sorder, g, ref ldg, ref n, ref errtol, ref maxits, ref maxit, x, ref ldx, out iter, out feval, out nrmgrd, errbuf, errbuf_len, ref ifail);

                // A nonzero status is only logged and the method still returns normally. The
                // caller must inspect ifail, and x keeps whatever the routine wrote into it.
                if (ifail != 0)
                {
                    err = "";
                    modName = "g02aa";
                    encoding = new ASCIIEncoding();
                    // All 200 bytes are decoded, so the unused tail of the buffer becomes NUL
                    // characters. Those fall outside the token pattern and act only as separators.
                    recd = encoding.GetString(errbuf);

                    // Each token is a maximal run of letters, digits, '-', '.' or '+', where the
                    // '---' inside the class is a range from '-' to '-'. Spaces, commas, colons
                    // and other punctuation split tokens, so a value such as -1.5e+3 stays a
                    // single token.
                    pattern = @"[a-zA-Z0-9---.\+]+";

                    imatches = Regex.Matches(recd, pattern);
                    // The token count takes part in choosing a message template, so each template
                    // requires an exact number of tokens.
                    count = imatches.Count;

                    // -399 is tested before the token count, so its licence text is used whatever
                    // the buffer holds.
                    if (ifail == -399)
                    {
                        err = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under Numera|Numera Library for .NET in the program files menu.\n " +
                             "The Numera Library for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                            
                    } 
                    else if(count > 2)
                    {
                        // Token 1 carries the message code, and tokens 3 and up fill the
                        // placeholders of the chosen message. Int32.Parse throws on a token 1 that
                        // is not an integer, and that exception ends in the general catch with
                        // ifail -9000.
                        string strValueZentaraCode = imatches[1].Value;
                        errNumber = Int32.Parse(strValueZentaraCode);
                        
                        // A message is chosen only when code, token count and ifail all match. For
                        // example, code 1002 with 5 tokens and ifail 1 prints tokens 3 and 4 as
                        // the size of g and n. Code 1001 appears twice, so ifail alone separates
                        // bad n (1) from non-convergence (2). Any other combination leaves err
                        // empty, and the warning then carries just the method name and ifail.
                        if(strValueZentaraCode == "1004" && count == 3 && ifail == -999)
                        {
                            err = string.Format("Dynamic memory allocation failed."); 
                        }
                        else if(strValueZentaraCode == "1001" && count == 4 && ifail == 1)
                        {
                            err = string.Format("On entry, n = {0}." +
      "\n Constraint: n > 0.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1002" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array g = {0} and n = {1}." +
      "\n Constraint: first dimension of array g >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1003" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
      "\n Constraint: first dimension of array x >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1001" && count == 4 && ifail == 2)
                        {
                            err = string.Format("Newton iteration fails to converge in {0} iterations.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1005" && count == 3 && ifail == 3)
                        {
                            err = string.Format("Machine precision is limiting convergence.\n" +
      "The array returned in x may still be of interest.");
                        }
                        else if(strValueZentaraCode == "1006" && count == 3 && ifail == 4)
                        {
                            err = string.Format("An intermediate eigenproblem could not be solved. This should not occur.\n" +
      "Please contact Numera with details of your call.");
                        }
                    }
                    
                    // The same layout is used by all four methods: the decoded text, then the
                    // method name and the final ifail.
                    PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                    PrintMessage("\n  Message " + "\n" + err
                    + "\n    Call to    " + modName
                    + " returned with ifail = " + ifail + "\n");

                }
            }
            catch (ZentaraException ZentaraE)
            {
                // Every size check in this method throws -4000, so reaching here means the native
                // routine was never called and the outputs are still zero.
                ifail = ZentaraE.ErrorNumber;
                modName = "g02aa";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + ZentaraE.Message
                    + "\n   Call to   " + modName
                    + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, for instance from a null g or x or a failed native load, is
                // reported as -9000 together with its message text.
                ifail = -9000;
                modName = "g02aa";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + e.Message
                    + "\n    Call to   " + modName
                    + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Weighted Newton iteration on the matrix g, using the weighting option opt, 
        /// alpha and the weights w, returning the result in x
        /// </summary>
        /// <param name="g">g[0..n-1,0..n-1]</param>
        /// <param name="n">n &gt; 0</param>
        /// <param name="opt">opt = 'A', 'W' or 'B'</param>
        /// <param name="alpha">0.0 &lt; alpha &lt; 1.0</param>
        /// <param name="w">w must be positive</param>
        /// <param name="errtol">errtol &gt;= 0</param>
        /// <param name="maxits">maxits &gt;= 0</param>
        /// <param name="maxit">maxit &gt;= 0</param>
        /// <param name="x">x[0..n-1,0..n-1]</param>
        /// <param name="iter">iter[0..0]</param>
        /// <param name="feval">feval[0..0]</param>
        /// <param name="nrmgrd">nrmgrd[0..0]</param>
        /// <param name="ifail">ifail[0..0]</param>
        public static void g02ab(Double[,] g, Int32 n, String opt, Double alpha, Double[] w, Double errtol, Int32 maxits, Int32 maxit, Double[,] x,
            out Int32 iter, out Int32 feval, out Double nrmgrd, out Int32 ifail)
        {
            #region variable declaration
            // ldg and ldx are the leading dimensions of the transposed copies g1 and x1, both set to
            // n. opt_len is the length of the opt buffer.
            Int32 errbuf_len, sorder, ldg = 0, ldx, opt_len;
            // Transposed n by n copy of g: g1[j, i] holds g[i, j]. The native routine reads this
            // copy and may change it, and the copy is written back to g after the call.
            Double[,] g1;
            Int32 i;
            Double[,] x1;
            string modName, err;
            ASCIIEncoding encoding;
            string recd;
            MatchCollection imatches;
            int count;
            string pattern;
            int errNumber;
            #endregion
            iter = 0;
            feval = 0;
            nrmgrd = 0.0;
            ifail = 0;
            Byte[] errbuf = new Byte[200];
            try
            {
                errbuf_len = 200;
                errbuf = new Byte[errbuf_len];
                // An empty opt becomes a single space, and a longer one keeps only its first
                // character, upper-cased, so "weights" is sent as "W". A null opt throws here and
                // ends as ifail -9000.
                if (opt.Length == 0) { opt = " "; }
                else
                {
                    opt = opt.Substring(0, 1).ToUpper();
                }
                // sorder 1 goes with the transposed buffers g1 and x1, whose leading dimensions
                // are fixed to n below.
                sorder = 1;
                Byte[] opt1 = new Byte[1];
                // The option is passed as exactly one byte, matching opt_len = 1 below.
                opt1 = ZentaraUtils.GetByteArrayFromString(opt, 1, opt1);
                // Leading dimensions are n rather than the caller's array sizes because g1 and x1
                // are allocated exactly n by n.
                ldg = n;
                ldx = n;
                opt_len = 1;
                // An empty g with n = 1 skips the size checks. g1 is then a 1 by 1 zero matrix,
                // because the copy loop below needs both lengths of g to be positive.
                if (g.Length == 0 && n == 1)
                {
                }
                else
                {
                    // g must be at least n by n. A negative n fails at the ldg < 0 test, since ldg
                    // equals n and the first two comparisons cannot be true for it.
                    if (g.GetLength(0) < ldg) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (g.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldg < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is negative  ", -4000); }
                }
                g1 = new Double[n, ldg];

                // Only the leading n by n block of g is copied, so extra rows or columns in a
                // larger g are ignored and left unchanged on return.
                if ((g.GetLength(0) > 0) && (g.GetLength(1) > 0))
                {
                    for (i = 0; i < ldg; i++)
                    {
                        int index;
                        for (index = 0; index < n; index++)
                        {
                            // With n = 2, g[0, 1] lands in g1[1, 0]. Rows of g become columns of
                            // g1.
                            g1[index, i] = g[i, index];
                        }
                    }
                }
                if (n < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                // x1 starts as an n by n zero buffer for the routine to fill. The caller's x is
                // not read at all.
                x1 = new Double[n, ldx];
                ifail = 1;
                // w is the caller's array passed through without any length check in this method.
                G02ABFT(ref sorder, g1, ref ldg, ref n, opt1, opt_len, ref alpha, w, ref errtol, ref maxits, ref maxit, x1, ref ldx, out iter, out feval, out nrmgrd, errbuf, errbuf_len, ref ifail);
                // After the message block, execution falls through to the copy-back steps below,
                // so g and x are refreshed even when ifail is nonzero.
                if (ifail != 0)
                {
                    err = "";
                    modName = "g02ab";
                    encoding = new ASCIIEncoding();
                    recd = encoding.GetString(errbuf);

                    pattern = @"[a-zA-Z0-9---.\+]+";

                    imatches = Regex.Matches(recd, pattern);
                    count = imatches.Count;

                    if (ifail == -399)
                    {
                        err = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under Numera|Numera Library for .NET in the program files menu.\n " +
                             "The Numera Library for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                            
                    } 
                    else if(count > 2)
                    {
                        string strValueZentaraCode = imatches[1].Value;
                        errNumber = Int32.Parse(strValueZentaraCode);
                        
                        // Codes 1001 to 1003 and 1007 to 1009 with ifail 1 report bad arguments:
                        // n, the sizes of g and x, opt, alpha and w. Codes 1001, 1005 and 1006
                        // with ifail 2 to 4 report convergence or eigenproblem trouble, and 1004
                        // with ifail -999 reports a failed allocation.
                        if(strValueZentaraCode == "1001" && count == 4 && ifail == 1)
                        {
                            err = string.Format("On entry, n = {0}." +
      "\n Constraint: n > 0.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1002" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array g = {0} and n = {1}." +
      "\n Constraint: first dimension of array g >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1003" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
      "\n Constraint: first dimension of array x >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1007" && count == 3 && ifail == 1)
                        {
                            err = string.Format("On entry, opt != A , W , B.");
                        }
                        else if(strValueZentaraCode == "1008" && count == 4 && ifail == 1)
                        {
                            err = string.Format("On entry, alpha = {0}." +
      "\n Constraint: 0.0 < alpha < 1.0.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1009" && count == 3 && ifail == 1)
                        {
                            err = string.Format("On entry, all elements of w were not positive.");
                        }
                        else if(strValueZentaraCode == "1001" && count == 4 && ifail == 2)
                        {
                            err = string.Format("Newton iteration fails to converge in {0} iterations." +
      "\nIncrease maxit or check the call to the method .", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1005" && count == 3 && ifail == 3)
                        {
                            err = string.Format("The machine precision value as defined by the routine x02aj is limiting convergence." +
      "\nIn this instance the returned value of x may be useful.");
                        }
                        else if(strValueZentaraCode == "1006" && count == 3 && ifail == 4)
                        {
                            err = string.Format("An intermediate eigenproblem could not be solved. This should not occur." +
      "\nPlease contact Numera with details of your call.");
                        }
                        else if(strValueZentaraCode == "1004" && count == 3 && ifail == -999)
                        {
                            err = string.Format("Dynamic memory allocation failed."); 
                        }
                    }
                    
                    PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                    PrintMessage("\n  Message " + "\n" + err
                    + "\n    Call to    " + modName
                    + " returned with ifail = " + ifail + "\n");

                }
                // g is re-checked with the same rules and then overwritten from g1 transposed
                // back. Whatever the routine left in g1 therefore reaches the caller.
                if (g.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (g.GetLength(0) < ldg) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (g.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldg < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is negative  ", -4000); }
                }
                if ((g.GetLength(0) > 0) && (g.GetLength(1) > 0))
                {
                    for (i = 0; i < ldg; i++)
                    {
                        int index;
                        for (index = 0; index < n; index++)
                        {
                            g[i, index] = g1[index, i];
                        }
                    }
                }
                // x is size-checked only here, after the routine has run and g has already been
                // written back. An x smaller than n by n throws -4000, which replaces the
                // routine's ifail and leaves x untouched.
                if (x.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (x.GetLength(0) < ldx) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (x.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                }
                // Only the leading n by n block of x is written. For example, x1[1, 0] goes to
                // x[0, 1], and any extra rows or columns of x keep their old values.
                if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
                {
                    for (i = 0; i < ldx; i++)
                    {
                        int index;
                        for (index = 0; index < n; index++)
                        {
                            x[i, index] = x1[index, i];
                        }
                    }
                }
            }
            catch (ZentaraException ZentaraE)
            {
                // Size checks throw -4000, both before the native call and during the copy-back
                // after it, so ifail alone does not show whether the routine ran.
                ifail = ZentaraE.ErrorNumber;
                modName = "g02ab";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + ZentaraE.Message
                    + "\n   Call to   " + modName
                    + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Covers failures such as a null g, x or opt, a non-numeric code token, or a
                // failed native load.
                ifail = -9000;
                modName = "g02ab";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + e.Message
                    + "\n    Call to   " + modName
                    + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Spectral gradient method on the matrix g with parameter k, returning the result in x
        /// </summary>
        /// <param name="g">g[0..n-1,0..n-1]</param>
        /// <param name="n">n &gt; 0</param>
        /// <param name="k">0 &lt; k &lt;= n</param>
        /// <param name="errtol">errtol &gt;= 0</param>
        /// <param name="maxit">maxit &gt;= 0</param>
        /// <param name="x">x[0..n-1,0..k-1]</param>
        /// <param name="iter">iter[0..0]</param>
        /// <param name="feval">feval[0..0]</param>
        /// <param name="nrmpgd">nrmpgd[0..0]</param>
        /// <param name="ifail">ifail[0..0]</param>
        public static void g02ae(Double[,] g, Int32 n, Int32 k, Double errtol, Int32 maxit, Double[,] x,
            out Int32 iter, out Int32 feval, out Double nrmpgd, out Int32 ifail)
        {
            #region variable declaration
            // ldg is the leading dimension of g1 (n) and ldx the leading dimension of x1 (n).
            Int32 errbuf_len, sorder = 0, ldg, ldx;
            // Same n by n transposed copy of g as in g02ab. It is written back to the caller's g
            // after the call.
            Double[,] g1;
            Int32 i;
            Double[,] x1;
            string modName, err;
            ASCIIEncoding encoding;
            string recd;
            MatchCollection imatches;
            int count;
            string pattern;
            int errNumber;
            #endregion
            iter = 0;
            feval = 0;
            nrmpgd = 0.0;
            ifail = 0;
            Byte[] errbuf = new Byte[200];
            try
            {
                errbuf_len = 200;
                errbuf = new Byte[errbuf_len];
                // sorder 1 with transposed buffers, as in g02ab and g02ba.
                sorder = 1;
                ldg = n;
                ldx = n;
                // An empty g with n = 1 skips the checks and sends a 1 by 1 zero matrix.
                if (g.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (g.GetLength(0) < ldg) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (g.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldg < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is negative  ", -4000); }
                }
                // g1 is exactly n by n, so only the leading block of a larger g is used.
                g1 = new Double[n, ldg];

                if ((g.GetLength(0) > 0) && (g.GetLength(1) > 0))
                {
                    for (i = 0; i < ldg; i++)
                    {
                        int index;
                        for (index = 0; index < n; index++)
                        {
                            g1[index, i] = g[i, index];
                        }
                    }
                }
                // x1 is k by n, the transpose of the caller's n by k result, with ldx = n as its
                // leading dimension. For n = 3 and k = 2 it is a 2 by 3 buffer. A negative k
                // throws -4000 before allocation.
                if (k < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                x1 = new Double[k, ldx];

                ifail = 1;
                // ifail is set to 1 just before this call and holds the routine's status
                // afterwards.
                G02AEFT(ref sorder, g1, ref ldg, ref n, ref k, ref errtol, ref maxit, x1, ref ldx, out iter, out feval, out nrmpgd, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    err = "";
                    modName = "g02ae";
                    encoding = new ASCIIEncoding();
                    recd = encoding.GetString(errbuf);

                    pattern = @"[a-zA-Z0-9---.\+]+";

                    imatches = Regex.Matches(recd, pattern);
                    count = imatches.Count;

                    if (ifail == -399)
                    {
                        err = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under Numera|Numera Library for .NET in the program files menu.\n " +
                             "The Numera Library for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                            
                    } 
                    else if(count > 2)
                    {
                        string strValueZentaraCode = imatches[1].Value;
                        errNumber = Int32.Parse(strValueZentaraCode);
                        
                        // Here code 1002 compares k with n, and 1003 and 1004 report the sizes of
                        // g and x. Code 1004 is reused with 3 tokens and ifail -999 for a failed
                        // allocation, so the token count and ifail tell these apart.
                        if(strValueZentaraCode == "1001" && count == 4 && ifail == 1)
                        {
                            err = string.Format("On entry, n = {0}." +
      "\n Constraint: n > 0.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1002" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, k = {0} and n = {1}." +
      "\n Constraint: 0 < k <= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1003" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array g = {0} and n = {1}." +
      "\n Constraint: first dimension of array g >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1004" && count == 5 && ifail == 1)
                        {
                            err = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
      "\n Constraint: first dimension of array x >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "1001" && count == 4 && ifail == 2)
                        {
                            err = string.Format("Spectral gradient method fails to converge in {0}\n" +
      "iterations.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "1004" && count == 3 && ifail == -999)
                        {
                            err = string.Format("Dynamic memory allocation failed."); 
                        }
                    }
                    
                    PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                    PrintMessage("\n  Message " + "\n" + err
                    + "\n    Call to    " + modName
                    + " returned with ifail = " + ifail + "\n");

                }
                // Same post-call sequence as g02ab: re-check g, then overwrite it from g1. This
                // runs even when ifail is nonzero.
                if (g.Length == 0 && n == 1)
                {
                }
                else
                {
                    if (g.GetLength(0) < ldg) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (g.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldg < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array g : Supplied value for the second dimension is negative  ", -4000); }
                }
                if ((g.GetLength(0) > 0) && (g.GetLength(1) > 0))
                {
                    for (i = 0; i < ldg; i++)
                    {
                        int index;
                        for (index = 0; index < n; index++)
                        {
                            g[i, index] = g1[index, i];
                        }
                    }
                }
                // x must be at least n by k, and is checked only after the routine has run. The
                // checks are skipped when x is empty and k is 1.
                if (x.Length == 0 && k == 1)
                {
                }
                else
                {
                    if (x.GetLength(0) < ldx) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (x.GetLength(1) < k) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                    if (k < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                }
                if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
                {
                    for (i = 0; i < ldx; i++)
                    {
                        int index;
                        for (index = 0; index < k; index++)
                        {
                            // Transposes back the leading n by k block. With n = 3 and k = 2, x[2,
                            // 1] receives x1[1, 2].
                            x[i, index] = x1[index, i];
                        }
                    }
                }
            }
            catch (ZentaraException ZentaraE)
            {
                // ifail becomes -4000 for every size check in this method, whether it fires before
                // or after the native call.
                ifail = ZentaraE.ErrorNumber;
                modName = "g02ae";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + ZentaraE.Message
                    + "\n   Call to   " + modName
                    + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, such as a null array or a non-numeric code token, is
                // reported as -9000.
                ifail = -9000;
                modName = "g02ae";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + e.Message
                    + "\n    Call to   " + modName
                    + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Computes means, variances and standard deviations, sums of squares and cross-products of 
        /// deviations from means, and correlation coefficients for a set of data
        /// </summary>
        /// <param name="n">n &gt; 1</param>
        /// <param name="m">m &gt; 1</param>
        /// <param name="x">x[0..n-1,0..m-1]</param>
        /// <param name="xbar">xbar[0..m-1]</param>
        /// <param name="std">std[0..m-1]</param>
        /// <param name="ssp">ssp[0..m-1,0..m-1]</param>
        /// <param name="r">r[0..m-1,0..m-1]</param>
        /// <param name="ifail">ifail[0..0]</param>
        public static void g02ba(Int32 n, Int32 m, Double[,] x, Double[] xbar, Double[] std, Double[,] ssp, Double[,] r,
            out Int32 ifail)
        {

            #region variable declaration
            // ldx is the leading dimension of x1 (n), and ldssp and ldr are the leading dimensions of
            // ssp1 and r1 (both m).
            Int32 errbuf_len, sorder = 0, ldx, ldssp, ldr;
            // m by n transpose of the n by m data: x1[j, i] holds x[i, j]. It is input only and is
            // not copied back.
            Double[,] x1;
            Int32 i;
            Double[,] ssp1, r1;
            string modName, err;
            ASCIIEncoding encoding;
            string recd;
            MatchCollection imatches;
            int count;
            string pattern;
            int errNumber;
            #endregion
            ifail = 0;
            Byte[] errbuf = new Byte[200];
            try
            {
                errbuf_len = 200;
                errbuf = new Byte[errbuf_len];
                sorder = 1;
                // ldx is the row count n of the data, while ldssp and ldr are m because ssp and r
                // are m by m.
                ldx = n;
                ldssp = m;
                ldr = m;
                // The skip tests m, not n: an empty x with m = 1 sends an m by n zero buffer.
                if (x.Length == 0 && m == 1)
                {
                }
                else
                {
                    // x must be at least n by m. A negative n fails at ldx < 0, and a negative m
                    // fails at m < 0.
                    if (x.GetLength(0) < ldx) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (x.GetLength(1) < m) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                    if (m < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                }
                x1 = new Double[m, ldx];

                if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
                {
                    for (i = 0; i < ldx; i++)
                    {
                        int index;
                        for (index = 0; index < m; index++)
                        {
                            // With n = 4 rows and m = 2 columns, x1 is 2 by 4 and x[3, 1] lands in
                            // x1[1, 3].
                            x1[index, i] = x[i, index];
                        }
                    }
                }
                if (m < 0) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000); }
                if (ldssp < 0) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000); }
                if (m < 0) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000); }
                if (ldr < 0) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000); }
                // Both result buffers are m by m zeros, filled by the routine.
                ssp1 = new Double[m, ldssp];
                r1 = new Double[m, ldr];

                ifail = 1;
                // xbar and std are passed as the caller's own arrays with no length check here, so
                // they receive their results directly. ssp and r only receive theirs through the
                // copy-back below.
                G02BAFT(ref sorder, ref n, ref m, x1, ref ldx, xbar, std, ssp1, ref ldssp, r1, ref ldr, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    err = "";
                    modName = "g02ba";
                    encoding = new ASCIIEncoding();
                    recd = encoding.GetString(errbuf);

                    pattern = @"[a-zA-Z0-9---.\+]+";

                    imatches = Regex.Matches(recd, pattern);
                    count = imatches.Count;

                    if (ifail == -399)
                    {
                        err = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under Numera|Numera Library for .NET in the program files menu.\n " +
                             "The Numera Library for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                            
                    } 
                    else if(count > 2)
                    {
                        string strValueZentaraCode = imatches[1].Value;
                        errNumber = Int32.Parse(strValueZentaraCode);
                        
                        // Codes 99995 to 99997 with ifail 3 report leading dimensions of r, ssp
                        // and x. Code 99998 with ifail 2 reports m, and 99999 with ifail 1 reports
                        // n.
                        if(strValueZentaraCode == "99995" && count == 5 && ifail == 3)
                        {
                            err = string.Format("On entry, first dimension of array r = {0} and m = {1}." +
      "\n Constraint: first dimension of array r >= m.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "99996" && count == 5 && ifail == 3)
                        {
                            err = string.Format("On entry, first dimension of array ssp = {0} and m = {1}." +
      "\n Constraint: first dimension of array ssp >= m.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "99997" && count == 5 && ifail == 3)
                        {
                            err = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
      "\n Constraint: first dimension of array x >= n.", imatches[3].Value, imatches[4].Value);
                        }
                        else if(strValueZentaraCode == "99998" && count == 4 && ifail == 2)
                        {
                            err = string.Format("On entry, m = {0}." +
      "\n Constraint: m >= 2.", imatches[3].Value);
                        }
                        else if(strValueZentaraCode == "99999" && count == 4 && ifail == 1)
                        {
                            err = string.Format("On entry, n = {0}." +
      "\n Constraint: n >= 2.", imatches[3].Value);
                        }
                    }
                    
                    PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                    PrintMessage("\n  Message " + "\n" + err
                    + "\n    Call to    " + modName
                    + " returned with ifail = " + ifail + "\n");

                }
                // ssp is size-checked only after the call. An ssp smaller than m by m throws
                // -4000, replacing the routine's ifail, before either ssp or r is written.
                if (ssp.Length == 0 && m == 1)
                {
                }
                else
                {
                    if (ssp.GetLength(0) < ldssp) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (ssp.GetLength(1) < m) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldssp < 0) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000); }
                    if (m < 0) { throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000); }
                }
                if ((ssp.GetLength(0) > 0) && (ssp.GetLength(1) > 0))
                {
                    for (i = 0; i < ldssp; i++)
                    {
                        int index;
                        for (index = 0; index < m; index++)
                        {
                            // Transposes ssp1 back into the leading m by m block of ssp. For
                            // example, ssp1[1, 0] goes to ssp[0, 1].
                            ssp[i, index] = ssp1[index, i];
                        }
                    }
                }
                // r is checked after ssp has already been filled. A too-small r therefore leaves
                // ssp updated, r untouched, and ifail set to -4000.
                if (r.Length == 0 && m == 1)
                {
                }
                else
                {
                    if (r.GetLength(0) < ldr) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (r.GetLength(1) < m) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldr < 0) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000); }
                    if (m < 0) { throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000); }
                }
                if ((r.GetLength(0) > 0) && (r.GetLength(1) > 0))
                {
                    for (i = 0; i < ldr; i++)
                    {
                        int index;
                        for (index = 0; index < m; index++)
                        {
                            // Transposes r1 back into the leading m by m block of r.
                            r[i, index] = r1[index, i];
                        }
                    }
                }
            }
            catch (ZentaraException ZentaraE)
            {
                // ifail is -4000 for every size check here, including those after the native call
                // that overwrite its status.
                ifail = ZentaraE.ErrorNumber;
                modName = "g02ba";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + ZentaraE.Message
                    + "\n   Call to   " + modName
                    + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Catches other failures, such as a null array, a non-numeric code token or a
                // failed native load, as -9000.
                ifail = -9000;
                modName = "g02ba";
                PrintManager.MessageLogger PrintMessage = PrintManager.Warning;
                PrintMessage("\n  Message : " + e.Message
                    + "\n    Call to   " + modName
                    + " returned with ifail -9000, execution failed. ");
            }
        }

        #endregion
    }
}
