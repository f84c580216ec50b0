/*
 * Wraps five native statistical routines in managed methods that all follow one pattern: derive
 * array lengths, call the native entry point, then turn a nonzero ifail into a printed warning.
 * Where a workspace is needed, the routine is first called with iemode 1 and a one-element array.
 * The required length is read back from element zero, the array is reallocated, and the routine is
 * called again with iemode 0. On failure, the 200-byte error buffer is split into tokens: the
 * second token is an error code and later tokens fill a message template. Caught exceptions are
 * not rethrown; a ZentaraException supplies its ErrorNumber as ifail, and any other exception sets
 * ifail to -9000.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class G13
    {

        /// <summary>
        /// Runs G13AJFT in two passes. The first pass only reports the size the w workspace needs,
        /// and the second does the computation. Before calling the native routine it throws a
        /// ZentaraException (-1000) when fsd is shorter than fva. Results come back through rms,
        /// st, nst, fva, fsd and isf, and failures come back through ifail plus a warning.
        /// </summary>
        public static void g13aj(Int32[] mr, double[] par, double c, Int32 kfc,
                             double[] x, Int32 nx, out double rms, double[] st, out Int32 nst,
                             Int32 nfv, double[] fva, double[] fsd,
                             Int32[] isf, out Int32 ifail)
        {
            // The out parameters get defined values before the try block, so the caller still sees
            // zeros if an exception fires before the native call assigns them.
            rms = 0.0;
            nst = 0;
            ifail = 0;

            try
            {
                // The native routine writes its error text into this fixed 200-byte buffer. The
                // buffer is only decoded when the final call leaves ifail nonzero.
                Byte[] errbuf = new Byte[200];
                Int32 errbuf_len = 200;
            //Local Variables
                Int32 npar_len, ist_len, ifv_len, w_len, w_len_size;
                // Lengths come from the arrays the caller actually passed, so the native side
                // checks against real capacity. For example, an st of 10 elements sends ist_len
                // 10.
                npar_len = par.GetLength(0);
                ist_len = st.GetLength(0);
                ifv_len = fva.GetLength(0);
                int fva_fsd_len = fva.GetLength(0);
                // This check throws when fsd is shorter than fva, before the native routine
                // could write past the end of fsd.
                if ((fva.GetLength(0) != fva_fsd_len)
                     || (fsd.GetLength(0) < fva_fsd_len))
                {
                    throw new ZentaraException("The array lengths are not the same for arrays " + " " +
                                           "FVA FSD " + " ", -1000);
                }
                // A single-element w is enough for the sizing pass, because that pass only writes
                // the required length into w[0].
                w_len_size = 1;
                Double[] w = new Double[w_len_size];
                Int32 iemode = 1;
                // ifail is reset to 1 before every native call so that each call starts from the
                // same input value whatever the previous pass returned.
                ifail = 1;

                // call native library
                G13AJFT(ref iemode, mr, par, ref npar_len, ref c, ref kfc, x, ref nx
                    , out rms, st, ref ist_len, out nst, ref nfv, fva, fsd, ref ifv_len
                    , isf, w, ref w_len_size, errbuf, errbuf_len, ref ifail);
                // The required workspace length comes back as a double in w[0] and is truncated by
                // the cast. For example, 57.0 becomes a 57-element array. The second call is then
                // told that size through w_len.
                w_len = (Int32)w[0];
                w = new Double[w_len];
                // iemode 0 makes the same call perform the real computation, now with the properly
                // sized w.
                iemode = 0;
                ifail = 1;
                G13AJFT(ref iemode, mr, par, ref npar_len, ref c, ref kfc, x, ref nx
                    , out rms, st, ref ist_len, out nst, ref nfv, fva, fsd, ref ifv_len
                    , isf, w, ref w_len, errbuf, errbuf_len, ref ifail);

                // A zero ifail means success and prints nothing. Any nonzero value, including
                // codes not listed below, leads to a warning.
                if (ifail != 0)
                {
                    string message = "";
                    string fname = "g13aj";
                    // convert from byte array to string and parse out errno and substitution params
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    // All 200 bytes are decoded, including the unused tail. Those bytes fall
                    // outside the token pattern, so they only act as separators.
                    string errlist = encoding.GetString(errbuf);
                    // The character class keeps letters, digits, '-' (the '---' range is just the
                    // hyphen), '.' and '+'. So "-1.5e+3" stays one token. For example, text "E
                    // 99994 : 120" gives three tokens "E", "99994" and "120"; a fourth token in
                    // the same text would shift what index 3 holds.
                    MatchCollection matches = Regex.Matches(errlist, @"[a-zA-Z0-9---.\+]+");
                    int count = matches.Count;
                    // extract errno
                    if (ifail == -399)
                    {
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (count > 2)
                    {
                        string s_errno = matches[1].Value;
                        // Int32.Parse throws FormatException if the second token is not an
                        // integer. The general catch then reports ifail -9000 instead of the
                        // native value.
                        int errno = Int32.Parse(s_errno);
                        // A branch matches only when the code string, the exact token count and
                        // ifail all agree. The same code with a different ifail falls through to
                        // an empty message.
                        if ((s_errno.Equals("99991")) && (count == 5) && (ifail == 7))
                            message = String.Format("On entry, dimension of array fva = {0} and nfv = {1}.\n Constraint: dimension of array fva >= Math.Max(1, nfv).", matches[3].Value, matches[4].Value);
                        else if ((s_errno.Equals("99992")) && (count == 3) && (ifail == 6))
                            message = String.Format("Satisfactory parameter not obtained for all parameter types.");
                        else if ((s_errno.Equals("99993")) && (count == 3) && (ifail == 5))
                            message = String.Format("Internal failure in the method rtnrefs1.");
                        else if ((s_errno.Equals("99994")) && (count == 4) && (ifail == 4))
                            message = String.Format("The state set array st is too small.\nMinimum required size: {0}.", matches[3].Value);
                        else if ((s_errno.Equals("99995")) && (count == 4) && (ifail == 3))
                            message = String.Format("The work array w is too small.\nMinimum required size: {0}.", matches[3].Value);
                        else if ((s_errno.Equals("99996")) && (count == 3) && (ifail == 2))
                            message = String.Format("The model is over-parameterised.");
                        else if ((s_errno.Equals("99997")) && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, kfc = {0}.\n Constraint: kfc = 0 , 1.", matches[3].Value);
                        else if ((s_errno.Equals("99998")) && (count == 3) && (ifail == 1))
                            message = String.Format("The orders vector mr is invalid.");
                        else if ((s_errno.Equals("99999")) && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, npar = {0}.\n Constraint: npar = p + q + P + Q.", matches[3].Value);
                    }
                    // The printed text combines the decoded message, or an empty one, with the
                    // routine name and the raw ifail.
                    PrintManager.Warning("\n  Message " + "\n" + message + "\n    Call to    " + fname + " returned with ifail = " + ifail + "\n");
                }

            }
            catch (ZentaraException ex)
            {
                // A ZentaraException carries its own code, such as -1000 from the fva/fsd length
                // check, and that code becomes the caller's ifail.
                ifail = ex.ErrorNumber;
                String fname = "g13aj";
                PrintManager.Warning(
                    "\n  Message : " + ex.Message + "\n   Call to   " + fname +
                    " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, such as a parse failure or an unexpected runtime error,
                // maps to the single code -9000.
                ifail = -9000;
                String fname = "g13aj";
                PrintManager.Warning(
                    "\n  Message : " + e.Message + "\n    Call to   " + fname +
                    " returned with ifail -9000, execution failed. ");
            }
        }



        /// <summary>
        /// Makes one G13AMFT call with no workspace query. The lengths it passes for param, r and
        /// init are computed from itype and p rather than read from the arrays. Results are written
        /// into fv, fse, yhat, res, r and init, plus the dv and ad outputs.
        /// </summary>
        public static void g13am(Int32 mode, Int32 itype, Int32 p, double[] param,
                             Int32 n, double[] y, Int32 k, double[] init, Int32 nf,
                             double[] fv, double[] fse, double[] yhat, double[] res,
                             out double dv, out double ad, double[] r, out Int32 ifail)
        {
            // The outputs are zeroed before the try block, so they are defined even if an
            // exception occurs first.
            dv = 0.0;
            ad = 0.0;
            ifail = 0;

            try
            {
                Byte[] errbuf = new Byte[200];
                Int32 errbuf_len = 200;

                Int32 lparam, lr, linit;
                lparam = 0;
                // The param length depends only on itype: 4 for types 4 and 5, 3 for type 3, and 1
                // for everything else (types 1, 2 and any other value).
                if ((((itype == 4) || (itype == 5))))
                {
                    lparam = 4;
                }
                else if ((((itype == 3))))
                {
                    lparam = 3;
                }
                else
                {
                    lparam = 1;
                }
                // For itype 4 or 5 the r length grows with p. For example, itype 5 with p = 4
                // gives lr = 6. Types 2 and 3 give 2, and everything else gives 1.
                lr = 0;
                if ((((itype == 4) || (itype == 5))))
                {
                    lr = 2 + p;
                }
                else if ((((itype == 2) || (itype == 3))))
                {
                    lr = 2;
                }
                else
                {
                    lr = 1;
                }
                // init needs 13 entries plus p more for itype 4 or 5. Traced example: itype 4 with
                // p = 12 gives lparam 4, lr 14 and linit 25.
                linit = 0;
                if ((((itype == 4) || (itype == 5))))
                {
                    linit = 13 + p;
                }
                else
                {
                    linit = 13;
                }

                // mode, itype, p, n, k and nf are passed by ref, but they are value parameters
                // here, so anything the native routine writes to them is not seen by the caller.
                ifail = 1;
                G13AMFT(ref mode, ref itype, ref p, param, ref n, y, ref k, init
                    , ref nf, fv, fse, yhat, res, out dv, out ad, r, ref lparam
                    , ref lr, ref linit, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string fname = "g13am";
                    // convert from byte array to string and parse out errno and substitution params
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string errlist = encoding.GetString(errbuf);
                    MatchCollection matches = Regex.Matches(errlist, @"[a-zA-Z0-9---.\+]+");
                    int count = matches.Count;
                    // extract errno
                    if (ifail == -399)
                    {
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (count > 2)
                    {
                        string s_errno = matches[1].Value;
                        int errno = Int32.Parse(s_errno);
                        // Unlike the other wrappers, these codes are small integers that equal the
                        // expected ifail. The "-999" code still arrives as one token because '-'
                        // is in the token class.
                        if (s_errno.Equals("1") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.", matches[3].Value);
                        else if (s_errno.Equals("2") && (count == 4) && (ifail == 2))
                            message = String.Format("On entry, itype = {0}.\n Constraint: itype = 1 , 2 , 3 , 4 , 5.", matches[3].Value);
                        else if (s_errno.Equals("3") && (count == 4) && (ifail == 3))
                            message = String.Format("On entry, p = {0}.\n Constraint: if itype = 4 , 5, p > 1.", matches[3].Value);
                        else if (s_errno.Equals("4") && (count == 6) && (ifail == 4))
                            message = String.Format("On entry, param[({0})-1] = {1}.\n Constraint: 0.0 <= param[({2})-1] <= 1.0.", matches[3].Value, matches[4].Value, matches[5].Value);
                        else if (s_errno.Equals("42") && (count == 6) && (ifail == 42))
                            message = String.Format("On entry, param[({0})-1] = {1}.\n Constraint: if itype = 2, 0.0 < param[({2})-1] <= 1.0.", matches[3].Value, matches[4].Value, matches[5].Value);
                        else if (s_errno.Equals("43") && (count == 6) && (ifail == 43))
                            message = String.Format("On entry, param[({0})-1] = {1}.\n Constraint: param[({2})-1] >= 0.0.", matches[3].Value, matches[4].Value, matches[5].Value);
                        else if (s_errno.Equals("5") && (count == 4) && (ifail == 5))
                            message = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", matches[3].Value);
                        else if (s_errno.Equals("6") && (count == 3) && (ifail == 6))
                            message = String.Format("A multiplicative Holt–Winters model cannot be used with the supplied data.");
                        else if (s_errno.Equals("7") && (count == 5) && (ifail == 7))
                            message = String.Format("On entry, k = {0} and n = {1}.\n Constraint: if mode = 2 and itype = 4 , 5, 1 <= k <= n.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("72") && (count == 5) && (ifail == 72))
                            message = String.Format("On entry, k = {0}, 2* p = {1}.\n Constraint: if mode = 2 and itype = 4 , 5, 2* p <= k.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("9") && (count == 4) && (ifail == 9))
                            message = String.Format("On entry, nf = {0}.\n Constraint: nf >= 0.", matches[3].Value);
                        else if (s_errno.Equals("16") && (count == 3) && (ifail == 16))
                            message = String.Format("On entry, the array r has not been initialized correctly.");
                        else if (s_errno.Equals("-999") && (count == 3) && (ifail == -999))
                            message = String.Format("Dynamic memory allocation failed.");
                    }
                    // Every nonzero ifail reaches this warning, even when no branch above set a
                    // message.
                    PrintManager.Warning("\n  Message " + "\n" + message + "\n    Call to    " + fname + " returned with ifail = " + ifail + "\n");
                }

            }
            catch (ZentaraException ex)
            {
                // Exceptions raised inside this wrapper map to their ErrorNumber.
                ifail = ex.ErrorNumber;
                String fname = "g13am";
                PrintManager.Warning(
                    "\n  Message : " + ex.Message + "\n   Call to   " + fname +
                    " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception becomes ifail -9000 for g13am, as in the other wrappers.
                ifail = -9000;
                String fname = "g13am";
                PrintManager.Warning(
                    "\n  Message : " + e.Message + "\n    Call to   " + fname +
                    " returned with ifail -9000, execution failed. ");
            }
        }



        /// <summary>
        /// Calls G13ASFT three times. The first call learns the iw size and the second learns the
        /// work size. The third does the computation into an m-by-m temporary matrix, which is then
        /// copied transposed into the caller's rcm after size checks. chi, idf and siglev are set
        /// by the native calls.
        /// </summary>
        public static void g13as(Int32 n, double[] v, Int32[] mr,
                             Int32 m, double[] par, Int32 ishow,double[] r, double[,] rcm,
                             out double chi, out Int32 idf, out double siglev,
                             out Int32 ifail)
        {
            // The scalar outputs start at zero so they hold defined values if an exception
            // precedes the native calls.
            chi = 0.0;
            idf = 0;
            siglev = 0.0;
            ifail = 0;

            try
            {
                Byte[] errbuf = new Byte[200];
                Int32 errbuf_len = 200;

            // Local Variables
                Int32 par_len, nadv, ldrcm, ldrcm_rows, liw_len_size,
                    lwork_len_size, sorder;
                par_len = par.GetLength(0);
                nadv = 6;
                sorder = 1;
                ldrcm = m;
                // A negative m is rejected here with -4000. Otherwise allocating rcm_temp with a
                // negative dimension would throw and end up in the generic -9000 path.
                if (m < 0)
                {
                    throw new ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                           "Supplied value for the first dimension is negative " +
                                           " ", -4000);
                }
                if (ldrcm < 0)
                {
                    throw new
                        ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                     "Supplied value for the second dimension is negative " + " ",
                                     -4000);
                }
                ldrcm_rows = ldrcm;
                // The native routine writes into this m-by-m temporary rather than the caller's
                // rcm. The result only reaches rcm through the transposed copy at the end.
                Double[,] rcm_temp = new Double[m, ldrcm];
                liw_len_size = 1;
                Int32[] iw = new Int32[liw_len_size];
                lwork_len_size = 1;
                Double[] work = new Double[lwork_len_size];
                Int32 iemode = 1;
                ifail = 1;
                // First sizing call: both iw and work are single-element arrays, and afterwards
                // iw[0] holds the integer length iw needs.
                G13ASFT(ref sorder, PrintManager.Message,
                        PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, ref n,
                        v, mr, ref m, par, ref par_len, ref ishow, ref nadv, r
                        , rcm_temp, ref ldrcm_rows, out chi, out idf, out siglev, iw, ref liw_len_size
                        , work, ref lwork_len_size, errbuf, errbuf_len, ref ifail);
                // iw is an Int32 array, so its required length is read directly with no cast,
                // unlike the double-valued work[0] below.
                liw_len_size = iw[0];
                iw = new Int32[liw_len_size];
                // The second call still uses iemode 1, now with iw sized, so that work[0] reports
                // the length the work array needs.
                iemode = 1;
                ifail = 1;
                G13ASFT(ref sorder, PrintManager.Message,
                        PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, ref n,
                        v, mr, ref m, par, ref par_len, ref ishow, ref nadv, r
                        , rcm_temp, ref ldrcm_rows, out chi, out idf, out siglev, iw, ref liw_len_size
                        , work, ref lwork_len_size, errbuf, errbuf_len, ref ifail);
                // The required work length arrives as a double and is truncated, so 120.0 gives a
                // 120-element array.
                lwork_len_size = (Int32)work[0];
                work = new Double[lwork_len_size];
                // Only this third call uses iemode 0, and its results are the ones checked for
                // ifail and copied into rcm.
                iemode = 0;
                ifail = 1;
                G13ASFT(ref sorder, PrintManager.Message,
                        PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, ref n,
                        v, mr, ref m, par, ref par_len, ref ishow, ref nadv, r
                        , rcm_temp, ref ldrcm_rows, out chi, out idf, out siglev, iw, ref liw_len_size
                        , work, ref lwork_len_size, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string fname = "g13as";
                    // convert from byte array to string and parse out errno and substitution params
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string errlist = encoding.GetString(errbuf);
                    MatchCollection matches = Regex.Matches(errlist, @"[a-zA-Z0-9---.\+]+");
                    int count = matches.Count;
                    // extract errno
                    if (ifail == -399)
                    {
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (count > 2)
                    {
                        string s_errno = matches[1].Value;
                        int errno = Int32.Parse(s_errno);
                        // Every code here is paired with a specific ifail. Most input-validation
                        // codes share ifail 1, and the exact token count distinguishes those that
                        // carry one value from those that carry two.
                        if (s_errno.Equals("99990") && (count == 5) && (ifail == 1))
                            message = String.Format("On entry, first dimension of array rcm = {0} and m = {1}.\n Constraint: first dimension of array rcm >= m.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("99991") && (count == 5) && (ifail == 1))
                            message = String.Format("On entry, m = {0} and n = {1}.\n Constraint: m < n.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("99974") && (count == 3) && (ifail == 6))
                            message = String.Format("The matrix rcm could not be computed because\none of its diagonal elements was found to be non-positive.");
                        else if (s_errno.Equals("99992") && (count == 5) && (ifail == 1))
                            message = String.Format("On entry, m = {0} and npar = {1}.\n Constraint: m > npar.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("99993") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, npar = {0}.\n Constraint: npar != 0 and npar = p + q + P + Q.", matches[3].Value);
                        else if (s_errno.Equals("99994") && (count == 5) && (ifail == 1))
                            message = String.Format("On entry, mr[(4)-1] = {0} and mr[(6)-1] = {1}.\n Constraint: if mr[(7)-1] = 0, mr[(4)-1] = 0 and mr[(6)-1] = 0.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("99995") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mr[(7)-1] = {0}.\n Constraint: mr[(7)-1] >= 0.", matches[3].Value);
                        else if (s_errno.Equals("99987") && (count == 3) && (ifail == 4))
                            message = String.Format("Excessive iterations needed to find zeros of\ndeterminental polynomials.");
                        else if (s_errno.Equals("99996") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mr[(6)-1] = {0}.\n Constraint: mr[(6)-1] >= 0.", matches[3].Value);
                        else if (s_errno.Equals("99997") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mr[(4)-1] = {0}.\n Constraint: mr[(4)-1] >= 0.", matches[3].Value);
                        else if (s_errno.Equals("99998") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mr[(3)-1] = {0}.\n Constraint: mr[(3)-1] >= 0.", matches[3].Value);
                        else if (s_errno.Equals("99999") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, mr[(1)-1] = {0}.\n Constraint: mr[(1)-1] >= 0.", matches[3].Value);
                        else if (s_errno.Equals("99983") && (count == 3) && (ifail == 2))
                            message = String.Format("On entry, the seasonal moving average operator is non-invertible.");
                        else if (s_errno.Equals("99975") && (count == 3) && (ifail == 5))
                            message = String.Format("On entry, one or more of the AR operators has a factor in common with one\nor more of the MA operators.");
                        else if (s_errno.Equals("99984") && (count == 3) && (ifail == 2))
                            message = String.Format("On entry, the seasonal autoregressive operator is nonstationary.");
                        else if (s_errno.Equals("99976") && (count == 3) && (ifail == 3))
                            message = String.Format("On entry, the elements of v are nearly identical giving near-zero variance.");
                        else if (s_errno.Equals("99985") && (count == 3) && (ifail == 2))
                            message = String.Format("On entry, the non-seasonal moving average operator is non-invertible.");
                        else if (s_errno.Equals("99986") && (count == 3) && (ifail == 2))
                            message = String.Format("On entry, the non-seasonal autoregressive operator is nonstationary.");
                        else if (s_errno.Equals("99988") && (count == 4) && (ifail == 1))
                            message = String.Format("The work array work is too small.\nMinimum required size: {0}.", matches[3].Value);
                        else if (s_errno.Equals("99989") && (count == 4) && (ifail == 1))
                            message = String.Format("The work array iw is too small.\nMinimum required size: {0}.", matches[3].Value);
                    }
                    PrintManager.Warning("\n  Message " + "\n" + message + "\n    Call to    " + fname + " returned with ifail = " + ifail + "\n");
                }
                // The size checks below run even when the native call failed. If rcm is too small,
                // the ZentaraException replaces the routine's ifail with -4000.
                if ((rcm.Length == 0) && (m == 1))
                {
                }
                else
                {
                    // Because ldrcm_rows equals m, these checks require rcm to be at least m by m.
                    // Extra rows or columns are allowed and are left untouched by the copy.
                    if (rcm.GetLength(0) < ldrcm_rows)
                    {
                        throw new ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                               "Supplied value for the first dimension is less than the required value "
                                               + " ", -4000);
                    }
                    if (rcm.GetLength(1) < m)
                    {
                        throw new ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                               "Supplied value for the second dimension is less than the required value "
                                               + " ", -4000);
                    }
                    if (ldrcm_rows < 0)
                    {
                        throw
                            new ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                             "Supplied value for the first dimension is negative "
                                             + " ", -4000);
                    }
                    if (m < 0)
                    {
                        throw
                            new ZentaraException("Invalid dimension for array " + "rcm" + " : " +
                                             "Supplied value for the second dimension is negative "
                                             + " ", -4000);
                    }
                }
                // The copy transposes: rcm[i, j] receives rcm_temp[j, i] over the leading m-by-m
                // block. With m = 2, rcm[0, 1] takes rcm_temp[1, 0]. The guard skips the loop when
                // either dimension of rcm is zero.
                if ((rcm.GetLength(0) > 0) && (rcm.GetLength(1) > 0))
                {
                    for (Int32 i = 0; i < ldrcm_rows; i++)
                    {
                        for (Int32 j = 0; j < m; j++)
                        {
                            rcm[i, j] = rcm_temp[j, i];
                        }
                    }
                }

            }
            catch (ZentaraException ex)
            {
                // A -4000 size exception thrown after the native calls lands here and replaces
                // whatever ifail those calls returned.
                ifail = ex.ErrorNumber;
                String fname = "g13as";
                PrintManager.Warning(
                    "\n  Message : " + ex.Message + "\n   Call to   " + fname +
                    " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception sets ifail to -9000, the generic failure code used
                // throughout.
                ifail = -9000;
                String fname = "g13as";
                PrintManager.Warning(
                    "\n  Message : " + e.Message + "\n    Call to   " + fname +
                    " returned with ifail -9000, execution failed. ");
            }
        }


        /// <summary>
        /// Makes one G13AUFT call after reducing the rs option to a single character. The computed
        /// values are written into y and mean.
        /// </summary>
        public static void g13au(Int32 n, double[] z, Int32 m, Int32 ngrps, String rs,
                             double[] y, double[] mean, out Int32 ifail)
        {
            ifail = 0;

            try
            {
                Byte[] errbuf = new Byte[200];
                Int32 errbuf_len = 200;

                // An empty rs becomes a single space, and otherwise only its first character is
                // kept, upper-cased: "log" becomes "L". A null rs makes rs.Length throw, which the
                // generic catch reports as -9000.
                if (rs.Length == 0)
                {
                    rs = " ";
                }
                else
                {
                    rs = rs.Substring(0, 1).ToUpper();
                }
                Byte[] rs_buffer = new Byte[1];
                String rs_buffer_string = rs;
                // The one-character option is converted into a byte buffer of length 1 and passed
                // with rs_len 1, so the native routine reads exactly one byte.
                Byte[] rs_temp = ZentaraUtils.GetByteArrayFromString(rs_buffer_string, 1, rs_buffer);
                Int32 rs_len = 1;
                // ifail is set to 1 before the call, following the same convention as the other
                // wrappers.
                ifail = 1;
                G13AUFT(ref n, z, ref m, ref ngrps, rs_temp, rs_len, y, mean, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string fname = "g13au";
                    // convert from byte array to string and parse out errno and substitution params
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string errlist = encoding.GetString(errbuf);
                    MatchCollection matches = Regex.Matches(errlist, @"[a-zA-Z0-9---.\+]+");
                    int count = matches.Count;
                    // extract errno
                    if (ifail == -399)
                    {
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (count > 2)
                    {
                        string s_errno = matches[1].Value;
                        int errno = Int32.Parse(s_errno);
                        // The invalid-rs message echoes matches[3]. A space or punctuation option
                        // produces no token, so that message needs four tokens from elsewhere in
                        // the buffer.
                        if (s_errno.Equals("99996") && (count == 4) && (ifail == 2))
                            message = String.Format("On entry, rs is not valid: rs = \'{0}\'.", matches[3].Value);
                        else if (s_errno.Equals("99997") && (count == 6) && (ifail == 1))
                            message = String.Format("On entry, n = {0}, m = {1}\nand ngrps = {2}.\n Constraint: ngrps = n / m.", matches[3].Value, matches[4].Value, matches[5].Value);
                        else if (s_errno.Equals("99998") && (count == 5) && (ifail == 1))
                            message = String.Format("On entry, n = {0} and m = {1}.\n Constraint: n >= m.", matches[3].Value, matches[4].Value);
                        else if (s_errno.Equals("99999") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", matches[3].Value);
                    }
                    // The warning is printed for any nonzero ifail, with an empty message if no
                    // branch matched.
                    PrintManager.Warning("\n  Message " + "\n" + message + "\n    Call to    " + fname + " returned with ifail = " + ifail + "\n");
                }

            }
            catch (ZentaraException ex)
            {
                // A ZentaraException raised inside the try block supplies its ErrorNumber as
                // ifail.
                ifail = ex.ErrorNumber;
                String fname = "g13au";
                PrintManager.Warning(
                    "\n  Message : " + ex.Message + "\n   Call to   " + fname +
                    " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Anything else, including a null rs, is reported as ifail -9000.
                ifail = -9000;
                String fname = "g13au";
                PrintManager.Warning(
                    "\n  Message : " + e.Message + "\n    Call to   " + fname +
                    " returned with ifail -9000, execution failed. ");
            }
        }



        /// <summary>
        /// Runs G13BAFT in two passes, first to size the wa workspace and then to compute. The b
        /// output length is taken from the caller's array, so the native side can report when b is
        /// too small.
        /// </summary>
        public static void g13ba(double[] y, Int32 ny, Int32[] mr,
                             Int32 nmr, double[] par, double cy,
                             double[] b, out Int32 ifail)
        {
            ifail = 0;

            try
            {
                Byte[] errbuf = new Byte[200];
                Int32 errbuf_len = 200;

            // Local Variables
                Int32 par_len, nwa_len, nb_len, iemode;
                // par_len and nb_len come from the actual array lengths, so npar and b capacity
                // are checked against what the caller allocated.
                par_len = par.GetLength(0);
                nb_len = b.GetLength(0);
                nwa_len = 1;
                Double[] wa = new Double[nwa_len];
                iemode = 1;
                ifail = 1;
                G13BAFT(ref iemode, y, ref ny, mr, ref nmr, par, ref par_len, ref cy
                    , wa, ref nwa_len, b, ref nb_len, errbuf, errbuf_len, ref ifail);
                // wa[0] returns the required workspace size as a double, truncated here. For
                // example, 84.0 gives an 84-element array for the real call.
                nwa_len = (Int32)wa[0];
                wa = new Double[nwa_len];
                // iemode 0 and a fresh ifail of 1 make this second call do the filtering with the
                // correctly sized workspace.
                iemode = 0;
                ifail = 1;
                G13BAFT(ref iemode, y, ref ny, mr, ref nmr, par, ref par_len, ref cy
                    , wa, ref nwa_len, b, ref nb_len, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string fname = "g13ba";
                    // convert from byte array to string and parse out errno and substitution params
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string errlist = encoding.GetString(errbuf);
                    MatchCollection matches = Regex.Matches(errlist, @"[a-zA-Z0-9---.\+]+");
                    int count = matches.Count;
                    // extract errno
                    if (ifail == -399)
                    {
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (count > 2)
                    {
                        string s_errno = matches[1].Value;
                        int errno = Int32.Parse(s_errno);
                        // Each code is tied to a distinct ifail. Here the allocation failure
                        // arrives as code 99990 with ifail -999, which only this branch
                        // recognises.
                        if (s_errno.Equals("99991") && (count == 3) && (ifail == 9))
                            message = String.Format("The initial values of the filtered series are\nindeterminate for the given models.");
                        else if (s_errno.Equals("99992") && (count == 3) && (ifail == 8))
                            message = String.Format("The orders vector for the ARIMA model is invalid.");
                        else if (s_errno.Equals("99993") && (count == 3) && (ifail == 7))
                            message = String.Format("The orders vector for the filtering model is invalid.");
                        else if (s_errno.Equals("99994") && (count == 4) && (ifail == 6))
                            message = String.Format("The array b is too small.\nMinimum required size: {0}.", matches[3].Value);
                        else if (s_errno.Equals("99995") && (count == 4) && (ifail == 5))
                            message = String.Format("The work array wa is too small.\nMinimum required size: {0}.", matches[3].Value);
                        else if (s_errno.Equals("99996") && (count == 4) && (ifail == 4))
                            message = String.Format("On entry, ny is too small to carry out requested filtering:\n ny = {0}.", matches[3].Value);
                        else if (s_errno.Equals("99997") && (count == 4) && (ifail == 3))
                            message = String.Format("On entry, npar is inconsistent with mr: npar = {0}.", matches[3].Value);
                        else if (s_errno.Equals("99998") && (count == 3) && (ifail == 2))
                            message = String.Format("On entry, the orders vector mr is invalid.");
                        else if (s_errno.Equals("99999") && (count == 4) && (ifail == 1))
                            message = String.Format("On entry, nmr = {0}.\n Constraint: nmr = 7 , 14.", matches[3].Value);
                        else if (s_errno.Equals("99990") && (count == 3) && (ifail == -999))
                            message = String.Format("Dynamic memory allocation failed.");
                    }
                    // Every nonzero ifail, matched or not, is reported with the routine name.
                    PrintManager.Warning("\n  Message " + "\n" + message + "\n    Call to    " + fname + " returned with ifail = " + ifail + "\n");
                }

            }
            catch (ZentaraException ex)
            {
                // A ZentaraException thrown in this wrapper supplies its own ErrorNumber as ifail.
                ifail = ex.ErrorNumber;
                String fname = "g13ba";
                PrintManager.Warning(
                    "\n  Message : " + ex.Message + "\n   Call to   " + fname +
                    " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception becomes ifail -9000 with a generic execution-failed message.
                ifail = -9000;
                String fname = "g13ba";
                PrintManager.Warning(
                    "\n  Message : " + e.Message + "\n    Call to   " + fname +
                    " returned with ifail -9000, execution failed. ");
            }
        } 
    }
}
