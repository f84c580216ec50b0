/*
 * Wraps five generator routines, g05pm, g05px, g05py, g05pz and g05rc, as static methods that
 * share one pattern: derive array lengths, call the matching routine ending in FT, then turn its
 * ifail code and 200-byte message buffer into a warning. g05px, g05py and g05pz hand the callee a
 * transposed buffer in place of the caller's 2-D array and copy it back afterwards. g05pm and
 * g05rc pass their arrays straight through. The integer array g05state.state is passed as the same
 * object on every call, so whatever the callee writes there is seen by the next call that uses
 * that G05State. No exception leaves any method: each one is caught and reported through ifail.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    /// <summary>
    /// ZENTARA class G05.
    /// </summary>
    public static partial class G05
    {
        /// <summary>
        /// <para>
        ///   <c>g05pm</c> generates a vector of pseudo-random numbers from an exponentially smoothed
        ///   process or a Holt–Winters process, or sets up the reference vector.
        /// </para>
        /// </summary>
        /// <param name="mode">
        ///   mode : <c>int</c>
        ///   <para>
        ///     The mode of operation.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>mode</c> = 0, 1 or 2.
        ///   </para>
        /// </param>
        /// <param name="n">
        ///   n : <c>int</c>
        ///   <para>
        ///     The number of pseudo-random numbers to be generated.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>n</c> ≥ 0.
        ///   </para>
        /// </param>
        /// <param name="itype">
        ///   itype : <c>int</c>
        ///   <para>
        ///     Determines the type of process; <c>itype</c> = 4 and <c>itype</c> = 5 are Holt–Winters processes.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>itype</c> = 1, 2, 3, 4 or 5.
        ///   </para>
        /// </param>
        /// <param name="p">
        ///   p : <c>int</c>
        ///   <para>
        ///     The length of the seasonal period (only used for <c>itype</c> = 4 and <c>itype</c> = 5).
        ///   </para>
        ///   <para>
        ///     Constraint: if <c>itype</c> = 4 or 5, <c>p</c> ≥ 2.
        ///   </para>
        /// </param>
        /// <param name="param">
        ///   param : <c>double</c>[]
        ///   <para>
        ///     The parameters of the process; 13 + <paramref name="p"/> elements for <c>itype</c> = 4 or 5, otherwise 13.
        ///   </para>
        /// </param>
        /// <param name="init">
        ///   init : <c>double</c>[]
        ///   <para>
        ///     The initial values; 2 + <paramref name="p"/> elements for <c>itype</c> = 4 or 5, 2 for <c>itype</c> = 2 or 3,
        ///     otherwise 1.
        ///   </para>
        /// </param>
        /// <param name="var">
        ///   var : <c>double</c>
        /// </param>
        /// <param name="r">
        ///   r : <c>double</c>[]
        ///   <para>
        ///     The reference vector.
        ///   </para>
        /// </param>
        /// <param name="g05state">
        ///   g05state : <c>G05.G05State</c>
        ///   <para>
        ///     The generator state.
        ///   </para>
        /// </param>
        /// <param name="e">
        ///   e : <c>double</c>[]
        /// </param>
        /// <param name="en">
        ///   en : <c>int</c>
        /// </param>
        /// <param name="x">
        ///   x : <c>double</c>[]
        ///   <para>
        ///     The generated pseudo-random numbers.
        ///   </para>
        /// </param>
        /// <param name="ifail">
        ///   ifail : <c>out</c> <c>int</c>
        ///   <para>
        ///     0 unless the function detects an error.
        ///   </para>
        /// </param>
        unsafe public static void g05pm(int mode, int n, int itype, int p, double[] param, double[] init, double @var, double[] r, G05.G05State g05state, double[] e, int en, double[] x, out int ifail)
        {
            // The out parameter is given a value first, so every path below, including both catch
            // blocks, leaves ifail defined; later steps overwrite it.
            ifail = 0;

            // Everything sits inside this try, so callers never see an exception and must read
            // ifail instead: 0 for success, a callee code, a ZentaraException number, or -9000.
            try
            {
                // The callee writes its diagnostic text into this buffer and is told its capacity
                // through message_size; bytes it leaves at zero decode to NUL characters, which
                // the tokenizer below ignores.
                byte[] message = new byte[200];
                int message_size = 200;

                // state refers to the same array object as g05state.state, so anything G05PMFT
                // writes into it lands in the caller's generator state.
                int[] state = g05state.state;

                /* Get dimensions of arrays */
                int lr = 0;
                // Length of r passed to the callee: itype 4 or 5 gives 4, itype 3 gives 3, and
                // every other value gives 1, including an out-of-range itype such as 7, which is
                // left for the callee to reject with code 3.
                if ((itype == 4) || (itype == 5))
                {
                    lr = 4;
                }
                else if (itype == 3)
                {
                    lr = 3;
                }
                else
                {
                    lr = 1;
                }
                // Length of init follows the parameter documentation: for itype 4 with p = 12 it
                // is 2 + 12 = 14; itype 2 or 3 gives 2; anything else gives 1.
                int linit = 0;
                if ((itype == 4) || (itype == 5))
                {
                    linit = 2 + p;
                }
                else if ((itype == 2) || (itype == 3))
                {
                    linit = 2;
                }
                else
                {
                    linit = 1;
                }
                // Length of param: with itype 5 and p = 4 this is 13 + 4 = 17, and for every other
                // itype it stays 13 whatever p holds.
                int lparam = 0;
                if ((itype == 4) || (itype == 5))
                {
                    lparam = 13 + p;
                }
                else
                {
                    lparam = 13;
                }
                // Reads state[0] only when en > 0 or var > 0, so on those paths an empty state
                // array raises an index exception, which the general catch turns into ifail -9000.
                int len_state = 0;
                if (en > 0)
                {
                    len_state = state[0];
                }
                else if (var > 0.0)
                {
                    len_state = state[0];
                }
                else
                {
                    len_state = 0;
                }
                // The lengths are copied into temporaries because they are passed by ref, so
                // anything the callee writes back lands in these copies and leaves lr, linit and
                // lparam untouched.
                int tmp_r = 0;
                tmp_r = lr;
                int tmp_init = 0;
                tmp_init = linit;
                int tmp_param = 0;
                tmp_param = lparam;
                int tmp_state = 0;
                // tmp_state is the full length of the state array, not the value stored in
                // state[0].
                tmp_state = state.GetLength(0);

                // ifail goes in as 1, since the parameter is input/output; the value the callee
                // leaves in it decides which of the branches below runs.
                ifail = 1;
                // All arrays go to G05PMFT as they are, with no copies, so outputs such as x and
                // the input/output param are written straight into the caller's arrays.
                G05PMFT(
                    /* mode    - Integer               - Input */ ref mode,
                    /* n       - Integer               - Input */ ref n,
                    /* itype   - Integer               - Input */ ref itype,
                    /* p       - Integer               - Input */ ref p,
                    /* param   - Double                - Input/Output */ param,
                    /* init    - Double                - Input */ init,
                    /* var     - Double                - Input */ ref var,
                    /* r       - Double                - Input */ r,
                    /* state   - Integer               - Input */ state,
                    /* e       - Double                - Input */ e,
                    /* en      - Integer               - Input */ ref en,
                    /* x       - Double                - Output */ x,
                    /* r_len   - Integer               - Input */ ref tmp_r,
                    /* init_le - Integer               - Input */ ref tmp_init,
                    /* param_l - Integer               - Input */ ref tmp_param,
                    /* state_l - Integer               - Input */ ref tmp_state,
                    /* msg     - String (length vary.) - Output */ message,
                    /* msg_sz  - Integer               - Input */ message_size,
                    /* ifail   - Integer               - Input/Output */ ref ifail);

                // A returned -1 produces no message at all; 0 also skips reporting; any other
                // value builds and prints a warning, even when no specific text matches.
                if (ifail == -1)
                {
                }
                else if (ifail != 0)
                {

                    // msgString8 stays empty when none of the branches below matches, and the
                    // warning is still printed with only the method name and ifail.
                    string msgString8 = "";
                    string name_9 = "g05pm";
                    ASCIIEncoding encoding10 = new ASCIIEncoding();
                    // All 200 bytes are decoded, including the zero bytes after the text, which
                    // become NUL characters.
                    string inputString11 = encoding10.GetString(message);
                    // The character class accepts letters, digits, hyphen (the middle "---" is a
                    // range from '-' to '-'), period and plus, so spaces, '=', commas and NULs
                    // split the text; a value such as -5 or 1.5e+3 stays a single token.
                    MatchCollection matches12 = Regex.Matches(inputString11, @"[a-zA-Z0-9---.\+]+");
                    // The token count selects the message layout: each branch below requires an
                    // exact count, 3 for a message with no values, 4 for one value, 5 for two and
                    // 7 for four.
                    int matches_count13 = matches12.Count;

                    // The licence case is tested before any token is read, so it gets its fixed
                    // text no matter what the buffer holds.
                    if (ifail == -399)
                    {
                        msgString8 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (matches_count13 > 2)
                    {
                        // Token 1 is the error code. Int32.Parse throws when it is not a decimal
                        // integer that fits an int, and the general catch then reports ifail -9000
                        // in place of this message. The branches still compare the string itself,
                        // so a token such as "01" parses but matches no branch.
                        string var_14 = matches12[1].Value;
                        int intvar_15 = Int32.Parse(var_14);
                        if (var_14 == "1")
                        {
                            // Both the token count and ifail must agree with the code in token 1.
                            // For example, a message with four tokens whose token 1 is "1" and
                            // whose token 3 is "7", together with ifail 1, gives "On entry, mode =
                            // 7".
                            if ((matches_count13 == 4) && (ifail == 1))
                            {
                                msgString8 = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.", matches12[3].Value);
                            }
                        }
                        else if (var_14 == "2")
                        {
                            // Same one-value layout as code 1, with token 3 shown as the rejected
                            // n.
                            if ((matches_count13 == 4) && (ifail == 2))
                            {
                                msgString8 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", matches12[3].Value);
                            }
                        }
                        else if (var_14 == "3")
                        {
                            // Token 3 holds the rejected itype, which the constraint text limits
                            // to 1 through 5.
                            if ((matches_count13 == 4) && (ifail == 3))
                            {
                                msgString8 = String.Format("On entry, itype = {0}.\n Constraint: itype = 1 , 2 , 3 , 4 , 5.", matches12[3].Value);
                            }
                        }
                        else if (var_14 == "4")
                        {
                            // Token 3 holds p; the constraint only applies when itype is 4 or 5.
                            if ((matches_count13 == 4) && (ifail == 4))
                            {
                                msgString8 = String.Format("On entry, p = {0}.\n Constraint: if itype = 4 , 5, p >= 2.", matches12[3].Value);
                            }
                        }
                        else if (var_14 == "5")
                        {
                            // Two values here: token 3 is the index into param and token 4 is the
                            // value found there, so five tokens are required.
                            if ((matches_count13 == 5) && (ifail == 5))
                            {
                                msgString8 = String.Format("On entry, param[{0}] = {1}.\n Constraint: 0 <= param[i] <= 1.", matches12[3].Value, matches12[4].Value);
                            }
                        }
                        else if (var_14 == "8")
                        {
                            // Three tokens means a code with no values; this text concerns the
                            // contents of r rather than its length.
                            if ((matches_count13 == 3) && (ifail == 8))
                            {
                                msgString8 = String.Format("On entry, some of the elements of the array r have been corrupted or\nhave not been initialized.");
                            }
                        }
                        else if (var_14 == "9")
                        {
                            // Code 9 carries no values, only the fixed text about the state
                            // vector.
                            if ((matches_count13 == 3) && (ifail == 9))
                            {
                                msgString8 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_14 == "12")
                        {
                            // Code 12 applies to the multiplicative Holt–Winters case and likewise
                            // carries no values.
                            if ((matches_count13 == 3) && (ifail == 12))
                            {
                                msgString8 = String.Format("Model unsuitable for multiplicative Holt–Winter, try a different set of\nparameters.");
                            }
                        }
                        else if (var_14 == "52")
                        {
                            // Code 52 uses the same index and value layout as code 5, with the
                            // tighter bound stated for itype 2.
                            if ((matches_count13 == 5) && (ifail == 52))
                            {
                                msgString8 = String.Format("On entry, param[{0}] = {1}.\n Constraint: if itype = 2, 0 < param[i] <= 1.", matches12[3].Value, matches12[4].Value);
                            }
                        }
                        else if (var_14 == "53")
                        {
                            // Code 53 is a third param check in the same layout, requiring only a
                            // non-negative value.
                            if ((matches_count13 == 5) && (ifail == 53))
                            {
                                msgString8 = String.Format("On entry, param[{0}] = {1}.\n Constraint: param[i] >= 0.", matches12[3].Value, matches12[4].Value);
                            }
                        }
                        else if (var_14 == "-999")
                        {
                            // Because the tokenizer keeps hyphens, -999 arrives as the single
                            // token "-999" and is compared here as a string.
                            if ((matches_count13 == 3) && (ifail == -999))
                            {
                                msgString8 = String.Format("Dynamic memory allocation failed.");
                            }
                        }

                    }

                    // This wrapper writes its warning through PrintManager.Warning, whereas the
                    // other four write through g05state.Warning.
                    PrintManager.Warning("\n  Message \n" + msgString8 +
                                         "\n    Call to    " + name_9 +
                                         " returned with ifail = " + ifail +
                                         "\n");
                }
            }
            catch (ZentaraException zentaraException17)
            {
                // ZentaraException carries its own number, for example -4000 for a dimension check,
                // and that number becomes ifail.
                ifail = zentaraException17.ErrorNumber;
                // The method name is given again here because the name_9 declared in the try block
                // is not in scope inside the catch.
                string name_16 = "g05pm";
                PrintManager.Warning("\n  Message : " + zentaraException17.Message +
                                     "\n   Call to   " + name_16 +
                                     " returned with ifail " + ifail + "\n");
            }
            catch (Exception exception18)
            {
                // Any other exception ends up here, for example a FormatException from
                // Int32.Parse, an index exception from state[0], or a NullReferenceException when
                // g05state or one of the arrays read above is null.
                ifail = -9000;
                string name_16 = "g05pm";
                PrintManager.Warning("\n  Message : " + exception18.Message +
                                     "\n    Call to   " + name_16 + " returned with ifail -9000, execution failed. ");
            }

            // Every path reaches this return with ifail set, and nothing is rethrown.
            return;
        }

        /// <summary>
        /// <para>
        ///   <c>g05px</c> generates pseudo-random sets of orthonormal real arrays.
        /// </para>
        /// </summary>
        /// <param name="side">
        ///   side : <c>string</c>
        ///   <para>
        ///     The side from which the arrays are extended: L or R. Only the first character is used.
        ///   </para>
        /// </param>
        /// <param name="init">
        ///   init : <c>string</c>
        ///   <para>
        ///     Indicates whether the initial arrays are given or generated internally. Only the first character is used.
        ///   </para>
        /// </param>
        /// <param name="m">
        ///   m : <c>int</c>
        ///   <para>
        ///     Constraint: if <c>side</c> = L, <c>m</c> > 1; otherwise <c>m</c> ≥ 1.
        ///   </para>
        /// </param>
        /// <param name="n">
        ///   n : <c>int</c>
        ///   <para>
        ///     Constraint: if <c>side</c> = R, <c>n</c> > 1; otherwise <c>n</c> ≥ 1.
        ///   </para>
        /// </param>
        /// <param name="g05state">
        ///   g05state : <c>G05.G05State</c>
        ///   <para>
        ///     The generator state.
        ///   </para>
        /// </param>
        /// <param name="a">
        ///   a[<paramref name="m"/>, <paramref name="n"/>] : <c>double</c>
        ///   <para>
        ///     The matrix of arrays.
        ///   </para>
        /// </param>
        /// <param name="ifail">
        ///   ifail : <c>out</c> <c>int</c>
        ///   <para>
        ///     0 unless the function detects an error.
        ///   </para>
        /// </param>
        unsafe public static void g05px(string side, string init, int m, int n, G05.G05State g05state, double[,] a, out int ifail)
        {
            // Set first so that ifail is defined on every path out of the method.
            ifail = 0;

            try
            {
                byte[] message = new byte[200];
                int message_size = 200;

                // Only the first character is kept, in upper case, so "left" becomes "L" and "r"
                // becomes "R"; an empty string becomes a single space, which the callee can then
                // reject with code 1. A null side throws here and ends as ifail -9000.
                if (side.Length == 0)
                {
                    side = " ";
                }
                else
                {
                    side = side.Substring(0, 1).ToUpper();
                }
                // init is reduced in the same way, to one upper-case character or a single space.
                if (init.Length == 0)
                {
                    init = " ";
                }
                else
                {
                    init = init.Substring(0, 1).ToUpper();
                }

                // genid is fixed at 1 and passed by ref.
                int genid = 1;
                int[] state = g05state.state;
                // Reading state[0] needs at least one element in the state array, otherwise the
                // general catch reports -9000.
                int subid = state[0];

                // Each one-character string is placed into a one-byte buffer by
                // ZentaraUtils.GetByteArrayFromString, and the callee receives the returned array.
                byte[] side_con1 = new byte[1];
                byte[] side_con2 = ZentaraUtils.GetByteArrayFromString(side, 1, side_con1);
                byte[] init_con3 = new byte[1];
                byte[] init_con4 = ZentaraUtils.GetByteArrayFromString(init, 1, init_con3);

                // The callee receives the full length of the state array as lstate.
                int lstate = g05state.state.Length;
                // la equals m, so a is expected to have at least m rows; la is both the leading
                // dimension given to the callee and the row count used for the copies.
                int la = m;

                // Both increments are 1 and are passed by value, unlike most of the integer
                // arguments.
                int incstate = 1;
                int inca = 1;

                /* Setup input arrays*/
                if ((a.Length == 0) && (n == 1)) { }/* do nothing;*/
                else {
                    // The size checks come before the sign checks, so a negative m passes this
                    // comparison and is caught two lines further on.
                    if (a.GetLength(0) < la) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (a.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (la < 0) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000); }
                }

                // C# rectangular arrays are row-major, so the n-by-la buffer filled with
                // new_a[j,i] = a[i,j] places a[i,j] at memory offset j*la + i, walking a column by
                // column. For m = 2 and n = 3, a[1,2] goes to new_a[2,1], which is offset 2*2 + 1
                // = 5.
                double[,] new_a = new double[n, la];
                // The input is copied in only when both dimensions of a are positive; otherwise
                // the buffer keeps the zeros it was created with, for example when an empty a is
                // accepted with n == 1.
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {

                    for (int i = 0; i < la; ++i)
                    {
                        for (int j = 0; j < n; ++j)
                        {
                            new_a[j, i] = a[i, j];
                        }
                    }
                }

                // ifail goes in as 1, and the callee's value replaces it.
                ifail = 1;
                // The callee reads and writes new_a, not a, so a changes only during the copy-back
                // further down.
                G05PXFT(
                    /* genid   - Integer               - Input */ ref genid,
                    /* side_co - Discrete              - Input */ side_con2,
                    /* inca    - Integer               - Input */ inca,
                    /* init_co - Discrete              - Input */ init_con4,
                    /* incstat - Integer               - Input */ incstate,
                    /* m       - Integer               - Input */ ref m,
                    /* n       - Integer               - Input */ ref n,
                    /* state   - Integer               - Input */ g05state.state,
                    /* a       - Double                - Input/Output */ new_a,
                    /* la      - Integer               - Input */ ref la,
                    /* lstate  - Integer               - Input */ ref lstate,
                    /* msg     - String (length vary.) - Output */ message,
                    /* msg_sz  - Integer               - Input */ message_size,
                    /* ifail   - Integer               - Input/Output */ ref ifail);

                // -1 and 0 skip reporting; any other code prints a warning, with or without
                // matching text.
                if (ifail == -1)
                {
                }
                else if (ifail != 0)
                {

                    string msgString23 = "";
                    string name_24 = "g05px";
                    ASCIIEncoding encoding25 = new ASCIIEncoding();
                    string inputString26 = encoding25.GetString(message);
                    // Same tokenizer as in g05pm: letters, digits, '-', '.' and '+' form tokens,
                    // and everything else separates them.
                    MatchCollection matches27 = Regex.Matches(inputString26, @"[a-zA-Z0-9---.\+]+");
                    int matches_count28 = matches27.Count;

                    if (ifail == -399)
                    {
                        // Fixed licence text, chosen before token 1 is parsed.
                        msgString23 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (matches_count28 > 2)
                    {
                        string var_29 = matches27[1].Value;
                        // A token 1 that is not a valid integer throws here, turning the result
                        // into ifail -9000.
                        int intvar_30 = Int32.Parse(var_29);
                        if (var_29 == "1")
                        {
                            if ((matches_count28 == 4) && (ifail == 1))
                            {
                                // Token 3 is the side character as the callee reported it; for a
                                // side that was given as an empty string it is the single space
                                // set above, which the tokenizer drops, so the four-token layout
                                // may not match.
                                msgString23 = String.Format("On entry, side is not valid: side = '{0}'.", matches27[3].Value);
                            }
                        }
                        else if (var_29 == "2")
                        {
                            if ((matches_count28 == 4) && (ifail == 2))
                            {
                                msgString23 = String.Format("On entry, init is not valid: init = '{0}'.", matches27[3].Value);
                            }
                        }
                        else if (var_29 == "3")
                        {
                            if ((matches_count28 == 5) && (ifail == 3))
                            {
                                // Codes 3 and 31 print the same text, with side in token 3 and m
                                // in token 4.
                                msgString23 = String.Format("On entry, side = {0}, m = {1}.\n Constraint: if side = L, m > 1;\notherwise m >= 1.", matches27[3].Value, matches27[4].Value);
                            }
                        }
                        else if (var_29 == "31")
                        {
                            if ((matches_count28 == 5) && (ifail == 31))
                            {
                                msgString23 = String.Format("On entry, side = {0}, m = {1}.\n Constraint: if side = L, m > 1;\notherwise m >= 1.", matches27[3].Value, matches27[4].Value);
                            }
                        }
                        else if (var_29 == "4")
                        {
                            if ((matches_count28 == 5) && (ifail == 4))
                            {
                                // Codes 4 and 41 likewise share one text, with side in token 3 and
                                // n in token 4.
                                msgString23 = String.Format("On entry, side = {0}, n = {1}.\n Constraint: if side = R, n > 1;\notherwise n >= 1.", matches27[3].Value, matches27[4].Value);
                            }
                        }
                        else if (var_29 == "41")
                        {
                            if ((matches_count28 == 5) && (ifail == 41))
                            {
                                msgString23 = String.Format("On entry, side = {0}, n = {1}.\n Constraint: if side = R, n > 1;\notherwise n >= 1.", matches27[3].Value, matches27[4].Value);
                            }
                        }
                        else if (var_29 == "5")
                        {
                            if ((matches_count28 == 3) && (ifail == 5))
                            {
                                // Codes 5 and 8 both report the state vector and carry no values.
                                msgString23 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_29 == "7")
                        {
                            if ((matches_count28 == 5) && (ifail == 7))
                            {
                                // Token 3 is the first dimension the callee saw, which is la, and
                                // token 4 is m.
                                msgString23 = String.Format("On entry, first dimension of array a = {0} and m = {1}.\n Constraint: first dimension of array a >= m.", matches27[3].Value, matches27[4].Value);
                            }
                        }
                        else if (var_29 == "8")
                        {
                            if ((matches_count28 == 3) && (ifail == 8))
                            {
                                msgString23 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_29 == "-999")
                        {
                            if ((matches_count28 == 3) && (ifail == -999))
                            {
                                msgString23 = String.Format("Dynamic memory allocation failed.");
                            }
                        }

                    }

                    // Reported through g05state.Warning, so the output goes wherever that G05State
                    // sends warnings.
                    g05state.Warning("\n  Message \n" + msgString23 +
                                         "\n    Call to    " + name_24 +
                                         " returned with ifail = " + ifail +
                                         "\n");
                }

                // The same dimension checks run again after the call, using la and n as they stand
                // after the callee, since both were passed by ref.
                if ((a.Length == 0) && (n == 1)) { }/* do nothing;*/
                else {
                    if (a.GetLength(0) < la) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (a.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (la < 0) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000); }
                }

                // The copy-back runs whenever a has both dimensions positive, including after a
                // nonzero ifail, because reporting above does not return; a then holds whatever
                // the callee left in new_a.
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {

                    for (int i = 0; i < la; ++i)
                    {
                        for (int j = 0; j < n; ++j)
                        {
                            // This is the inverse of the mapping used before the call, so element
                            // a[i,j] reads back from memory offset j*la + i of the buffer.
                            a[i, j] = new_a[j, i];
                        }
                    }
                }

            }
            catch (ZentaraException zentaraException32)
            {
                // A -4000 thrown by the checks before the call means the callee never ran; the
                // number becomes ifail as it is.
                ifail = zentaraException32.ErrorNumber;
                string name_24 = "g05px";
                g05state.Warning("\n  Message : " + zentaraException32.Message +
                                     "\n   Call to   " + name_24 +
                                     " returned with ifail " + ifail + "\n");
            }
            catch (Exception exception33)
            {
                // Everything else, including a null side, init, a or g05state, ends as -9000 with
                // the exception's own message.
                ifail = -9000;
                string name_24 = "g05px";
                g05state.Warning("\n  Message : " + exception33.Message +
                                     "\n    Call to   " + name_24 + " returned with ifail -9000, execution failed. ");
            }

            return;
        }

        /// <summary>
        /// <para>
        ///   <c>g05py</c> generates a pseudo-random n by n matrix from the given eigenvalues.
        /// </para>
        /// </summary>
        /// <param name="n">
        ///   n : <c>int</c>
        ///   <para>
        ///     The size of the matrix.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>n</c> ≥ 1.
        ///   </para>
        /// </param>
        /// <param name="d">
        ///   d[<paramref name="n"/>] : <c>double</c>
        ///   <para>
        ///     The eigenvalues; none may be negative and they must sum to <paramref name="n"/>.
        ///   </para>
        /// </param>
        /// <param name="eps">
        ///   eps : <c>double</c>
        ///   <para>
        ///     Constraint: <c>eps</c> ≥ n * machine precision value as defined by the routine <c>x02aj</c>.
        ///   </para>
        /// </param>
        /// <param name="g05state">
        ///   g05state : <c>G05.G05State</c>
        ///   <para>
        ///     The generator state.
        ///   </para>
        /// </param>
        /// <param name="c">
        ///   c[<paramref name="n"/>, <paramref name="n"/>] : <c>double</c>
        ///   <para>
        ///     The generated matrix.
        ///   </para>
        /// </param>
        /// <param name="ifail">
        ///   ifail : <c>out</c> <c>int</c>
        ///   <para>
        ///     0 unless the function detects an error.
        ///   </para>
        /// </param>
        unsafe public static void g05py(int n, double[] d, double eps, G05.G05State g05state, double[,] c, out int ifail)
        {
            // Set first so that every path out of the method leaves ifail defined.
            ifail = 0;

            try
            {
                byte[] message = new byte[200];
                int message_size = 200;

                // genid is fixed at 1; state[0] is read next, so an empty state array ends as
                // -9000.
                int genid = 1;
                int[] state = g05state.state;
                int subid = state[0];
                int lstate = g05state.state.Length;
                // lc equals n because c is n by n; it serves as the leading dimension for the
                // callee and as the row count for the copy-back.
                int lc = n;

                // Only the signs are checked before the call; whether c is large enough is checked
                // after G05PYFT returns.
                if (n < 0) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000); }
                if (lc < 0) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000); }

                // The n-by-n buffer starts at all zeros and nothing is copied into it, since c is
                // output only; new_c[j,i] later becomes c[i,j].
                double[,] new_c = new double[n, lc];

                // ifail goes in as 1, and the callee's value replaces it.
                ifail = 1;
                // d is passed directly as input/output, so any change the callee makes is seen in
                // the caller's eigenvalue array.
                G05PYFT(
                    /* genid   - Integer               - Input */ ref genid,
                    /* n       - Integer               - Input */ ref n,
                    /* d       - Double                - Input/Output */ d,
                    /* eps     - Double                - Input */ ref eps,
                    /* state   - Integer               - Input */ g05state.state,
                    /* c       - Double               - Output */ new_c,
                    /* lc      - Integer               - Input */ ref lc,
                    /* lstate  - Integer               - Input */ ref lstate,
                    /* msg     - String (length vary.) - Output */ message,
                    /* msg_sz  - Integer               - Input */ message_size,
                    /* ifail   - Integer               - Input/Output */ ref ifail);

                // -1 and 0 skip reporting; any other code prints a warning.
                if (ifail == -1)
                {
                }
                else if (ifail != 0)
                {

                    string msgString34 = "";
                    string name_35 = "g05py";
                    ASCIIEncoding encoding36 = new ASCIIEncoding();
                    string inputString37 = encoding36.GetString(message);
                    // Same tokenizer as the other wrappers: token 1 is the code, and tokens from 3
                    // on are the values.
                    MatchCollection matches38 = Regex.Matches(inputString37, @"[a-zA-Z0-9---.\+]+");
                    int matches_count39 = matches38.Count;

                    if (ifail == -399)
                    {
                        msgString34 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (matches_count39 > 2)
                    {
                        string var_40 = matches38[1].Value;
                        int intvar_41 = Int32.Parse(var_40);
                        // Code 1 carries n in token 3.
                        if (var_40 == "1")
                        {
                            if ((matches_count39 == 4) && (ifail == 1))
                            {
                                msgString34 = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", matches38[3].Value);
                            }
                        }
                        else if (var_40 == "2")
                        {
                            if ((matches_count39 == 3) && (ifail == 2))
                            {
                                // Codes 2 and 22 are separate eigenvalue checks: one for a
                                // negative eigenvalue and one for eigenvalues that do not sum to
                                // n, both with no values.
                                msgString34 = String.Format("On entry, an eigenvalue is negative.");
                            }
                        }
                        else if (var_40 == "22")
                        {
                            if ((matches_count39 == 3) && (ifail == 22))
                            {
                                msgString34 = String.Format("On entry, the eigenvalues do not sum to n.");
                            }
                        }
                        else if (var_40 == "3")
                        {
                            if ((matches_count39 == 4) && (ifail == 3))
                            {
                                // Token 3 is the eps that was rejected; the bound it is compared
                                // with scales with n.
                                msgString34 = String.Format("On entry, eps = {0}.\n Constraint: eps >= n* machine precision value as defined by the routine x02aj .", matches38[3].Value);
                            }
                        }
                        else if (var_40 == "4")
                        {
                            if ((matches_count39 == 3) && (ifail == 4))
                            {
                                // Codes 4 and 7 print the same state-vector text.
                                msgString34 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_40 == "5")
                        {
                            if ((matches_count39 == 3) && (ifail == 5))
                            {
                                // Code 5 is reported after the matrix has been produced; the text
                                // suggests a larger eps or another seed.
                                msgString34 = String.Format("The diagonals of the returned matrix are not unity, try increasing\nthe value of eps, or rerun the code using a different seed.");
                            }
                        }
                        else if (var_40 == "6")
                        {
                            if ((matches_count39 == 5) && (ifail == 6))
                            {
                                // Token 3 is the first dimension the callee saw, which is lc
                                // (equal to n), and token 4 is n.
                                msgString34 = String.Format("On entry, first dimension of array c = {0} and n = {1}.\n Constraint: first dimension of array c >= n.", matches38[3].Value, matches38[4].Value);
                            }
                        }
                        else if (var_40 == "7")
                        {
                            if ((matches_count39 == 3) && (ifail == 7))
                            {
                                msgString34 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_40 == "-999")
                        {
                            if ((matches_count39 == 3) && (ifail == -999))
                            {
                                msgString34 = String.Format("Dynamic memory allocation failed.");
                            }
                        }

                    }

                    // Reported through g05state.Warning.
                    g05state.Warning("\n  Message \n" + msgString34 +
                                         "\n    Call to    " + name_35 +
                                         " returned with ifail = " + ifail +
                                         "\n");
                }

                // These checks run only after the call, so an undersized c is reported as -4000
                // after G05PYFT has already run, and c is then left unchanged. An empty c with n
                // == 1 skips the checks.
                if ((c.Length == 0) && (n == 1)) {/* do nothing;*/ } else {
                    if (c.GetLength(0) < lc) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (c.GetLength(1) < n) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (lc < 0) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000); }
                    if (n < 0) { throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000); }
                }

                // The copy-back runs even when ifail is nonzero, overwriting c with the buffer's
                // contents.
                if ((c.GetLength(0) > 0) && (c.GetLength(1) > 0))
                {

                    for (int i = 0; i < lc; ++i)
                    {
                        for (int j = 0; j < n; ++j)
                        {
                            // Transposed read: for n = 3, c[0,2] receives new_c[2,0], the element
                            // at memory offset 2*3 + 0 = 6 of the buffer.
                            c[i, j] = new_c[j, i];
                        }
                    }
                }

            }
            catch (ZentaraException zentaraException44)
            {
                // A -4000 from the checks after the call replaces any ifail the callee returned.
                ifail = zentaraException44.ErrorNumber;
                string name_35 = "g05py";
                g05state.Warning("\n  Message : " + zentaraException44.Message +
                                     "\n   Call to   " + name_35 +
                                     " returned with ifail " + ifail + "\n");
            }
            catch (Exception exception45)
            {
                // Any other exception, such as a null d, c or g05state, becomes -9000.
                ifail = -9000;
                string name_35 = "g05py";
                g05state.Warning("\n  Message : " + exception45.Message +
                                     "\n    Call to   " + name_35 + " returned with ifail -9000, execution failed. ");
            }

            return;
        }

        /// <summary>
        /// <para>
        ///   <c>g05pz</c> generates a pseudo-random table of integers with fixed totals for the rows and columns of the
        ///   table.
        /// </para>
        /// </summary>
        /// <param name="mode">
        ///   mode : <c>int</c>
        ///   <para>
        ///     The mode of operation.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>mode</c> = 0, 1 or 2.
        ///   </para>
        /// </param>
        /// <param name="nrow">
        ///   nrow : <c>int</c>
        ///   <para>
        ///     Number of rows of the table. Constraint: <c>nrow</c> ≥ 2.
        ///   </para>
        /// </param>
        /// <param name="ncol">
        ///   ncol : <c>int</c>
        ///   <para>
        ///     Number of columns of the table. Constraint: <c>ncol</c> ≥ 2.
        ///   </para>
        /// </param>
        /// <param name="totr">
        ///   totr[<paramref name="nrow"/>] : <c>int</c>
        ///   <para>
        ///     The totals for each row of the table.
        ///   </para>
        /// </param>
        /// <param name="totc">
        ///   totc[<paramref name="ncol"/>] : <c>int</c>
        ///   <para>
        ///     The totals for each column of the table.
        ///   </para>
        /// </param>
        /// <param name="r">
        ///   r : <c>double</c>[]
        ///   <para>
        ///     The reference vector.
        ///   </para>
        /// </param>
        /// <param name="g05state">
        ///   g05state : <c>G05.G05State</c>
        ///   <para>
        ///     The generator state.
        ///   </para>
        /// </param>
        /// <param name="x">
        ///   x[<paramref name="nrow"/>, <paramref name="ncol"/>] : <c>int</c>
        ///   <para>
        ///     The generated table.
        ///   </para>
        /// </param>
        /// <param name="ifail">
        ///   ifail : <c>out</c> <c>int</c>
        ///   <para>
        ///     0 unless the function detects an error.
        ///   </para>
        /// </param>
        unsafe public static void g05pz(int mode, int nrow, int ncol, int[] totr, int[] totc, double[] r, G05.G05State g05state, int[,] x, out int ifail)
        {
            // Set first so that ifail is defined on every exit.
            ifail = 0;

            try
            {
                byte[] message = new byte[200];
                int message_size = 200;

                // genid is fixed at 1; reading state[0] means an empty state array ends as -9000.
                int genid = 1;
                int[] state = g05state.state;
                int subid = state[0];
                int ldx = nrow;
                // The real length of r is passed so the callee can compare it with the length it
                // needs, which is what code 7 reports.
                int lr = r.GetLength(0);
                int lstate = g05state.state.Length;
                // ldx100 equals nrow and is the leading dimension actually passed to the callee;
                // it also bounds the rows of the copy-back.
                int ldx100 = nrow;

                // Only the signs of ncol and nrow are checked before the call; the size of x is
                // checked after it.
                if (ncol < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                if (ldx100 < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }

                // Zero-filled ncol-by-nrow buffer; row-major storage puts the callee's element for
                // row i and column j at offset j*nrow + i.
                int[,] new_x = new int[ncol, ldx100];

                // ifail goes in as 1, and the callee's value replaces it.
                ifail = 1;
                // totr, totc and r are passed directly. r is input/output, and code 6 compares
                // nrow and ncol with the values recorded when r was set up in an earlier call, so
                // r is expected to be kept between calls.
                G05PZFT(
                    /* genid   - Integer               - Input */ ref genid,
                    /* mode    - Integer               - Input */ ref mode,
                    /* nrow    - Integer               - Input */ ref nrow,
                    /* ncol    - Integer               - Input */ ref ncol,
                    /* totr    - Integer               - Input */ totr,
                    /* totc    - Integer               - Input */ totc,
                    /* r       - Double                - Input/Output */ r,
                    /* lr      - Integer               - Input */ ref lr,
                    /* state   - Integer               - Input */ g05state.state,
                    /* x       - Integer               - Output */ new_x,
                    /* ldx     - Integer               - Input */ ref ldx100,
                    /* lstate  - Integer               - Input */ ref lstate,
                    /* msg     - String (length vary.) - Output */ message,
                    /* msg_sz  - Integer               - Input */ message_size,
                    /* ifail   - Integer               - Input/Output */ ref ifail);

                // -1 and 0 skip reporting; any other code prints a warning.
                if (ifail == -1)
                {
                }
                else if (ifail != 0)
                {

                    string msgString46 = "";
                    string name_47 = "g05pz";
                    ASCIIEncoding encoding48 = new ASCIIEncoding();
                    string inputString49 = encoding48.GetString(message);
                    // Same tokenizer: token 1 is the code, and tokens from 3 on are the reported
                    // values.
                    MatchCollection matches50 = Regex.Matches(inputString49, @"[a-zA-Z0-9---.\+]+");
                    int matches_count51 = matches50.Count;

                    if (ifail == -399)
                    {
                        msgString46 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (matches_count51 > 2)
                    {
                        string var_52 = matches50[1].Value;
                        int intvar_53 = Int32.Parse(var_52);
                        if (var_52 == "1")
                        {
                            if ((matches_count51 == 4) && (ifail == 1))
                            {
                                // Code 1 carries the mode in token 3.
                                msgString46 = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.", matches50[3].Value);
                            }
                        }
                        else if (var_52 == "2")
                        {
                            if ((matches_count51 == 4) && (ifail == 2))
                            {
                                msgString46 = String.Format("On entry, nrow = {0}.\n Constraint: nrow >= 2.", matches50[3].Value);
                            }
                        }
                        else if (var_52 == "3")
                        {
                            if ((matches_count51 == 4) && (ifail == 3))
                            {
                                msgString46 = String.Format("On entry, ncol = {0}.\n Constraint: ncol >= 2.", matches50[3].Value);
                            }
                        }
                        else if (var_52 == "4")
                        {
                            if ((matches_count51 == 3) && (ifail == 4))
                            {
                                // Codes 4 and 24 print the same text about totr and carry no
                                // values.
                                msgString46 = String.Format("On entry, at least one element of totr is negative or totr sums to zero.");
                            }
                        }
                        else if (var_52 == "24")
                        {
                            if ((matches_count51 == 3) && (ifail == 24))
                            {
                                msgString46 = String.Format("On entry, at least one element of totr is negative or totr sums to zero.");
                            }
                        }
                        else if (var_52 == "5")
                        {
                            if ((matches_count51 == 3) && (ifail == 5))
                            {
                                // Code 5 concerns totc only.
                                msgString46 = String.Format("On entry, totc has at least one negative element.");
                            }
                        }
                        else if (var_52 == "25")
                        {
                            if ((matches_count51 == 5) && (ifail == 25))
                            {
                                // Code 25 has two values: token 3 is the sum of totr and token 4
                                // the sum of totc.
                                msgString46 = String.Format("On entry, the arrays totr and totc do not sum to the same total:\n totr array total is {0}, totc array total is\n{1}.", matches50[3].Value, matches50[4].Value);
                            }
                        }
                        else if (var_52 == "6")
                        {
                            if ((matches_count51 == 7) && (ifail == 6))
                            {
                                // Seven tokens give four values in order: the earlier nrow, the
                                // current nrow, the earlier ncol and the current ncol, in tokens 3
                                // to 6.
                                msgString46 = String.Format("nrow or ncol is not the same as when r was set up in a previous call.\n Previous value of nrow = {0} and\n nrow = {1}.\n Previous value of ncol = {2} and\n ncol = {3}.", matches50[3].Value, matches50[4].Value, matches50[5].Value, matches50[6].Value);
                            }
                        }
                        else if (var_52 == "7")
                        {
                            if ((matches_count51 == 5) && (ifail == 7))
                            {
                                // Token 3 is the length of r that was passed in and token 4 is the
                                // minimum the callee needs.
                                msgString46 = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.", matches50[3].Value, matches50[4].Value);
                            }
                        }
                        else if (var_52 == "8")
                        {
                            if ((matches_count51 == 3) && (ifail == 8))
                            {
                                // Codes 8 and 13 print the same state-vector text.
                                msgString46 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_52 == "10")
                        {
                            if ((matches_count51 == 5) && (ifail == 10))
                            {
                                // Token 3 is the first dimension the callee saw, which is ldx100
                                // (equal to nrow), and token 4 is nrow.
                                msgString46 = String.Format("On entry, first dimension of array x = {0} and nrow = {1}.\n Constraint: first dimension of array x >= nrow.", matches50[3].Value, matches50[4].Value);
                            }
                        }
                        else if (var_52 == "13")
                        {
                            if ((matches_count51 == 3) && (ifail == 13))
                            {
                                msgString46 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_52 == "-999")
                        {
                            if ((matches_count51 == 3) && (ifail == -999))
                            {
                                msgString46 = String.Format("Dynamic memory allocation failed.");
                            }
                        }

                    }

                    // Reported through g05state.Warning.
                    g05state.Warning("\n  Message \n" + msgString46 +
                                         "\n    Call to    " + name_47 +
                                         " returned with ifail = " + ifail +
                                         "\n");
                }

                // These checks come after the call, so an x with fewer than nrow rows or ncol
                // columns throws -4000 and is left unchanged. An empty x with ncol == 1 skips
                // them.
                if ((x.Length == 0) && (ncol == 1)) {/* do nothing;*/ } else {
                    if (x.GetLength(0) < ldx100) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000); }
                    if (x.GetLength(1) < ncol) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000); }
                    if (ldx100 < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                    if (ncol < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }
                }

                // Runs also after a nonzero ifail. For nrow = 2 and ncol = 3, x[1,2] receives
                // new_x[2,1].
                if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
                {

                    for (int i = 0; i < ldx100; ++i)
                    {
                        for (int j = 0; j < ncol; ++j)
                        {
                            x[i, j] = new_x[j, i];
                        }
                    }
                }

            }
            catch (ZentaraException zentaraException56)
            {
                // A -4000 thrown after the call replaces whatever ifail the callee returned.
                ifail = zentaraException56.ErrorNumber;
                string name_47 = "g05pz";
                g05state.Warning("\n  Message : " + zentaraException56.Message +
                                     "\n   Call to   " + name_47 +
                                     " returned with ifail " + ifail + "\n");
            }
            catch (Exception exception57)
            {
                // Any other exception, such as a null totr, r, x or g05state, becomes -9000.
                ifail = -9000;
                string name_47 = "g05pz";
                g05state.Warning("\n  Message : " + exception57.Message +
                                     "\n    Call to   " + name_47 + " returned with ifail -9000, execution failed. ");
            }

            return;
        }

        /// <summary>
        /// <para>
        ///   <c>g05rc</c> generates pseudo-random Cholesky factors of a real non-negative semidefinite symmetric
        ///   covariance matrix C.
        /// </para>
        /// </summary>
        /// <param name="mode">
        ///   mode : <c>int</c>
        ///   <para>
        ///     The mode of operation.
        ///   </para>
        ///   <para>
        ///     Constraint: <c>mode</c> = 0, 1 or 2.
        ///   </para>
        /// </param>
        /// <param name="n">
        ///   n : <c>int</c>
        ///   <para>
        ///     Constraint: <paramref name="n"/> ≥ 0.
        ///   </para>
        /// </param>
        /// <param name="df">
        ///   df : <c>int</c>
        ///   <para>
        ///     The number of degrees of freedom.
        ///   </para>
        ///   <para>
        ///     Constraint: <paramref name="df"/> ≥ 3.
        ///   </para>
        /// </param>
        /// <param name="m">
        ///   m : <c>int</c>
        ///   <para>
        ///     Constraint: <paramref name="m"/> > 0.
        ///   </para>
        /// </param>
        /// <param name="c">
        ///   c : <c>double</c>[,]
        ///   <para>
        ///     The covariance matrix.
        ///   </para>
        /// </param>
        /// <param name="r">
        ///   r : <c>double</c>[]
        ///   <para>
        ///     The reference vector.
        ///   </para>
        /// </param>
        /// <param name="g05state">
        ///   g05state : <c>G05.G05State</c>
        ///   <para>
        ///     The generator state.
        ///   </para>
        /// </param>
        /// <param name="x">
        ///   x : <c>double</c>[,]
        ///   <para>
        ///     The generated values.
        ///   </para>
        /// </param>
        /// <param name="ifail">
        ///   ifail : <c>out</c> <c>int</c>
        ///   <para>
        ///     0 unless the function detects an error.
        ///   </para>
        /// </param>
        unsafe public static void g05rc(int mode, int n, int df, int m, double[,] c, double[] r, G05.G05State g05state, double[,] x, out int ifail)
        {
            // Set first so that ifail is defined on every path.
            ifail = 0;

            try
            {
                byte[] message = new byte[200];
                int message_size = 200;

                // sorder is fixed at "L", and both normalization blocks leave it as "L"; it
                // reaches the callee as one byte.
                string sorder = "L";
                if (sorder.Length == 0)
                {
                    sorder = " ";
                }
                else
                {
                    sorder = sorder.Substring(0, 1).ToUpper();
                }
                if (sorder.Length == 0)
                {
                    sorder = " ";
                }
                else
                {
                    sorder = sorder.Substring(0, 1).ToUpper();
                }

                // With tmp_nq fixed at 2 the test below always selects n, so tmp_ld equals n.
                int tmp_nq = 2;
                int[] state = g05state.state;
                // Reading state[0] requires a non-empty state array; otherwise the general catch
                // reports -9000.
                int subid1 = state[0];

                byte[] sorder_con1 = new byte[1];
                byte[] sorder_con2 = ZentaraUtils.GetByteArrayFromString(sorder, 1, sorder_con1);

                // The full length of r is passed so the callee can check it, which is what code 8
                // reports.
                int lr = r.GetLength(0);
                int tmp_ld = 0;
                if (tmp_nq == 1)
                {
                    tmp_ld = m;
                }
                else
                {
                    tmp_ld = n;
                }
                int lstate = g05state.state.Length;
                // ldc and ldx are each array's second dimension, the length of one row in C#'s
                // row-major layout; for c declared as double[4,4], ldc is 4. Unlike g05px, g05py
                // and g05pz, no transposed buffer is made, and c and x go to the callee unchanged.
                int ldc = c.GetLength(1);
                int ldx = x.GetLength(1);

                // inca is 1 and is passed by value.
                int inca = 1;

                /* Setup input arrays*/

                if (tmp_ld < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000); }
                // Only signs are checked here; a negative n makes tmp_ld negative and throws -4000
                // before the callee runs.
                if (ldx < 0) { throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000); }

                // ifail goes in as 1, and the callee's value replaces it.
                ifail = 1;
                // x is written directly into the caller's array, and r is updated in place; tmp_ld
                // is input/output, so any value the callee writes back stays in this local.
                G05RCFT(
                    /* mode    - Integer               - Input */ ref mode,
                    /* n       - Integer               - Input */ ref n,
                    /* df      - Integer               - Input */ ref df,
                    /* m       - Integer               - Input */ ref m,
                    /* c       - Double                - Input */ c,
                    /* ldc     - Integer               - Input */ ref ldc,
                    /* r       - Double                - Input/Output */ r,
                    /* lr      - Integer               - Input */ ref lr,
                    /* state   - Integer               - Input */ g05state.state,
                    /* x       - Double                - Output */ x,
                    /* ldx     - Integer               - Input */ ref ldx,
                    /* ld      - Integer               - Input/Output */ ref tmp_ld,
                    /* lstate  - Integer               - Input */ ref lstate,
                    /* nq      - Integer               - Input */ ref tmp_nq,
                    /* sorder_ - Discrete              - Input */ sorder_con2,
                    /* inca    - Integer               - Input */ inca,
                    /* msg     - String (length vary.) - Output */ message,
                    /* msg_sz  - Integer               - Input */ message_size,
                    /* ifail   - Integer               - Input/Output */ ref ifail);

                // -1 and 0 skip reporting; any other code prints a warning.
                if (ifail == -1)
                {
                }
                else if (ifail != 0)
                {

                    string msgString58 = "";
                    string name_59 = "g05rc";
                    ASCIIEncoding encoding60 = new ASCIIEncoding();
                    string inputString61 = encoding60.GetString(message);
                    // Same tokenizer: token 1 is the code, and tokens 3 and 4 are the values.
                    MatchCollection matches62 = Regex.Matches(inputString61, @"[a-zA-Z0-9---.\+]+");
                    int matches_count63 = matches62.Count;

                    if (ifail == -399)
                    {
                        msgString58 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (matches_count63 > 2)
                    {
                        string var_64 = matches62[1].Value;
                        int intvar_65 = Int32.Parse(var_64);
                        if (var_64 == "1")
                        {
                            if ((matches_count63 == 4) && (ifail == 1))
                            {
                                // Codes 1 to 4 each carry one value in token 3: mode, n, df and m
                                // in turn.
                                msgString58 = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.", matches62[3].Value);
                            }
                        }
                        else if (var_64 == "2")
                        {
                            if ((matches_count63 == 4) && (ifail == 2))
                            {
                                msgString58 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", matches62[3].Value);
                            }
                        }
                        else if (var_64 == "3")
                        {
                            if ((matches_count63 == 4) && (ifail == 3))
                            {
                                msgString58 = String.Format("On entry, df = {0}.\n Constraint: df >= 3.", matches62[3].Value);
                            }
                        }
                        else if (var_64 == "4")
                        {
                            if ((matches_count63 == 4) && (ifail == 4))
                            {
                                msgString58 = String.Format("On entry, m = {0}.\n Constraint: m > 0.", matches62[3].Value);
                            }
                        }
                        else if (var_64 == "5")
                        {
                            if ((matches_count63 == 3) && (ifail == 5))
                            {
                                // Code 5 concerns C itself and carries no values.
                                msgString58 = String.Format("On entry, the covariance matrix C is not positive semidefinite\nto machine precision value as defined by the routine x02aj .");
                            }
                        }
                        else if (var_64 == "6")
                        {
                            if ((matches_count63 == 5) && (ifail == 6))
                            {
                                // Token 3 is the ldc the callee saw, taken above from c's second
                                // dimension, and token 4 is m.
                                msgString58 = String.Format("On entry, first dimension of array c = {0} and m = {1}.\n Constraint: first dimension of array c >= m.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if (var_64 == "7")
                        {
                            if ((matches_count63 == 5) && (ifail == 7))
                            {
                                // Code 7 compares m with the value recorded when r was set up
                                // earlier, so the same r is expected across calls with an
                                // unchanged m.
                                msgString58 = String.Format("m is not the same as when r was set up in a previous call.\n Previous value of m = {0} and\n m = {1}.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if (var_64 == "8")
                        {
                            if ((matches_count63 == 5) && (ifail == 8))
                            {
                                // Token 3 is the length of r that was passed in and token 4 is the
                                // length required.
                                msgString58 = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if (var_64 == "9")
                        {
                            if ((matches_count63 == 3) && (ifail == 9))
                            {
                                // Codes 9 and 13 print the same state-vector text.
                                msgString58 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_64 == "11")
                        {
                            if ((matches_count63 == 5) && (ifail == 11))
                            {
                                // Token 3 is the ldx the callee saw, taken from x's second
                                // dimension, and token 4 is n.
                                msgString58 = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if (var_64 == "12")
                        {
                            if ((matches_count63 == 5) && (ifail == 12))
                            {
                                // Codes 12 and 22 relate the length in token 3 to m and to n
                                // respectively, depending on sorder.
                                msgString58 = String.Format("On entry, dimension of array = {0} and m = {1}.\n Constraint: sorder != 1 or dimension of array >= m.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if (var_64 == "13")
                        {
                            if ((matches_count63 == 3) && (ifail == 13))
                            {
                                msgString58 = String.Format("On entry, state vector has been corrupted or not initialized.");
                            }
                        }
                        else if (var_64 == "22")
                        {
                            if ((matches_count63 == 5) && (ifail == 22))
                            {
                                msgString58 = String.Format("On entry, dimension of array = {0} and n = {1}.\n Constraint: sorder = 1 or dimension of array >= n.", matches62[3].Value, matches62[4].Value);
                            }
                        }
                        else if ((matches_count63 == 3) && (ifail == -999))
                        {
                            // Unlike the other wrappers, this branch does not test token 1, so it
                            // is reached for any token-1 value not matched above whenever there
                            // are three tokens and ifail is -999.
                            msgString58 = String.Format("Dynamic memory allocation failed.");
                        }

                    }

                    // Reported through g05state.Warning.
                    g05state.Warning("\n  Message \n" + msgString58 +
                                         "\n    Call to    " + name_59 +
                                         " returned with ifail = " + ifail +
                                         "\n");
                }
            }
            catch (ZentaraException zentaraException66)
            {
                // A ZentaraException's own number becomes ifail, as in the other wrappers.
                ifail = zentaraException66.ErrorNumber;
                string name_59 = "g05rc";
                g05state.Warning("\n  Message : " + zentaraException66.Message +
                                     "\n   Call to   " + name_59 +
                                     " returned with ifail " + ifail + "\n");
            }
            catch (Exception exception67)
            {
                // Any other exception, such as a null c, r, x or g05state, becomes -9000.
                ifail = -9000;
                string name_59 = "g05rc";
                g05state.Warning("\n  Message : " + exception67.Message +
                                     "\n    Call to   " + name_59 + " returned with ifail -9000, execution failed. ");
            }

            // Every path reaches this return with ifail set, and nothing is rethrown.
            return;
        }
    }
}
