/*
 * Wraps four native routines as public static methods of the partial class G02. Each method zeroes
 * its out values, prepares arrays, passes a 200-byte error buffer to the native entry point and,
 * when the returned ifail is nonzero, turns the buffer's text into a readable message printed
 * through PrintManager.Warning. g02hm and g02ka copy the caller's n by m matrix x into an m by n
 * array, which is sent with leading dimension n and sorder 1. g02ja and g02jb pass dat untouched
 * with sorder 2, using its column count as the leading dimension. g02hm also hands the native code
 * a helper delegate that forwards each callback to the caller's ucv. Exceptions raised inside each
 * try block are caught: validation errors report their own number and any other exception reports
 * -9000, both through ifail and a warning.
 */
using System;
using System.Runtime.InteropServices;

using TalteRia;


namespace TalteRia

{

       public static partial class G02

    {


        //*****************************************************************
        //                   Interface                                  
        //*****************************************************************


        [DllImport("DTW3A02DA.dll", EntryPoint = "G02HMFT")]
        private static extern void G02HMFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, G02HM_UCV ucv, G02HM_UCVH ucvh, ref Int32 indm, ref Int32 n, ref Int32 m, [In] Double[,] x, ref Int32 ldx, [Out] Double[] cov, [In, Out] Double[] a, [Out] Double[] wt, [In, Out] Double[] theta, ref Double bl, ref Double bd, ref Int32 maxit, ref Int32 nitmon, ref Int32 nadv, ref Double tol, out Int32 nit, [Out] Double[] wk, [In, Out] Int32[] iuser, [In, Out] Double[] ruser, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);


