/*
 * Six wrapper methods each pass a setup array r, the generator state array held in g05state and an
 * output array x to a native routine, and then turn the integer error code it leaves in ifail into
 * a readable warning. Every method follows the same path. It measures the array lengths, sets
 * ifail to 1, makes the call, and returns quietly on 0 or -1. On any other code it decodes a
 * 200-byte message buffer into tokens and picks a text from the code and the token count. Library
 * exceptions keep their own number as ifail, and every other exception becomes -9000. Warnings go
 * through the g05state.Warning delegate, except in g05tg, which uses PrintManager.Warning.
 */
using System;
using System.Text;
namespace TalteRia
{
    /// <summary>
    /// TalteRia.G05 
    ///
    /// G05 class is a wrapper class for the TalteRia's g05 Chapter 
    /// </summary>
    public static partial class G05
    {
        
        



        #region  W r a p p e r  F u n c t i o n s ****
        /// <summary>
        ///  g05tc returns a state vector for use by the basic 
        /// generator, g05sa, to select the binomial distribution as its target
        /// distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The number of trials of the binomial distribution. 
        /// </param>
        /// <param name="p"> The probability $p$ of a success. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05tc(int mode,
                                 int n,
                                 double p,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // ifail is an out parameter, so it gets a value first; each later path either keeps it
            // or overwrites it, including both catch blocks.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int lstate;
            try
            {

                // The 200-byte buffer and its size are passed together to the native call; after a
                // failure the bytes are read back as ASCII text to fill in the message.
                sizeof_errbuf = 200;
                errbuf = new byte[sizeof_errbuf];
                state = g05state.state;
                // Reading the first element makes a null or empty state array fail here, before
                // the native call; the general catch then reports ifail -9000.
                int firstState = state[0];
                // lr is the length of r, and lstate is the length of g05state.state rather than of
                // x; both go to the call by reference beside their arrays. A null r throws here
                // and ends as -9000.
                lr = r.GetLength(0);
                lstate = g05state.state.Length;
                // ifail is set to 1 just before the call and passed by reference, and the value
                // the call leaves in it decides which path below runs.
                ifail = 1;
                G05TCFT(ref mode, ref n, ref p, r, ref lr, g05state.state, x, ref lstate, errbuf, sizeof_errbuf, ref ifail);
                // -1 returns at once without any warning, so the caller gets ifail -1 and nothing
                // is logged.
                if (ifail == -1)
                {
                    return;
                }
                // Every other nonzero code, positive or negative, builds and logs a message; 0
                // skips to the end of the method with ifail 0.
                if (ifail != 0)
                {
                    // exitReason starts empty, so a code that matches no branch below still logs a
                    // warning holding only the routine name and ifail.
                    string exitReason = string.Empty;
                    string fName = "g05tc";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    // The whole buffer is decoded, trailing zero bytes included; the pattern below
                    // does not match those bytes, so they never become part of a token.
                    string msg = asciiEncoding.GetString(errbuf);
                    // The pattern keeps runs of letters, digits, hyphens, periods and plus signs,
                    // so spaces, punctuation and zero bytes split the text. mc[1] is then read as
                    // the error key, and mc[3] and mc[4] as the values placed in the message.
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    int count = mc.Count;
                    // -399 is tested before the token count, so its fixed text is used whatever
                    // the buffer holds.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // This block runs only with at least three tokens; with fewer, exitReason
                        // stays empty but the warning is still sent.
                        string key = mc[1].Value;
                        // int.Parse throws if the second token is not an integer, and the general
                        // catch then replaces this path, setting ifail to -9000.
                        int status = int.Parse(key);
                        // A branch is taken only when the key text, the token count and ifail all
                        // agree. For example, key "1" with four tokens and ifail 1 puts mc[3] into
                        // the mode message; if any of the three differs, no text is chosen.
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 4 && ifail == 3)
                        {
                            // Four tokens are expected here, and mc[3] carries the rejected p.
                            exitReason = string.Format(
                                "On entry, p = {0}.\n Constraint: machine precision value as defined by the routine x02aj <= p <= 1.0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "23" && count == 4 && ifail == 23)
                        {
                            // Code 23 is distinct from 3: the key must be the two-character token
                            // "23" as well as ifail 23.
                            exitReason = string.Format(
                                "p is so small that dimension of array r would have to be larger than the largest representable\ninteger. Use mode = 3 instead. p = {0}",
                                mc[3].Value
                            );
                        }
                        else if (key == "4" && count == 5 && ifail == 4)
                        {
                            // This branch needs five tokens: mc[3] fills the previous p and mc[4]
                            // the current one.
                            exitReason = string.Format(
                                "p is not the same as when r was set up in a previous call.\n Previous value of p = {0} and\n p = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "24" && count == 3 && ifail == 24)
                        {
                            // With no placeholders and no arguments, string.Format just returns
                            // the text; the three-token branches carry no values.
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "5" && count == 5 && ifail == 5)
                        {
                            // For code 5, mc[3] is the length of r that was supplied and mc[4] the
                            // minimum required.
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "6" && count == 3 && ifail == 6)
                        {
                            // Codes 6 and 8 lead to the same state-vector text.
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "8" && count == 3 && ifail == 8)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                    }
                    // The message is the chosen reason, which may be empty, followed by the
                    // routine name and the final ifail.
                    PrintManager.MessageLogger w14 = g05state.Warning;
                    w14("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // A ZentaraException carries its own error number, and that number becomes the
                // returned ifail.
                ifail = e.ErrorNumber;
                // Here the text comes from the exception's own message, not from errbuf.
                string fName = "g05tc";
                string exitReason = e.Message;
                PrintManager.MessageLogger w15 = g05state.Warning;
                w15( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Every other exception ends here with -9000: a null or empty array, a failed
                // parse of the key token, or an exception thrown by the native call itself.
                ifail = -9000;
                string fName = "g05tc";
                PrintManager.MessageLogger w16 = g05state.Warning;
                w16("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }

        /// <summary>
        ///  g05td returns a state vector for use by the basic 
        /// generator, g05sa, to select a discrete (finite) distribution as its
        /// target distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The number of distinct values in the distribution. 
        /// </param>
        /// <param name="p"> 
        /// </param>
        /// <param name="np"> The dimension of the array p. 
        /// </param>
        /// <param name="ip1">If itype = 1, ip1 need not be set. If itype = 2, ip1 must contain the smallest integer i such that $p_i > 0.0$. 
        /// </param>
        /// <param name="itype">Indicates the general format of the array p. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05td(int mode,
                                 int n,
                                 double[] p,
                                 int np,
                                 int ip1,
                                 int itype,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // ifail gets its value first because it is an out parameter that every path must leave
            // set.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int lstate;
            try
            {

                // The buffer length passed to the native call is the same 200 used to allocate it.
                sizeof_errbuf = 200;
                errbuf = new byte[sizeof_errbuf];
                state = g05state.state;
                // A null or empty state array throws on this read, so the general catch reports
                // -9000 before any native call.
                int firstState = state[0];
                // np is passed exactly as the caller gives it; nothing here compares it with
                // p.Length.
                lr = r.GetLength(0);
                lstate = g05state.state.Length;
                // ifail enters the call as 1, and only the value it holds afterward decides the
                // path.
                ifail = 1;
                G05TDFT(ref mode, ref n, p, ref np, ref ip1, ref itype, r, ref lr, g05state.state, x, ref lstate, errbuf, sizeof_errbuf, ref ifail);
                // On -1 the method returns silently with ifail -1.
                if (ifail == -1)
                {
                    return;
                }
                if (ifail != 0)
                {
                    string exitReason = string.Empty;
                    string fName = "g05td";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    // All 200 bytes are decoded; zero bytes past the message end are never matched
                    // by the pattern below, so they add no tokens.
                    string msg = asciiEncoding.GetString(errbuf);
                    // Because hyphen is in the character class, a negative code such as "-999"
                    // survives as one token, and int.Parse below accepts it.
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    int count = mc.Count;
                    // The -399 text is fixed and checked first, before any token count.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // mc[1] is the key; mc[0] and mc[2] are not read by any branch.
                        string key = mc[1].Value;
                        // A second token that is not an integer makes this throw, which turns the
                        // outcome into ifail -9000 in the general catch.
                        int status = int.Parse(key);
                        // Key, token count and ifail must all match. For example, four tokens with
                        // key "2" and ifail 2 put mc[3] into the n message.
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 3 && ifail == 3)
                        {
                            // Codes 3, 23 and 33 all concern p, and each has only three tokens, so
                            // no value is shown.
                            exitReason = string.Format(
                                 "On entry, at least one element of the vector p is less than 0.0 or\ngreater than 1.0."

                            );
                        }
                        else if (key == "23" && count == 3 && ifail == 23)
                        {
                            exitReason = string.Format(
                                 "On entry, itype = 1 and the sum of the elements of p do not equal one."

                            );
                        }
                        else if (key == "33" && count == 3 && ifail == 33)
                        {
                            exitReason = string.Format(
                                 "On entry, itype = 2 and the values of p are not all in\nstricly ascending order."

                            );
                        }
                        else if (key == "43" && count == 4 && ifail == 43)
                        {
                            // For code 43, mc[3] is the value found in the last element of p.
                            exitReason = string.Format(
                                "On entry, p[( np)-1] = {0}.\n Constraint: if itype = 2, p[( np)-1] = 1.0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "4" && count == 4 && ifail == 4)
                        {
                            exitReason = string.Format(
                                "On entry, np = {0}.\n Constraint: np > 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "6" && count == 4 && ifail == 6)
                        {
                            exitReason = string.Format(
                                "On entry, itype = {0}.\n Constraint: itype = 1 , 2.",
                                mc[3].Value
                            );
                        }
                        else if (key == "7" && count == 7 && ifail == 7)
                        {
                            // Seven tokens are needed: mc[3] and mc[4] are the previous and
                            // current np, and mc[5] and mc[6] the previous and current ip1.
                            exitReason = string.Format(
                                "The value of np or ip1 is not the same as when r was set up\nin a previous call.\n Previous value of np = {0} and\n np = {1}.\n Previous value of ip1 = {2} and\n ip1 = {3}.",
                                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value
                            );
                        }
                        else if (key == "27" && count == 3 && ifail == 27)
                        {
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "8" && count == 5 && ifail == 8)
                        {
                            // For code 8, mc[3] is the length of r that was supplied and mc[4] the
                            // minimum length.
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "9" && count == 3 && ifail == 9)
                        {
                            // Codes 9 and 11 lead to the same state-vector text.
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "11" && count == 3 && ifail == 11)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "-999" && count == 3 && ifail == -999)
                        {
                            // For example, a buffer giving three tokens with "-999" second and
                            // ifail -999 selects this text.
                            exitReason = string.Format(
                                 "Dynamic memory allocation failed."

                            );
                        }
                    }
                    // The warning still goes out when no branch matched; then it carries only the
                    // routine name and the code.
                    PrintManager.MessageLogger w17 = g05state.Warning;
                    w17("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // The library exception's own number becomes the returned ifail.
                ifail = e.ErrorNumber;
                string fName = "g05td";
                string exitReason = e.Message;
                PrintManager.MessageLogger w18 = g05state.Warning;
                w18( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, including a failed key parse or a null array, is reported
                // as -9000.
                ifail = -9000;
                string fName = "g05td";
                PrintManager.MessageLogger w19 = g05state.Warning;
                w19("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }

        /// <summary>
        ///  g05te returns a state vector for use
        /// by the basic generator, g05sa, to select the multivariate
        /// hypergeometric distribution as its target distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The parameter n of the distribution. 
        /// </param>
        /// <param name="ns"> The parameter $n_s$ of the distribution. 
        /// </param>
        /// <param name="np"> The parameter np of the distribution Also the dimension of the arrays ns and x. 
        /// </param>
        /// <param name="m">The parameter m needed by the setup code mode = 0. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05te(int mode,
                                 int n,
                                 int ns,
                                 int np,
                                 int m,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // The out parameter ifail is assigned first so that every exit path leaves it set.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int lstate;
            try
            {

                // The 200-byte buffer is later decoded as ASCII only when ifail is neither 0 nor
                // -1.
                sizeof_errbuf = 200;
                errbuf = new byte[sizeof_errbuf];
                state = g05state.state;
                // A null or empty state array fails on this read and leads to ifail -9000.
                int firstState = state[0];
                // lr is r's length; lstate is the state array's length, not x's, even though x is
                // documented with that size.
                lr = r.GetLength(0);
                lstate = g05state.state.Length;
                // The call starts with ifail 1 and may change it through the reference.
                ifail = 1;
                G05TEFT(ref mode, ref n, ref ns, ref np, ref m, r, ref lr, g05state.state, x, ref lstate, errbuf, sizeof_errbuf, ref ifail);
                // -1 ends the method without a warning.
                if (ifail == -1)
                {
                    return;
                }
                if (ifail != 0)
                {
                    string exitReason = string.Empty;
                    string fName = "g05te";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    string msg = asciiEncoding.GetString(errbuf);
                    // Tokens are runs of letters, digits, hyphens, periods and plus signs, so a
                    // value such as "1.5e+3" stays one token.
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    int count = mc.Count;
                    // The -399 text is chosen before the token count is looked at.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // Only mc[1] acts as a key; value tokens begin at mc[3].
                        string key = mc[1].Value;
                        // A non-numeric key token throws here, and the outcome becomes -9000.
                        int status = int.Parse(key);
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 5 && ifail == 3)
                        {
                            // Code 3 needs five tokens: mc[3] is ns and mc[4] is np.
                            exitReason = string.Format(
                                "On entry, ns = {0} and np = {1}.\n Constraint: 0 <= ns <= np.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "4" && count == 4 && ifail == 4)
                        {
                            exitReason = string.Format(
                                "On entry, np = {0}.\n Constraint: np >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "5" && count == 5 && ifail == 5)
                        {
                            // Code 5 needs five tokens: mc[3] is m and mc[4] is np.
                            exitReason = string.Format(
                                "On entry, m = {0} and np = {1}.\n Constraint: 0 <= m <= np.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "6" && count == 3 && ifail == 6)
                        {
                            // Code 6 carries no values, so it does not show which of ns, np or m
                            // changed.
                            exitReason = string.Format(
                                 "The value of ns, np or m is not the same as when r was set up\nin a previous call with mode = 0 , 2."

                            );
                        }
                        else if (key == "26" && count == 3 && ifail == 26)
                        {
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "7" && count == 5 && ifail == 7)
                        {
                            // For code 7, mc[3] is the length of r that was supplied and mc[4] the
                            // minimum required.
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "8" && count == 3 && ifail == 8)
                        {
                            // Codes 8 and 10 lead to the same text.
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "10" && count == 3 && ifail == 10)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                    }
                    // The warning is sent even when exitReason is still empty.
                    PrintManager.MessageLogger w20 = g05state.Warning;
                    w20("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // The exception's error number becomes ifail, and its message becomes the reason.
                ifail = e.ErrorNumber;
                string fName = "g05te";
                string exitReason = e.Message;
                PrintManager.MessageLogger w21 = g05state.Warning;
                w21( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Other exceptions all map to -9000, whatever their type.
                ifail = -9000;
                string fName = "g05te";
                PrintManager.MessageLogger w22 = g05state.Warning;
                w22("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }

        /// <summary>
        ///  g05tf returns a state vector for use by the basic 
        /// generator, g05sa, to select the geometric distribution as its target
        /// distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The number $n$ of values in the sample. 
        /// </param>
        /// <param name="a"> The parameter $a$ of the geometric distribution. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05tf(int mode,
                                 int n,
                                 double a,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // Assigning the out parameter first lets every path return with a defined ifail.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int lstate;
            try
            {

                // The buffer is allocated on every call, even when ifail comes back 0.
                sizeof_errbuf = 200;
                errbuf = new byte[sizeof_errbuf];
                state = g05state.state;
                // This read throws on a null or empty state array, and the result is -9000.
                int firstState = state[0];
                // lr and lstate are taken from r and g05state.state; x's length is not measured.
                lr = r.GetLength(0);
                lstate = g05state.state.Length;
                // ifail enters the native call as 1 by reference.
                ifail = 1;
                G05TFFT(ref mode, ref n, ref a, r, ref lr, g05state.state, x, ref lstate, errbuf, sizeof_errbuf, ref ifail);
                // -1 returns without logging.
                if (ifail == -1)
                {
                    return;
                }
                if (ifail != 0)
                {
                    string exitReason = string.Empty;
                    string fName = "g05tf";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    string msg = asciiEncoding.GetString(errbuf);
                    // Hyphens, periods and plus signs stay inside tokens, so a value such as
                    // "0.25" or "-1" reaches mc[3] whole.
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    int count = mc.Count;
                    // The -399 message does not depend on errbuf.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // The second token is the key compared against each branch.
                        string key = mc[1].Value;
                        // If that token does not parse as an integer, the general catch sets ifail
                        // to -9000.
                        int status = int.Parse(key);
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 4 && ifail == 3)
                        {
                            // Four tokens: mc[3] is the rejected a.
                            exitReason = string.Format(
                                "On entry, a = {0}.\n Constraint: 0.0 < a < 1.0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "4" && count == 5 && ifail == 4)
                        {
                            // Five tokens: mc[3] is the earlier a and mc[4] the one passed now.
                            exitReason = string.Format(
                                "The value of a is not the same as when r was set up in a previous call.\n Previous value of a = {0} and\n a = {1} .",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "24" && count == 3 && ifail == 24)
                        {
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "5" && count == 5 && ifail == 5)
                        {
                            // For code 5, mc[3] is the length of r and mc[4] the required minimum.
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "6" && count == 3 && ifail == 6)
                        {
                            // Codes 6 and 8 lead to the same text.
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "8" && count == 3 && ifail == 8)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                    }
                    // The warning is built from the reason, the name "g05tf" and the final ifail.
                    PrintManager.MessageLogger w23 = g05state.Warning;
                    w23("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // A library exception returns its own number as ifail.
                ifail = e.ErrorNumber;
                string fName = "g05tf";
                string exitReason = e.Message;
                PrintManager.MessageLogger w24 = g05state.Warning;
                w24( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // All other exceptions give -9000.
                ifail = -9000;
                string fName = "g05tf";
                PrintManager.MessageLogger w25 = g05state.Warning;
                w25("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }

        /// <summary>
        ///  g05tg returns a state vector for use by the basic 
        /// generator, g05sa, to select the multivariate distribution as its target
        /// distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The number n of the multivariate distribution. 
        /// </param>
        /// <param name="m"> The number m of the multivariate distribution. 
        /// </param>
        /// <param name="k"> The number of components in the vector which is being target.
        /// </param>
        /// <param name="p">Array of size k containing a distribution. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05tg(int mode,
                                 int n,
                                 int m,
                                 int k,
                                 double[] p,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[,] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // ifail, an out parameter, is set before anything can throw.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int ldx;
            int sorder;
            int tdx;
            int lstate;
            // Unlike the other methods, the buffer is allocated before the try, so it exists even
            // if the body throws early.
            sizeof_errbuf = 200;
            errbuf = new byte[sizeof_errbuf];

            try
            {


                // With sorder fixed at 2, the else branch below always runs, and ldx becomes n
                // rather than k.
                sorder = 2;
                state = g05state.state;
                int firstState = state[0];
                // pmax becomes the largest of p[0] through p[k-1]; with k of 1 or less it stays
                // p[0]. For example, p = {0.2, 0.5, 0.3} and k = 3 give 0.5. A p shorter than k,
                // or empty, throws and is reported as -9000.
                double pmax = p[0];
                for (int i = 1; i <= k - 1; ++i)
                {
                    if (p[i] > pmax) pmax = p[i];
                }
                // lr is r's length, and a null r throws here and becomes -9000.
                lr = r.GetLength(0);
                ldx = 0;
                if (sorder == 1)
                {
                    ldx = k;
                }
                else
                {
                    ldx = n;
                }
                // tdx is the length of the state array, and lstate is the second dimension of the
                // two-dimensional x. For example, x declared [10, 3] gives lstate 3, while ldx is
                // n.
                tdx = state.GetLength(0);
                lstate = x.GetLength(1);
                // A negative n gives a negative ldx. That is rejected with -4000 before the native
                // call and reported through the ZentaraException catch.
                if (ldx < 0)
                {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                }

                if (lstate < 0)
                {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                }

                // ifail is set to 1 only after the dimension checks pass, so a -4000 throw leaves
                // the native call unmade.
                ifail = 1;
                // Here the local state reference is passed, which is the same array as
                // g05state.state.
                G05TGFT(ref mode, ref n, ref m, ref k, p, r, ref lr, state, x, ref lstate, ref ldx, ref sorder, ref tdx, errbuf, sizeof_errbuf, ref ifail);
                // On -1 the method returns without a warning.
                if (ifail == -1)
                {
                    return;
                }
                if (ifail != 0)
                {
                    string exitReason = string.Empty;
                    string fName = "g05tg";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    string msg = asciiEncoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    // Tokens split on anything but letters, digits, hyphen, period and plus, and
                    // mc[3] onward carry the values.
                    int count = mc.Count;
                    // The -399 text comes first and does not use the tokens.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // mc[1] is the key that each branch compares.
                        string key = mc[1].Value;
                        // A non-numeric key throws here and sends the method to the -9000 path.
                        int status = int.Parse(key);
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 4 && ifail == 3)
                        {
                            exitReason = string.Format(
                                "On entry, m = {0}.\n Constraint: m >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "4" && count == 4 && ifail == 4)
                        {
                            // For code 4, mc[3] carries the rejected k.
                            exitReason = string.Format(
                                "On entry, k = {0}.\n Constraint: k >= 2.",
                                mc[3].Value
                            );
                        }
                        else if (key == "5" && count == 3 && ifail == 5)
                        {
                            exitReason = string.Format(
                                 "On entry, at least one element of the vector p is less than 0.0 or\ngreater than 1.0."

                            );
                        }
                        else if (key == "25" && count == 3 && ifail == 25)
                        {
                            exitReason = string.Format(
                                 "On entry, the sum of the elements of p do not equal one."

                            );
                        }
                        else if (key == "6" && count == 7 && ifail == 6)
                        {
                            // Seven tokens: mc[3] and mc[4] are the previous and current m, and
                            // mc[5] and mc[6] the previous and current k.
                            exitReason = string.Format(
                                "The value of m or k is not the same as when r was set up in a previous call.\n Previous value of m = {0} and\n m = {1}.\n Previous value of k = {2} and\n k = {3}.",
                                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value
                            );
                        }
                        else if (key == "26" && count == 3 && ifail == 26)
                        {
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "7" && count == 5 && ifail == 7)
                        {
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "8" && count == 3 && ifail == 8)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "10" && count == 5 && ifail == 10)
                        {
                            // Code 10 compares x's first dimension with n, and code 210 compares
                            // it with k; both use mc[3] and mc[4].
                            exitReason = string.Format(
                                "On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "210" && count == 5 && ifail == 210)
                        {
                            exitReason = string.Format(
                                "On entry, first dimension of array x = {0} and k = {1}.\n Constraint: first dimension of array x >= k.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "11" && count == 3 && ifail == 11)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (count == 3 && ifail == -999)
                        {
                            exitReason = string.Format(
                                 "Dynamic memory allocation failed."

                            );
                        }
                    }
                    // g05tg logs through the static PrintManager.Warning, while the other methods
                    // use g05state.Warning.
                    PrintManager.MessageLogger w26 = PrintManager.Warning;
                    w26("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // Both the -4000 dimension checks above and native ZentaraExceptions end here, with
                // their own error number as ifail.
                ifail = e.ErrorNumber;
                // Both the -4000 dimension errors and library exceptions from the call report
                // through this block.
                string fName = "g05tg";
                string exitReason = e.Message;
                PrintManager.MessageLogger w27 = PrintManager.Warning;
                w27( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Other exceptions, such as a p shorter than k, end as -9000 and are logged
                // through PrintManager.Warning.
                ifail = -9000;
                string fName = "g05tg";
                PrintManager.MessageLogger w28 = PrintManager.Warning;
                w28("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }

        /// <summary>
        ///  g05th returns a state vector for use by the basic 
        /// generator, g05sa, to select the multivariate hypergeometric
        /// distribution as its target distribution. 
        /// </summary>
        ///
        /// <param name="mode">Indicates whether initialization
        /// or continuation of computation
        /// </param>
        /// <param name="n">The parameter n of the distribution. 
        /// </param>
        /// <param name="m"> The parameter m of the distribution. 
        /// </param>
        /// <param name="p">The parameter p of the distribution. 
        /// </param>
        /// <param name="r">Array of size lr used to store setup information. 
        /// </param>
        /// <param name="g05state">Holds the array of size lstate used to store the state of basic generator
        /// </param>
        /// <param name="x">Array of size lstate ('InOut') Array
        /// </param>
        /// <param name="ifail"> Error status
        /// </param>

        public static void g05th(int mode,
                                 int n,
                                 int m,
                                 double p,
                                 double[] r,   // Array	 dimension: lr.    
                                 G05.G05State g05state,   // Structure            
                                 int[] x, // Array	 dimension: lstate.    
                                 out int ifail)
        {

            // The out parameter ifail starts at 0 so that every exit leaves it set.
            ifail = 0;
            byte[] errbuf;
            int sizeof_errbuf;
            int[] state;
            int lr;
            int lstate;
            try
            {

                // The same 200-byte buffer pattern is used here; it is decoded only after a
                // nonzero code other than -1.
                sizeof_errbuf = 200;
                errbuf = new byte[sizeof_errbuf];
                state = g05state.state;
                // A null or empty state array throws on this read, giving -9000.
                int firstState = state[0];
                // r's length and the state array's length are passed; x is passed without a length
                // of its own.
                lr = r.GetLength(0);
                lstate = g05state.state.Length;
                // ifail is 1 on entry to the native call.
                ifail = 1;
                G05THFT(ref mode, ref n, ref m, ref p, r, ref lr, g05state.state, x, ref lstate, errbuf, sizeof_errbuf, ref ifail);
                // -1 returns with no message.
                if (ifail == -1)
                {
                    return;
                }
                if (ifail != 0)
                {
                    string exitReason = string.Empty;
                    string fName = "g05th";
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    string msg = asciiEncoding.GetString(errbuf);
                    // The pattern turns the buffer into tokens; values sit from mc[3] onward.
                    System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(msg, @"[a-zA-Z0-9---.\+]+");
                    int count = mc.Count;
                    // -399 is matched on ifail alone.
                    if (ifail == -399)
                    {
                        exitReason = String.Format(
    "Licence Key not found :\n {0}\n {1}\n {2}\n {3}\n" 
   , @"The installation creates a 'Request or install license key' menu item "
   , @"under ZENTARA|TalteRia for .NET in the program files menu."
   , @"The TalteRia for .NET requires you to get the licence before you start using it."
   , @"Select the 'Request or install license key' menu item and follow the instructions to request a licence key."
    
    );
                    }
                    else if (count > 2)
                    {
                        // mc[1] is the key compared by each branch.
                        string key = mc[1].Value;
                        // A key token that is not an integer throws, and the method then returns
                        // -9000.
                        int status = int.Parse(key);
                        if (key == "1" && count == 4 && ifail == 1)
                        {
                            exitReason = string.Format(
                                "On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",
                                mc[3].Value
                            );
                        }
                        else if (key == "2" && count == 4 && ifail == 2)
                        {
                            exitReason = string.Format(
                                "On entry, n = {0}.\n Constraint: n >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "3" && count == 4 && ifail == 3)
                        {
                            exitReason = string.Format(
                                "On entry, m = {0}.\n Constraint: m >= 0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "4" && count == 4 && ifail == 4)
                        {
                            // Four tokens: mc[3] is the rejected p.
                            exitReason = string.Format(
                                "On entry, p = {0}.\n Constraint: 0.0 <= p < 1.0.",
                                mc[3].Value
                            );
                        }
                        else if (key == "5" && count == 7 && ifail == 5)
                        {
                            // Seven tokens: mc[3] and mc[4] are the previous and current p, and
                            // mc[5] and mc[6] the previous and current m.
                            exitReason = string.Format(
                                "p or m is not the same as when r was set up in a previous call.\n Previous value of p = {0} and\n p = {1}.\n Previous value of m = {2} and\n m = {3}.",
                                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value
                            );
                        }
                        else if (key == "25" && count == 3 && ifail == 25)
                        {
                            exitReason = string.Format(
                                 "On entry, some of the elements of the array r have been corrupted or\nhave not been initialized."

                            );
                        }
                        else if (key == "6" && count == 5 && ifail == 6)
                        {
                            // For code 6, mc[3] is the length of r and mc[4] the minimum needed.
                            exitReason = string.Format(
                                "On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},\nminimum length required = {1}.",
                                mc[3].Value, mc[4].Value
                            );
                        }
                        else if (key == "7" && count == 3 && ifail == 7)
                        {
                            // Codes 7 and 9 lead to the same text.
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                        else if (key == "9" && count == 3 && ifail == 9)
                        {
                            exitReason = string.Format(
                                 "On entry, state vector has been corrupted or not initialized."

                            );
                        }
                    }
                    // The warning is sent through g05state.Warning even if exitReason is empty.
                    PrintManager.MessageLogger w29 = g05state.Warning;
                    w29("\n  Message \n" + exitReason + "\n    Call to    " + fName + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // The library exception's number and message are reported as they are.
                ifail = e.ErrorNumber;
                string fName = "g05th";
                string exitReason = e.Message;
                PrintManager.MessageLogger w30 = g05state.Warning;
                w30( "\n  Message : " + exitReason + "\n   Call to   " + fName
                            + " returned with ifail " + ifail + "\n");
            }
            catch (Exception e)
            {
                // Any other exception gives ifail -9000.
                ifail = -9000;
                string fName = "g05th";
                PrintManager.MessageLogger w31 = g05state.Warning;
                w31("\n  Message : " + e.Message + "\n    Call to   " + fName +
                            " returned with ifail -9000, execution failed. ");

            }




        }
        #endregion


    }


}
