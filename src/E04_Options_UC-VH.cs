/*
 * Wraps the native option routines behind several E04 option classes, each holding workspace
 * arrays that those routines fill and read. The e04ufOptions, e04ugOptions and e04usOptions
 * constructors allocate save arrays from their length fields and hand them to E04WBFT, and the
 * e04vhOptions constructor does the same for cw, iw and rw through E04VGFT. The Set methods later
 * pass those same arrays back with one option string, so an object must be constructed before
 * options are set. Set(DataReader) reads a Begin/End block and passes each line to Set(String).
 * Every native call reports a status, and nonzero statuses become text, partly taken by splitting
 * the error buffer into tokens, which goes to the Warning logger.
 */
using System;
namespace TalteRia
{
    /// <summary>
    /// E04 static class; provides the Library Interface for E04
    /// </summary>
    public static partial class E04 
    {
        #region  Constant Definitions
        #endregion

        /// <summary>
        /// E04Options is a class of options for the E04 Module 
        /// </summary>
        public partial class e04ucOptions {       

            /// <summary>
            /// set an e04ucOptions object option(s) via a string 
            /// </summary>
            /// <param name="str">a string specifying options to set</param>
            public void Set(String str)
            {
                // dlist goes by reference with a starting value of 0 and is not read again after
                // the call.
                int dlist=0;
                // inform starts at 1 and is overwritten by the native call; only the value it
                // comes back with drives the switch below.
                int inform=1;

                    // The option text becomes a byte array of str.Length bytes, and that count is
                    // passed explicitly beside it; the routine name is likewise six bytes with
                    // length 6. lwsav, iwsav and rwsav are this object's save arrays, so the
                    // option lands in this instance's state. A null str throws
                    // NullReferenceException at str.Length before any native call.
                    E04UEFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length,new byte[str.Length]),
                            str.Length,
                            ref dlist,
                            ZentaraUtils.GetByteArrayFromString("E04UCF",6,new byte[6]),
                            6,
                            lwsav, iwsav,
                            rwsav, ref inform);

                        // msg stays empty unless a recognized error shape below fills it, in which
                        // case the final warning carries only the routine name and status.
                        string msg="";
                