        /// <summary>
        /// Unlike G02HMFT, this entry point takes the two print callbacks before sorder. The errbuf
        /// and errbuf_len pair and the trailing ref ifail follow the same pattern as the other
        /// imports, so diagnostic text comes back in the caller-owned buffer that the wrapper then
        /// parses.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02JAFT")]
        private static extern void G02JAFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 sorder, ref Int32 n, ref Int32 ncol, ref Int32 lddat, [In] Double[,] dat, [In] Int32[] levels, ref Int32 yvid, ref Int32 cwid, ref Int32 nfv, [In] Int32[] fvid, ref Int32 fint, ref Int32 nrv, [In] Int32[] rvid, ref Int32 nvpr, [In] Int32[] vpr, ref Int32 rint, ref Int32 svid, [In, Out] Double[] gamma, out Int32 nff, out Int32 nrf, out Int32 df, out Double reml, ref Int32 lb, [Out] Double[] b, [Out] Double[] se, ref Int32 maxit, ref Double tol, out Int32 warn, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);


        /// <summary>
        /// Same parameter layout as G02JAFT except that the double output after df is named ml
        /// instead of reml; g02jb mirrors g02ja around it.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02JBFT")]
        private static extern void G02JBFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 sorder, ref Int32 n, ref Int32 ncol, ref Int32 lddat, [In] Double[,] dat, [In] Int32[] levels, ref Int32 yvid, ref Int32 cwid, ref Int32 nfv, [In] Int32[] fvid, ref Int32 fint, ref Int32 nrv, [In] Int32[] rvid, ref Int32 nvpr, [In] Int32[] vpr, ref Int32 rint, ref Int32 svid, [In, Out] Double[] gamma, out Int32 nff, out Int32 nrf, out Int32 df, out Double ml, ref Int32 lb, [Out] Double[] b, [Out] Double[] se, ref Int32 maxit, ref Double tol, out Int32 warn, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);


        /// <summary>
        /// Takes no print callbacks, so g02ka passes only data, options, outputs and the error
        /// buffer. h and niter are passed by ref, so whatever the native side writes to them
        /// reaches the caller of g02ka.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02KAFT")]
        private static extern void G02KAFT(ref Int32 sorder, ref Int32 n, ref Int32 m, [In] Double[,] x, ref Int32 ldx, [In] Int32[] isx, ref Int32 ip, ref Double tau, [In] Double[] y, ref Double h, ref Int32 opt, ref Int32 niter, ref Double tol, out Double nep, ref Int32 orig, [Out] Double[] b, [Out] Double[] vif, [Out] Double[] res, out Double rss, out Int32 df, ref Int32 optloo, [Out] Double[] perr, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);











        //*****************************************************************
        //        Zentara Wrapper                                     
        //*****************************************************************



        /// <summary> 
        ///    g02hm calls the native G02HM routine with the weight function ucv and reports any failure as a warning. 
        /// </summary>
        /// <param name="ucv">
        ///          ucv returns the u and w values for a given t. 
        /// </param>
        /// <param name="n">
        ///          n must be set to the number of observations. 
        /// </param>
        /// <param name="m">
        ///          m must hold the number of columns of x. 
        /// </param>
        /// <param name="x">
        ///x[ (n × m) ]  must be set to the values of the explanatory variables for each observation. 
        /// </param>
        /// <param name="ifail">
        ///          ifail receives 0 on success, otherwise the error code. 
        /// </param>
        public static void g02hm(G02HM_UCV ucv, Int32 indm, Int32 n, Int32 m, [In] Double[,] x, [Out] Double[] cov, [In, Out] Double[] a, [Out] Double[] wt, [In, Out] Double[] theta, Double bl, Double bd, Int32 maxit, Int32 nitmon, Double tol, out Int32 nit, out Int32 ifail)
        {

            // Default Initializations 
            ifail = 0;
            // C# requires out parameters to be assigned on every path before return. Setting them
            // first covers the catch branches, which assign only ifail.
            nit = 0;

            // Setup Variables
            Byte[] errbuf;
            Int32 errbuf_len;
            // iuser and ruser are one-element arrays handed to G02HMFT.
            // ucvh_g02hm_helper_delegate_method ignores its two pointer arguments, so nothing
            // stored in them reaches ucv.
            Int32[] iuser;
            Double[] ruser;

            Int32 sorder;
            Int32 nadv;
            Int32 ldx;


            // Everything through the native call and the error decoding runs inside this try. A
            // dimension failure, an allocation or null-reference exception, or a parse error while
            // reading the buffer therefore ends in one of the two catch blocks instead of
            // propagating.
            try
            {


                // Initialize  variables 

                //genError
                errbuf = new Byte[200];
                // The length sent with errbuf must match its allocation. The 200 bytes are all the
                // text the decoder below ever sees.
                errbuf_len = 200;

                //user

                iuser = new Int32[1];
                ruser = new Double[1];
                // nadv is fixed here and passed by reference; callers of g02hm have no way to
                // change it.
                nadv = 6;


                //TableDim2ToMajor

                sorder = 1;
                // sorder is 1 for the transposed layout built below, whereas g02ja and g02jb send
                // 2 with untransposed data. n_dim is the row count that both the checks and the
                // copy loop rely on.
                Int32 n_dim = n;

                // An empty x with m equal to 1 skips every dimension check. x_RM is then a 1 by n
                // array of zeros, because the copy below runs only when both lengths are positive.
                // A negative n in this case makes the allocation throw, which the general catch
                // reports as -9000.
                if (x.Length == 0 && (m == 1))
                {
                }
                else
                {
                    // x may be larger than needed in either dimension; only its leading n rows and
                    // m columns are copied. For example, a 10 by 4 array with n = 8 and m = 3
                    // passes, and its last two rows and last column are ignored.
                    if (x.GetLength(0) < n_dim)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);

                    if (x.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);

                    // The size comparisons run before the sign checks. A negative n or m still
                    // fails here, because GetLength is never negative, so the two comparisons
                    // above pass for it.
                    if (n_dim < 0)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                }



                Double[,] x_RM;
                // x_RM is the transpose of x: element x[i, j] lands at x_RM[j, i]. C# stores
                // rectangular arrays row by row, so this lays x out column by column, each column
                // n values long, which matches ldx = n set below. With n = 3 and m = 2, x[2, 1] is
                // stored at flat offset 1*3 + 2 = 5.
                x_RM = new Double[m, n_dim];
                // Protects the empty case above: indexing an empty x would throw, so the copy is
                // skipped and x_RM keeps its zero-initialized values.
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                {
                    for (int i = 0; (i < n_dim); i++)
                    {
                        for (int j = 0; (j < m); j++)
                        {
                            x_RM[j, i] = x[i, j];
                        }
                    }
                }



                //missingOptional
                G02HM_UCVH ucvh_x = ucvh_g02hm_helper_delegate_method;

                //afterClearing
                ldx = n;
                // wk is a work array of 2*m doubles for the native call. The product is computed
                // in the default unchecked int arithmetic, so a large m wraps negative. For
                // example, m = 1,100,000,000 gives 2*m below zero, which the test below reports as
                // -8000 rather than failing the allocation.
                int m2;
                m2 = 2 * m;
                if (m2 < 0)
                    throw new ZentaraException("The expression 2*m evaluates to a negative value", -8000);
                Double[] wk = new Double[m2];



                // Invoke External Function 

                ifail = 1; //assume its going to fail

                // x_RM, not x, is sent together with ldx = n, and both ucv and the helper ucvh_x
                // are passed after the print callbacks. cov, wt and wk are marked Out and a and
                // theta In, Out, so the caller's arrays receive what the native code writes into
                // them.
                G02HMFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ucv, ucvh_x, ref indm, ref n, ref m, x_RM, ref ldx, cov, a, wt, theta, ref bl, ref bd, ref maxit, ref nitmon, ref nadv, ref tol, out nit, wk, iuser, ruser, errbuf, errbuf_len, ref ifail);

                // Only a nonzero ifail is decoded. On success nothing is printed and the outputs
                // stand exactly as the native call left them.
                if (ifail != 0)
                {
                    string message = "";
                    string funcname = "g02hm";


                    var enc = new System.Text.ASCIIEncoding();
                    // The whole 200-byte buffer is decoded as ASCII, trailing zero bytes included.
                    // Those bytes become NUL characters, which the token pattern below does not
                    // match, so they add no tokens.
                    string errstr = enc.GetString(errbuf);


                    // The pattern collects maximal runs of letters, digits, hyphens, dots and plus
                    // signs, so spaces and other punctuation split the text into tokens. Token 1
                    // is read as the error number, and tokens 3 and 4 as the values quoted in the
                    // message. length counts all tokens and must match exactly for a branch to
                    // apply.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, "[a-zA-Z0-9---.\\+]+");
                    int length = matches.Count;
                    // -399 is tested before the token count, so it always gets the fixed licence
                    // message whatever the buffer holds.
                    if (ifail == -399)
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else
                        if (length > 2)
                    {
                        string errnumstr = matches[1].Value;
                        // int.Parse throws if token 1 is not an integer. That exception falls to
                        // the general catch, which replaces the native ifail with -9000 and prints
                        // only the parse error.
                        int errnumint = int.Parse(errnumstr);

                        // Each branch needs the error number, the exact token count and the
                        // matching ifail together; if none fits, message stays empty. For example,
                        // four tokens whose second is 99993 and fourth is 0, with ifail 2, produce
                        // the text for maxit = 0.
                        if ((errnumstr == "99980") && length == 3 && ifail == 6)

                        {
                            message = String.Format("Sum of w's (D1) is zero.");
                        }
                        else if ((errnumstr == "99990") && length == 5 && ifail == 4)

                        {
                            // For the u and w checks, token 3 fills the parentheses and token 4
                            // gives the negative value, so exactly five tokens are required.
                            message = String.Format("u value returned by ucv < 0.0:\nu({0}) = {1}.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "99981") && length == 5 && ifail == 4)

                        {
                            message = String.Format("w value returned by ucv < 0.0:\nw({0}) = {1}.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "99991") && length == 4 && ifail == 2)

                        {
                            message = String.Format("On entry, bd = {0}.\n Constraint: bd > 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "99992") && length == 4 && ifail == 2)

                        {
                            message = String.Format("On entry, bl = {0}.\n Constraint: bl > 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "99993") && length == 4 && ifail == 2)

                        {
                            message = String.Format("On entry, maxit = {0}.\n Constraint: maxit > 0.", matches[3].Value);
                        }
                        else if ((errnumstr == "99994") && length == 4 && ifail == 2)

                        {
                            message = String.Format("On entry, tol = {0}.\n Constraint: tol > 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "99995") && length == 4 && ifail == 2)

                        {
                            // The index in this message comes from token 3 exactly as the native
                            // text gives it; it is not adjusted to a zero-based C# index.
                            message = String.Format("On entry, diagonal element {0} of a is 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "99978") && length == 3 && ifail == 6)

                        {
                            message = String.Format("Sum of u's (D2) is zero.");
                        }
                        else if ((errnumstr == "99996") && length == 5 && ifail == 1)

                        {
                            message = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "99979") && length == 4 && ifail == 3)

                        {
                            message = String.Format("Column {0} of x has constant value.", matches[3].Value);
                        }
                        else if ((errnumstr == "99997") && length == 5 && ifail == 1)

                        {
                            message = String.Format("On entry, n = {0} and m = {1}.\n Constraint: n >= m.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "99989") && length == 3 && ifail == 5)

                        {
                            message = String.Format("Iterations to calculate weights failed to converge.");
                        }
                        else if ((errnumstr == "99998") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", matches[3].Value);
                        }
                        else if ((errnumstr == "99999") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", matches[3].Value);
                        }

                    }

                    // The warning is printed for every nonzero ifail, with an empty message line
                    // when no branch matched. ifail itself keeps the value the native call set.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");

                }

            }



            catch (ZentaraException exc)
            {

                // The -4000 dimension errors and the -8000 size error are raised before the native
                // call, so for them G02HMFT never runs. ifail carries the number stored in the
                // custom exception.
                ifail = exc.ErrorNumber;
                String funcname = "g02hm";

                PrintManager.Warning("\n  Message : " + exc.Message + "\n   " +
                    "Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception exc)
            {
                // Any other exception, such as a null array, a failed allocation or a parse error
                // in the decoder, is reported as -9000 with the exception's own message.
                ifail = -9000;
                String funcname = "g02hm";
                PrintManager.Warning("\n  Message : " + exc.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed" + ". ");
                           }

        }   //  g02hm 



        /// <summary>
        /// Bridges the native callback to the caller's ucv. It receives t by reference plus two
        /// pointers, passes t to ucv by value and returns the u and w that ucv assigns. The pointer
        /// arguments are never read.
        /// </summary>
        private static void ucvh_g02hm_helper_delegate_method(

            G02HM_UCV ucv,

            ref Double t,

            out Double u,

            out Double w,

            IntPtr iuser_ptr,

            IntPtr ruser_ptr)


        {

            Int32[] iuser = new Int32[1];

            // t is passed by value, so nothing ucv does can change the native t. u and w are out
            // parameters, so ucv must assign both.
            ucv(t, out u, out w);
        }


        /// <summary> 
        ///   g02ja calls the native G02JA routine on the data table dat and reports any failure as a warning. 
        /// </summary>
        /// <param name="n">
        ///          n must be set to the number of observations. 
        /// </param>
        /// <param name="ncol">
        ///          ncol must be set to the number of columns in the table. 
        /// </param>
        /// <param name="dat">
        ///  dat must contain the data in a tabular form. 
        /// </param>
        /// <param name="maxit">
        ///          maxit specifies the maximum number of iterations. 
        /// </param>
        /// <param name="tol">
        ///          tol specifies the tolerance used for convergence. 
        /// </param>
        /// <param name="ifail">
        ///          ifail receives 0 on success, otherwise the error code. 
        /// </param>

        public static void g02ja(Int32 n, Int32 ncol, [In] Double[,] dat, [In] Int32[] levels, Int32 yvid, Int32 cwid, Int32 nfv, [In] Int32[] fvid, Int32 fint, Int32 nrv, [In] Int32[] rvid, Int32 nvpr, [In] Int32[] vpr, Int32 rint, Int32 svid, [In, Out] Double[] gamma, out Int32 nff, out Int32 nrf, out Int32 df, out Double reml, [Out] Double[] b, [Out] Double[] se, Int32 maxit, Double tol, out Int32 warn, out Int32 ifail)
        {

            // Default Initializations 
            nff = 0;
            // All six out values start at zero, so the catch paths, which set only ifail, still
            // leave them assigned.
            nrf = 0;
            df = 0;
            reml = 0;
            warn = 0;
            ifail = 0;

            // Setup Variables
            Byte[] errbuf;
            Int32 errbuf_len;

            Int32 sorder;
            Int32 lb;
            Int32 lddat;
            Int32 lgamma;

            // No dimension checks are made in this method. n, ncol, dat and the index arrays go to
            // the native routine as given, so only a thrown exception or the returned ifail
            // reports a problem.
            try
            {

                // Initialize  variables 

                //genError
                errbuf = new Byte[200];
                errbuf_len = 200;

                //user
                sorder = 2;
                // lb is taken from b's length rather than from a parameter, so a null b throws
                // here and is reported as -9000 before the native call. The next line takes lddat
                // from dat's second dimension, which is the row length in C#'s row-by-row storage
                // and fits sorder = 2 with dat untransposed. For a 50 by 6 dat, lddat is 6.
                lb = b.GetLength(0);

                //transpose
                lddat = dat.GetLength(1);

                //midInitL
                lgamma = 0;
                if (sorder == 1)
                {
                    //hetero
                    lgamma = ncol;
                }
                else
                {
                    lgamma = n;
                }





                // Invoke External Function 

                ifail = 1; //assume its going to fail

                // gamma is In, Out, so its contents go in and may come back replaced. b and se are
                // Out and sized by the caller, with b's length already sent as lb.
                G02JAFT(PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref sorder, ref n, ref ncol, ref lddat, dat, levels, ref yvid, ref cwid, ref nfv, fvid, ref fint, ref nrv, rvid, ref nvpr, vpr, ref rint, ref svid, gamma, out nff, out nrf, out df, out reml, ref lb, b, se, ref maxit, ref tol, out warn, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string funcname = "g02ja";


                    var enc = new System.Text.ASCIIEncoding();
                    string errstr = enc.GetString(errbuf);


                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, "[a-zA-Z0-9---.\\+]+");
                    int length = matches.Count;
                    if (ifail == -399)
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else
                        if (length > 2)
                    {
                        string errnumstr = matches[1].Value;
                        int errnumint = int.Parse(errnumstr);

                        // Only three codes are decoded. Codes 21 and 22 both come with ifail 4 and
                        // differ in whether token 3 is the tolerance or the iteration limit. -999
                        // needs ifail -999 and exactly three tokens, and the hyphen is part of the
                        // token because the pattern allows it.
                        if ((errnumstr == "21") && length == 4 && ifail == 4)

                        {
                            message = String.Format("Routine failed to converge to specified tolerance:\n tol = {0}.", matches[3].Value);
                        }
                        else if ((errnumstr == "22") && length == 4 && ifail == 4)

                        {
                            message = String.Format("Routine failed to converge in maxit iterations:\n maxit = {0}.", matches[3].Value);
                        }
                        else if ((errnumstr == "-999") && length == 3 && ifail == -999)

                        {
                            message = String.Format("Dynamic memory allocation failed.");
                        }

                    }

                    // Even nonconvergence ends only in a warning. The out values, warn included,
                    // keep whatever the native call returned.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");

                }

            }



            catch (ZentaraException exc)
            {

                // The custom exception's own number becomes ifail, and the native call is skipped
                // whenever it is thrown before that call.
                ifail = exc.ErrorNumber;
                String funcname = "g02ja";

                PrintManager.Warning("\n  Message : " + exc.Message + "\n   " +
                    "Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception exc)
            {
                ifail = -9000;
                String funcname = "g02ja";
                PrintManager.Warning("\n  Message : " + exc.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed" + ". ");
            }   //  catch (Exception exc) 


        }   //  g02ja 


        /// <summary> 
        ///    g02jb calls the native G02JB routine on the data table dat and reports any failure as a warning. 
        /// </summary>
        /// <param name="n">
        ///          n must be set to the number of observations. 
        /// </param>
        /// <param name="ncol">
        ///          ncol must be set to the number of columns in the table. 
        /// </param>
        /// <param name="dat">
        ///  dat must contain the data in a tabular form. 
        /// </param>
        /// <param name="maxit">
        ///          maxit specifies the maximum number of iterations. 
        /// </param>
        /// <param name="tol">
        ///          tol specifies the tolerance used for convergence. 
        /// </param>
        /// <param name="ifail">
        ///          ifail receives 0 on success, otherwise the error code. 
        /// </param>
        public static void g02jb(Int32 n, Int32 ncol, [In] Double[,] dat, [In] Int32[] levels, Int32 yvid, Int32 cwid, Int32 nfv, [In] Int32[] fvid, Int32 fint, Int32 nrv, [In] Int32[] rvid, Int32 nvpr, [In] Int32[] vpr, Int32 rint, Int32 svid, [In, Out] Double[] gamma, out Int32 nff, out Int32 nrf, out Int32 df, out Double ml, [Out] Double[] b, [Out] Double[] se, Int32 maxit, Double tol, out Int32 warn, out Int32 ifail)
        {

            // Default Initializations 
            nff = 0;
            // Mirrors g02ja step by step; only the likelihood output differs, ml here instead of
            // reml.
            nrf = 0;
            df = 0;
            ml = 0;
            warn = 0;
            ifail = 0;

            // Setup Variables
            Byte[] errbuf;
            Int32 errbuf_len;

            Int32 sorder;
            Int32 lb;
            Int32 lddat;
            Int32 lgamma;

            try
            {

                // Initialize  variables 

                //genError
                errbuf = new Byte[200];
                errbuf_len = 200;

                //user
                sorder = 2;
                // As in g02ja, lb comes from b's length and lddat from dat's second dimension, and
                // neither is compared with n or ncol.
                lb = b.GetLength(0);

                //transpose
                lddat = dat.GetLength(1);

                //midInitL
                lgamma = 0;
                if (sorder == 1)
                {
                    //hetero
                    lgamma = ncol;
                }
                else
                {
                    lgamma = n;
                }





                // Invoke External Function 

                ifail = 1; //assume its going to fail

                // Same argument order as the G02JAFT call, with ml in the place of reml.
                G02JBFT(PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref sorder, ref n, ref ncol, ref lddat, dat, levels, ref yvid, ref cwid, ref nfv, fvid, ref fint, ref nrv, rvid, ref nvpr, vpr, ref rint, ref svid, gamma, out nff, out nrf, out df, out ml, ref lb, b, se, ref maxit, ref tol, out warn, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string funcname = "g02jb";


                    var enc = new System.Text.ASCIIEncoding();
                    string errstr = enc.GetString(errbuf);


                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, "[a-zA-Z0-9---.\\+]+");
                    int length = matches.Count;
                    if (ifail == -399)
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else
                        if (length > 2)
                    {
                        string errnumstr = matches[1].Value;
                        int errnumint = int.Parse(errnumstr);

                        // Decoding matches g02ja: only codes 21, 22 and -999 get a specific
                        // message.
                        if ((errnumstr == "21") && length == 4 && ifail == 4)

                        {
                            message = String.Format("Routine failed to converge to specified tolerance:\n tol = {0}.", matches[3].Value);
                        }
                        else if ((errnumstr == "22") && length == 4 && ifail == 4)

                        {
                            message = String.Format("Routine failed to converge in maxit iterations:\n maxit = {0}.", matches[3].Value);
                        }
                        else if ((errnumstr == "-999") && length == 3 && ifail == -999)

                        {
                            message = String.Format("Dynamic memory allocation failed.");
                        }

                    }

                    // As in the other wrappers, the message is only printed as a warning, and
                    // ifail keeps the native value.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");

                }

            }



            catch (ZentaraException exc)
            {

                ifail = exc.ErrorNumber;
                String funcname = "g02jb";

                PrintManager.Warning("\n  Message : " + exc.Message + "\n   " +
                    "Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception exc)
            {
                // Any other exception, including one from int.Parse while decoding, replaces the
                // native ifail with -9000.
                ifail = -9000;
                String funcname = "g02jb";
                PrintManager.Warning("\n  Message : " + exc.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed" + ". ");
            }   //  catch (Exception exc) 


        }   //  g02jb 


        /// <summary> 
        ///     g02ka calls the native G02KA routine on the n by m matrix x and reports any failure as a warning. 
        /// </summary>
        /// <param name="n">
        ///          n , must be set to the number of observations. 
        /// </param>
        /// <param name="m">
        ///          m , must be set to the number of columns of x. 
        /// </param>
        /// <param name="x">
        ///  x[(n x m)], must be set to the matrix of explanatory variables corresponding to each observation. 
        /// </param>
        /// <param name="y">
        /// y [ n ] - must be set to the n elements of the dependent variable.
        /// </param>
        /// <param name="ifail">
        ///          ifail receives 0 on success, otherwise the error code. 
        /// </param>
        public static void g02ka(Int32 n, Int32 m, [In] Double[,] x, [In] Int32[] isx, Int32 ip, Double tau, [In] Double[] y, ref Double h, Int32 opt, ref Int32 niter, Double tol, out Double nep, Int32 orig, [Out] Double[] b, [Out] Double[] vif, [Out] Double[] res, out Double rss, out Int32 df, Int32 optloo, [Out] Double[] perr, out Int32 ifail)
        {

            // Default Initializations 
            nep = 0;
            // nep, rss and df start at zero. h and niter are ref, so they keep the caller's values
            // unless the native call writes new ones.
            rss = 0;
            df = 0;
            ifail = 0;

            // Setup Variables
            Byte[] errbuf;
            Int32 errbuf_len;

            Int32 sorder;
            Int32 ldx;

            try
            {

                // Initialize  variables 

                //genError
                errbuf = new Byte[200];
                errbuf_len = 200;

                //TableDim2ToMajor

                sorder = 1;
                // The checks and the transpose repeat g02hm exactly. An empty x with m = 1 skips
                // the checks; otherwise x needs at least n rows and m columns, and any extra is
                // ignored.
                Int32 n_dim = n;

                if (x.Length == 0 && (m == 1))
                {
                }
                else
                {
                    if (x.GetLength(0) < n_dim)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);

                    if (x.GetLength(1) < m)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);

                    if (n_dim < 0)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    if (m < 0)
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                }



                Double[,] x_RM;
                // x_RM is again the m by n transpose. Column j of x becomes the contiguous run
                // x_RM[j, 0] through x_RM[j, n-1], read with ldx = n.
                x_RM = new Double[m, n_dim];
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                {
                    for (int i = 0; (i < n_dim); i++)
                    {
                        for (int j = 0; (j < m); j++)
                        {
                            x_RM[j, i] = x[i, j];
                        }
                    }
                }



                //afterClearing
                ldx = n;



                // Invoke External Function 

                ifail = 1; //assume its going to fail

                // Only x is copied. isx and y, and the Out arrays b, vif, res and perr, are passed
                // directly with no size checks.
                G02KAFT(ref sorder, ref n, ref m, x_RM, ref ldx, isx, ref ip, ref tau, y, ref h, ref opt, ref niter, ref tol, out nep, ref orig, b, vif, res, out rss, out df, ref optloo, perr, errbuf, errbuf_len, ref ifail);

                if (ifail != 0)
                {
                    string message = "";
                    string funcname = "g02ka";


                    var enc = new System.Text.ASCIIEncoding();
                    string errstr = enc.GetString(errbuf);


                    // Same tokenizing as in g02hm: token 1 is the code, tokens 3 and 4 are the
                    // quoted values, and the total count selects the branch.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, "[a-zA-Z0-9---.\\+]+");
                    int length = matches.Count;
                    if (ifail == -399)
                        message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else
                        if (length > 2)
                    {
                        string errnumstr = matches[1].Value;
                        int errnumint = int.Parse(errnumstr);

                        // Input errors use codes 99 to 112 with ifail 1 or 2. Code 113 comes with
                        // ifail -1 and is still decoded and printed as a warning, because only
                        // zero skips this block.
                        if ((errnumstr == "99") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, n = {0}.\n Constraint: n > 1.", matches[3].Value);
                        }
                        else if ((errnumstr == "101") && length == 5 && ifail == 2)

                        {
                            message = String.Format("On entry, m = {0} and n = {1}.\n Constraint: m <= n.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "102") && length == 5 && ifail == 2)

                        {
                            message = String.Format("On entry, first dimension of array x = {0}; n = {1}.\n Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "103") && length == 5 && ifail == 2)

                        {
                            message = String.Format("On entry, ip = {0}; m = {1}.\n Constraint: 1 <= ip <= m.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "104") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, tau = {0}.\n Constraint: tau >= 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "105") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, opt = {0}.\n Constraint: opt = 1 , 2 , 3 , 4.", matches[3].Value);
                        }
                        else if ((errnumstr == "106") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, h = {0}.\n Constraint: h > 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "107") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, optloo = {0}.\n Constraint: optloo = 1 , 2.", matches[3].Value);
                        }
                        else if ((errnumstr == "108") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, tol = {0}.\n Constraint: tol > 0.0.", matches[3].Value);
                        }
                        else if ((errnumstr == "109") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, niter = {0}.\n Constraint: niter >= 1.", matches[3].Value);
                        }
                        else if ((errnumstr == "110") && length == 4 && ifail == 1)

                        {
                            message = String.Format("On entry, orig = {0}.\n Constraint: orig = 1 , 2.", matches[3].Value);
                        }
                        else if ((errnumstr == "111") && length == 5 && ifail == 2)

                        {
                            message = String.Format("On entry, isx[({0})-1] = {1}.\n Constraint: isx[(j)-1] = 0 , 1.", matches[3].Value, matches[4].Value);
                        }
                        else if ((errnumstr == "112") && length == 4 && ifail == 2)

                        {
                            message = String.Format("On entry, ip = {0}.\n Constraint: sum( isx) = ip.", matches[3].Value);
                        }
                        else if ((errnumstr == "113") && length == 3 && ifail == -1)

                        {
                            message = String.Format("Maximum number of iterations used.");
                        }
                        else if ((errnumstr == "114") && length == 3 && ifail == 3)

                        {
                            message = String.Format("SVD failed to converge.");
                        }
                        else if (length == 3 && ifail == -999)

                        {
                            message = String.Format("Dynamic memory allocation failed.");
                        }

                    }

                    // Printed for every nonzero ifail, negative ones included, with an empty
                    // message when nothing matched.
                    PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");

                }

            }



            catch (ZentaraException exc)
            {

                // The -4000 dimension errors are thrown before G02KAFT runs, so its outputs keep
                // their initial values.
                ifail = exc.ErrorNumber;
                String funcname = "g02ka";

                PrintManager.Warning("\n  Message : " + exc.Message + "\n   " +
                    "Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception exc)
            {
                // Any other exception ends here with -9000. Any values already written to b, vif,
                // res or perr are not cleared.
                ifail = -9000;
                String funcname = "g02ka";
                PrintManager.Warning("\n  Message : " + exc.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed" + ". ");
            }   //  catch (Exception exc) 


        }   //  g02ka 





    }   //  TalteRia.G02 

}   //  namespace
