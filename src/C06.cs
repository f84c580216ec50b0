using System;
using System.Text;
using System.Runtime.InteropServices;
namespace TalteRia
{
  /// <summary>
  ///  C06 calculations relating to the Discrete Fourier Transform (DFT)
  /// </summary>
    public static class C06
    {
        //*** These signatures should mirror those in the unmanaged dll ****
        [DllImport("DTW3A02DA.dll")]
        static extern private  void C06EAFT([In, Out] double[] x, ref int n, byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// Same native signature as C06EAFT, so both wrappers can share one marshalling pattern: x
        /// is copied in and back out, n is passed by reference, and the native side writes up to
        /// errbuf_len bytes of error text into errbuf.
        /// </summary>
        [DllImport("DTW3A02DA.dll")]
        static extern private  void C06EBFT([In, Out] double[] x, ref int n, byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// trig is marked In and Out because an 'I' call fills it and a later 'S' call must hand
        /// the same values back. work is Out only, since its contents are scratch and never read
        /// before the call.
        /// </summary>
        [DllImport("DTW3A02DA.dll")]
        static extern private void C06FPFT(ref int m, ref int n, [In, Out] double[] x, byte[] init, int init_len, [In, Out]double[] trig, [Out]double[] work, byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// Same parameter order as C06FPFT. The init byte array is followed by its length as a
        /// separate int because the native side takes a character argument with an explicit length
        /// rather than a terminated string.
        /// </summary>
        [DllImport("DTW3A02DA.dll")]
        static extern private void C06FQFT(ref int m, ref int n, [In, Out] double[] x, byte[] init, int init_len, [In, Out]double[] trig, [Out]double[] work, byte[] errbuf, int errbuf_len, ref int ifail);

        [DllImport("DTW3A02DA.dll")]
        static extern private  void C06GBFT([In, Out] double[] x, ref int n, byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// C06GQFT has no trig or work arrays. Only m, n, x and the error buffer cross the
        /// boundary.
        /// </summary>
        [DllImport("DTW3A02DA.dll")]
        static extern private void C06GQFT(ref int m, ref int n, [In, Out] double[] x, byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// x is In only, while u and v are Out only. Nothing in u or v is sent to the native side,
        /// so their contents on entry do not matter, but their lengths must cover what the native
        /// code writes.
        /// </summary>
        [DllImport("DTW3A02DA.dll")]
        static extern private void C06GSFT(ref int m, ref int n, [In]double[] x, [Out]double[] u, [Out]double[] v, byte[] errbuf, int errbuf_len, ref int ifail);
      
        //++
        //'' C06 : Discrete Fourier Transform 
        //++

       

        /// <summary>
        /// c06ea calculates the prime factors of a given positive integer n .
        /// </summary>
        /// 
        /// <param name="x">
        /// x[0] : A non-zero integer from which any negative sign will be removed by setting x[0] = |x[0]|.
        /// If n is prime closely followed on exit by 99998 if n is prime closely followed on exit by 99997 if n has more than 20 prime factors closely followed on exit by the index of that factor and then the value of a prime factor
        /// </param>
        /// 
        /// <param name="n">
        /// The length of the array x.
        /// </param>
        /// 
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : At least one of the prime factors of n is greater than 19.
        ///   <br />
        ///   ifail = 2 : n has more than 20 prime factors.
        ///   <br />
        ///   ifail = 3 : On entry, n = &lt; n &gt;. Constraint:  n &gt; 1
        /// <br />
        ///   ifail = 4 : An unexpected internal error has occurred, contact ZENTARA Technical Support.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        /// 
        public static void c06ea(double[] x, int n, out int ifail)
        {
            // Definite assignment for the out parameter. Every path below overwrites it, including
            // both catch blocks.
            ifail = 0;

            // All failures, managed or native, are turned into an ifail value plus a warning. No
            // exception leaves this method.
            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                // The native side is told this length, and it must never exceed errbuf.Length,
                // otherwise the native code could write past the managed array.
                int errbuf_len = 200;

                // ifail is passed by reference and its value on entry is read by the native
                // routine. The value placed here decides how the native side behaves before it
                // writes its own status back.
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06EAFT(x, ref n, errbuf, errbuf_len, ref ifail);

                // Any non-zero status is reported, and that includes the -399 key case. A zero
                // status returns silently with the results in x.
                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06ea";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // The whole 200-byte buffer is decoded, so trailing zero bytes become '\0'
                    // characters. These never match the token pattern below, so they do not
                    // inflate the token count.
                    String info_string = ascii_encoding.GetString(errbuf);

                    // The error text is split into tokens made of letters, digits, '-', '.' and
                    // '+'. Token 1 is read as a five-digit message code and token 3 as the
                    // offending value. For example, a text that yields four tokens with "99999" at
                    // index 1 and "0" at index 3 produces "On entry, n = 0." when ifail is 3.
                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    // The key failure is checked before the token count, because its message is
                    // fixed and does not depend on the contents of the buffer.
                    if (ifail == -399) // FAIL_KEY
                    {
                        message = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                             "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        // Indexes 1 and 3 depend on the layout of the native error text. If that
                        // layout changes, no branch matches and the warning is logged with an
                        // empty message.
                        string code = result[1].Value;

                        // Int32.Parse throws FormatException when token 1 is not numeric. That
                        // exception lands in the general catch below and the status is replaced by
                        // -9000.
                        int code_int = Int32.Parse(code);

                        // Each branch requires the code, the token count and ifail to agree. A
                        // status with a mismatched text falls through and leaves message empty
                        // rather than reporting the wrong text.
                        if (code == "99996" && size == 3 && ifail == 4)
                        {
                            message = string.Format("An internal error has occurred in this method .\n" +
                                           " Check the method call and any array sizes.\n" +
                                           " If the call is correct then please contact ZENTARA for assistance.");
                        }
                        else
                            if (code == "99997" && size == 4 && ifail == 2)
                            {
                                message = string.Format("n has more than 20 prime factors.\n n = {0}.", result[3].Value);
                            }
                            else
                                if (code == "99998" && size == 4 && ifail == 1)
                                {
                                    message = string.Format("At least one of the prime factors of n is greater than 19.\n n = {0}.", result[3].Value);
                                }
                                else
                                    if (code == "99999" && size == 4 && ifail == 3)
                                    {
                                        message = string.Format("On entry, n = {0}.\n Constraint: n > 1.", result[3].Value);
                                    }
                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }
            }
            
            catch (ZentaraException ex )
              {              
                    ifail = ex.ErrorNumber;
                    string method_name = "c06ea";
                    PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
               }
           
            catch (Exception e)
               {
                    ifail = -9000;
                    string method_name = "c06ea";
                    PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        //***    end of zentara_C06EA  ***

// ***********************
//    The C06EB Method
// ***********************
        
        /// <summary>
        /// c06eb calculates the prime factors of a positive integer n.
        /// </summary>
        /// 
        /// <param name="x">
        /// x[0] : A non-zero integer from which any negative sign will be removed by setting x[0] = |x[0]|.
        /// If n is prime closely followed on exit by 99998 if n is prime closely followed on exit by 99997 if n has more than 20 prime factors closely followed on exit by the index of that factor and then the value of a prime factor
        /// </param>
        /// 
        /// <param name="n">
        /// The length of the array x[0]
        /// </param>
        /// 
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : At least one of the prime factors of n is greater than 19.
        ///   <br />
        ///   ifail = 2 : n has more than 20 prime factors.
        ///   <br />
        ///   ifail = 3 : On entry, n = &lt; n &gt;. Constraint:  n &gt; 1
        /// <br />
        ///   ifail = 4 : An unexpected internal error has occurred, contact ZENTARA Technical Support.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        /// 
        public static void c06eb(double[] x, int n, out int ifail)
        {
            // Definite assignment for the out parameter. Every path below overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                // This value is read on entry by the native routine through the ref parameter. It
                // is not just a default.
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06EBFT(x, ref n, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06eb";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Trailing zero bytes decode to '\0', which the token pattern skips, so unused
                    // buffer space does not add tokens.
                    String info_string = ascii_encoding.GetString(errbuf);

                    // The tokens are split as in c06ea. Index 1 holds the message code and index 3
                    // holds the reported value.
                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    // -399 gets a fixed message whatever the buffer holds.
                    if (ifail == -399) // FAIL_KEY
                    {
                        message = string.Format("Licence Key not found :\n " +
                             "The installation creates a 'Request or install license key' menu item \n " +
                             "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                             "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                             "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        string code = result[1].Value;

                        // A non-numeric token 1 throws here, and the general catch then reports
                        // ifail -9000 in place of the native status.
                        int code_int = Int32.Parse(code);

                        // The message code, the token count and ifail must all agree. Otherwise
                        // the warning is logged with an empty message.
                        if (code == "99996" && size == 3 && ifail == 4)
                        {
                            message = string.Format("An internal error has occurred in this method .\n" +
                                           " Check the method call and any array sizes.\n" +
                                           " If the call is correct then please contact ZENTARA for assistance.");
                        }
                        else
                            if (code == "99997" && size == 4 && ifail == 2)
                            {
                                message = string.Format("n has more than 20 prime factors.\n n = {0}.", result[3].Value);
                            }
                            else
                                if (code == "99998" && size == 4 && ifail == 1)
                                {
                                    message = string.Format("At least one of the prime factors of n is greater than 19.\n n = {0}.", result[3].Value);
                                }
                                else
                                    if (code == "99999" && size == 4 && ifail == 3)
                                    {
                                        message = string.Format("On entry, n = {0}.\n Constraint: n > 1.", result[3].Value);
                                    }
                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }
            }
           
            catch (ZentaraException ex )
              {              
                    ifail = ex.ErrorNumber;
                    string method_name = "c06eb";
                    PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
               }
           
            catch (Exception e)
               {
                    ifail = -9000;
                    string method_name = "c06eb";
                    PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        // ***    end of zentara_C06EB  ***
        
        // ***********************
        //     The C06FP Method
        // ***********************

        /// <summary>
        ///  c06fp computes the discrete Fourier transform of a sequence of m complex and Hermitian sequences.
        /// </summary>
        /// <param name="m">
        ///  the number of Fourier transforms to be computed
        /// </param>
        /// <param name="n">
        /// the length of the sequences to be transformed.
        /// Constraint: n &gt; 0.
        /// </param>
        /// <param name="x">
        /// x , which is a reference to an array n * m double. The array x contains the data to be transformed, with x( j * m * i ) containing the j-th element of the i-th sequence.
        /// </param>
        /// <param name="init">
        /// if init = 'I' , trignometric coefficients for the specified values of n (and m ) are calculated and stored in the array trig and the data in x is transformed.<br />
        /// if init = 'S' , the data in x is transformed using the previously calculated coefficients stored in the array trig , which must have been supplied to a previous call of the method with the same value of n (and m ). x , trig and n are unchanged.
        /// </param>
        /// <param name="trig">
        /// array of trigonometric coefficients, calculated or reused according to init.
        /// </param>
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : On entry, m = &lt; m &gt;. Constraint: m &gt; 0.
        ///   <br />
        ///   ifail = 2 : On entry, n = &lt; n &gt;. Constraint: n &gt; 0.
        ///   <br />
        ///   ifail = 3 : Value of init = &lt; init &gt; is invalid.
        ///   <br />
        ///   ifail = 4 : init = &lt; init &gt; but trig has not been initialised.
        ///   <br />
        ///   ifail = 5 :init = &lt; init &gt; but n and trig are incompatible.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        public static void c06fp(int m, int n, double[] x, string init, double[] trig, out int ifail)
        {
            // Definite assignment for the out parameter. Each later path overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                // Manage  the string init

                if (init.Length == 0)
                {
                    // A null init throws NullReferenceException here, which the general catch
                    // reports as -9000. An empty string is turned into a single blank, which the
                    // native side is then expected to reject as an invalid init value.
                    init = " ";
                }
                else
                {
                    // Only the first character is passed and it is upper-cased, so "initial" and
                    // "i" both arrive as 'I'.
                    init = init.Substring(0, 1).ToUpper();
                }

                byte[] initbyte = new byte[1];
                // The one-character init is copied into a one-byte array for the native character
                // argument.
                byte[] initpadb = ZentaraUtils.GetByteArrayFromString(init, 1, initbyte);
                // After the normalisation above, init is never empty, so this is always 1.
                Int32 initlen = Math.Min(1, init.Length);

                //   Check the work array size
                // -----------------------------

                if ((m * n) * 1  < 0)
                {
                 throw new ZentaraException("The expression m*n evaluates to a negative value", (-8000));
                }

                // Scratch space of m * n doubles. When m or n is zero the length is 0, and the
                // native range check is left to report the problem.
                double[] work = new double[(m * n) * 1];    

                // -----------------------------
 
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06FPFT(ref m, ref n, x, initpadb, initlen, trig, work, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06fp";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Unused bytes decode to '\0' and are ignored by the tokenizer.
                    String info_string = ascii_encoding.GetString(errbuf);

                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    // The fixed licence message is chosen before the token count is looked at.
                    if (ifail == -399) // FAIL_KEY
                    {
            message = string.Format("Licence Key not found :\n " +
                                    "The installation creates a 'Request or install license key' menu item \n " +
                                    "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                                    "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                                    "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        // Token 1 is the message code and token 3 is the reported value, which for
                        // codes 99995 to 99997 is the init character.
                        string code = result[1].Value;

                        // A non-numeric code token throws here and the status becomes -9000.
                        int code_int = Int32.Parse(code);

                        // Codes 99995 to 99999 pair one-to-one with ifail 5 down to 1. Any
                        // mismatch leaves message empty.
                        if (code == "99995" && size == 4 && ifail == 5)
                        {
                            message = string.Format("init = '{0}', but n and trig array incompatible.", result[3].Value);
                        }
                        else
                            if (code == "99996" && size == 4 && ifail == 4)
                            {
                                message = string.Format("init = '{0}', but trig array never initialized.", result[3].Value);
                            }
                            else
                                if (code == "99997" && size == 4 && ifail == 3)
                                {
                                    message = string.Format("'{0}' is an invalid value of init.", result[3].Value);
                                }
                                else
                                    if (code == "99998" && size == 4 && ifail == 2)
                                    {
                                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", result[3].Value);
                                    }
                                    else
                                        if (code == "99999" && size == 4 && ifail == 1)
                                        {
                                            message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", result[3].Value);
                                        }

                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }

            }

            catch (ZentaraException ex )
            {
                // -8000 from the size check above arrives here, together with any ZentaraException
                // thrown during the call.
                ifail = ex.ErrorNumber;
                string method_name = "c06fp";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
            }

            catch (Exception e)
            {
                // Any other exception, including a null init or a failure to parse the code token,
                // replaces the native status with -9000.
                ifail = -9000;
                string method_name = "c06fp";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        //***    end of zentara_C06FP  ***

// ***********************
//    The C06FQ Method
// ***********************
        /// <summary>
        /// c06fQ computes the discrete Fourier transform of a sequence of m complex and Hermitian sequences.
        /// </summary>
        /// <param name="m">
        /// the number of Fourier transforms to be computed
        /// </param>
        /// <param name="n">
        /// the length of the sequences to be transformed.
        /// Constraint: n &gt; 0.
        /// </param>
        /// <param name="x">
        /// x , which is a reference to an array n * m in length. The array x contains the data to be transformed, with x( j * m * i ) containing the j-th element of the i-th sequence.
        /// </param>
        /// <param name="init">
        /// if init = 'I' , trignometric coefficients for the specified values of n (and m ) are calculated and stored in the array trig and the data in x is transformed.<br />
        /// if init = 'S' , the data in x is transformed using the previously calculated coefficients stored in the array trig , which must have been supplied to a previous call of the method with the same value of n (and m ). x , trig and n are unchanged.
        /// </param>
        /// <param name="trig">
        /// array of trigonometric coefficients, calculated or reused according to init.
        /// </param>
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : On entry, m = &lt; m &gt;. Constraint: m &gt; 0.
        ///   <br />
        ///   ifail = 2 : On entry, n = &lt; n &gt;. Constraint: n &gt; 0.
        ///   <br />
        ///   ifail = 3 : Value of init = &lt; init &gt; is invalid.
        ///   <br />
        ///   ifail = 4 : init = &lt; init &gt; but trig has not been initialised.
        ///   <br />
        ///   ifail = 5 :init = &lt; init &gt; but n and trig are incompatible.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        public static void c06fq(int m, int n, double[] x, string init, double[] trig, out int ifail)
        {
            // Definite assignment for the out parameter. Each later path overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                //  Manage the string init
                if (init.Length == 0)
                {
                    // A null init throws here and ends up as -9000. An empty string becomes a
                    // blank for the native side to reject.
                    init = " ";
                }
                else
                {
                    // Only the upper-cased first character is passed on.
                    init = init.Substring(0, 1).ToUpper();
                }

                byte[] initbyte = new byte[1];
                byte[] initpadb = ZentaraUtils.GetByteArrayFromString(init, 1, initbyte);
                // Always 1 after the normalisation above.
                Int32 initlen = Math.Min(1, init.Length);

                //   Check the work array size
                // -----------------------------

                if ((m * n) * 1  < 0)
                {
                    throw new ZentaraException("The expression m*n evaluates to a negative value", (-8000));
                }

                // m * n doubles of scratch space, allocated fresh on every call.
                double[] work = new double[(m * n) * 1];
                // -----------------------------
 
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06FQFT(ref m, ref n, x, initpadb, initlen, trig, work, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06fq";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Trailing '\0' characters from unused bytes are skipped by the tokenizer.
                    String info_string = ascii_encoding.GetString(errbuf);

                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    if (ifail == -399) // FAIL_KEY
                    {
            message = string.Format("Licence Key not found :\n " +
                                    "The installation creates a 'Request or install license key' menu item \n " +
                                    "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                                    "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                                    "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        // Token 1 is the code and token 3 is the value, or the init character for
                        // codes 99995 to 99997.
                        string code = result[1].Value;

                        // A non-numeric code token throws here and the status becomes -9000.
                        int code_int = Int32.Parse(code);

                        // The code, the token count of 4 and ifail must all agree. Otherwise
                        // message stays empty.
                        if (code == "99995" && size == 4 && ifail == 5)
                        {
                            message = string.Format("init = '{0}', but n and trig array incompatible.", result[3].Value);
                        }
                        else
                            if (code == "99996" && size == 4 && ifail == 4)
                            {
                                message = string.Format("init = '{0}', but trig array never initialized.", result[3].Value);
                            }
                            else
                                if (code == "99997" && size == 4 && ifail == 3)
                                {
                                    message = string.Format("'{0}' is an invalid value of init.", result[3].Value);
                                }
                                else
                                    if (code == "99998" && size == 4 && ifail == 2)
                                    {
                                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", result[3].Value);
                                    }
                                    else
                                        if (code == "99999" && size == 4 && ifail == 1)
                                        {
                                            message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", result[3].Value);
                                        }

                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }

            }

            catch (ZentaraException ex )
            {
                // The -8000 size failure and any ZentaraException arrive here with their own number.
                ifail = ex.ErrorNumber;
                string method_name = "c06fq";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
            }

            catch (Exception e)
            {
                // Every other exception is reported as -9000 and replaces any native status.
                ifail = -9000;
                string method_name = "c06fq";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        //***    end of zentara_C06FQ  ***


// ***********************
//    The C06GB Method
// ***********************

        /// <summary>
        ///  c06gb forms the complex conjugate of a Hermitian sequence
        /// </summary>
        /// <param name="x">
        /// x , which is a reference to an array of n double. 
        /// x contains the Hermitian sequence with x( 2 * j  elements containing the j-th element of the sequence, for j = 0, 1, &hellip; , n / 2.
        /// x( n + j * n + j
        /// <br />
        /// On exit: the complex conjugate of the Hermitian sequence given on entry, overwriting the original sequence.
        /// </param>
        /// <param name="n">
        /// the length of the Hermitian sequence. 
        /// <br />
        /// Constraint: n &gt;= 2 and must be an even integer.
        /// </param>
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : On entry, n = &lt; n &gt;. Constraint: n &gt;= 2 and must be an even integer.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        public static void c06gb(double[] x, int n, out int ifail)
        {
            // Definite assignment for the out parameter. Each later path overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                 // Read by the native routine on entry through the ref parameter.
                 ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06GBFT(x, ref n, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06gb";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Unused bytes decode to '\0', which the token pattern ignores.
                    String info_string = ascii_encoding.GetString(errbuf);

                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    if (ifail == -399) // FAIL_KEY
                    {
            message = string.Format("Licence Key not found :\n " +
                                    "The installation creates a 'Request or install license key' menu item \n " +
                                    "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                                    "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                                    "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        string code = result[1].Value;

                        // A non-numeric code token throws here and the status becomes -9000.
                        int code_int = Int32.Parse(code);

                        // 99999 with ifail 1 is the only text mapped here. Any other non-zero
                        // status is logged with an empty message.
                        if (code == "99999" && size == 4 && ifail == 1)
                        {
                            message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", result[3].Value);
                        }

                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }
            }
            catch (ZentaraException ex )
            {
                // A ZentaraException keeps its own error number as ifail.
                ifail = ex.ErrorNumber;
                string method_name = "c06gb";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
            }

            catch (Exception e)
            {
                // Any other exception replaces the native status with -9000.
                ifail = -9000;
                string method_name = "c06gb";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        // ***    end of zentara_C06GB  ***

// ***********************
//    The C06GQ Method
// ***********************

        /// <summary>
        /// c06gq packs the complex conjugate of an m by n Hermitian sequence, stored in a column-wise form,  into complex form.
        /// </summary>
        /// <param name="m">
        /// the number of Fourier transforms to be computed
        /// </param>
        /// <param name="n">
        /// the length of the sequences to be transformed.
        /// Constraint: n &gt; 0.
        /// </param>
        /// <param name="x">
        /// x , which is a reference to an array n * m in length. 
        /// The contains the Hermitian sequence with x( m * j + i elements containing the j-th element of the i-th sequence, for j = 0, 1, &hellip; , n / 2.
        /// <br />
        /// On exit: the complex conjugate of the Hermitian sequences given on entry, overwriting the original sequences.
        /// </param>
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 2 : On entry, n = &lt; n &gt;. Constraint: n &gt;= 1.
        ///   <br />
        ///   ifail = 1 : On entry, m = &lt; m &gt;. Constraint: m &gt;= 1.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        public static void c06gq(int m, int n, double[] x, out int ifail)
        {
            // Definite assignment for the out parameter. Each later path overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                // Read by the native routine on entry through the ref parameter.
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06GQFT(ref m, ref n, x, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06gq";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Unused bytes decode to '\0', which the token pattern ignores.
                    String info_string = ascii_encoding.GetString(errbuf);

                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    if (ifail == -399) // FAIL_KEY
                    {
            message = string.Format("Licence Key not found :\n " +
                                    "The installation creates a 'Request or install license key' menu item \n " +
                                    "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                                    "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                                    "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {
                        string code = result[1].Value;

                        // A non-numeric code token throws here and the status becomes -9000.
                        int code_int = Int32.Parse(code);

                        // 99998 maps to n with ifail 2, and 99999 maps to m with ifail 1. Other
                        // combinations leave message empty.
                        if (code == "99998" && size == 4 && ifail == 2)
                        {
                            message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", result[3].Value);
                        }
                        else
                            if (code == "99999" && size == 4 && ifail == 1)
                            {
                                message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", result[3].Value);
                            }

                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }
            }
            
            catch (ZentaraException ex )
            {
                // A ZentaraException keeps its own error number as ifail.
                ifail = ex.ErrorNumber;
                string method_name = "c06gq";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
            }

            catch (Exception e)
            {
                // Any other exception replaces the native status with -9000.
                ifail = -9000;
                string method_name = "c06gq";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }

        // ***    end of zentara_C06GQ  ***

// ***********************
//    The C06GS Method
// ***********************

        /// <summary>
        /// c06gs forms the complex conjugate of a sequence of m complex Hermitian sequences, stored in conjugate even format.
        /// </summary>
        /// <param name="m">
        /// the number of Fourier transforms to be computed
        /// </param>
        /// <param name="n">
        /// the length of the sequences to be transformed.
        /// Constraint: n &gt; 0.
        /// </param>
        /// <param name="x">
        /// x , which is a reference to an array n * m in length. 
        /// x contains the double parts of the Hermitian sequence with x( m * j + i ) containing the double part of the j-th element of the i-th sequence, for j = 0, 1, &hellip; , n / 2.
        /// </param>
        /// <param name="u">
        /// u , which is a reference to an array n * m in length. 
        /// On exit: the real parts of the complex conjugate of the Hermitian sequences given on entry.
        /// </param>
        /// <param name="v">
        /// v  On exit: the complex conjugate of the Hermitian sequence given on entry, overwriting the original sequence.
        /// </param>
        /// <param name="ifail">
        /// Error / warning code.
        /// The most commonly used value is ifail = 0 .
        /// <br />
        ///  Possible values are :
        ///   <br />
        ///   ifail = 0 :  no errors.
        ///   <br />
        ///   ifail = 1 : On entry, m = &lt; m &gt;. Constraint: m &gt;= 1.
        ///   <br />
        ///   ifail = 2 : On entry, n = &lt; n &gt;. Constraint: n &gt;= 1.
        ///   <br />
        ///   ifail = -399 : Licence Key not found.
        ///   <br />
        /// </param>
        public static void c06gs(int m, int n, double[] x, double[] u, double[] v, out int ifail)
        {
            // Definite assignment for the out parameter. Each later path overwrites it.
            ifail = 0;

            try
            {
                //  Allocate memory for the errbuf string return from the DLL.
                byte[] errbuf = new byte[200];

                int errbuf_len = 200;

                // Read by the native routine on entry through the ref parameter.
                ifail = 1; // initialize value

                //  Call the unmanaged function in the zentara DLL.
                C06GSFT(ref m, ref n, x, u, v, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string method_name = "c06gs";

                    //  create a string object from the byte array
                    ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                    // Unused bytes decode to '\0', which the token pattern ignores.
                    String info_string = ascii_encoding.GetString(errbuf);

                    System.Text.RegularExpressions.MatchCollection result = System.Text.RegularExpressions.Regex.Matches(info_string, @"[a-zA-Z0-9---.\+]+");
                    int size = result.Count;

                    if (ifail == -399) // FAIL_KEY
                    {
            message = string.Format("Licence Key not found :\n " +
                                    "The installation creates a 'Request or install license key' menu item \n " +
                                    "under ZENTARA|TalteRia for .NET in the program files menu.\n " +
                                    "The TalteRia for .NET requires you to get the licence before you start using it.\n " +
                                    "Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if (size > 2)
                    {

                        string code = result[1].Value;

                        // A non-numeric code token throws here and the status becomes -9000.
                        int code_int = Int32.Parse(code);

                        // 99998 maps to n with ifail 2, and 99999 maps to m with ifail 1. Other
                        // combinations leave message empty.
                        if (code == "99998" && size == 4 && ifail == 2)
                        {
                            message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", result[3].Value);
                        }
                        else
                            if (code == "99999" && size == 4 && ifail == 1)
                            {
                                message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", result[3].Value);
                            }

                    }

                    // ... log the message.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");

                }
            }
           
            catch (ZentaraException ex )
            {
                // A ZentaraException keeps its own error number as ifail.
                ifail = ex.ErrorNumber;
                string method_name = "c06gs";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
            }

            catch (Exception e)
            {
                // Any other exception replaces the native status with -9000.
                ifail = -9000;
                string method_name = "c06gs";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. ");
            }
        }
    }
    
    // ***    end of zentara_C06GS  ***

    //------------------------------------------------------------------------------

}
