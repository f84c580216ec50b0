/*
 * Three wrappers each check the shapes of the caller's arrays and copy the n-by-m matrix x into a
 * transposed buffer. They pass that buffer, the vectors and new square output buffers to a native
 * routine: G02BFFT, G02BGFT or G02BHFT. The routine's status comes back through ifail and a
 * 200-byte error buffer, which is split into tokens and matched against known message numbers to
 * build a warning printed through PrintManager. Each output buffer is then checked against the
 * caller's matrix and copied back transposed. Size problems become ZentaraException -4000 and any
 * other exception becomes -9000; nothing is rethrown, so callers must read ifail.
 */
namespace TalteRia
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    
public static partial class G02
{
        /// <summary>
        /// Takes x as n rows by m columns, plus miss and xmiss, which go to G02BFFT untouched.
        /// Fills xbar and std directly, and fills the m-by-m matrices sspz, rz and cnt by copying
        /// back from transposed buffers. ncases and ifail are outputs; a nonzero ifail means
        /// G02BFFT reported a problem or a wrapper check failed.
        /// </summary>
        public static void g02bf
        (Int32 n, Int32 m, Double[,] x,
        Int32[] miss, double[] xmiss, Double[] xbar, Double[] std, Double[,] sspz, Double[,] rz, out Int32 ncases, Double[,] cnt, out Int32 ifail)

        
        {
            // Both out parameters get a value first because the catch blocks can end the method
            // early, and C# requires every out parameter to be assigned on every return path.
            ncases = 0;
            ifail = 0;
            Byte[] errbuf;
            Int32 errbuf_len;
            Int32 sorder;
            Int32 ldx;
            Int32 ldsspz;
            Int32 ldrz;
            Int32 ldcnt;
            Double[,] x_trans;
            Int32 _first_index;
            Int32 _second_index;
            Double[,] _sspz_trans;
            Double[,] _rz_trans;
            Double[,] _cnt_trans;
            string func_name;
            string name;
            ASCIIEncoding encoder;
            String input_string;
            MatchCollection matches;
            Int32 numMatches;
            String errorReturn;
            Int32 errorNumber;
            
            try
            {
                // The native routine writes its error text into this 200-byte buffer, and
                // errbuf_len tells it the capacity. The text is only read when ifail comes back
                // nonzero.
                errbuf = new Byte[200];
                errbuf_len = 200;
                // sorder is held at 1 for every call in this class and passed by reference
                // alongside the buffers.
                sorder = 1;
                // The leading dimensions are the row count n for x and m for each square output,
                // so every transposed buffer is exactly as large as the data it holds.
                ldx = n;
                ldsspz = m;
                ldrz = m;
                ldcnt = m;
                // An empty x together with m == 1 skips the size checks. The transpose below is
                // then also skipped, because one of x's dimensions is zero.
                if (x.Length == 0 && m == 1) ;
                else
                {
                    // x must have at least n rows and m columns; extra rows or columns are allowed
                    // and are simply never copied. Example: x of 5 by 3 with n = 4 and m = 3
                    // passes, and row 4 is ignored.
                    if (x.GetLength(0) < ldx)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (x.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldx < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                
                // C# stores rectangular arrays row after row, so a buffer shaped [m, n] holds x
                // column by column: x[i, j] lands at offset j*n + i. Example with n = 3, m = 2:
                // x[2, 1] goes to x_trans[1, 2], offset 1*3 + 2 = 5.
                x_trans = new Double[m, ldx];
                // The guard keeps an empty x from being indexed. Only the first n rows and m
                // columns are copied into the buffer.
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldx; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            x_trans[_second_index, _first_index] = x[_first_index, _second_index];
                // These negativity checks run before the output buffers are allocated, so a
                // negative size is reported as -4000 and never reaches the array constructor.
                if (m < 0)
                    throw new ZentaraException("Invalid dimension for array sspz : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldsspz < 0)
                    throw new ZentaraException("Invalid dimension for array sspz : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                if (m < 0)
                    throw new ZentaraException("Invalid dimension for array rz : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldrz < 0)
                    throw new ZentaraException("Invalid dimension for array rz : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                if (m < 0)
                    throw new ZentaraException("Invalid dimension for array cnt : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldcnt < 0)
                    throw new ZentaraException("Invalid dimension for array cnt : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                // These buffers are m by m and use the same transposed layout as x_trans. The
                // caller's sspz, rz and cnt are not touched until the native call has returned.
                _sspz_trans = new Double[m, ldsspz];
                _rz_trans = new Double[m, ldrz];
                _cnt_trans = new Double[m, ldcnt];
                // ifail goes into the native call by reference with the value 1. Whatever value
                // the call leaves in it is then read as the status.
                ifail = 1;
                // xbar, std, miss and xmiss are one-dimensional, so they go in without copying.
                // The native routine writes through ncases and the transposed output buffers.
                G02BFFT(ref sorder, ref n, ref m, x_trans, ref ldx, miss, xmiss, xbar, std, _sspz_trans, ref ldsspz, _rz_trans, ref ldrz, out ncases, _cnt_trans, ref ldcnt, errbuf, errbuf_len,  ref ifail);
                // A nonzero status only produces a warning. Execution still continues to the
                // copy-back below, so the caller's output arrays are filled even after a reported
                // failure.
                if (ifail != 0)
                {
                    errorReturn = "";
                    func_name = "g02bf";
                    encoder = new ASCIIEncoding();
                    // The whole 200-byte buffer is decoded, including any trailing zero bytes. The
                    // regex below simply skips those bytes because they match no token.
                    input_string = encoder.GetString(errbuf);
                    // This splits the text into runs of letters, digits, '-', '.' and '+'. Inside
                    // the brackets, '---' is a range from '-' to '-', so it adds only the hyphen.
                    matches = Regex.Matches(input_string, @"[a-zA-Z0-9---.\+]+");
                    numMatches = matches.Count;
                    // The -399 case is tested before the tokens, so its fixed text is used no
                    // matter what the buffer holds.
                    if (ifail == -399)
                    {
                        errorReturn = String.Format("Licence Key not found :\n" +
                            " The installation creates a 'Request or install license key' menu item \n" +
                            " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                            " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                            " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
                            );
                    }
                    else if (numMatches > 2)
                    {
                        // The second token is taken as the message number. If that token is not
                        // numeric, Int32.Parse throws FormatException, and the general catch then
                        // turns the whole call into ifail -9000.
                        name = matches[1].Value;
                        errorNumber = Int32.Parse(name);
                        // A message is chosen only when three things agree: the number token, the
                        // exact token count and ifail. Parameter values are taken from token 3
                        // onward. If nothing agrees, errorReturn stays empty and the warning shows
                        // only the ifail value.
                        if (name == "99994" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array cnt = {0} and m = {1}.\n" +
                                " Constraint: first dimension of array cnt >= m.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99995" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array rz = {0} and m = {1}.\n" +
                                " Constraint: first dimension of array rz >= m.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99996" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array sspz = {0} and m = {1}.\n" +
                                " Constraint: first dimension of array sspz >= m.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99997" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n" +
                                " Constraint: first dimension of array x >= n.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99998" && numMatches == 4 && ifail == 2)
                        {
                            // Example: tokens [t0, "99998", t2, "1"] give numMatches 4, and with
                            // ifail 2 the message reads "On entry, m = 1." using token 3.
                            errorReturn = String.Format("On entry, m = {0}.\n" +
                                " Constraint: m >= 2.", matches[3].Value);
                        }
                        else if (name == "99999" && numMatches == 4 && ifail == 1)
                        {
                            errorReturn = String.Format("On entry, n = {0}.\n" +
                                " Constraint: n >= 2.", matches[3].Value);
                        
                        }
                        else if (name == "99993" && numMatches == 3 && ifail == 4)
                        {
                            // This case needs exactly three tokens, because its text carries no
                            // parameter values.
                            errorReturn = String.Format("After observations with missing values were omitted,\n" +
                                "fewer than two cases remained.");
                        
                        }
                    }
                    // The warning is printed for every nonzero ifail, including -399 and any
                    // combination the checks above did not recognise.
                    PrintManager.Warning("\n  Message \n"
                        + errorReturn
                        + "\n    Call to    "
                        + func_name
                        + " returned with ifail = "
                        + ifail
                        + "\n");
                }
                // Caller output sizes are only checked now, after the native call. A too-small
                // sspz throws here, and the catch replaces the native ifail with -4000.
                if (sspz.Length == 0 && m == 1) ;
                else
                {
                    // sspz needs at least m rows and m columns. Larger arrays are allowed, and
                    // their extra cells keep whatever the caller put in them.
                    if (sspz.GetLength(0) < ldsspz)
                        throw new ZentaraException("Invalid dimension for array sspz : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (sspz.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array sspz : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldsspz < 0)
                        throw new ZentaraException("Invalid dimension for array sspz : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array sspz : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                // This copy undoes the transpose: sspz[i, j] takes _sspz_trans[j, i]. Only the
                // leading m-by-m block is written.
                if (sspz.GetLength(0) > 0 && sspz.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldsspz; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            sspz[_first_index, _second_index] = _sspz_trans[_second_index, _first_index];
                // rz follows the same rules as sspz. If rz throws, sspz has already been copied
                // back, so it keeps its new values.
                if (rz.Length == 0 && m == 1) ;
                else
                {
                    if (rz.GetLength(0) < ldrz)
                        throw new ZentaraException("Invalid dimension for array rz : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (rz.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array rz : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldrz < 0)
                        throw new ZentaraException("Invalid dimension for array rz : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array rz : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                if (rz.GetLength(0) > 0 && rz.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldrz; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            rz[_first_index, _second_index] = _rz_trans[_second_index, _first_index];
                // cnt is checked and copied last. A size failure here leaves sspz and rz already
                // filled, while cnt itself is left as the caller passed it.
                if (cnt.Length == 0 && m == 1) ;
                else
                {
                    if (cnt.GetLength(0) < ldcnt)
                        throw new ZentaraException("Invalid dimension for array cnt : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (cnt.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array cnt : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldcnt < 0)
                        throw new ZentaraException("Invalid dimension for array cnt : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array cnt : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                if (cnt.GetLength(0) > 0 && cnt.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldcnt; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            cnt[_first_index, _second_index] = _cnt_trans[_second_index, _first_index];
                
            }
            catch (ZentaraException zentaraEx)
            {
                // The exception's own number becomes the status. For the size checks in this
                // method that number is -4000.
                ifail = zentaraEx.ErrorNumber;
                name = "g02bf";
                PrintManager.Warning("\n  Message : "
                    + zentaraEx.Message
                    + "\n   Call to   "
                    + name
                    + " returned with ifail " 
                    + ifail
                    + "\n");
            }
            catch (Exception Ex)
            {
                // This covers everything else, such as a FormatException from parsing the message
                // number or a null array. ifail is set to -9000.
                ifail = -9000;
                name = "g02bf";
                PrintManager.Warning("\n  Message : "
                    + Ex.Message
                    + "\n    Call to   "
                    + name
                    + " returned with ifail -9000, execution failed. "
                    );
            }
        }
        /// <summary>
        /// Works like g02bf, but without missing-value arguments. Takes nvars and kvar, and the
        /// square outputs ssp and r are nvars by nvars rather than m by m.
        /// </summary>
        public static void g02bg
        (Int32 n, Int32 m, Double[,] x,
        Int32 nvars, Int32[] kvar, Double[] xbar, Double[] std, Double[,] ssp, Double[,] r, out Int32 ifail)

        
        {
            ifail = 0;
            Byte[] errbuf;
            Int32 errbuf_len;
            Int32 sorder;
            Int32 ldx;
            Int32 ldssp;
            Int32 ldr;
            Double[,] x_trans;
            Int32 _first_index;
            Int32 _second_index;
            Double[,] _ssp_trans;
            Double[,] _r_trans;
            string func_name;
            string name;
            ASCIIEncoding encoder;
            String input_string;
            MatchCollection matches;
            Int32 numMatches;
            String errorReturn;
            Int32 errorNumber;
            
            try
            {
                errbuf = new Byte[200];
                errbuf_len = 200;
                sorder = 1;
                ldx = n;
                // The output buffers are sized by nvars, so they can be smaller than x's column
                // count m.
                ldssp = nvars;
                ldr = nvars;
                // x is checked against n and m exactly as in g02bf. Only the output matrices
                // depend on nvars.
                if (x.Length == 0 && m == 1) ;
                else
                {
                    if (x.GetLength(0) < ldx)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (x.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldx < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                
                // This uses the same column-by-column layout as in g02bf; the native routine
                // receives all m columns, not just the nvars selected.
                x_trans = new Double[m, ldx];
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldx; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            x_trans[_second_index, _first_index] = x[_first_index, _second_index];
                // Negative nvars is rejected here before allocation. ldssp and ldr equal nvars, so
                // their checks agree with these.
                if (nvars < 0)
                    throw new ZentaraException("Invalid dimension for array ssp : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldssp < 0)
                    throw new ZentaraException("Invalid dimension for array ssp : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                if (nvars < 0)
                    throw new ZentaraException("Invalid dimension for array r : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldr < 0)
                    throw new ZentaraException("Invalid dimension for array r : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                // The buffers are nvars by nvars. Example: m = 5 and nvars = 3 give 3-by-3 buffers
                // for ssp and r.
                _ssp_trans = new Double[nvars, ldssp];
                _r_trans = new Double[nvars, ldr];
                // The native call receives 1 here, and the value it returns is read as the status,
                // as in g02bf.
                ifail = 1;
                // kvar, xbar and std go in untouched. There is no count output, so this call has
                // no ncases argument.
                G02BGFT(ref sorder, ref n, ref m, x_trans, ref ldx, ref nvars, kvar, xbar, std, _ssp_trans, ref ldssp, _r_trans, ref ldr,  errbuf, errbuf_len,  ref ifail);
                if (ifail != 0)
                {
                    errorReturn = "";
                    func_name = "g02bg";
                    encoder = new ASCIIEncoding();
                    input_string = encoder.GetString(errbuf);
                    // The tokenising is the same as in g02bf: the second token is the message
                    // number, and the values come from token 3 onward.
                    matches = Regex.Matches(input_string, @"[a-zA-Z0-9---.\+]+");
                    numMatches = matches.Count;
                    if (ifail == -399)
                    {
                        errorReturn = String.Format("Licence Key not found :\n" +
                            " The installation creates a 'Request or install license key' menu item \n" +
                            " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                            " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                            " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
                            );
                    }
                    else if (numMatches > 2)
                    {
                        name = matches[1].Value;
                        errorNumber = Int32.Parse(name);
                        // Here 99994 needs six tokens, because it reports an index, a kvar entry
                        // and m. Those values come from tokens 3, 4 and 5.
                        if (name == "99994" && numMatches == 6 && ifail == 4)
                        {
                            // I_vardef is printed as the buffer gives it. The text describes kvar
                            // entries as 1-based column numbers in the range 1 to m.
                            errorReturn = String.Format("On entry, I_vardef = {0}, kvar[(I_vardef)-1] = {1} and\n" +
                                " m = {2}.\n" +
                                " Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m.",matches[3].Value,matches[4].Value,matches[5].Value);
                        }
                        else if (name == "99995" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array r = {0} and nvars = {1}.\n" +
                                " Constraint: first dimension of array r >= nvars.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99996" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array ssp = {0} and nvars = {1}.\n" +
                                " Constraint: first dimension of array ssp >= nvars.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99997" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n" +
                                " Constraint: first dimension of array x >= n.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99998" && numMatches == 5 && ifail == 2)
                        {
                            // This message reports the allowed range for nvars, which runs from 2
                            // up to m.
                            errorReturn = String.Format("On entry, nvars = {0} and m = {1}.\n" +
                                " Constraint: nvars >= 2 and nvars <= m.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99999" && numMatches == 4 && ifail == 1)
                        {
                            errorReturn = String.Format("On entry, n = {0}.\n" +
                                " Constraint: n >= 2.", matches[3].Value);
                        
                        }
                    }
                    // The warning prints even when no message matched, in which case only the
                    // ifail value is shown.
                    PrintManager.Warning("\n  Message \n"
                        + errorReturn
                        + "\n    Call to    "
                        + func_name
                        + " returned with ifail = "
                        + ifail
                        + "\n");
                }
                // An empty ssp together with nvars == 1 skips the checks. Otherwise ssp needs at
                // least nvars rows and nvars columns, checked after the native call.
                if (ssp.Length == 0 && nvars == 1) ;
                else
                {
                    if (ssp.GetLength(0) < ldssp)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (ssp.GetLength(1) < nvars)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldssp < 0)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (nvars < 0)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                // Only the leading nvars-by-nvars block of ssp is overwritten, transposed back
                // from the buffer.
                if (ssp.GetLength(0) > 0 && ssp.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldssp; ++_first_index)
                        for (_second_index = 0; _second_index < nvars; ++_second_index)
                            ssp[_first_index, _second_index] = _ssp_trans[_second_index, _first_index];
                // r is handled after ssp, so a size failure in r leaves ssp already filled and
                // sets ifail to -4000.
                if (r.Length == 0 && nvars == 1) ;
                else
                {
                    if (r.GetLength(0) < ldr)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (r.GetLength(1) < nvars)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldr < 0)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (nvars < 0)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                // The copy runs only when both of r's dimensions are positive. Example: nvars = 2
                // writes r[0,0], r[0,1], r[1,0] and r[1,1].
                if (r.GetLength(0) > 0 && r.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldr; ++_first_index)
                        for (_second_index = 0; _second_index < nvars; ++_second_index)
                            r[_first_index, _second_index] = _r_trans[_second_index, _first_index];
                
            }
            catch (ZentaraException zentaraEx)
            {
                // The -4000 from the size checks, or any other ZentaraException number, is returned as
                // ifail.
                ifail = zentaraEx.ErrorNumber;
                // This name goes into the warning only; ifail has already been set above.
                name = "g02bg";
                PrintManager.Warning("\n  Message : "
                    + zentaraEx.Message
                    + "\n   Call to   "
                    + name
                    + " returned with ifail " 
                    + ifail
                    + "\n");
            }
            catch (Exception Ex)
            {
                // Any exception that is not a ZentaraException is reported as -9000.
                ifail = -9000;
                // This is the same reporting as g02bg's other catch, but with the fixed status
                // -9000.
                name = "g02bg";
                PrintManager.Warning("\n  Message : "
                    + Ex.Message
                    + "\n    Call to   "
                    + name
                    + " returned with ifail -9000, execution failed. "
                    );
            }
        }
        /// <summary>
        /// Combines the two above: it takes miss and xmiss as g02bf does, and nvars and kvar as
        /// g02bg does. It also takes mistyp and reports ncases. The outputs ssp and r are nvars by
        /// nvars.
        /// </summary>
        public static void g02bh
        (Int32 n, Int32 m, Double[,] x,
        Int32[] miss, double[] xmiss, Int32 mistyp, Int32 nvars, Int32[] kvar, Double[] xbar, Double[] std, Double[,] ssp, Double[,] r, out Int32 ncases, out Int32 ifail)

        
        {
            // ncases is assigned up front because exceptions can leave the method before the
            // native call sets it.
            ncases = 0;
            ifail = 0;
            Byte[] errbuf;
            Int32 errbuf_len;
            Int32 sorder;
            Int32 ldx;
            Int32 ldssp;
            Int32 ldr;
            Double[,] x_trans;
            Int32 _first_index;
            Int32 _second_index;
            Double[,] _ssp_trans;
            Double[,] _r_trans;
            string func_name;
            string name;
            ASCIIEncoding encoder;
            String input_string;
            MatchCollection matches;
            Int32 numMatches;
            String errorReturn;
            Int32 errorNumber;
            
            try
            {
                errbuf = new Byte[200];
                errbuf_len = 200;
                sorder = 1;
                ldx = n;
                // The leading dimensions for the output buffers follow nvars, just as in g02bg.
                ldssp = nvars;
                ldr = nvars;
                // An empty x together with m == 1 skips the shape checks, and the guarded copy
                // that follows then does nothing.
                if (x.Length == 0 && m == 1) ;
                else
                {
                    if (x.GetLength(0) < ldx)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (x.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldx < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                
                // The buffer is shaped [m, n] so that the n values of each column of x sit next to
                // each other, as in the other two wrappers.
                x_trans = new Double[m, ldx];
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldx; ++_first_index)
                        for (_second_index = 0; _second_index < m; ++_second_index)
                            x_trans[_second_index, _first_index] = x[_first_index, _second_index];
                if (nvars < 0)
                    throw new ZentaraException("Invalid dimension for array ssp : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldssp < 0)
                    throw new ZentaraException("Invalid dimension for array ssp : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                if (nvars < 0)
                    throw new ZentaraException("Invalid dimension for array r : " +
                        "Supplied value for the first dimension is negative  " +
                        "",-4000);
                if (ldr < 0)
                    throw new ZentaraException("Invalid dimension for array r : " +
                        "Supplied value for the second dimension is negative  " +
                        "",-4000);
                // The buffers are allocated only after the negativity checks above, so a negative
                // nvars gives -4000 rather than an exception from the array constructor.
                _ssp_trans = new Double[nvars, ldssp];
                _r_trans = new Double[nvars, ldr];
                // The native call receives 1 in ifail, and the value left afterwards is the
                // status.
                ifail = 1;
                // mistyp goes in by reference, alongside miss and xmiss. ncases comes back as an
                // out argument next to the ssp and r buffers.
                G02BHFT(ref sorder, ref n, ref m, x_trans, ref ldx, miss, xmiss, ref mistyp, ref nvars, kvar, xbar, std, _ssp_trans, ref ldssp, _r_trans, ref ldr, out ncases, errbuf, errbuf_len,  ref ifail);
                if (ifail != 0)
                {
                    errorReturn = "";
                    func_name = "g02bh";
                    encoder = new ASCIIEncoding();
                    input_string = encoder.GetString(errbuf);
                    matches = Regex.Matches(input_string, @"[a-zA-Z0-9---.\+]+");
                    numMatches = matches.Count;
                    // The licence case is tested first. The token messages below are only
                    // considered when the buffer gives at least three tokens.
                    if (ifail == -399)
                    {
                        errorReturn = String.Format("Licence Key not found :\n" +
                            " The installation creates a 'Request or install license key' menu item \n" +
                            " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                            " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                            " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
                            );
                    }
                    else if (numMatches > 2)
                    {
                        name = matches[1].Value;
                        errorNumber = Int32.Parse(name);
                        // 99991 and 99992 both need exactly three tokens and differ only in ifail,
                        // 7 or 6. The message numbers here do not line up with those in g02bf and
                        // g02bg, so each method needs its own table.
                        if (name == "99991" && numMatches == 3 && ifail == 7)
                        {
                            errorReturn = String.Format("After observations with missing values were omitted,\n" +
                                "only one case remained.");
                        
                        }
                        else if (name == "99992" && numMatches == 3 && ifail == 6)
                        {
                            // Example: tokens [t0, "99992", t2] with ifail 6 produce the "no cases
                            // remained" text, and no values are read from later tokens.
                            errorReturn = String.Format("After observations with missing values were omitted,\n" +
                                "no cases remained.");
                        
                        }
                        else if (name == "99993" && numMatches == 6 && ifail == 4)
                        {
                            errorReturn = String.Format("On entry, I_vardef = {0}, kvar[(I_vardef)-1] = {1} and\n" +
                                " m = {2}.\n" +
                                " Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m.",matches[3].Value,matches[4].Value,matches[5].Value);
                        }
                        else if (name == "99994" && numMatches == 4 && ifail == 5)
                        {
                            // Token 3 holds the rejected mistyp. The constraint text lists 0 and 1
                            // as the accepted values.
                            errorReturn = String.Format("On entry, mistyp = {0}.\n" +
                                " Constraint: mistyp = 0 , 1.",matches[3].Value);
                        }
                        else if (name == "99995" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array r = {0} and nvars = {1}.\n" +
                                " Constraint: first dimension of array r >= nvars.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99996" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array ssp = {0} and nvars = {1}.\n" +
                                " Constraint: first dimension of array ssp >= nvars.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99997" && numMatches == 5 && ifail == 3)
                        {
                            errorReturn = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n" +
                                " Constraint: first dimension of array x >= n.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99998" && numMatches == 5 && ifail == 2)
                        {
                            errorReturn = String.Format("On entry, nvars = {0} and m = {1}.\n" +
                                " Constraint: nvars >= 2 and nvars <= m.",matches[3].Value,matches[4].Value);
                        }
                        else if (name == "99999" && numMatches == 4 && ifail == 1)
                        {
                            errorReturn = String.Format("On entry, n = {0}.\n" +
                                " Constraint: n >= 2.", matches[3].Value);
                        
                        }
                    }
                    // This prints the chosen text, or only the ifail value when nothing matched,
                    // and then continues to the copy-back.
                    PrintManager.Warning("\n  Message \n"
                        + errorReturn
                        + "\n    Call to    "
                        + func_name
                        + " returned with ifail = "
                        + ifail
                        + "\n");
                }
                // Output shapes are checked only after the native work is done. A too-small ssp
                // replaces the native status with -4000.
                if (ssp.Length == 0 && nvars == 1) ;
                else
                {
                    if (ssp.GetLength(0) < ldssp)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (ssp.GetLength(1) < nvars)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldssp < 0)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (nvars < 0)
                        throw new ZentaraException("Invalid dimension for array ssp : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                if (ssp.GetLength(0) > 0 && ssp.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldssp; ++_first_index)
                        for (_second_index = 0; _second_index < nvars; ++_second_index)
                            ssp[_first_index, _second_index] = _ssp_trans[_second_index, _first_index];
                // r is checked after ssp has been copied back, so a bad r leaves ssp already
                // filled.
                if (r.Length == 0 && nvars == 1) ;
                else
                {
                    if (r.GetLength(0) < ldr)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the first dimension is less than the required value " +
                            "",-4000);
                    if (r.GetLength(1) < nvars)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the second dimension is less than the required value " +
                            "",-4000);
                    if (ldr < 0)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the first dimension is negative  " +
                            "",-4000);
                    if (nvars < 0)
                        throw new ZentaraException("Invalid dimension for array r : " +
                            "Supplied value for the second dimension is negative  " +
                            "",-4000);
                }
                // This transposes back into the leading nvars-by-nvars block of r. Cells outside
                // that block are left as they were.
                if (r.GetLength(0) > 0 && r.GetLength(1) > 0)
                    for (_first_index = 0; _first_index < ldr; ++_first_index)
                        for (_second_index = 0; _second_index < nvars; ++_second_index)
                            r[_first_index, _second_index] = _r_trans[_second_index, _first_index];
                
            }
            catch (ZentaraException zentaraEx)
            {
                // A ZentaraException from a size check sets ifail to its number, which is -4000 here.
                ifail = zentaraEx.ErrorNumber;
                name = "g02bh";
                PrintManager.Warning("\n  Message : "
                    + zentaraEx.Message
                    + "\n   Call to   "
                    + name
                    + " returned with ifail " 
                    + ifail
                    + "\n");
            }
            catch (Exception Ex)
            {
                // Any exception other than ZentaraException, such as an unparsable message number,
                // ends up here as -9000.
                ifail = -9000;
                name = "g02bh";
                PrintManager.Warning("\n  Message : "
                    + Ex.Message
                    + "\n    Call to   "
                    + name
                    + " returned with ifail -9000, execution failed. "
                    );
            }
        }
}
}
