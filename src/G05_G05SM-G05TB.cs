using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    public static partial class G05
    {
        /// <summary>
        /// G05SM returns one or more pseudorandom real numbers from a distribution defined by <c>xmu</c> and <c>var</c>,
        /// whose exponential is taken from <c>xmu</c>.
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="xmu">
        /// Input: The mean parameter. It must not be too large to take the exponential of.
        /// </param>
        /// <param name="var">
        /// Input: The variance parameter.
        /// Constraint: <c>var</c> &gt;= 0.0.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05sm(int n, double xmu, double var, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path, including the exception
            // handlers, leaves it with a defined value.
            ifail = 0;
            try
            {
                // The engine writes its error text into this fixed 200-byte buffer. Unused bytes
                // stay zero, so they never match the token pattern below.
                byte[] errbuf = new Byte[200];
                // This length is handed to the engine next to the buffer and has to match the
                // allocation on the line above.
                int errbuf_len = 200;
                // The wrapper hands over the generator's own state array, not a copy, so the
                // engine advances it in place. Successive calls on the same G05State therefore
                // carry on one sequence instead of repeating it.
                int[] state = g05state.state;
                // Reading the first element makes a null or empty state array throw here, before
                // the engine is called. The general handler below then reports that as -9000.
                int lstate = state[0];
                // The engine is told the full length of the state array so it can check the array
                // against the state it expects to find.
                int lstate1 = g05state.state.Length;
                // The code is passed by reference, so the engine receives this value on entry and
                // writes its own result code into the same variable.
                ifail = 1;
                // All arguments are passed by reference, in the order the engine's entry point
                // expects. The output array x is filled in place and is expected to hold at least
                // n elements.
                G05SMFT(ref n, ref xmu, ref var, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                // A result of -1 produces no warning. The caller only sees it in ifail.
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05sm";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // The text is split into runs of letters, digits, '-', '.' and '+'. Every
                    // other character, including spaces, '=' and the zero padding, separates
                    // tokens. Token 1 is taken as the error number and tokens 3 onward as the
                    // reported argument values, so a message reading "x 2 y 1.5" gives four tokens
                    // with the number "2" and the value "1.5".
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // The licence check comes first because a missing licence key is reported
                    // without any message text worth parsing.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // If token 1 is not an integer, this throws and the general handler
                        // replaces the engine's code with -9000.
                        int keB = Int32.Parse(ieA);
                        // A message is chosen only when the error number in the text, the token
                        // count and the returned code all agree. The count check also makes sure
                        // every token index used in the format exists. If nothing matches, the
                        // warning still goes out, with an empty message.
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, xmu is too large to take the exponential of\n xmu = {0}.", mstrkA[3].Value);
                        if (ieA == "3" && mst == 4 && ifail == 3)
                            e2 = String.Format("On entry, var = {0}.\n Constraint: var >= 0.0.", mstrkA[3].Value);
                        // Codes 4 and 6 both report a corrupted or uninitialised state vector and
                        // carry no argument value, so only three tokens are expected.
                        if (ieA == "4" && mst == 3 && ifail == 4)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "6" && mst == 3 && ifail == 6)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 reaches the warning logger once, whether or
                    // not a message matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05sm";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                ifail = -9000;
                string rname = "g05sm";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///  G05SN returns one or more pseudorandom real numbers from a distribution with <c>df</c> degrees of freedom.
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="df">
        /// Input: The number of degrees of freedom.
        /// Constraint: <c> df </c> &gt;= 1.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05sn(int n, int df, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state array is advanced in place, so this call continues the sequence
                // left by earlier calls on the same G05State.
                int[] state = g05state.state;
                // A null or empty state array throws here and is reported as -9000.
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                // The engine receives this value on entry and overwrites it with its result code.
                ifail = 1;
                G05SNFT(ref n, ref df, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05sn";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Tokens are runs of letters, digits, '-', '.' and '+'. Token 1 is the error
                    // number and token 3 is the offending value.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        // In this routine the state-vector errors are 3 and 5. Argument errors
                        // carry one value, so four tokens are expected.
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, df = {0}.\n Constraint: df >= 1.", mstrkA[3].Value);
                        if (ieA == "3" && mst == 3 && ifail == 3)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "5" && mst == 3 && ifail == 5)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05sn";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05sn";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///  G05SP returns one or more pseudorandom real numbers from a distribution bounded by <c>xmin</c> and
        ///  <c>xmax</c>, shaped by <c>xmed</c>.
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="xmin">
        /// Input: the exact minimum for the distribution.
        /// </param>
        /// <param name="xmed">
        /// Input: Parameter which controls the shape of the distribution.
        /// Constraint: <c> xmed </c> &gt;= <c> xmin </c>.
        /// </param>
        /// <param name="xmax">
        /// Input: the exact maximum for the distribution.
        /// Constraint: <c> xmax </c> &gt;= xmed.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05sp(int n, double xmin, double xmed, double xmax, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                ifail = 1;
                // The three bounds are passed to the engine in the order xmin, xmed, xmax, and the
                // engine checks them against each other.
                G05SPFT(ref n, ref xmin, ref xmed, ref xmax, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05sp";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number. The ordering errors report two values, in
                    // tokens 3 and 4.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        // Code 2 has no message here, so for that code only the result code
                        // reaches the log.
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        // An ordering error carries two values, so exactly five tokens are
                        // required before indices 3 and 4 are read.
                        if (ieA == "3" && mst == 5 && ifail == 3)
                            e2 = String.Format("On entry, xmed = {0} and\n xmin = {1}.\n Constraint: xmed >= xmin.", mstrkA[3].Value, mstrkA[4].Value);
                        if (ieA == "4" && mst == 5 && ifail == 4)
                            e2 = String.Format("On entry, xmax = {0} and\n xmed = {1}.\n Constraint: xmax >= xmed.", mstrkA[3].Value, mstrkA[4].Value);
                        // In this routine the state-vector errors are 5 and 7.
                        if (ieA == "5" && mst == 3 && ifail == 5)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "7" && mst == 3 && ifail == 7)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05sp";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05sp";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// G05SQ returns one or more pseudorandom real numbers from a continuous uniform distribution over (a, b).
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="a">
        /// Input: controls the lower bound of the distribution.
        /// </param>
        /// <param name="b">
        /// Input: controls the upper bound of the distribution.
        /// Constraint: <c> b </c> &gt;= <c> a </c>.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05sq(int n, double a, double b, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                ifail = 1;
                // The engine receives ifail on entry and writes back its result code.
                G05SQFT(ref n, ref a, ref b, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05sq";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number. The bound error reports a and b in tokens 3 and
                    // 4.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        // Code 2 has no message here, so for that code only the result code is
                        // logged.
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        // The bound error needs exactly five tokens, so that both values are
                        // present.
                        if (ieA == "3" && mst == 5 && ifail == 3)
                            e2 = String.Format("On entry, a = {0} and b = {1}.\n Constraint: b >= a.", mstrkA[3].Value, mstrkA[4].Value);
                        // In this routine the state-vector errors are 4 and 6.
                        if (ieA == "4" && mst == 3 && ifail == 4)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "6" && mst == 3 && ifail == 6)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05sq";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05sq";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///  G05SR returns one or more pseudorandom real numbers from a distribution with parameter <c>vk</c>.
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="vk">
        /// Input: Parameter of the distribution.
        /// Constraint: <c> vk </c> &gt; 0.0 and not too large.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05sr(int n, double vk, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                ifail = 1;
                // The engine receives ifail on entry and writes back its result code.
                G05SRFT(ref n, ref vk, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05sr";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number and token 3 the offending value.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        // One code covers both vk <= 0 and vk too large, so the message cannot say
                        // which bound failed.
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, vk <= 0.0 or vk too large: vk = {0}.", mstrkA[3].Value);
                        // In this routine the state-vector errors are 3 and 5.
                        if (ieA == "3" && mst == 3 && ifail == 3)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "5" && mst == 3 && ifail == 5)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05sr";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05sr";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///  G05SS returns one or more pseudorandom real numbers from a two-parameter distribution.
        /// </summary>
        /// <param name="n">
        /// Input: The number of pseudorandom numbers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="a">
        /// Input: One of the two parameters of the distribution. It affects the distribution's shape.
        /// Constraint: <c> a </c> &gt; 0.0.
        /// </param>
        /// <param name="b">
        /// Input: One of the two parameters of the distribution. It affects the distribution's shape.
        /// Constraint: <c> b </c> &gt; 0.0.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Real array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05ss(int n, double a, double b, G05State g05state, double[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                ifail = 1;
                // The engine receives ifail on entry and writes back its result code.
                G05SSFT(ref n, ref a, ref b, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05ss";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number and token 3 the offending value.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        // a and b are checked separately, under codes 2 and 3, so each message
                        // names only one of them.
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, a = {0}.\n Constraint: a > 0.0.", mstrkA[3].Value);
                        if (ieA == "3" && mst == 4 && ifail == 3)
                            e2 = String.Format("On entry, b = {0}.\n Constraint: b > 0.0.", mstrkA[3].Value);
                        // In this routine the state-vector errors are 4 and 6.
                        if (ieA == "4" && mst == 3 && ifail == 4)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "6" && mst == 3 && ifail == 6)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05ss";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05ss";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        ///  G05TA returns a vector of pseudorandom integers from the binomial distribution, set up through a reference
        ///  vector <c>r</c>.
        /// </summary>
        /// <param name="mode">
        /// Input: Flag that selects setting up the reference vector, using it, or both.
        /// Constraint: <c> mode </c> = 0, 1, 2 or 3.
        /// </param>
        /// <param name="n">
        /// Input: the total number of pseudorandom integers to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="m">
        /// Input: The number of trials.
        /// Constraint: <c> m </c> &gt;= 0.
        /// </param>
        /// <param name="p">
        /// Input: The probability for a single success.
        /// Constraint: 0.0 &lt;= <c> p </c> &lt;= 1.0.
        /// </param>
        /// <param name="r">
        /// Input/Output: The reference vector. It must be long enough when <c> mode </c> = 0 or 2, and <c> p </c> and
        /// <c> m </c> must be the same as when it was set up.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Integer array of length <c>n</c> , the <c>n</c>  pseudorandom numbers from the required
        /// distribution.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value, corrupted reference vector or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05ta(int mode, int n, int m, double p, double[] r, G05State g05state, int[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                // The engine is told the actual length of r so it can reject a reference vector
                // that is too short when mode is 0 or 2. A null r throws here and is reported as
                // -9000.
                int lr = r.GetLength(0);
                int lstate1 = g05state.state.Length;
                ifail = 1;
                // r is both read and written by the engine. When mode sets up the vector, it
                // overwrites r. When mode only uses it, r has to hold the setup made earlier with
                // the same m and p.
                G05TAFT(ref mode, ref n, ref m, ref p, r, ref lr, g05state.state, x, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05ta";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number. The mismatch error carries four values, in
                    // tokens 3 to 6.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.", mstrkA[3].Value);
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        if (ieA == "3" && mst == 4 && ifail == 3)
                            e2 = String.Format("On entry, m = {0}.\n Constraint: m >= 0.", mstrkA[3].Value);
                        if (ieA == "4" && mst == 4 && ifail == 4)
                            e2 = String.Format("On entry, p = {0}.\n Constraint: 0.0 <= p <= 1.0.", mstrkA[3].Value);
                        // Seven tokens are required so that the previous and current p and m are
                        // all present before indices 3 to 6 are read.
                        if (ieA == "5" && mst == 7 && ifail == 5)
                            e2 = String.Format("p or m is not the same as when r was set up in a previous call.\n Previous value of p = {0} and\n p = {1}.\n Previous value of m = {2} and\n m = {3}.", mstrkA[3].Value, mstrkA[4].Value, mstrkA[5].Value, mstrkA[6].Value);
                        // Code 25 reports a damaged or unset reference vector. It is separate from
                        // the state-vector codes, which are 7 and 9.
                        if (ieA == "25" && mst == 3 && ifail == 25)
                            e2 = String.Format("On entry, some of the elements of the array r have been corrupted or\nhave not been initialized.");
                        // Code 6 reports the actual length of r and the minimum the engine needs,
                        // in tokens 3 and 4.
                        if (ieA == "6" && mst == 5 && ifail == 6)
                            e2 = String.Format("On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.", mstrkA[3].Value, mstrkA[4].Value);
                        if (ieA == "7" && mst == 3 && ifail == 7)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "9" && mst == 3 && ifail == 9)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05ta";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05ta";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// G05TB returns a vector of pseudorandom logical values, each true with probability <c>p</c>.
        /// </summary>
        /// <param name="n">
        /// Input: The total number of pseudorandom values to be generated.
        /// Constraint: <c>n</c>  &gt;=  0 .
        /// </param>
        /// <param name="p">
        /// Input: The probability for a single success.
        /// Constraint: 0.0 &lt;= <c> p </c> &lt;= 1.0.
        /// </param>
        /// <param name="g05state">
        /// Input: G05state, tells which generator to use, include the initial seed, and the current state.
        /// </param>
        /// <param name="x">
        /// Output: Boolean array of length <c>n</c> , the <c>n</c>  pseudorandom logical values; true represents a
        /// trial giving a success.
        /// </param>
        /// <param name="ifail">
        /// Output: 0 on success; -1 is passed out without a message.
        /// <para>  <c> ifail</c> = -399  </para>
        /// Licence key not found.
        /// <para>  <c> ifail</c> &gt; 0  </para>
        /// Invalid input value or corrupted state, see the message sent to the warning logger.
        /// <para>  <c> ifail</c> = -9000  </para>
        /// Critial/unspecified error, the call failed.
        /// </param>
        public static void g05tb(int n, double p, G05State g05state, Boolean[] x, out int ifail)
        {
            // The result code starts at zero so that every exit path leaves it defined.
            ifail = 0;
            try
            {
                byte[] errbuf = new Byte[200];
                int errbuf_len = 200;
                // The shared state is advanced in place, and later calls continue the same
                // sequence.
                int[] state = g05state.state;
                int lstate = state[0];
                int lstate1 = g05state.state.Length;
                // The engine cannot take Boolean values directly, so it fills an integer array
                // built from x, and the results are converted back afterwards.
                int[] x_boolean_int_array = ZentaraUtils.getIntArrayFromBoolArray(x);
                ifail = 1;
                // The engine receives ifail on entry and writes back its result code.
                G05TBFT(ref n, ref p, g05state.state, x_boolean_int_array, ref lstate1, errbuf, errbuf_len, ref ifail);
                if (ifail == -1) { }
                else if (ifail != 0)
                {
                    string e2 = "";
                    string rname = "g05tb";
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    string bbuf = ascii.GetString(errbuf);
                    // Token 1 is the error number and token 3 the offending value.
                    MatchCollection mstrkA = Regex.Matches(bbuf, @"[a-zA-Z0-9---.\+]+");
                    int mst = mstrkA.Count;
                    // A missing licence key is checked first because its message text is not
                    // parsed.
                    if (ifail == -399)
                        e2 = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics Toolkit in the program files menu.\n The Orbis Numerics Toolkit requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    else if (mst > 2)
                    {
                        string ieA = mstrkA[1].Value;
                        // A non-numeric token 1 throws here and turns the result into -9000.
                        int keB = Int32.Parse(ieA);
                        if (ieA == "1" && mst == 4 && ifail == 1)
                            e2 = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mstrkA[3].Value);
                        if (ieA == "2" && mst == 4 && ifail == 2)
                            e2 = String.Format("On entry, p = {0}.\n Constraint: 0.0 <= p <= 1.0.", mstrkA[3].Value);
                        // In this routine the state-vector errors are 3 and 5.
                        if (ieA == "3" && mst == 3 && ifail == 3)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                        if (ieA == "5" && mst == 3 && ifail == 5)
                            e2 = String.Format("On entry, state vector has been corrupted or not initialized.");
                    }
                    // Every nonzero code other than -1 is logged once, even when no message
                    // matched.
                    g05state.Warning("\n  Message \n" + e2 + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
                }
                // The integer results are turned back into Boolean values after any warning has
                // been sent. If an exception is thrown earlier, this step is skipped.
                x = ZentaraUtils.getBoolArrayFromIntArray(x_boolean_int_array, x);
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                string rname = "g05tb";
                g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + rname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any exception not raised by the numerics layer is reported as -9000.
                ifail = -9000;
                string rname = "g05tb";
                g05state.Warning("\n  Message : " + e.Message + "\n    Call to   " + rname + " returned with ifail -9000, execution failed. ");
            }
        }
    }
}
