/*
 * Runs one native step of a reverse-communication constrained minimizer. e04uf first checks the
 * two-dimensional arrays a, cjac and r and copies each into a transposed buffer. It then calls
 * E04UFFT, and afterwards copies the cjac and r buffers back into the caller's arrays in their
 * original layout. The one-dimensional arrays, irevcm, iter, objf and the four save arrays held by
 * the e04ufOptions object go to the native routine directly, so whatever it writes there reaches
 * the caller or stays with that options object between calls. A nonzero ifail is turned into
 * readable text by tokenising the native error buffer, while thrown exceptions become ifail values
 * of their own. e04ugn only zeroes objf.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TalteRia
{
    /// <summary>
    /// E04UF minimizes a function subject to bounds, linear and nonlinear constraints
    /// using a sequential quadratic programming method (reverse communication)
    /// </summary>
    public static partial class E04
    {  
        /// <summary>
        /// Native entry point. The lda, ldcj and ldr slots receive Math.Max(1, nclin), Math.Max(1,
        /// ncnln) and n from e04uf, matching the transposed buffers. a, bl and bu are marshalled in
        /// only, cjac and r in and out, and needc out only. cwsav, routine_name and errbuf each
        /// travel with an explicit length argument.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void E04UFFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int irevcm, ref int n, 
        ref int nclin, ref int ncnln, ref int lda, ref int ldcj, ref int ldr, [In] double[,] a, [In] double[] bl, [In] double[] bu, ref int iter, [In, Out] int[] istate, [In, Out] double[] c, [In, Out] double[,] cjac, [In, Out] double[] clamda, ref double objf, [In, Out] double[] objgrd, [In, Out] double[,] r, [In, Out] double[] x, [Out] int[] needc, [In, Out] int[] iwork, ref int liwork, [In, Out] double[] work, ref int lwork, [In, Out] byte[] cwsav, int cwsav_element_len, [In, Out] int[] lwsav_boolean_int_array, [In, Out] int[] iwsav, [In, Out] double[] rwsav, byte[] routine_name, int routine_name_len, byte[] errbuf, int errbuf_len, ref int ifail);  
        
        /// <summary>
        /// E04UF minimizes a function subject to bounds, linear and nonlinear constraints
        /// using a sequential quadratic programming method (reverse communication)
        /// </summary>
        /// <param name="irevcm">
        /// irevcm
        /// </param>
        /// <param name="n">
        /// n specifies the number of variables.
        /// </param>
        /// <param name="nclin">
        /// nclin specifies the number of general linear constraints.
        /// </param>
        /// <param name="ncnln">
        /// ncnln specifies the number of general nonlinear constraints.
        /// </param>
        /// <param name="a">
        /// a contains the nclin by n matrix of the linear constraint bodies 
        /// Ax (if nclin = 0, a is not referenced).
        /// </param>
        /// <param name="bl">
        /// bl must contain the lower bounds for all the constraints, in the following
        /// order.
        /// </param>
        /// <param name="bu">
        /// bu must contain the upper bounds for all the constraints, in the following
        /// order.
        /// </param>
        /// <param name="iter">
        /// iter is the total number of iterations performed since the last initialization.
        /// </param>
        /// <param name="istate">
        /// istate, the status of the constraints in the working set.
        /// </param>
        /// <param name="c">
        /// c contains the value of the nonlinear constraint functions c(x) at the final
        /// iterate (if ncnln = 0, c is not referenced).
        /// </param>
        /// <param name="cjac">
        /// cjac contains the Jacobian matrix of the nonlinear constraint functions at
        /// the final iterate (if ncnln = 0, cjac is not referenced).
        /// </param>
        /// <param name="clamda">
        /// clamda contains the values of the Lagrange-multiplier estimates.
        /// </param>
        /// <param name="objf">
        /// objf is the value of the objective function at the final iterate.
        /// </param>
        /// <param name="objgrd">
        /// objgrd contains the gradient of the objective function at the final iterate.
        /// </param>
        /// <param name="r">
        /// r contains the upper triangular matrix R.
        /// </param>
        /// <param name="x">
        /// x contains the final values of the variables.
        /// </param>
        /// <param name="needc">
        /// needc specifies which elements of c and cjac need to be set.
        /// </param>
        /// <param name="iwork">
        /// iwork provides Integer workspace for use in the solution procedure.
        /// </param>
        /// <param name="work">
        /// work provides Real workspace for use in the solution procedure.
        /// </param>
        /// <param name="options"> Workspace structure </param>
        /// <param name="ifail">
        /// ifail = 0 unless the routine detects an error or a warning has been flagged 
        /// </param>
        public static void e04uf(ref int irevcm, int n, int nclin, int ncnln, double[,] a, double[] bl, double[] bu, ref int iter, int[] istate, double[] c, double[,] cjac, double[] clamda, ref double objf, double[] objgrd, double[,] r, double[] x, int[] needc, int[] iwork, double[] work, e04ufOptions options, out int ifail)
        {
            // Set before the try because ifail is an out parameter, so every path must leave it
            // assigned. Both catch blocks overwrite it with their own codes.
            ifail = 0;
            try
            {
                // Receives the native routine's error text. All 200 bytes are decoded and
                // tokenised when ifail comes back nonzero.
                byte[] errrout = new byte[200];
                var errrout_len = errrout.Length;
                int sorder = 1;
                const string rname = "E04UFF";
                byte[] RoutineNameArray = new byte[6];
                // The routine name goes to the native side as a fixed 6-byte array, with its
                // length passed separately as _n3.
                byte[] RoutineName = ZentaraUtils.GetByteArrayFromString(rname, 6, RoutineNameArray);
                // The full lengths of iwork and work are passed as liwork and lwork. A native
                // ifail of 9 with message 9 is decoded below as a workspace shortfall, listing the
                // provided and required sizes.
                int l1_iwork = iwork.GetLength(0);
                int l1_work = work.GetLength(0);
                // _n, _n0 and _n1 become the leading dimensions for a, cjac and r. The two
                // constraint counts are raised to at least 1, so nclin = 0 or ncnln = 0 still
                // gives a one-row matrix. Example: nclin = 0 and ncnln = 4 give _n = 1 and _n0 =
                // 4.
                int _n = Math.Max(1, nclin);
                int _n0 = Math.Max(1, ncnln);
                int _n1 = n;
                // Element length of options.cwsav and byte length of the routine name, passed as
                // cwsav_element_len and routine_name_len.
                int _n2 = 80;
                int _n3 = 6;
                // Number of columns of a that are checked and copied. It is n when linear
                // constraints exist, otherwise 1, so the transposed buffer never has a zero
                // dimension.
                int _lda = 0;
                if (nclin > 0)
                {
                    _lda = n;
                }
                else
                {
                    _lda = 1;
                }
                // Same rule as _lda for cjac: n columns when ncnln > 0, otherwise 1.
                int _ldcj = 0;
                if (ncnln > 0)
                {
                    _ldcj = n;
                }
                else
                {
                    _ldcj = 1;
                }
                // An empty a skips the checks only when nclin = 0 (_lda = 1). Otherwise a must be
                // at least Math.Max(1, nclin) rows by _lda columns. Example: nclin = 2, n = 3
                // requires at least 2 by 3; a larger array passes because only its leading block
                // is copied.
                if ((a.Length == 0) && (_lda == 1))
                { }
                else
                {
                    // Check the size of a
                    if (a.GetLength(0) < (_n))
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (a.GetLength(1) < (_lda))
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (_n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension"
                        + " is negative  "
                        , -4000);
                    }
                    // _lda is negative only when nclin > 0 and n < 0. The less-than test above
                    // cannot catch that case, because no array length is below a negative bound.
                    if (_lda < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension"
                        + " is negative  "
                        , -4000);
                    }
                }
                // _a is laid out so its memory order is column-major for the nclin by n matrix
                // with leading dimension _n. a[i, j] lands at _a[j, i], at offset j * _n + i.
                // Example: nclin = 2, n = 3 gives a 3 by 2 buffer, and a[1, 2] goes to _a[2, 1] at
                // offset 2 * 2 + 1 = 5.
                double[,] _a = new double[_lda, _n];
                
                // fill _a 
                // copy a into _a, transposed
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // Skipped when a has a zero dimension, which leaves _a as a single zero for
                    // the nclin = 0 case. When nclin = 0 and a is not empty, only a[0, 0] is
                    // copied.
                    for (int i = 0; i < _n; i++)
                    {
                        for (int j = 0; j < _lda; j++)
                        {
                            _a[j, i] = a[i, j];
                        }
                    }
                }
                
                // Same rules as for a, with ncnln in place of nclin. cjac must be at least
                // Math.Max(1, ncnln) by n unless ncnln = 0 and cjac is empty.
                if ((cjac.Length == 0) && (_ldcj == 1))
                { }
                else
                {
                    // Check the size of cjac
                    if (cjac.GetLength(0) < (_n0))
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (cjac.GetLength(1) < (_ldcj))
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (_n0 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension"
                        + " is negative  "
                        , -4000);
                    }
                    if (_ldcj < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension"
                        + " is negative  "
                        , -4000);
                    }
                }
                // Uses the same column-major layout as _a, with leading dimension _n0. cjac is
                // copied in as well as out, so values already in it reach the native call.
                double[,] _cjac = new double[_ldcj, _n0];
                
                // fill _cjac 
                // copy cjac into _cjac, transposed
                if ((cjac.GetLength(0) > 0) && (cjac.GetLength(1) > 0))
                {
                    for (int i = 0; i < _n0; i++)
                    {
                        for (int j = 0; j < _ldcj; j++)
                        {
                            _cjac[j, i] = cjac[i, j];
                        }
                    }
                }
                
                // r is exempt from the checks only when it is empty and n = 1. Otherwise it must
                // be at least n by n, since _n1 equals n.
                if ((r.Length == 0) && (n == 1))
                { }
                else
                {
                    // Check the size of r
                    if (r.GetLength(0) < (_n1))
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (r.GetLength(1) < (n))
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (_n1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension"
                        + " is negative  "
                        , -4000);
                    }
                    // A negative n fails here only because the less-than tests above it can never
                    // fire against a negative bound.
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension"
                        + " is negative  "
                        , -4000);
                    }
                }
                // _r is n by n and holds the transpose of r's leading n by n block, so its memory
                // order is column-major with leading dimension n.
                double[,] _r = new double[n, _n1];
                
                // fill _r 
                // copy r into _r, transposed
                if ((r.GetLength(0) > 0) && (r.GetLength(1) > 0))
                {
                    for (int i = 0; i < _n1; i++)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            _r[j, i] = r[i, j];
                        }
                    }
                }
                
                // ifail is passed by ref, so the native call receives 1 as its entry value. Its
                // returned value decides whether the error decoding below runs.
                ifail = 1;
                // The order of arguments matters: _n, _n0 and _n1 fill the lda, ldcj and ldr
                // slots. Anything the native routine writes into x, c, clamda, objgrd, istate,
                // needc, iwork or work lands straight in the caller's arrays. Results for cjac and
                // r go into _cjac and _r and reach the caller only through the copy-back loops
                // below.
                E04UFFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref irevcm, ref n, ref nclin, ref ncnln, ref _n, ref _n0, ref _n1, _a, bl, bu, ref iter, istate, c, _cjac, clamda, ref objf, objgrd, _r, x, needc, iwork, ref l1_iwork, work, ref l1_work, options.cwsav, _n2, options.lwsav, options.iwsav, options.rwsav, RoutineName, _n3, errrout, errrout_len, ref ifail);
                // Any nonzero value is decoded, whether a result warning such as 1 or an input
                // error 9. The cjac and r copy-back still runs afterwards either way.
                if (ifail != 0)
                {
                    string msg = "";
                    string routine = "e04uf";
                    ASCIIEncoding enc = new ASCIIEncoding();
                    // The whole 200-byte buffer is decoded, so unused trailing bytes become
                    // characters as well. Only the runs matched by the pattern below are used.
                    string errStr = enc.GetString(errrout);
                    // Tokens are runs of letters, digits, '-', '.' and '+'. Token 1 is taken as
                    // the message number, and tokens from index 3 onward fill the message text.
                    // The total count separates messages that share a number.
                    MatchCollection mc = Regex.Matches(errStr, @"[a-zA-Z0-9---.\+]+");
                    int numMatches = mc.Count;
                    // -399 is checked first and uses no tokens from errStr at all.
                    if (ifail == -399)
                    {
                        msg = String.Format("Licence Key not found :\n"
                          + " The installation creates a 'Request or install license key' menu item \n"
                          + " under Vendor|Numerics Toolkit for .NET in the program files menu.\n"
                          + " The Numerics Toolkit for .NET requires you to get the licence before you start using it.\n"
                          + " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
                          );
                    }
                    else if (numMatches > 2)
                    {
                        // If token 1 is not a whole number, Int32.Parse throws a FormatException.
                        // The general catch then replaces ifail with -9000.
                        string message_number = mc[1].Value;
                        int mesno = Int32.Parse(message_number);
                        // Each branch needs message number, exact token count and ifail to agree.
                        // If none matches, msg stays empty and the warning below still reports the
                        // bare ifail. Example: ifail = 4, message 1 and three tokens give "Too
                        // many major iterations."
                        if ((message_number == "1") && (numMatches == 3) && (ifail == 1))
                        {
                            msg = String.Format("Optimal solution found, but requested accuracy not achieved.");
                        }
                        else if ((message_number == "1") && (numMatches == 3) && (ifail == 2))
                        {
                            msg = String.Format("No feasible point for the linear constraints.");
                        }
                        else if ((message_number == "1") && (numMatches == 3) && (ifail == 3))
                        {
                            msg = String.Format("No feasible point for the nonlinear constraints.");
                        }
                        else if ((message_number == "1") && (numMatches == 3) && (ifail == 4))
                        {
                            msg = String.Format("Too many major iterations.");
                        }
                        else if ((message_number == "1") && (numMatches == 3) && (ifail == 6))
                        {
                            msg = String.Format("Current point cannot be improved upon.");
                        }
                        else if ((message_number == "1") && (numMatches == 3) && (ifail == 7))
                        {
                            msg = String.Format("Large errors found in the derivatives.");
                        }
                        else if ((message_number == "10") && (numMatches == 8) && (ifail == 9))
                        {
                            // Eight-token messages, all with ifail = 9, take tokens 3 to 7 in
                            // order as the five format values.
                            msg = String.Format("On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "11") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "120") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the equal bounds on variable {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "121") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the equal bounds on linear constraint {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "122") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the equal bounds on nonlinear constraint {0}\nare infinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "130") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the bounds on variable {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "131") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the bounds on linear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "132") && (numMatches == 8) && (ifail == 9))
                        {
                            msg = String.Format("On entry, the bounds on nonlinear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                        }
                        else if ((message_number == "14") && (numMatches == 5) && (ifail == 9))
                        {
                            // Message 14 (warm start) fills its two values from tokens 3 and 4.
                            msg = String.Format("On entry with a Warm Start,\n istate[({0})-1] = {1}."
                            , mc[3].Value, mc[4].Value);
                        }
                        else if ((message_number == "15") && (numMatches == 4) && (ifail == 9))
                        {
                            // Message 15 reports an irevcm outside 0 to 6, with the value taken
                            // from token 3.
                            msg = String.Format("On entry, irevcm = {0}.\n Constraint: 6 >= irevcm >= 0."
                            , mc[3].Value);
                        }
                        else if ((message_number == "2") && (numMatches == 4) && (ifail == 9))
                        {
                            // Messages 2, 3 and 4 carry one value each, so they need exactly four
                            // tokens.
                            msg = String.Format("On entry, n = {0}.\n Constraint: n >= 1."
                            , mc[3].Value);
                        }
                        else if ((message_number == "3") && (numMatches == 4) && (ifail == 9))
                        {
                            msg = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0."
                            , mc[3].Value);
                        }
                        else if ((message_number == "4") && (numMatches == 4) && (ifail == 9))
                        {
                            msg = String.Format("On entry, ncnln = {0}.\n Constraint: ncnln >= 0."
                            , mc[3].Value);
                        }
                        else if ((message_number == "5") && (numMatches == 5) && (ifail == 9))
                        {
                            // Messages 5, 6 and 8 report a first dimension and the count it was
                            // compared with, from tokens 3 and 4.
                            msg = String.Format("On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= Math.Max(1, nclin)."
                            , mc[3].Value, mc[4].Value);
                        }
                        else if ((message_number == "6") && (numMatches == 5) && (ifail == 9))
                        {
                            msg = String.Format("On entry, first dimension of array cjac = {0} and\n ncnln = {1}.\n Constraint: first dimension of array cjac >= Math.Max(1, ncnln)."
                            , mc[3].Value, mc[4].Value);
                        }
                        else if ((message_number == "8") && (numMatches == 5) && (ifail == 9))
                        {
                            msg = String.Format("On entry, first dimension of array r = {0} and\n n = {1}.\n Constraint: first dimension of array r >= n."
                            , mc[3].Value, mc[4].Value);
                        }
                        else if ((message_number == "9") && (numMatches == 7) && (ifail == 9))
                        {
                            // Message 9 needs seven tokens: the provided iwork and work sizes in
                            // tokens 3 and 4, and the required sizes in tokens 5 and 6.
                            msg = String.Format("Not enough workspace to solve problem.\nWorkspace provided is iwork[({0})-1] and\n work[({1})-1].\nTo solve problem we need iwork[({2})-1] and\n work[({3})-1]."
                            , mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value);
                        }
                    }
                    
                    // Reported only when irevcm has come back as 0. When the native call leaves
                    // irevcm nonzero, msg is dropped and only ifail carries the status back.
                    if (irevcm == 0) { options.Warning("\n  Message \n" + msg + "\n    Call to    " + routine + " returned with ifail = " + ifail + "\n"); }
                }
                
                // Rechecks cjac against _n0 and _ldcj before writing back, with the same exemption
                // for an empty cjac when ncnln = 0.
                if ((cjac.Length == 0) && (_ldcj == 1))
                { }
                else
                {
                    // Check the size of cjac
                    if (cjac.GetLength(0) < (_n0))
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (cjac.GetLength(1) < (_ldcj))
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (_n0 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension"
                        + " is negative  "
                        , -4000);
                    }
                    if (_ldcj < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension"
                        + " is negative  "
                        , -4000);
                    }
                }
                
                // copy _cjac back into cjac, transposed
                if ((cjac.GetLength(0) > 0) && (cjac.GetLength(1) > 0))
                {
                    // Reverses the earlier transposition, so each element returns to the position
                    // it was copied from. Only the leading Math.Max(1, ncnln) by _ldcj block is
                    // written, and an empty cjac receives nothing.
                    for (int i = 0; i < _n0; i++)
                    {
                        for (int j = 0; j < _ldcj; j++)
                        {
                            cjac[i, j] = _cjac[j, i];
                        }
                    }
                }
                
                // Same recheck for r, exempt only when r is empty and n = 1.
                if ((r.Length == 0) && (n == 1))
                { }
                else
                {
                    // Check the size of r
                    if (r.GetLength(0) < (_n1))
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (r.GetLength(1) < (n))
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension"
                        + " is less than the required value "
                        , -4000);
                    }
                    if (_n1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension"
                        + " is negative  "
                        , -4000);
                    }
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension"
                        + " is negative  "
                        , -4000);
                    }
                }
                
                // copy _r back into r, transposed
                if ((r.GetLength(0) > 0) && (r.GetLength(1) > 0))
                {
                    // Writes the n by n result back into the leading block of r. a gets no
                    // copy-back because it was marshalled to the native call as input only.
                    for (int i = 0; i < _n1; i++)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            r[i, j] = _r[j, i];
                        }
                    }
                }
            }
            catch (ZentaraException ZENTARAException)
            {
                // The dimension errors thrown above carry -4000, which becomes ifail. Unlike the
                // native-error path, this warning is issued whatever irevcm holds.
                ifail = ZENTARAException.ErrorNumber;
                String routine = "e04uf";
                options.Warning("\n  Message : " + ZENTARAException.Message
                + "\n   Call to   " + routine + " returned with ifail "
                + ifail + "\n");
            }
            catch (System.Exception Exception)
            {
                // Set to the generic execution failed correctly
                ifail = -9000;
                // Any other exception ends here with ifail -9000 and its message in the warning.
                // That includes a failed Int32.Parse or a DLL that cannot be loaded.
                String routine = "e04uf";
                options.Warning("\n  Message : " + Exception.Message
                + "\n    Call to   " + routine + " returned with ifail -9000"
                + ", execution failed. ");
            }
        }

        /// <summary>
        /// e04ugm (specimen wrapper dummy function)
        /// </summary>
        /// <param name="mode">
        /// mode
        /// </param>
        /// <param name="ncnln">
        /// ncnln
        /// </param>
        /// <param name="njnln">
        /// njnln
        /// </param>
        /// <param name="nnzjac">
        /// nnzjac
        /// </param>
        /// <param name="x">
        /// x
        /// </param>
        /// <param name="f">
        /// f
        /// </param>
        /// <param name="fjac">
        /// fjac
        /// </param>
        /// <param name="nstate">
        /// nstate
        /// </param>
        public static void e04ugm(ref int mode, int ncnln, int njnln, int nnzjac, double[] x, double[] f, double[] fjac, int nstate)
        {
            f = new double[1];
        }

        /// <summary>
        /// e04ugn (specimen wrapper dummy function)
        /// </summary>
        /// <param name="mode">
        /// mode
        /// </param>
        /// <param name="nonln">
        /// nonln
        /// </param>
        /// <param name="x">
        /// x
        /// </param>
        /// <param name="objf">
        /// objf
        /// </param>
        /// <param name="objgrd">
        /// objgrd
        /// </param>
        /// <param name="nstate">
        /// nstate
        /// </param>
        public static void e04ugn(ref int mode, int nonln, double[] x, ref double objf, double[] objgrd, int nstate)
        {
            // Only objf changes for the caller, set to 0.0 through its ref parameter. mode, x and
            // objgrd are left as they were.
            objf = 0.0;
        }
    }
}
