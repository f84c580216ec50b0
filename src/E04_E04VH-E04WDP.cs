/*
 * Wraps two solver routines for .NET callers. e04vh passes a problem to E04VHFT: its bounds, names
 * and workspace, plus sparse coordinate arrays (iafun, javar and a for constant entries, igfun and
 * jgvar for derivative entries). e04vj passes a point and bounds to E04VJFT, which fills those
 * same coordinate arrays and reports their counts in nea and neg. Each wrapper first checks that
 * paired arrays have equal lengths and then sets ifail to 1 before the call. After a nonzero
 * ifail, it turns the text left in a 200-byte buffer into a readable message for options.Warning.
 * The user's managed usrfun is handed over together with a helper delegate that copies x, f and g
 * between unmanaged memory and managed arrays around each call, and every exception is caught and
 * reported through ifail rather than rethrown.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        ///     <b> e04vh </b> is an implementation of E04VH.
        /// </summary>
        public static void e04vh(Int32 start, Int32 nf, Int32 n, Int32 nxname, Int32 nfname, Double objadd, Int32 objrow, String prob, E04VH_USRFUN usrfun, [In] Int32[] iafun, [In] Int32[] javar, Int32 nea, [In] Double[] a,
                  [In] Int32[] igfun, [In] Int32[] jgvar, Int32 neg, [In] Double[] xlow, [In] Double[] xupp, [In] String[] xnames, [In] Double[] flow, [In] Double[] fupp, [In] String[] fnames, [In][Out] Double[] x,
                  [In][Out] Int32[] xstate, [Out] Double[] xmul, [In][Out] Double[] f, [In][Out] Int32[] fstate, [In][Out] Double[] fmul, ref Int32 ns
              , out Int32 ninf, out Double sinf
                  , e04vhOptions options
                  , out Int32 ifail)
        {
            // The out parameters are set first so they hold defined values on every path,
            // including the catch blocks reached before the routine ever runs.
            ninf = 0;
            sinf = 0.0;
            ifail = 0;
            try
            {
                // b receives the routine's error text, and status is set to 200, the same as b's
                // length.
                var b = new byte[200];
                var status = 200;
                // timer, int_work and double_work are scratch buffers passed to the routine;
                // nothing here reads them afterwards.
                var timer = new byte[8];
                var int_work = new Int32[1];
                var double_work = new Double[1];
                var prob_tmp = new byte[8];
                // prob is packed into the 8-byte field prob_tmp, and lenbl (8) passes that field
                // width alongside it.
                var prob_c_ptr = ZentaraUtils.GetByteArrayFromString(prob, 8, prob_tmp);
                // The capacity passed as max_lenal is the array length, separate from the nea
                // argument.
                Int32 max_lenal = iafun.GetLength(0);
                var iafun_length_nalv_maxnzz = iafun.GetLength(0);
                // Index k of iafun, javar and a describes one entry, so the three lengths must
                // agree. For example, an iafun of length 5 with an a of length 4 throws code
                // -1000, which the catch below returns as ifail.
                if (iafun.GetLength(0) != iafun_length_nalv_maxnzz || javar.GetLength(0) != iafun_length_nalv_maxnzz || a.GetLength(0) != iafun_length_nalv_maxnzz)
                {
                    throw (new ZentaraException("The array lengths are not the same for arrays  IAFUN JAVAR A ", -1000));
                }

                // igfun and jgvar give the positions of derivative entries pairwise, so their
                // lengths must match; that shared length is passed as max_leng.
                Int32 max_leng = igfun.GetLength(0);
                var igfun_length_ngrd_maxhz = igfun.GetLength(0);
                if (igfun.GetLength(0) != igfun_length_ngrd_maxhz || jgvar.GetLength(0) != igfun_length_ngrd_maxhz)
                {
                    throw (new ZentaraException("The array lengths are not the same for arrays  IGFUN JGVAR ", -1000));
                }

                // Every 8 consecutive entries of options.cw count as one element, so a cw of
                // length 4800 gives lencw = 600, the minimum named in the 10011 message; iw and rw
                // are counted one entry per element.
                Int32 lencw = (options.cw.Length / 8);
                Int32 leniw = options.iw.Length;
                Int32 lenrw = options.rw.Length;
                // These are fixed field widths passed next to the buffers they describe: lxnames
                // and lfnames for the name arrays, lenbl for prob, lenor beside cw and lximru
                // beside timer.
                Int32 lximru = 8;
                Int32 lxnames = 8;
                Int32 lfnames = 8;
                Int32 lenbl = 8;
                Int32 lenor = 8;
                // The names are packed into nxname consecutive 8-byte fields. The routine accepts
                // nxname of 1 or n (message 10061), and nfname works the same way against nf.
                var xnames_tmp = new byte[nxname * 8];
                var xnames_c_ptr = ZentaraUtils.GetByteArrayFromStringArray(xnames, nxname, 8, xnames_tmp);
                var fnames_tmp = new byte[nfname * 8];
                var fnames_c_ptr = ZentaraUtils.GetByteArrayFromStringArray(fnames, nfname, 8, fnames_tmp);
                // The routine receives both usrfun and this helper, which converts each callback's
                // pointers into managed arrays before invoking usrfun.
                E04VH_USRFNH usrfnh = usrfnh_e04vh_helper_delegate_method;
                // ifail goes in as 1 and is read back by reference; any nonzero value on return is
                // treated as a failure and decoded below.
                ifail = 1;
                // Scalars are passed by ref to match the routine's signature. x, xstate, xmul, f,
                // fstate, fmul and ns come back updated, and ninf and sinf are assigned by the
                // call.
                E04VHFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref start, ref nf, ref n, ref nxname, ref nfname, ref objadd, ref objrow, prob_c_ptr, lenbl, usrfun, usrfnh, iafun,
                  javar, ref max_lenal, ref nea, a, igfun, jgvar, ref max_leng, ref neg, xlow, xupp, xnames_c_ptr, lxnames, flow, fupp, fnames_c_ptr, lfnames, x, xstate,
                  xmul, f, fstate, fmul, ref ns, out ninf, out sinf, options.cw, lenor, ref lencw, options.iw, ref leniw, options.rw, ref lenrw, timer, lximru, int_work,
                  double_work, b, status, ref ifail);
                // Only a nonzero ifail is decoded, and ifail itself is still returned to the
                // caller unchanged.
                if (ifail != 0)
                {
                    var errmesg = "";
                    var srename = "e04vh";
                    var encoding = new ASCIIEncoding();
                    // b is decoded as ASCII, and the pattern splits the text into runs of letters,
                    // digits, '-', '.' and '+'. Spaces and zero bytes act as separators. m[1] is
                    // treated as the message number and tokens from m[3] on as values for the
                    // message text.
                    var ewmesg = encoding.GetString(b);
                    var m = Regex.Matches(ewmesg, @"[a-zA-Z0-9---.\+]+");
                    var match_count = m.Count;
                    // -399 is tested first because its message does not depend on the buffer
                    // contents.
                    if (ifail == -399)
                    {
                        errmesg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Zentrix|Zentrix Library for .NET in the program files menu.\n The Zentrix Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (match_count > 2)
                    {
                        // int.Parse throws FormatException if m[1] is not an integer, and the
                        // general catch below turns that into ifail -9000.
                        var numberString = m[1].Value;
                        var errnum = int.Parse(numberString);
                        // Each branch matches the message number, the token count and ifail
                        // together, and the first match wins, so the generic branches for an ifail
                        // sit after its numbered ones. For example, ifail 4 with three tokens and
                        // m[1] of "12" gives the equality-constraint message, while m[1] of "99"
                        // falls through to the generic infeasibility text. An unmatched
                        // combination leaves errmesg empty.
                        if ((numberString == "1000" && match_count == 3 && ifail == 1)) errmesg = String.Format("Initialization method the method rtnrefs1 has not been called.");
                        else if ((numberString == "10011" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array cw = {0}.\n Constraint: dimension of array cw >= 600.", m[3].Value);
                        else if ((numberString == "10012" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array iw = {0}.\n Constraint: dimension of array iw >= 600.", m[3].Value);
                        else if ((numberString == "10013" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array rw = {0}.\n Constraint: dimension of array rw >= 600.", m[3].Value);
                        else if ((numberString == "9991" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, dimension of array iafun = {0}.\n Constraint: dimension of array iafun >= 1.", m[3].Value);
                        else if ((numberString == "9992" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, dimension of array = {0}.\n Constraint: dimension of array >= 1.", m[3].Value);
                        else if ((numberString == "10031" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, nf = {0}.\n Constraint: nf >= 1.", m[3].Value);
                        else if ((numberString == "10032" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", m[3].Value);
                        else if ((numberString == "10033" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, start = {0}.\n Constraint: start = 0 , 1 , 2.", m[3].Value);
                        else if ((numberString == "1009" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds xlow and xupp for {0} are equal and\ninfinite.\n xlow = xupp = {1} and\ninfbnd = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1010" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds for {0} are inconsistent.\n xlow = {1} and xupp = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1011" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds xlow and xupp for variable {0} are equal\nand infinite.\n xlow = xupp = {1} and\ninfbnd = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1012" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds for variable {0} are inconsistent.\n xlow = {1} and xupp = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "2001" && match_count == 9 && ifail == 2)) errmesg = String.Format("Array element igfun[({0})-1] = {1} is out\nof range 1 to nf = {2}, or\narray element jgvar[({3})-1] = {4} is\nout of range 1 to n = {5}.", m[3].Value, m[4].Value, m[5].Value, m[6].Value, m[7].Value, m[8].Value);
                        else if ((numberString == "10041" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, nea = {0}.\n Constraint: nea >= 0.", m[3].Value);
                        else if ((numberString == "10042" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, neg = {0}.\n Constraint: neg >= 0.", m[3].Value);
                        else if ((numberString == "10051" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, nea = {0}, n = {1} and\n nf = {2}.\n Constraint: nea <= n* nf.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "10052" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, neg = {0}, n = {1} and\n nf = {2}.\n Constraint: neg <= n* nf.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "10061" && match_count == 5 && ifail == 2)) errmesg = String.Format("On entry, nxname = {0} and\n n = {1}.\n Constraint: nxname = 1 or n.", m[3].Value, m[4].Value);
                        else if ((numberString == "10062" && match_count == 5 && ifail == 2)) errmesg = String.Format("On entry, nfname = {0} and\n nf = {1}.\n Constraint: nfname = 1 or nf.", m[3].Value, m[4].Value);
                        else if ((numberString == "1007" && match_count == 5 && ifail == 2)) errmesg = String.Format("On entry, one but not both of nxname and nfname is equal to 1.\n nxname = {0} and nfname = {1}.", m[3].Value, m[4].Value);
                        else if ((numberString == "1008" && match_count == 5 && ifail == 2)) errmesg = String.Format("On entry, objrow = {0} and\n nf = {1}.\n Constraint: 0 <= objrow <= nf.", m[3].Value, m[4].Value);
                        else if ((numberString == "1013" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds flow and fupp for {0} are equal and\ninfinite.\n flow = fupp = {1} and\ninfbnd = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1014" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds for {0} are inconsistent.\n flow = {1} and fupp = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1015" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds flow and fupp for variable {0} are equal\nand infinite.\n flow = fupp = {1} and\ninfbnd = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1016" && match_count == 6 && ifail == 2)) errmesg = String.Format("On entry, bounds for variable {0} are inconsistent.\n flow = {1} and fupp = {2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((numberString == "1017" && match_count == 3 && ifail == 2)) errmesg = String.Format("Basis file dimensions do not match this problem.");
                        else if ((match_count == 3 && ifail == 3)) errmesg = String.Format("The requested accuracy could not be achieved.");
                        else if ((numberString == "11" && match_count == 3 && ifail == 4)) errmesg = String.Format("The linear constraints appear to be infeasible.");
                        else if ((numberString == "12" && match_count == 3 && ifail == 4)) errmesg = String.Format("The problem appears to be infeasible.\nThe linear equality constraints could not be satisfied.");
                        else if ((numberString == "13" && match_count == 3 && ifail == 4)) errmesg = String.Format("The problem appears to be infeasible.\nNonlinear infeasibilites have been minimized.");
                        else if ((match_count == 3 && ifail == 4)) errmesg = String.Format("The problem appears to be infeasible.\nInfeasibilites have been minimized.");
                        else if ((numberString == "21" && match_count == 3 && ifail == 5)) errmesg = String.Format("The problem appears to be unbounded.\nThe objective function is unbounded.");
                        else if ((match_count == 3 && ifail == 5)) errmesg = String.Format("The problem appears to be unbounded.\nThe constraint violation limit has been reached.");
                        else if ((numberString == "31" && match_count == 3 && ifail == 6)) errmesg = String.Format("Iteration limit reached.");
                        else if ((numberString == "32" && match_count == 3 && ifail == 6)) errmesg = String.Format("Major iteration limit reached.");
                        else if ((match_count == 3 && ifail == 6)) errmesg = String.Format("The value of the optional parameter Superbasics Limit is too small.");
                        else if ((match_count == 3 && ifail == 7)) errmesg = String.Format("Numerical difficulties have been encountered and no further progress\ncan be made.");
                        else if ((numberString == "51" && match_count == 3 && ifail == 8)) errmesg = String.Format("User-supplied function computes incorrect objective derivatives.");
                        else if ((match_count == 3 && ifail == 8)) errmesg = String.Format("User-supplied function computes incorrect constraint derivatives.");
                        else if ((numberString == "61" && match_count == 3 && ifail == 9)) errmesg = String.Format("User-supplied function is undefined at the first feasible point.");
                        else if ((numberString == "62" && match_count == 3 && ifail == 9)) errmesg = String.Format("User-supplied function is undefined at the initial point.");
                        else if ((match_count == 3 && ifail == 9)) errmesg = String.Format("Unable to proceed into undefined region of user-supplied function.");
                        else if ((match_count == 3 && ifail == 10)) errmesg = String.Format("User-supplied function requested termination.");
                        else if ((match_count == 6 && ifail == 11)) errmesg = String.Format("Internal error: memory allocation failed when attempting to allocate\nworkspace sizes {0}, {1} and\n{2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((match_count == 3 && ifail == 12)) errmesg = String.Format("Internal memory allocation was insufficient. Please contact Zentrix .");
                        else if ((match_count == 3 && ifail == 13)) errmesg = String.Format("An error has occurred in the basis package.\nCheck that arrays iafun, javar, igfun and jgvar contain values in the\nappropriate ranges and do not define duplicate elements of a or g.\nSet the optional parameter Print File and examine the output carefully for\nfurther information.");
                        else if ((match_count == 3 && ifail == 14)) errmesg = String.Format("An unexpected error has occurred.\nSet the optional parameter Print File and examine the output carefully for\nfurther information.");
                    }
                    // The warning is built from the decoded text plus the routine name and the
                    // numeric ifail, so the ifail line still identifies the failure when no
                    // message matched.
                    options.Warning("\n  Message \n" + errmesg + "\n    Call to    " + srename + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex)
            {
                // The error code carried by ZentaraException is what the caller sees in ifail,
                // while the warning repeats the exception text.
                ifail = ex.ErrorNumber;
                var srename = "e04vh";
                options.Warning("\n  Message : " + ex.Message + "\n   Call to   " + srename + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including one from int.Parse or from the routine call
                // itself, is reported as -9000.
                ifail = -9000;
                var srename = "e04vh";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + srename + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///     E04VH_USRFNH callback method for E04VH
        /// </summary>
        private static void usrfnh_e04vh_helper_delegate_method(E04VH_USRFUN usrfun, ref Int32 status, ref Int32 n, IntPtr x_ptr, ref Int32 needf, ref Int32 nf, IntPtr f_ptr, ref Int32 needg, ref Int32 leng, IntPtr g_ptr, IntPtr cuser_ptr, Int32 cuser_element_len, ref Int32 lencu, IntPtr iuser_ptr, ref Int32 leniu, IntPtr ruser_ptr, ref Int32 lenru)
        {
            // n, nf and leng are the element counts of the three unmanaged buffers. When a count
            // is zero, the matching array is empty and its copies move nothing.
            var x = new Double[n];
            var f = new Double[nf];
            var g = new Double[leng];
            // x, f and g are all copied in, so usrfun sees the current contents of f and g as well
            // as x.
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(f_ptr, f, 0, nf);
            Marshal.Copy(g_ptr, g, 0, leng);
            // status is passed by ref, so a value set by usrfun reaches the caller of this helper;
            // needf and needg are passed through as plain values.
            usrfun(ref status, n, x, needf, nf, f, needg, g);
            // Only f and g are copied back, so any change usrfun makes to its copy of x is not
            // written to x_ptr.
            Marshal.Copy(f, 0, f_ptr, nf);
            Marshal.Copy(g, 0, g_ptr, leng);
        }

        /// <summary>
        ///     <b> e04vj </b> is an implementation of E04VJ.
        /// </summary>
        public static void e04vj(Int32 nf, Int32 n, E04VJ_USRFUN usrfun, [Out] Int32[] iafun, [Out] Int32[] javar, out Int32 nea, [Out] Double[] a, [Out] Int32[] igfun,
                  [Out] Int32[] jgvar, out Int32 neg, [In] Double[] x, [In] Double[] xlow, [In] Double[] xupp
                  , e04vhOptions options
                  , out Int32 ifail)
        {
            // nea and neg start at 0 so that they are defined when an exception prevents the
            // routine from assigning them.
            nea = 0;
            neg = 0;
            ifail = 0;
            try
            {
                // b, status and the scratch buffers play the same roles as in e04vh.
                var b = new byte[200];
                var status = 200;
                var timer = new byte[8];
                var int_work = new Int32[1];
                var double_work = new Double[1];
                // Here iafun, javar and a are outputs: their length is the capacity passed as
                // max_lenal, and the number of entries written comes back in nea. If the capacity
                // is too small, ifail 5 reports both capacities in its message.
                Int32 max_lenal = iafun.GetLength(0);
                var iafun_length_nalv_maxnzz = iafun.GetLength(0);
                if (iafun.GetLength(0) != iafun_length_nalv_maxnzz || javar.GetLength(0) != iafun_length_nalv_maxnzz || a.GetLength(0) != iafun_length_nalv_maxnzz)
                {
                    throw (new ZentaraException("The array lengths are not the same for arrays  IAFUN JAVAR A ", -1000));
                }

                // The igfun and jgvar capacity goes in as max_leng, and the count of entries
                // written comes back in neg.
                Int32 max_leng = igfun.GetLength(0);
                var igfun_length_ngrd_maxhz = igfun.GetLength(0);
                if (igfun.GetLength(0) != igfun_length_ngrd_maxhz || jgvar.GetLength(0) != igfun_length_ngrd_maxhz)
                {
                    throw (new ZentaraException("The array lengths are not the same for arrays  IGFUN JGVAR ", -1000));
                }

                // Workspace lengths follow the same rule as in e04vh, with 8 entries of cw
                // counting as one element.
                Int32 lencw = (options.cw.Length / 8);
                Int32 leniw = options.iw.Length;
                Int32 lenrw = options.rw.Length;
                // lxltru is passed beside cw and lencu beside timer as their field widths.
                Int32 lxltru = 8;
                Int32 lencu = 8;
                // The helper has the same shape as the e04vh one but takes the E04VJ delegate
                // type.
                E04VJ_USRFNH usrfnh = usrfnh_e04vj_helper_delegate_method;
                // As in e04vh, ifail enters as 1 and any nonzero result is decoded afterwards.
                ifail = 1;
                // nea and neg are out arguments of this call; x, xlow and xupp are read only.
                E04VJFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref nf, ref n, usrfun, usrfnh, iafun, javar, ref max_lenal, out nea, a, igfun, jgvar, ref max_leng, out neg,
                  x, xlow, xupp, options.cw, lxltru, ref lencw, options.iw, ref leniw, options.rw, ref lenrw, timer, lencu, int_work, double_work, b, status, ref ifail);
                // Decoding follows the same token layout as in e04vh: m[1] is the message number
                // and the values start at m[3].
                if (ifail != 0)
                {
                    var errmesg = "";
                    var srename = "e04vj";
                    var encoding = new ASCIIEncoding();
                    var ewmesg = encoding.GetString(b);
                    var m = Regex.Matches(ewmesg, @"[a-zA-Z0-9---.\+]+");
                    var match_count = m.Count;
                    // The licence message is chosen from ifail alone, before the token count is
                    // looked at.
                    if (ifail == -399)
                    {
                        errmesg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Zentrix|Zentrix Library for .NET in the program files menu.\n The Zentrix Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (match_count > 2)
                    {
                        // Message numbers are specific to this routine: the workspace-size checks
                        // here use 1001 to 1003.
                        var numberString = m[1].Value;
                        var errnum = int.Parse(numberString);
                        // Under ifail 2, four tokens with any number other than 9991 select the
                        // g-dimension message, so that branch must stay after the iafun one.
                        if ((numberString == "1000" && match_count == 3 && ifail == 1)) errmesg = String.Format("Initialization method the method rtnrefs1 has not been called.");
                        else if ((numberString == "1001" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array cw = {0}.\n Constraint: dimension of array cw >= 600.", m[3].Value);
                        else if ((numberString == "1002" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array iw = {0}.\n Constraint: dimension of array iw >= 600.", m[3].Value);
                        else if ((numberString == "1003" && match_count == 4 && ifail == 1)) errmesg = String.Format("On entry, dimension of array rw = {0}.\n Constraint: dimension of array rw >= 600.", m[3].Value);
                        else if ((numberString == "9991" && match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, dimension of array iafun = {0}.\n Constraint: dimension of array iafun >= 1.", m[3].Value);
                        else if ((match_count == 4 && ifail == 2)) errmesg = String.Format("On entry, first dimension of array g = {0}.\n Constraint: first dimension of array g >= 1.", m[3].Value);
                        else if ((match_count == 3 && ifail == 3)) errmesg = String.Format("User-supplied method usrfun indicates that functions are undefined\nnear given point x.");
                        else if ((match_count == 3 && ifail == 4)) errmesg = String.Format("User-supplied method usrfun requested termination.");
                        else if ((match_count == 5 && ifail == 5)) errmesg = String.Format("Either dimension of array iafun or first dimension of array g is too small.\nIncrease both of them and corresponding array sizes.\n dimension of array iafun = {0} and first dimension of array g = {1}.", m[3].Value, m[4].Value);
                        else if ((match_count == 3 && ifail == 6)) errmesg = String.Format("Cannot estimate Jacobian structure at given point x.");
                        else if ((match_count == 6 && ifail == 7)) errmesg = String.Format("Internal error: memory allocation failed when attempting to allocate\nworkspace sizes {0}, {1} and\n{2}.", m[3].Value, m[4].Value, m[5].Value);
                        else if ((match_count == 3 && ifail == 8)) errmesg = String.Format("Internal memory allocation was insufficient. Please contact Zentrix .");
                    }
                    // When errmesg is empty, the warning reports only the routine name and ifail.
                    options.Warning("\n  Message \n" + errmesg + "\n    Call to    " + srename + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex)
            {
                // Codes from ZentaraException, for example -1000 for mismatched lengths, are passed
                // through as ifail.
                ifail = ex.ErrorNumber;
                // The routine name is added so the warning can be told apart from e04vh's.
                var srename = "e04vj";
                options.Warning("\n  Message : " + ex.Message + "\n   Call to   " + srename + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any exception other than ZentaraException, including one raised by int.Parse,
                // becomes -9000.
                ifail = -9000;
                var srename = "e04vj";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + srename + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///     E04VJ_USRFNH callback method for E04VJ
        /// </summary>
        private static void usrfnh_e04vj_helper_delegate_method(E04VJ_USRFUN usrfun, ref Int32 status, ref Int32 n, IntPtr x_ptr, ref Int32 needf, ref Int32 nf, IntPtr f_ptr, ref Int32 needg, ref Int32 leng, IntPtr g_ptr, IntPtr cuser_ptr, Int32 cuser_element_len, ref Int32 lencu, IntPtr iuser_ptr, ref Int32 leniu, IntPtr ruser_ptr, ref Int32 lenru)
        {
            // The helper builds managed copies of x, f and g sized by n, nf and leng for each
            // callback.
            var x = new Double[n];
            var f = new Double[nf];
            var g = new Double[leng];
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(f_ptr, f, 0, nf);
            Marshal.Copy(g_ptr, g, 0, leng);
            // usrfun fills the managed f and g, and status travels back by reference.
            usrfun(ref status, n, x, needf, nf, f, needg, g);
            // Only f and g are written back to the unmanaged buffers, and x is left as the routine
            // supplied it.
            Marshal.Copy(f, 0, f_ptr, nf);
            Marshal.Copy(g, 0, g_ptr, leng);
        }

        public static void e04wdp(ref Int32 mode, Int32 ncnln, Int32 n, [In] Int32[] needc,
                  [In] Double[] x, [Out] Double[] ccon, [Out] Double[,] cjac, Int32 nstate)
        {
            ccon = new Double[1];
        }
    }
}