                        // Three outcomes: -399 gets a fixed licence text, 0 logs nothing, and any
                        // other value goes through the error-buffer parse.
                        switch(inform)
                        {
                            // The first Format call has no placeholders, so it only yields the
                            // literal licence text.
                            case -399:
                                msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
                                // Wraps the body in the layout shared by every branch: a Message
                                // heading, the body, then the routine name and status, e.g.
                                // "routine E04UEF returned with ifail = -399".
                                msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                       msg, "E04UEF",inform);
                                // Failures are logged through the Warning delegate, not thrown, so
                                // Set returns normally and a caller must watch the logger to
                                // notice a rejected option.
                                Warning(msg);
                                break;
                            // A returned 0 logs nothing and Set simply returns.
                            case 0:
                                break;
                            default:
                                // The whole of errbuf is decoded as ASCII; zero bytes left in it
                                // fall outside the token pattern below, so they produce no tokens.
                                System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                                string errstr= encoding.GetString(errbuf);
                                System.Text.RegularExpressions.MatchCollection mc;
                                // Each token is a run of letters, digits, '-', '.' or '+', so
                                // spaces, '=', ',' and zero bytes all act as separators.
                                mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                                msg="";
                                // n, the token count, together with the status decides whether a
                                // specific text is chosen.
                                int n=mc.Count;
                                // At least four tokens are needed before mc[2] is read; three or
                                // fewer leave msg empty.
                                if(n>3)
                                {
                                    // The third token is taken as the error code; int.Parse throws
                                    // FormatException when it is not an integer, which would
                                    // escape Set.
                                    string code =mc[2].Value;
                                    int code_no=int.Parse(code);
                        
                                    // Exactly five tokens with inform 5 is read as a rejected
                                    // option string, quoting the fifth token; with tokens t0 to t4
                                    // the text ends "Supplied value was:t4.".
                                    if(n==5 && inform==5)
                                    {
                                        msg=String.Format("The supplied option string is invalid. Supplied value was:{0}.",mc[4].Value);
                                    }
                                }
                                // Reached for every status other than -399 and 0, so an
                                // unrecognized case such as inform 3 still logs an empty body
                                // followed by "routine E04UEF returned with ifail = 3".
                                msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                       msg, "E04UEF",inform);
                                Warning(msg);
                                break;
                }

            }  

            /// <summary>
            /// set an e04ucOptions object option(s) via a Fortran Options file
            /// </summary>
            /// <param name="sr">a StreamReader object with Begin/End</param>
            public void Set(DataReader sr)
            {
                // Begin must open the line after optional leading whitespace, and the match is
                // case-sensitive.
                System.Text.RegularExpressions.Regex r_begin=new System.Text.RegularExpressions.Regex(@"^\s*Begin");
                // The block ends at a line that, after optional whitespace, starts with '*' or
                // End; that line is not passed on.
                System.Text.RegularExpressions.Regex r_end=new System.Text.RegularExpressions.Regex(@"^\s*(\*|End)");
                // When the first line is already the Begin marker, the search loop below is
                // skipped.
                string str=sr.ReadLine();
                if(!r_begin.IsMatch(str))
                {
                    // Lines before Begin are discarded; reading continues one line at a time until
                    // a line matches.
                    str=sr.ReadLine();
                    while(!r_begin.IsMatch(str))
                        str=sr.ReadLine();
                }
                // Consumes the Begin line itself so that the first option line is the first one
                // handed to Set(String).
                str=sr.ReadLine();
                // Lines are applied in file order, each through Set(String), and a rejected line
                // only logs a warning without stopping the loop; a null read ends the block when
                // no End marker follows.
                while(str != null && !r_end.IsMatch(str))
                {
                    Set(str);
                    str=sr.ReadLine();
                }

            }
            /// <summary>
            /// Message is handed to the native option calls as their print callback, while Warning
            /// receives the formatted error text built in the switch.
            /// </summary>
            public PrintManager.MessageLogger Message {  get { return mlogger; } set { mlogger = value; } }
            /// <summary>
            /// Assigning Warning replaces the delegate that every failure branch above invokes.
            /// </summary>
            public PrintManager.MessageLogger Warning{ get { return warning; } set { warning = value; } }  
    

            #region  Silent Mode

            #endregion
        }

        /// <summary>
        /// E04Options is a class of options for the E04 Module 
        /// </summary>
        public class e04ufOptions {
        
            /// <summary>
            /// e04ufOptions creator method, sets default options
            /// </summary>
            public e04ufOptions()
            {
                // creator method, sets default options
                warning = PrintManager.Warning;
                // mlogger is per instance, but warning, assigned just above, is static:
                // constructing any e04ufOptions resets Warning to PrintManager.Warning for every
                // existing instance too.
                mlogger = PrintManager.Message;

                // Get the Save Contents size in bytes 
                cwsav = new byte[lcwsav*80];

                // Get the Save Contents size in bytes 
                lwsav = new int[llwsav];

                // Get the Save Contents size in bytes 
                iwsav = new int[liwsav];

                // Get the Save Contents size in bytes 
                rwsav = new double[lrwsav];

                // Field initializers have already run, so the arrays above are sized from the
                // defaults: cwsav gets lcwsav*80 = 5*80 = 400 bytes, lwsav 120 ints, iwsav 610
                // ints and rwsav 475 doubles. The element length of 80 matches that cwsav layout.
                cwsav_element_len=80;
                // ifail starts at 1 and is replaced by the native status.
                int ifail=1;

                // Initializes the save arrays for the six-byte routine name E04UFF. The four
                // lengths go by reference, so any value written back replaces the field; error
                // text goes into errbuf, bounded by errbuf_len.
                E04WBFT(ZentaraUtils.GetByteArrayFromString("E04UFF",6,new byte[6]),
                                                       6, 
                                                       cwsav, cwsav_element_len, 
                                                       ref lcwsav,
                                                       lwsav, ref llwsav,
                                                       iwsav, ref liwsav,
                                                       rwsav, ref lrwsav,
                                                       errbuf, errbuf_len, ref ifail);
                // msg stays empty unless one of the recognized error shapes below fills it.
                string msg="";
                const string routine="E04WBF";

                // -399 yields the licence text, 0 logs nothing, and every other status is parsed
                // from errbuf.
                switch(ifail)
                {
                    // This branch reports E04WBF with the status, like every other failing branch
                    // in this constructor.
                    case -399:
                        msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                               msg, routine, ifail);
                        Warning(msg);
						break;
                    // A status of 0 leaves the constructor silently with the arrays as the native
                    // call left them.
                    case 0:
                        break;
                    default:
                        // All 200 bytes of errbuf are decoded; unused zero bytes become '\0'
                        // characters that the token pattern skips.
                        System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                        string errstr= encoding.GetString(errbuf);
                        System.Text.RegularExpressions.MatchCollection mc;
                        // Splits the text into runs of letters, digits, '-', '.' and '+'; the code
                        // and values are then picked by token position.
                        mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                        msg="";
                        int n=mc.Count;
                        // Four tokens are the minimum before the third is read as the code;
                        // shorter text leaves msg empty.
                        if(n>3)
                        {
                            string code =mc[2].Value;
                            // The parse requires the third token to be an integer and throws
                            // FormatException otherwise; the cases below compare the token text,
                            // not the parsed number.
                            int code_no=int.Parse(code);
                            // Code 99999 with exactly five tokens and ifail 1 reports a bad
                            // routine name, quoting the fifth token.
                            if(code=="99999" && n==5 && ifail==1)
                            {
                                msg = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
                            }
                            else if(code=="99998"  && n==8 && ifail==2)
                            {
                                // Code 99998 needs eight tokens and ifail 2; tokens at indices 4
                                // to 7 fill lcwsav, llwsav, liwsav and lrwsav in that order, so
                                // tokens 5, 120, 610 and 475 would read "lcwsav = 5, llwsav =
                                // 120,liwsav = 610 and lrwsav = 475".
                                msg = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = {0}, llwsav = {1},liwsav = {2} and lrwsav = {3}.",
                                    mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                            }
                        }
						// Any other combination of code, token count and ifail keeps msg empty, so
						// the warning carries only E04WBF and the status.
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                msg, routine, ifail);
						// The constructor still completes after a logged failure and returns the
						// object with whatever the arrays hold.
						Warning(msg);
                        break;
                }



            }
            #region  Boilerplate values

                
            #endregion
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04WBFT(byte[] ername,
                                                   int ername_len,
                                                   byte[] cwsav,
                                                   int cwsav_element_len,
                                                   ref int lcwsav,
                                                   int[] lwsav,
                                                   ref int llwsav,
                                                   int[] iwsav,
                                                   ref int liwsav,
                                                   double[] rwsav,
                                                   ref int lrwsav,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04UEFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] str,
                                                   int str_len,
                                                   ref int dlist,
                                                   byte[] routine_name,
                                                   int routine_name_len,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] lwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rwsav,
                                                   ref int inform);        
            /// <summary>
            /// private managed data
            /// </summary>        
            internal int lcwsav = 5;        
            /// <summary>
            /// Default save lengths: lcwsav (5, set above) counts 80-byte character entries, and
            /// llwsav, liwsav and lrwsav are element counts for the int, int and double arrays. The
            /// constructor allocates from them and passes them by reference to E04WBFT.
            /// </summary>
            internal int cwsav_element_len = 80;
            internal int llwsav = 120;
            internal int liwsav = 610;
            internal int lrwsav = 475;
            /// <summary>
            /// The arrays are created once in the constructor, and the same arrays go to every Set
            /// call on this instance.
            /// </summary>
            internal byte[] cwsav;    
            internal int[] lwsav;
            internal int[] iwsav;        
            internal double[] rwsav;        
            /// <summary>
            /// errbuf_len has to match errbuf's 200 bytes, because the length value is the only
            /// size the native side receives for the buffer.
            /// </summary>
            private byte[] errbuf = new byte[200];
            private int errbuf_len = 200;
            /// <summary>
            /// set an e04ufOptions object option(s) via a string 
            /// </summary>
            /// <param name="str">a string specifying options to set - values and arguments should be comma-separated</param>
            public void Set(String str)
            {
                // dlist (0) and inform (1) go by reference; inform comes back as the status that
                // selects the message.
                int dlist=0;
                int inform=1;

                    // Sends one option string for E04UFF with this instance's lwsav, iwsav and
                    // rwsav as filled by the constructor. Message is the print callback and
                    // PRINT_RECH_DELEGATE_OBJECT its companion handler; str becomes a
                    // str.Length-byte array whose length is passed explicitly.
                    E04UEFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length,new byte[str.Length]),
                            str.Length,
                            ref dlist,
                            ZentaraUtils.GetByteArrayFromString("E04UFF",6,new byte[6]),
                            6,
                            lwsav, iwsav,
                            rwsav, ref inform);

                        string msg="";
                        // Same three-way split as in the constructor: -399, 0, or the error-buffer
                        // parse.
                        switch(inform)
                        {
                            // Reports E04UEF, the option-setting entry point, rather than E04WBF.
                            case -399:
                                msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						        // Wraps the licence text with E04UEF and the returned inform.
						        msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                       msg, "E04UEF", inform);
                                Warning(msg);
                                break;
                            case 0:
                                break;
                            default:
                                System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                                // The tokens come from errbuf's current contents, decoded as
                                // ASCII.
                                string errstr= encoding.GetString(errbuf);
                                System.Text.RegularExpressions.MatchCollection mc;
                                // Same token pattern as the constructor, so token positions have
                                // the same meaning here.
                                mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                                msg="";
                                int n=mc.Count;
                                // With at least four tokens the third must parse as an integer;
                                // only the five-token, inform 5 shape gets a specific text.
                                if(n>3)
                                {
                                    string code =mc[2].Value;
                                    int code_no=int.Parse(code);
                                    // inform 5 with five tokens quotes the fifth token as the
                                    // supplied option, e.g. a fifth token XYZ gives "Supplied
                                    // value was:XYZ.".
                                    if(n==5 && inform==5)
                                    {
                                        msg=String.Format("The supplied option string is invalid. Supplied value was:{0}.",mc[4].Value);
                                    }
                                }
        						// Unmatched failures still log, with an empty body, E04UEF and the
        						// returned inform.
        						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                        msg, "E04UEF", inform);
								Warning(msg);
                                    break;
                        }

            }  

            /// <summary>
            /// set an e04UFff object option(s) via a Fortran Options file
            /// </summary>
            /// <param name="sr">a StreamReader object with Begin/End</param>
            public void Set(DataReader sr)
            {
                          // Same Begin/End format as the other option classes: optional leading
                          // whitespace and case-sensitive keywords.
                          System.Text.RegularExpressions.Regex r_begin=new System.Text.RegularExpressions.Regex(@"^\s*Begin");
                System.Text.RegularExpressions.Regex r_end=new System.Text.RegularExpressions.Regex(@"^\s*(\*|End)");
                // A reader already at Begin skips the search loop.
                string str=sr.ReadLine();
                if(!r_begin.IsMatch(str))
                {
                    // Discards lines until one starts with Begin.
                    str=sr.ReadLine();
                    while(!r_begin.IsMatch(str))
                        str=sr.ReadLine();
                }
                // The Begin line is consumed; option lines start with the next one.
                str=sr.ReadLine();
                // Stops on a null read or on a '*' or End line, so a block of Begin, one option
                // line and End sends exactly one string to Set(String).
                while(str != null && !r_end.IsMatch(str))
                {
                    // Each line is one call, and each call logs its own warning on failure.
                    Set(str);
                    str=sr.ReadLine();
                }

            }
            /// <summary>
            /// mlogger starts null but the constructor replaces it with PrintManager.Message.
            /// </summary>
            private PrintManager.MessageLogger mlogger = null;
            /// <summary>
            /// warning is static, so all e04ufOptions share one Warning logger; each constructor
            /// call or Warning assignment replaces it for all of them.
            /// </summary>
            private static PrintManager.MessageLogger warning;
            /// <summary>
            /// Message is passed to E04UEFT as its print callback, so setting it to null before Set
            /// passes a null callback.
            /// </summary>
            public PrintManager.MessageLogger Message {  get { return mlogger; } set { mlogger = value; } }
            /// <summary>
            /// The setter writes the static field, changing the logger for every instance of this
            /// class.
            /// </summary>
            public PrintManager.MessageLogger Warning{ get { return warning; } set { warning = value; } }  
    

            #region  Silent Mode

            #endregion
        }

        /// <summary>
        /// E04Options is a class of options for the E04 Module 
        /// </summary>
        public class e04ugOptions {
        
            /// <summary>
            /// e04ugOptions creator method, sets default options
            /// </summary>
            public e04ugOptions()
            {
                // creator method, sets default options
                warning = PrintManager.Warning;
                // As in e04ufOptions, warning is static, so this constructor resets Warning for
                // every e04ugOptions instance.
                mlogger = PrintManager.Message;

                // Get the Save Contents size in bytes 
                cwsav = new byte[lcwsav*80];

                // Get the Save Contents size in bytes 
                lwsav = new int[llwsav];

                // Get the Save Contents size in bytes 
                iwsav = new int[liwsav];

                // Get the Save Contents size in bytes 
                rwsav = new double[lrwsav];

                // The defaults make cwsav 1*80 = 80 bytes, lwsav 20 ints, iwsav 550 ints and rwsav
                // 550 doubles.
                cwsav_element_len=80;
                int ifail=1;

                // Initializes the save arrays for routine name E04UGF through the same E04WBFT
                // entry point used by e04ufOptions.
                E04WBFT(ZentaraUtils.GetByteArrayFromString("E04UGF",6,new byte[6]),
                                                       6, 
                                                       cwsav, cwsav_element_len, 
                                                       ref lcwsav,
                                                       lwsav, ref llwsav,
                                                       iwsav, ref liwsav,
                                                       rwsav, ref lrwsav,
                                                       errbuf, errbuf_len, ref ifail);
                string msg="";
                // Every message from this constructor names E04WBF.
                const string routine="E04WBF";

                // -399 gives the licence text, 0 nothing, anything else the errbuf parse.
                switch(ifail)
                {
                    case -399:
                        msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                               msg, routine, ifail);
                        Warning(msg);
						break;
                    case 0:
                        break;
                    default:
                        System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                        // Decodes the full errbuf; trailing zero bytes produce no tokens.
                        string errstr= encoding.GetString(errbuf);
                        System.Text.RegularExpressions.MatchCollection mc;
                        mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                        msg="";
                        int n=mc.Count;
                        // Four tokens are needed before the third is parsed as an integer code; a
                        // non-integer throws FormatException.
                        if(n>3)
                        {
                            string code =mc[2].Value;
                            int code_no=int.Parse(code);
                            // The recognized shapes match e04ufOptions: 99999 with five tokens and
                            // ifail 1 for a bad routine name, 99998 with eight tokens and ifail 2
                            // for short save arrays.
                            if(code=="99999" && n==5 && ifail==1)
                            {
                                msg = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
                            }
                            else if(code=="99998"  && n==8 && ifail==2)
                            {
                                // Tokens at indices 4 to 7 are reported as lcwsav, llwsav, liwsav
                                // and lrwsav in that order.
                                msg = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = {0}, llwsav = {1},liwsav = {2} and lrwsav = {3}.",
                                    mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                            }
                        }
						// Unmatched shapes log an empty body with E04WBF and ifail.
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                msg, routine, ifail);
						// The failure is only logged; construction continues.
						Warning(msg);
                        break;
                }



            }
            #region  Boilerplate values

                
            #endregion
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04WBFT(byte[] ername,
                                                   int ername_len,
                                                   byte[] cwsav,
                                                   int cwsav_element_len,
                                                   ref int lcwsav,
                                                   int[] lwsav,
                                                   ref int llwsav,
                                                   int[] iwsav,
                                                   ref int liwsav,
                                                   double[] rwsav,
                                                   ref int lrwsav,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04UJFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] str,
                                                   int str_len,
                                                   ref int dlist,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] lwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rwsav,
                                                   byte[] routine_name,
                                                   int routine_name_len,
                                                   ref int inform);        
            /// <summary>
            /// private managed data
            /// </summary>        
            internal int lcwsav = 1;        
            /// <summary>
            /// Smaller defaults than e04ufOptions: one 80-byte character entry (lcwsav = 1), 20
            /// logical, 550 int and 550 double slots.
            /// </summary>
            internal int cwsav_element_len = 80;
            internal int llwsav = 20;
            internal int liwsav = 550;
            internal int lrwsav = 550;
            /// <summary>
            /// Allocated by the constructor and reused by every Set call on this instance.
            /// </summary>
            internal byte[] cwsav;    
            internal int[] lwsav;
            internal int[] iwsav;        
            internal double[] rwsav;        
            /// <summary>
            /// errbuf_len must stay equal to errbuf's 200 bytes, since only that value tells the
            /// native side its size.
            /// </summary>
            private byte[] errbuf = new byte[200];
            private int errbuf_len = 200;
            /// <summary>
            /// set an e04ugOptions object option(s) via a string 
            /// </summary>
            /// <param name="str">a string specifying options to set</param>
            public void Set(String str)
            {
                // dlist and inform go by reference; inform returns the status.
                int dlist=0;
                int inform=1;

                    // E04UJFT takes the routine name after the three save arrays, unlike E04UEFT,
                    // so the arguments follow its own declaration; the name passed is E04UGF.
                    E04UJFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length,new byte[str.Length]),
                            str.Length,
                            ref dlist,
                            lwsav, iwsav,
                            rwsav, ZentaraUtils.GetByteArrayFromString("E04UGF",6,new byte[6]),
                            6,
                            ref inform);

                        string msg="";
                        // Statuses other than -399 and 0 get only the wrapper naming E04UJF and
                        // inform, since no token case is checked in this method.
                        switch(inform)
                        {
                            case -399:
                                msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						        // Reports E04UJF, the entry point this method calls.
						        msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                       msg, "E04UJF", inform);
                                Warning(msg);
                                break;
                            case 0:
                                break;
                            default:
                                System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                                string errstr= encoding.GetString(errbuf);
                                System.Text.RegularExpressions.MatchCollection mc;
                                // The tokens are not read below, so msg stays empty in this
                                // branch.
                                mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                                msg="";
        						// The logged message carries only E04UJF and the returned inform.
        						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                        msg, "E04UJF", inform);
								Warning(msg);
                                    // Failures never throw from here, so the caller sees them only
                                    // through the Warning logger.
                                    break;
                        }

            }  

            /// <summary>
            /// set an e04ugff object option(s) via a Fortran Options file
            /// </summary>
            /// <param name="sr">a StreamReader object with Begin/End</param>
            public void Set(DataReader sr)
            {
                          // Same Begin/End reader as the other classes: optional leading
                          // whitespace and case-sensitive keywords.
                          System.Text.RegularExpressions.Regex r_begin=new System.Text.RegularExpressions.Regex(@"^\s*Begin");
                System.Text.RegularExpressions.Regex r_end=new System.Text.RegularExpressions.Regex(@"^\s*(\*|End)");
                string str=sr.ReadLine();
                // A first line of Begin skips the search loop.
                if(!r_begin.IsMatch(str))
                {
                    str=sr.ReadLine();
                    while(!r_begin.IsMatch(str))
                        str=sr.ReadLine();
                }
                // Consumes the Begin line before the first option.
                str=sr.ReadLine();
                // Each line up to a null read or a '*' or End line goes to Set(String) in order.
                while(str != null && !r_end.IsMatch(str))
                {
                    Set(str);
                    str=sr.ReadLine();
                }

            }
            /// <summary>
            /// Replaced with PrintManager.Message by the constructor.
            /// </summary>
            private PrintManager.MessageLogger mlogger = null;
            /// <summary>
            /// Static, so one Warning logger is shared by every e04ugOptions instance and reset by
            /// each constructor call.
            /// </summary>
            private static PrintManager.MessageLogger warning;
            public PrintManager.MessageLogger Message {  get { return mlogger; } set { mlogger = value; } }
            public PrintManager.MessageLogger Warning{ get { return warning; } set { warning = value; } }  
    

            #region  Silent Mode

            #endregion
        }

        /// <summary>
        /// E04Options is a class of options for the E04 Module 
        /// </summary>
        public class e04usOptions {
        
            /// <summary>
            /// e04usOptions creator method, sets default options
            /// </summary>
            public e04usOptions()
            {
                // creator method, sets default options
                warning = PrintManager.Warning;
                // warning is static here as well, so constructing an e04usOptions resets Warning
                // for all instances.
                mlogger = PrintManager.Message;

                // Get the Save Contents size in bytes 
                cwsav = new byte[lcwsav*80];

                // Get the Save Contents size in bytes 
                lwsav = new int[llwsav];

                // Get the Save Contents size in bytes 
                iwsav = new int[liwsav];

                // Get the Save Contents size in bytes 
                rwsav = new double[lrwsav];

                // lcwsav of 1 gives cwsav 1*80 = 80 bytes; lwsav, iwsav and rwsav get 120, 610 and
                // 475 elements, the same sizes as e04ufOptions.
                cwsav_element_len=80;
                int ifail=1;

                // Initializes the save arrays for routine name E04USF through E04WBFT, with the
                // lengths by reference.
                E04WBFT(ZentaraUtils.GetByteArrayFromString("E04USF",6,new byte[6]),
                                                       6, 
                                                       cwsav, cwsav_element_len, 
                                                       ref lcwsav,
                                                       lwsav, ref llwsav,
                                                       iwsav, ref liwsav,
                                                       rwsav, ref lrwsav,
                                                       errbuf, errbuf_len, ref ifail);
                string msg="";
                const string routine="E04WBF";

                // -399 gives the licence text, 0 nothing, other statuses the errbuf parse.
                switch(ifail)
                {
                    case -399:
                        msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                               msg, routine, ifail);
                        Warning(msg);
						break;
                    case 0:
                        break;
                    default:
                        System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                        string errstr= encoding.GetString(errbuf);
                        System.Text.RegularExpressions.MatchCollection mc;
                        mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                        msg="";
                        // At least four tokens before the third is parsed as the code; a
                        // non-integer throws FormatException.
                        int n=mc.Count;
                        if(n>3)
                        {
                            string code =mc[2].Value;
                            int code_no=int.Parse(code);
                            // Code 99999, five tokens and ifail 1 quote the fifth token as the
                            // rejected routine name.
                            if(code=="99999" && n==5 && ifail==1)
                            {
                                msg = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
                            }
                            else if(code=="99998"  && n==8 && ifail==2)
                            {
                                // Code 99998 with eight tokens and ifail 2 reports the four
                                // lengths from token indices 4 to 7.
                                msg = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = {0}, llwsav = {1},liwsav = {2} and lrwsav = {3}.",
                                    mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
                            }
                        }
						// Unmatched shapes still log E04WBF and ifail with an empty body.
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                msg, routine, ifail);
						Warning(msg);
                        break;
                }



            }
            #region  Boilerplate values

                
            #endregion
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04WBFT(byte[] ername,
                                                   int ername_len,
                                                   byte[] cwsav,
                                                   int cwsav_element_len,
                                                   ref int lcwsav,
                                                   int[] lwsav,
                                                   ref int llwsav,
                                                   int[] iwsav,
                                                   ref int liwsav,
                                                   double[] rwsav,
                                                   ref int lrwsav,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04URFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] str,
                                                   int str_len,
                                                   ref int dlist,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] lwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iwsav,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rwsav,
                                                   byte[] routine_name,
                                                   int routine_name_len,
                                                   ref int inform);        
            /// <summary>
            /// private managed data
            /// </summary>        
            internal int lcwsav = 1;        
            /// <summary>
            /// Defaults: one 80-byte character entry, 120 logical, 610 int and 475 double slots,
            /// read by the constructor when it allocates.
            /// </summary>
            internal int cwsav_element_len = 80;
            internal int llwsav = 120;
            internal int liwsav = 610;
            internal int lrwsav = 475;
            /// <summary>
            /// Filled by the constructor and passed to every Set call on this instance.
            /// </summary>
            internal byte[] cwsav;    
            internal int[] lwsav;
            internal int[] iwsav;        
            internal double[] rwsav;        
            /// <summary>
            /// errbuf_len must equal errbuf's 200 bytes, since it is the only size the native side
            /// receives.
            /// </summary>
            private byte[] errbuf = new byte[200];
            private int errbuf_len = 200;
            /// <summary>
            /// set an e04usOptions object option(s) via a string 
            /// </summary>
            /// <param name="str">a string specifying options to set - values and arguments should be comma-separated</param>
            public void Set(String str)
            {
                // dlist and inform go by reference; inform returns the status.
                int dlist=0;
                int inform=1;

                    // E04URFT, like E04UJFT, takes the routine name after the save arrays; here
                    // the name is E04USF and the arrays are this object's.
                    E04URFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length,new byte[str.Length]),
                            str.Length,
                            ref dlist,
                            lwsav, iwsav,
                            rwsav, ZentaraUtils.GetByteArrayFromString("E04USF",6,new byte[6]),
                            6,
                            ref inform);

                        string msg="";
                        // Only -399 and 0 have dedicated branches; any other status logs a bare
                        // wrapper.
                        switch(inform)
                        {
                            case -399:
                                msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						        // Reports E04URF, the entry point this method calls.
						        msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                       msg, "E04URF", inform);
                                Warning(msg);
                                break;
                            case 0:
                                break;
                            default:
                                System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                                string errstr= encoding.GetString(errbuf);
                                System.Text.RegularExpressions.MatchCollection mc;
                                mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                                // No token case is checked in this method, so msg stays empty
                                // here.
                                msg="";
        						// The message body is empty; only E04URF and inform identify the
        						// failure.
        						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                        msg, "E04URF", inform);
								Warning(msg);
                                    break;
                        }

            }  

            /// <summary>
            /// set an e04usff object option(s) via a Fortran Options file
            /// </summary>
            /// <param name="sr">a StreamReader object with Begin/End</param>
            public void Set(DataReader sr)
            {
                          // Same Begin/End block format, with optional leading whitespace and
                          // case-sensitive keywords.
                          System.Text.RegularExpressions.Regex r_begin=new System.Text.RegularExpressions.Regex(@"^\s*Begin");
                System.Text.RegularExpressions.Regex r_end=new System.Text.RegularExpressions.Regex(@"^\s*(\*|End)");
                string str=sr.ReadLine();
                // A reader already at Begin skips the search.
                if(!r_begin.IsMatch(str))
                {
                    str=sr.ReadLine();
                    while(!r_begin.IsMatch(str))
                        str=sr.ReadLine();
                }
                // The Begin line is consumed before the first option is read.
                str=sr.ReadLine();
                // Lines go to Set(String) in order until a null read or a '*' or End line.
                while(str != null && !r_end.IsMatch(str))
                {
                    Set(str);
                    str=sr.ReadLine();
                }

            }
            /// <summary>
            /// Replaced with PrintManager.Message by the constructor.
            /// </summary>
            private PrintManager.MessageLogger mlogger = null;
            /// <summary>
            /// Static: one Warning logger is shared by every e04usOptions instance.
            /// </summary>
            private static PrintManager.MessageLogger warning;
            public PrintManager.MessageLogger Message {  get { return mlogger; } set { mlogger = value; } }
            public PrintManager.MessageLogger Warning{ get { return warning; } set { warning = value; } }  
    

            #region  Silent Mode

            #endregion
        }

        /// <summary>
        /// E04Options is a class of options for the E04 Module 
        /// </summary>
        public partial class e04vhOptions {
            #region  Boilerplate values

            #endregion
            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04VGFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I1)]
                                                   byte[] cw,
                                                   int cw_element_len,
                                                   ref int lencw,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iw,
                                                   ref int leniw,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rw,
                                                   ref int lenrw,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);        

            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04VLFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] dnstring,
                                                   int dnstring_len,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I1)]
                                                   byte[] cw,
                                                   int cw_element_len,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iw,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rw,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);        

            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04VMFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] dnstring,
                                                   int dnstring_len,
                                                   ref int ivalue,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I1)]
                                                   byte[] cw,
                                                   int cw_element_len,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iw,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rw,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);        

            /// <summary>
            /// Native library entry point
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("DTW3A02DA.dll")]
                private static extern void E04VNFT(PrintManager.MessageLogger print_rec,
                                                   PrintManager.PRINT_RECH print_rech,
                                                   byte[] dnstring,
                                                   int dnstring_len,
                                                   ref double rvalue,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I1)]
                                                   byte[] cw,
                                                   int cw_element_len,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.I4)]
                                                   int[] iw,
                                                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray,
                                                                                                    ArraySubType=System.Runtime.InteropServices.UnmanagedType.R8)]
                                                   double[] rw,
                                                   byte[] errbuf,
                                                   int errbuf_len,
                                                   ref int ifail);        
            /// <summary>
            /// e04vhOptions creator method, sets default options
            /// </summary>
            public e04vhOptions()
            {
                // creator method, sets default options
                warning = PrintManager.Warning;
                // warning is static, so constructing an e04vhOptions resets Warning for every
                // instance of this class.
                mlogger = PrintManager.Message;
                // Get the Contents size in bytes 
                cw = new byte[lencw*8];

                // Get the Contents size in bytes 
                iw = new int[leniw];

                // Get the Contents size in bytes 
                rw = new double[lenrw];

                // The arrays above come from the field defaults: cw gets lencw*8 = 600*8 = 4800
                // bytes, 600 entries of 8 characters each, and iw and rw get 600 ints and 600
                // doubles.
                cw_element_len=8;
                int ifail=1;

                // E04VGFT initializes cw, iw and rw and, unlike E04WBFT, also takes the Message
                // callback; the three lengths go by reference, so any value written back replaces
                // the field.
                E04VGFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
                         cw, cw_element_len, 
                         ref lencw,
                         iw, ref leniw,
                         rw, ref lenrw,
                         errbuf, errbuf_len, ref ifail);
                string msg="";
                // Every message from this constructor names E04VGF.
                const string routine="E04VGF";

                // -399 gives the licence text, 0 nothing, anything else the errbuf parse.
                switch(ifail)
                {
                    case -399:
                        msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                               msg, routine, ifail);
                        Warning(msg);
						break;
                    case 0:
                        break;
                    default:
                        System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                        // The whole 200-byte errbuf is decoded; zero bytes produce no tokens.
                        string errstr= encoding.GetString(errbuf);
                        System.Text.RegularExpressions.MatchCollection mc;
                        mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                        msg="";
                        int n=mc.Count;
                        // Four tokens are needed before the third is parsed as the code; a
                        // non-integer throws FormatException.
                        if(n>3)
                        {
                            string code =mc[2].Value;
                            int code_no=int.Parse(code);
                            // Codes 1001, 1002 and 1003, each with five tokens and ifail 1, name
                            // the length below 600 and quote the fifth token, e.g. code 1002 with
                            // fifth token 300 gives "leniw = 300. Constraint: leniw >= 600.".
                            if(code=="1001" && n==5 && ifail==1)
                            {
                                msg = String.Format("On entry, lencw = {0}. Constraint: lencw >= 600.",mc[4].Value);
                            }
                            else if(code=="1002"  && n==5 && ifail==1)
                            {
                                // Code 1002 refers to leniw, the length of iw.
                                msg = String.Format("On entry, leniw = {0}. Constraint: leniw >= 600.",mc[4].Value);
                            }
                            else if(code=="1003"  && n==5 && ifail==1)
                            {
                                // Code 1003 refers to lenrw, the length of rw.
                                msg = String.Format("On entry, lenrw = {0}. Constraint: lenrw >= 600.",mc[4].Value);
                            }
                        }
						// Other shapes log an empty body with E04VGF and ifail.
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                msg, routine, ifail);
						Warning(msg);
                        break;
                }



            }  
            /// <summary>
            /// All three lengths default to 600, exactly the minimum quoted in the messages above;
            /// lencw counts 8-byte entries.
            /// </summary>
            internal int lencw = 600;        
            internal int cw_element_len = 8;
            internal int leniw = 600;
            internal int lenrw = 600;
            /// <summary>
            /// Created in the constructor and passed to every Set call; E04VLFT receives no
            /// lengths, so these arrays must keep the sizes the constructor gave them.
            /// </summary>
            internal byte[] cw;    
            internal int[] iw;        
            internal double[] rw;        
            /// <summary>
            /// errbuf_len must stay equal to errbuf's 200 bytes, since only this value gives the
            /// native side its size.
            /// </summary>
            private byte[] errbuf = new byte[200];
            private int errbuf_len = 200;
            private PrintManager.MessageLogger mlogger = null;
            /// <summary>
            /// Static, so one Warning logger is shared by all e04vhOptions instances and reset by
            /// each constructor call.
            /// </summary>
            private static PrintManager.MessageLogger warning;
            /// <summary>
            /// set an e04vhOptions object option(s) via a string 
            /// </summary>
            /// <param name="dnstring">a string specifying an option or a file of Begin/End delimited options</param>
            public void Set(String dnstring)
            {
                // ifail starts at 1 and is replaced by the native status.
                int ifail=1;
                // Passes the option text as a dnstring.Length-byte array with its length, plus the
                // cw, iw and rw filled by E04VGFT in the constructor; a null dnstring throws
                // before the call.
                E04VLFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
                         ZentaraUtils.GetByteArrayFromString(dnstring,dnstring.Length,new byte[dnstring.Length]), dnstring.Length,
                         cw, cw_element_len,iw, rw, errbuf, errbuf_len, ref ifail);

                string msg="";
                const string routine="E04VLF";

                // -399 gives the licence text, 0 nothing, other statuses the errbuf parse.
                switch(ifail)
                {
                    case -399:
                        msg=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Orbis|Orbis Numerics for .NET in the program files menu.\n The Orbis Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n" );
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                               msg, routine, ifail);
                        Warning(msg);
						break;
                    case 0:
                        break;
                    default:
                        System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
                        string errstr= encoding.GetString(errbuf);
                        System.Text.RegularExpressions.MatchCollection mc;
                        mc = System.Text.RegularExpressions.Regex.Matches( errstr, @"[a-zA-Z0-9---.\+]+");
                        msg="";
                        // At least four tokens are needed before the third is parsed; a
                        // non-integer throws FormatException.
                        int n=mc.Count;
                        if(n>3)
                        {
                            string code =mc[2].Value;
                            int code_no=int.Parse(code);
                            // Exactly four tokens with ifail 1 is reported as a missing
                            // initialization, which points back to the constructor's E04VGFT call.
                            if(n==4 && ifail==1)
                            {
                                msg = String.Format("Initialization method has not been called.");
                            }
                            else if(n==5 && ifail==2)
                            {
                                // Five tokens with ifail 2 quote the fifth token as the rejected
                                // option, e.g. a fifth token XYZ ends the text with "The option
                                // string is  XYZ.".
                                msg = String.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is  {0}.",mc[4].Value);
                            }
                        }
						// Unmatched shapes log an empty body with E04VLF and ifail.
						msg = String.Format ("\n  Message \n{0}\n   routine  {1} returned with ifail = {2}\n",
                                                msg, routine, ifail);
						// As everywhere in this file, the failure is only logged, and Set returns
						// normally.
						Warning(msg);

                        break;
                }


            }  

            #region  Silent Mode

            #endregion
        }
    };
}
