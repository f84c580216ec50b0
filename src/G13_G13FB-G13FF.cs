/*
 * Wraps five time-series routines so that each public method prepares its arguments, makes a
 * matching FT call and reports any nonzero ifail as a warning through PrintManager.Warning instead
 * of throwing. g13fb, g13fd and g13ff hand their scalars and arrays straight to a single call.
 * g13fc and g13fe first reduce dist to one uppercase character, turn copts into integers and copy
 * x into a transposed buffer. They then call twice, once with a one-element work array to learn
 * the workspace size from work[0] and once with a work array of that size, and afterwards fill
 * covr by transposing the call's buffer back. On failure each method splits the 200-byte message
 * buffer into tokens, reads the second as an error code and the fourth as a value, and picks a
 * diagnostic from the code, the token count and ifail; exceptions are caught in the same method,
 * set ifail to the exception's number or to -9000, and are also reported as warnings.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace TalteRia
{
    public static partial class G13
    {

                        /// <summary>G13FB evaluates the forecast of an ARIMA model</summary>
        /// <param name="num">The number of forecast values required.</param>
        /// <param name="nt">To time of last observation on the observed series.</param>
        /// <param name="ip">The AR order.</param>
        /// <param name="iq">The MA order.</param>
        /// <param name="theta">Model parameters: &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;p&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;q&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;/mrow&gt;&lt;/math&gt;.</param>
        /// <param name="gamma">Regression parameter.</param>
        /// <param name="fht">The first num elements contain the forecast values.</param>
        /// <param name="ht">The last observations on the series.</param>
        /// <param name="et">The last residuals on the series.</param>
        #region G13
        public static void g13fb(int num, int nt, int ip, int iq, double[] theta, double gamma, double[] fht, double[] ht, double[] et, out int ifail)
        {
            //Initial values for out parameters 
            ifail = 0;

            //Declarations of variables used in the 'Marshalled' method
            byte[] c_message;
            // errbuf_len is passed beside c_message as that buffer's length, so the two must stay
            // equal (both 200) if either is changed.
            int errbuf_len;
            //Declarations of variables used in the 'Unmarshalled' method
            string m_method_name, m_diag_string;
            // ASCIIEncoding maps any byte above 127 to '?', so only plain ASCII text in the buffer
            // survives decoding unchanged.
            System.Text.ASCIIEncoding encoding;
            string ascii_str;
            // Only the positions of the tokens matter below: index 1 is read as the error code and
            // index 3 as the value put into the diagnostic.
            System.Text.RegularExpressions.MatchCollection match_collection;
            // Each diagnostic branch demands an exact token count, so a message with one token
            // more or less than expected falls through and the warning carries an empty
            // description.
            int match_count;
            string error_code_str;
            int check_error;
            // Seven-slot template for the failure warning: slots 1, 3 and 5 are left null here and
            // are filled with the diagnostic, the method name and ifail just before String.Concat
            // joins the slots into one string.
            object[] cs_args = new object[] { "\n  Message \n", null, "\n    Call to    ", null, " returned with ifail = ", null, "\n" };
            
            // Everything from buffer set-up to the warning runs inside this block, so any
            // exception becomes an ifail value plus a warning instead of reaching the caller.
            try
            {
                //Setting initial values of variables used in the 'Marshalled' method
                c_message = new byte[200];
                // The size is set in a separate step from the allocation above; both numbers
                // describe the same buffer.
                errbuf_len = 200;

               //Setting initial values for In parameters 
               ifail=1;
               // ifail is primed to 1 before the call, and whatever value the call leaves in it is
               // what the rest of the method tests; theta, fht, ht and et go to the call as the
               // caller's own arrays, with no reshaping.
               G13FBFT(ref num, ref nt, ref ip, ref iq, theta, ref gamma, fht, ht, et, c_message, errbuf_len, ref ifail);

               // When the call leaves ifail at zero nothing more happens and the method returns
               // without a warning; every other value, negative ones included, goes through the
               // decoding below.
               if (ifail != 0)
               {
                   // Starting from an empty string means a failure whose code matches no branch
                   // still produces a warning, only without a description.
                   m_diag_string = "";
                   // The method name is fixed text that goes into slot 3 of the warning.
                   m_method_name = "g13fb";

                   encoding = new System.Text.ASCIIEncoding();
                   // All 200 bytes are decoded, including any the call did not write; characters
                   // outside the pattern's class only separate tokens.
                   ascii_str = encoding.GetString(c_message);

                   // Each match is one maximal run of characters from the pattern's class. If the
                   // message yields four tokens and the second is "99997", the nt branch below
                   // fires and shows the fourth token as nt's value.
                   match_collection = System.Text.RegularExpressions.Regex.Matches(ascii_str, "[a-zA-Z0-9---.\\+]+");
                   match_count = match_collection.Count;

                   // -399 is tested first and needs no tokens at all, so the fixed licence-key
                   // notice is produced even when the buffer holds nothing parseable.
                   if (ifail == -399)
                   {
                      m_diag_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n" +
   " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
   " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" 
    );
                   }
                   else if (match_count > 2)
                   {
                       // With more than two tokens the second is taken as the code; the branches
                       // compare it as a string, so it has to match the listed digits exactly.
                       error_code_str = match_collection[1].Value;
                       // The parsed number is not used afterwards, but Int32.Parse throws
                       // FormatException when the second token is not an integer, which sends
                       // control to the general catch and turns ifail into -9000.
                       check_error = Int32.Parse(error_code_str);

                       // Every branch in this method requires four tokens and ifail 1 and prints
                       // the fourth token as the value. For example, code "99999" with a fourth
                       // token of "-2" reports ip = -2 against ip >= 0.
                       if (error_code_str == "99995" && match_count == 4 && ifail == 1)
                       {
                          // The reported number is copied from the message, not recomputed from ip
                          // and iq here; with ip 3 and iq 23 the expression it names would be 22.
                          m_diag_string = String.Format("On entry, Math.Max((( ip)-1),(( iq)-1)) = {0}.\n Constraint: Math.Max((( ip)-1),(( iq)-1)) <= 20." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99996" && match_count == 4 && ifail == 1)
                       {
                          // The value shown is num, checked against the larger of the two orders;
                          // ip 4 with num 3 would breach it.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99997" && match_count == 4 && ifail == 1)
                       {
                          // nt must be positive; a fourth token of "0" yields this text.
                          m_diag_string = String.Format("On entry, nt = {0}.\n Constraint: nt > 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99998" && match_count == 4 && ifail == 1)
                       {
                          // The MA order must be at least 1, so iq 0 reaches this branch.
                          m_diag_string = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99999" && match_count == 4 && ifail == 1)
                       {
                          // The AR order may be zero but not negative.
                          m_diag_string = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0." ,match_collection[3].Value);
                       }

                   }

                   // Slot 1 takes the diagnostic, which is still empty when no branch matched.
                   cs_args[1] = m_diag_string;
                   cs_args[3] = m_method_name;
                   // ifail is stored as an int; String.Concat calls its ToString when joining.
                   cs_args[5] = ifail;
                   // After the warning the method returns normally, so the nonzero ifail is the
                   // caller's only sign of failure.
                   PrintManager.Warning(String.Concat(cs_args));

               }
            }
            catch (ZentaraException nagex)
            {
               // A ZentaraException carries its own code, so ifail reports that code rather than the
               // native result.
               ifail = nagex.ErrorNumber;

               // The name is assigned again here because the try block may have thrown before it
               // was first set.
               m_method_name = "g13fb";

               // This template carries the exception's own message in slot 1 and its error number
               // in slot 5, not a decoded diagnostic.
               cs_args = new object[] { "\n  Message : ", nagex.Message, "\n   Call to   ", m_method_name, " returned with ifail ", ifail, "\n" };
               PrintManager.Warning(String.Concat(cs_args));

               // ifail is already set; the arrays are not reset, so they hold whatever was written
               // before the exception.
               return;

            }
            catch (Exception ex)
            {
               // -9000 marks any exception other than ZentaraException. The exception message is
               // included in the warning.
               ifail = -9000;
               
               // Set here too, since the exception may predate the assignment in the try block.
               m_method_name = "g13fb";
               // A five-entry string array replaces the seven-slot template; the object[] variable
               // can hold it through array covariance, and the text states -9000 directly instead
               // of formatting ifail.
               cs_args = new string [] { "\n  Message : ",ex.Message,"\n    Call to   ", m_method_name," returned with ifail -9000, execution failed. "  };

               // The exception's message is part of the warning, so the cause of a -9000 can be
               // read from the output.
               PrintManager.Warning(String.Concat(cs_args));

               // Returns with ifail -9000 and the caller's arrays in whatever state the failure
               // left them.
               return;

            }
        }
        #endregion

        /// <summary>G13FC estimates the parameters of an ARMA or ARMAX time series model</summary>
        /// <param name="dist">Indicates the probability distribution used to construct the likelihood function.</param>
        /// <param name="yt">The observed time series values.</param>
        /// <param name="x">contains the extra regressor variables.</param>
        /// <param name="num">Number of observed values.</param>
        /// <param name="ip">The AR order.</param>
        /// <param name="iq">The MA order.</param>
        /// <param name="nreg">Number of extra regressor variables.</param>
        /// <param name="mn">Indicates whether mean or intercept to be included.</param>
        /// <param name="npar">The total number of model parameters.</param>
        /// <param name="theta">first &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;mi&gt;npar&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mi&gt;mn&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mi&gt;nreg&lt;/mi&gt;&lt;/mrow&gt;&lt;/math&gt; values contain the predicted parameters.</param>
        /// <param name="se">The standard error of the parameters.</param>
        /// <param name="sc">The score function at res theta.</param>
        /// <param name="covr">The covariance matrix of the predicted parameters.</param>
        /// <param name="hp">The predicted innovation standard deviation.</param>
        /// <param name="et">The forecast errors.</param>
        /// <param name="ht">The one-step ahead forecasts.</param>
        /// <param name="lgf">Value of the log-likelihood function.</param>
        /// <param name="copts">Logical options.</param>
        /// <param name="maxit">The maximum number of iterations.</param>
        /// <param name="tol">The relative convergence tolerance, &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;msub&gt;&lt;mi&gt;&amp;#x3B5;&lt;/mi&gt;&lt;mi&gt;r&lt;/mi&gt;&lt;/msub&gt;&lt;/math&gt;.</param>
        #region G13FC
        public static void g13fc(string dist, double[] yt, double[,] x, int num, int ip, int iq, int nreg, int mn, int npar, double[] theta, double[] se, double[] sc, double[,] covr, ref double hp, double[] et, double[] ht, out double lgf, bool[] copts, int maxit, double tol, out int ifail)
        {
           //Initial values for out parameters 
            lgf = 0.0;
            // Both out parameters get defaults first so every path, the catch blocks included,
            // leaves them assigned; lgf keeps 0.0 if an exception fires before the call.
            ifail = 0;

           //Declarations of variables used in the 'Marshalled' method
            byte[] c_message;
            // Length passed with c_message; both are 200.
            int errbuf_len;
            // sorder is set to 1 here and again before the first call; both calls receive the same
            // value.
            int sorder;
            // One-byte buffer for the single dist character.
            byte[] c_dist;
            byte[] array_marshall_dist;
            // dist_len is always 1, matching the one-character dist produced below.
            int dist_len;
            // ldx is taken from num and used both as the first dimension of x that is required and
            // as the second size of the transposed buffer.
            int ldx;
            int[] copts_array;
            // iemode separates the two calls: 1 for the size request, 0 for the real run.
            int iemode;
            // ldcovr is taken from npar, so the covariance buffer is square.
            int ldcovr;
            // covr_mat is the buffer the call receives in place of covr; covr is filled from it
            // only after the second call.
            double[,] covr_mat;
            // work starts as a one-element probe and is reallocated at the size the first call
            // reports.
            double[] work;
            int lwork;
            //Declarations of variables used in the 'Unmarshalled' method
            double[,] x_mat;
            // Row index over observations in both transposing copies.
            int self_loop_count;
            // Column index over regressors in the x copy and over parameters in the covr copy.
            int self_loop_count2;
            string m_method_name, m_diag_string;
            System.Text.ASCIIEncoding encoding;
            string ascii_str;
            System.Text.RegularExpressions.MatchCollection match_collection;
            int match_count;
            string error_code_str;
            int check_error;
            // Template for the failure warning; slots 1, 3 and 5 are filled after the second call.
            object[] cs_args = new object[] { "\n  Message \n", null, "\n    Call to    ", null, " returned with ifail = ", null, "\n" };
            
            // All failures inside this block end up as warnings rather than exceptions. Dimension
            // checks throw ZentaraException with -4000, which the first catch turns into ifail. Any
            // other exception, including a FormatException from parsing the error code, becomes
            // ifail = -9000.
            try
            {
                //Setting initial values of variables used in the 'Marshalled' method
                c_message = new byte[200];
                // Set separately from the allocation above; the two values describe the same
                // buffer.
                errbuf_len = 200;

                // A null dist throws NullReferenceException here and ends as ifail -9000. An empty
                // string becomes a single space, so the one-byte buffer always has content.
                if (dist.Length == 0)
                {
                   // The space is what the call receives when no distribution letter was given.
                   dist = " ";
                }
                else
                {
                   // Only the first character is kept, uppercased: "normal" becomes "N", "t"
                   // becomes "T".
                   dist = dist.Substring(0,1).ToUpper() ;
                }

                // First of two assignments of sorder; the second, just before the calls, sets the
                // same 1.
                sorder = 1;
                c_dist = new byte[1];
                // The one-character dist becomes the byte array that is passed along with
                // dist_len.
                array_marshall_dist = ZentaraUtils.GetByteArrayFromString(dist,1,c_dist);
                // Kept at 1 because dist was reduced to one character above.
                dist_len = 1;

                // Only the first num rows of x are used: x of 10 by 2 with num 8 copies rows 0 to
                // 7 and ignores the last two.
                ldx = num;
                // covr is therefore handled as npar by npar in both the allocation and the
                // copy-back.
                ldcovr = npar;

                // The bool options are converted to an int array before being passed, one entry
                // per option.
                copts_array = ZentaraUtils.getIntArrayFromBoolArray(copts);
                
                // Added to enable copying of 'marshall-type' 2D array to 'rectangular' 2D array
                if (x.Length == 0 && nreg == 1){}
                else
                {
                   // The size checks run before the transpose so that a short caller array raises
                   // a ZentaraException with a clear message, not an IndexOutOfRangeException during
                   // the copy. The negative checks come after the size comparisons, so a negative
                   // ldx or nreg passes the size checks and is caught here instead.
                   if (x.GetLength(0) < ldx)
                   {
                      // With num 8 and an x of 6 rows, 6 < 8 throws -4000 before anything is
                      // copied.
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000);
                   }
                   // An x with fewer columns than nreg is rejected the same way; nreg 3 against 2
                   // columns throws here.
                   if (x.GetLength(1) < nreg)
                   {
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000);
                   }
                   if (ldx < 0)
                   {
                      // Reached only when num is negative, since a negative ldx cannot fail the
                      // size comparison above.
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000);
                   }
                   if (nreg < 0)
                   {
                      // Reached only for a negative nreg, for the same reason.
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000);
                   }
                }

                // x_mat takes the transposed shape, so x_mat[j,i] receives x[i,j]; with num 3 and
                // nreg 2, x[2,1] lands in x_mat[1,2]. With nreg 0 the array has no elements and
                // the loops below copy nothing.
                x_mat = new double[nreg, ldx];
                // The copy runs only when x has both dimensions nonzero, so an empty x with nreg 1
                // leaves x_mat as a 1 by num block of zeros.
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                {
                    // Outer loop over the first ldx rows of x.
                    for (self_loop_count = 0; self_loop_count < ldx; self_loop_count++)
                    {
                        // Inner loop over regressors; each pass writes one column of x_mat.
                        for (self_loop_count2 = 0; self_loop_count2 < nreg; self_loop_count2++) { x_mat[self_loop_count2, self_loop_count] = x[self_loop_count, self_loop_count2]; }
                    }
                }
                // Added to enable copying of 'marshall-type' 2D array to 'rectangular' 2D array
                if (npar < 0)
                {
                   // The sign is tested before covr_mat is allocated, so a negative npar is
                   // reported as a -4000 dimension error rather than failing at the allocation.
                   throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ",-4000);
                }
                // ldcovr was copied from npar, so this test sees the same value as the one above.
                if (ldcovr < 0)
                {
                   throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ",-4000);
                }
                // Fresh npar by npar buffer for the call to fill; the caller's covr is not touched
                // until the copy-back after the second call.
                covr_mat = new double[npar, ldcovr];

                // One element is enough for the first call, which is used only for the size it
                // leaves in work[0].
                lwork = 1;
                // Probe array; it is discarded once work[0] has been read.
                work = new double[lwork];

                // Same value as the earlier assignment, restated next to the calls that use it.
                sorder = 1;
                // 1 selects the size request; it is set to 0 before the real call, and otherwise
                // the two calls take identical arguments.
                iemode = 1;

                // ifail is primed to 1 before each call; the value left after this first call is
                // never examined because it is overwritten before the second.
                ifail=1;
                // Only work[0] is used after this call; theta, se, sc, covr_mat, hp, et, ht and
                // lgf are passed again to the second call.
                G13FCFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, array_marshall_dist, dist_len, yt, x_mat, ref ldx, ref num, ref ip, ref iq, ref nreg, ref mn, ref npar, theta, se, sc, covr_mat, ref ldcovr, ref hp, et, ht, out lgf, copts_array, ref maxit, ref tol, work, ref lwork, c_message, errbuf_len, ref ifail);

                // The double in work[0] is truncated to int: 123.0 and 123.9 both give 123, and a
                // 0 gives an empty work array for the second call.
                lwork = (int)work[0];
                // The probe array is replaced by one of the reported size, and lwork tells the
                // second call that size.
                work  = new double[lwork];

                // 0 makes the next call the real run.
                iemode = 0;
                // Reset so the second call's result alone decides the diagnostics.
                ifail=1;
            
                // Same arguments as the first call apart from iemode, work and lwork; the ifail it
                // leaves drives everything below.
                G13FCFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, array_marshall_dist, dist_len, yt, x_mat, ref ldx, ref num, ref ip, ref iq, ref nreg, ref mn, ref npar, theta, se, sc, covr_mat, ref ldcovr, ref hp, et, ht, out lgf, copts_array, ref maxit, ref tol, work, ref lwork, c_message, errbuf_len, ref ifail);


               // A zero result skips straight to the covr copy-back; any other value is decoded
               // first.
               if (ifail != 0)
               {
                   // Stays empty if no branch below matches, yet the warning is still printed.
                   m_diag_string = "";
                   m_method_name = "g13fc";

                   encoding = new System.Text.ASCIIEncoding();
                   // All 200 bytes are decoded, whether or not the call wrote them.
                   ascii_str = encoding.GetString(c_message);

                   // Tokens are runs of the pattern's characters; the second is read as the code
                   // and the fourth as the value.
                   match_collection = System.Text.RegularExpressions.Regex.Matches(ascii_str, "[a-zA-Z0-9---.\\+]+");
                   // The branches below check this count exactly, either 3 or 4.
                   match_count = match_collection.Count;

                   // Tested before any token is read, so the licence-key notice needs no parseable
                   // message.
                   if (ifail == -399)
                   {
                      m_diag_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n" +
   " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
   " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" 
    );
                   }
                   else if (match_count > 2)
                   {
                       // The second token is compared as a string in every branch that follows.
                       error_code_str = match_collection[1].Value;
                       // Only the side effect matters: a non-integer second token throws
                       // FormatException and the general catch sets ifail to -9000.
                       check_error = Int32.Parse(error_code_str);

                       // Each code pairs with one ifail value. Branches that show a value need
                       // four tokens, those with plain text need exactly three, so the same code
                       // with the wrong count or ifail gives no description.
                       if (error_code_str == "99990" && match_count == 4 && ifail == 1)
                       {
                          // The fourth token is shown as npar, with no constraint stated.
                          m_diag_string = String.Format("On entry, npar has an invalid value: npar = {0}." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99991" && match_count == 3 && ifail == 4)
                       {
                          // ifail 4 with three tokens; no value is formatted.
                          m_diag_string = String.Format("The information matrix is not positive definite." );
                       }
                       else if (error_code_str == "99992" && match_count == 4 && ifail == 1)
                       {
                          // num must be at least the larger of ip and iq; ip 5 with num 4 triggers
                          // it.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99983" && match_count == 3 && ifail == 7)
                       {
                          // ifail 7, three tokens, fixed text.
                          m_diag_string = String.Format("No feasible model parameters could be found." );
                       }
                       else if (error_code_str == "99993" && match_count == 4 && ifail == 1)
                       {
                          // maxit may be zero but not negative.
                          m_diag_string = String.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99984" && match_count == 3 && ifail == 6)
                       {
                          // ifail 6, three tokens.
                          m_diag_string = String.Format("The log-likelihood cannot be optimized any further." );
                       }
                       else if (error_code_str == "99994" && match_count == 4 && ifail == 1)
                       {
                          // The value shown is the first dimension passed for x, which here is
                          // ldx, taken from num.
                          m_diag_string = String.Format("On entry, first dimension of array x = {0}.\n Constraint: first dimension of array x >= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99985" && match_count == 3 && ifail == 5)
                       {
                          // ifail 5, three tokens; reported after the call has run out of
                          // iterations.
                          m_diag_string = String.Format("The maximum number of iterations has been reached." );
                       }
                       else if (error_code_str == "99995" && match_count == 4 && ifail == 1)
                       {
                          // The value shown in quotes is the single character passed after the
                          // reduction of dist above.
                          m_diag_string = String.Format("On entry, dist not valid: dist = '{0}'." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99986" && match_count == 3 && ifail == 3)
                       {
                          // ifail 3, three tokens.
                          m_diag_string = String.Format("On entry, the matrix x is not full rank." );
                       }
                       else if (error_code_str == "99996" && match_count == 4 && ifail == 1)
                       {
                          // iq must be at least 1.
                          m_diag_string = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99987" && match_count == 4 && ifail == 2)
                       {
                          // ifail 2 with four tokens; the value is the lwork passed to the call,
                          // which here comes from work[0] of the first call.
                          m_diag_string = String.Format("On entry, lwork has an invalid value lwork = {0}." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99988" && match_count == 4 && ifail == 1)
                       {
                          // The value shown is ldcovr, which here always equals npar.
                          m_diag_string = String.Format("On entry, first dimension of array covr = {0}.\n Constraint: first dimension of array covr >= npar." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99997" && match_count == 4 && ifail == 1)
                       {
                          // ip may be zero but not negative.
                          m_diag_string = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99998" && match_count == 4 && ifail == 1)
                       {
                          // mn is limited to 0 or 1.
                          m_diag_string = String.Format("On entry, mn = {0}.\n Constraint: mn = 0 , 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99989" && match_count == 4 && ifail == 1)
                       {
                          // npar must stay below 20; npar 20 reaches this branch.
                          m_diag_string = String.Format("On entry, npar = {0}.\n Constraint: npar < 20." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99999" && match_count == 4 && ifail == 1)
                       {
                          // nreg may be zero but not negative.
                          m_diag_string = String.Format("On entry, nreg = {0}.\n Constraint: nreg >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "88888" && match_count == 4 && ifail == 1)
                       {
                          // num must cover nreg + mn; nreg 3 and mn 1 need num of at least 4.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: num >= nreg + mn." ,match_collection[3].Value);
                       }
                       else if (match_count == 3 && ifail == -999)
                       {
                          // This branch ignores the code token and checks only three tokens with
                          // ifail -999; it is tested last.
                          m_diag_string = String.Format("Dynamic memory allocation failed." );
                       }

                   }

                   // Slots are filled in place in the template declared at the top.
                   cs_args[1] = m_diag_string;
                   cs_args[3] = m_method_name;
                   cs_args[5] = ifail;
                   // No return follows the warning, so execution continues into the covr copy-back
                   // even after a failure.
                   PrintManager.Warning(String.Concat(cs_args));

               }
               
               // Added to enable copying of 'rectangular' 2D array to 'marshall-type' 2D array
               if (covr.Length == 0 && npar == 1){}
                else
                {
                   // covr must have at least ldcovr rows; an exception thrown here, after a
                   // warning above, replaces the call's ifail with -4000.
                   if (covr.GetLength(0) < ldcovr)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is less than the required value ",-4000);
                   }
                   // covr must also have at least npar columns.
                   if (covr.GetLength(1) < npar)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is less than the required value ",-4000);
                   }
                   // Since ldcovr equals npar, a negative value would already have been rejected
                   // before the call.
                   if (ldcovr < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ",-4000);
                   }
                   // Same value as the test above.
                   if (npar < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ",-4000);
                   }
                }

                // The copy is skipped when covr has a zero dimension, for example an empty covr
                // with npar 1 or npar 0.
                if (covr.GetLength(0) > 0 && covr.GetLength(1) > 0)
                {
                    // Outer loop over the first ldcovr rows of covr; any extra rows and columns
                    // are left untouched.
                    for (self_loop_count = 0; self_loop_count < ldcovr; self_loop_count++)
                    {
                        // covr[i,j] takes covr_mat[j,i]; with npar 3, covr[0,2] receives
                        // covr_mat[2,0].
                        for (self_loop_count2 = 0; self_loop_count2 < npar; self_loop_count2++) { covr[self_loop_count, self_loop_count2] = covr_mat[self_loop_count2, self_loop_count]; }
                    }
                }
                // Added to enable copying of 'rectangular' 2D array to 'marshall-type' 2D array
            }
            catch (ZentaraException nagex)
            {
               // Dimension failures arrive here carrying -4000, which becomes ifail.
               ifail = nagex.ErrorNumber;

               // Assigned again because the exception may come before the first assignment.
               m_method_name = "g13fc";

               // Slot 1 carries the exception's message instead of a decoded diagnostic.
               cs_args = new object[] { "\n  Message : ", nagex.Message, "\n   Call to   ", m_method_name, " returned with ifail ", ifail, "\n" };
               // The warning is printed whether the exception came before or after the call.
               PrintManager.Warning(String.Concat(cs_args));

               // Returns without touching covr any further, so a failed copy-back can leave covr
               // partly written.
               return;

            }
            catch (Exception ex)
            {
               // Any other exception type, including FormatException from the code parse and
               // NullReferenceException for a null dist, is reported as -9000.
               ifail = -9000;
               
               // Set again because the try block may have thrown before its own assignment.
               m_method_name = "g13fc";
               // Five string entries replace the template; the object[] variable accepts them
               // through array covariance.
               cs_args = new string [] { "\n  Message : ",ex.Message,"\n    Call to   ", m_method_name," returned with ifail -9000, execution failed. "  };

               // The warning includes the exception's message.
               PrintManager.Warning(String.Concat(cs_args));

               // lgf keeps whatever the call assigned, or 0.0 if the exception came earlier.
               return;

            }
        }
        #endregion

        /// <summary>G13FD evaluates the forecast of an ARIMA model with a mean or intercept term</summary>
        /// <param name="num">The number of forecast values to be returned.</param>
        /// <param name="nt">To time of last observation on the observed series.</param>
        /// <param name="ip">The AR order</param>
        /// <param name="iq">The MA order</param>
        /// <param name="theta">Model parameters: &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;p&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;q&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;/mrow&gt;&lt;/math&gt;.</param>
        /// <param name="gamma">Regression parameter.</param>
        /// <param name="fht">The first num elements contain residuals.</param>
        /// <param name="ht">Last &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;mo&gt;max&lt;/mo&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;p&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;q&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/mrow&gt;&lt;/math&gt; values of the series.</param>
        /// <param name="et">Last &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;mi&gt;iq&lt;/mi&gt;&lt;/mrow&gt;&lt;/math&gt; residuals of the stationary series.</param>
        /// <include file="..\Documentation_Code\G13loadComments.xml" path="ManagedCodeComments/g13/g13fdComments/g13fd"/>
        #region G13FD
        public static void g13fd(int num, int nt, int ip, int iq, double[] theta, double gamma, double[] fht, double[] ht, double[] et, out int ifail)
        {
            //Initial values for out parameters 
            ifail = 0;

            //Declarations of variables used in the 'Marshalled' method
            byte[] c_message;
            // Length passed with c_message; both are 200 and must match.
            int errbuf_len;
            //Declarations of variables used in the 'Unmarshalled' method
            string m_method_name, m_diag_string;
            // Decodes the message buffer as ASCII text before tokenizing.
            System.Text.ASCIIEncoding encoding;
            string ascii_str;
            System.Text.RegularExpressions.MatchCollection match_collection;
            // Compared with exact counts in the branches below.
            int match_count;
            string error_code_str;
            int check_error;
            // Seven slots, with the diagnostic, name and ifail going into slots 1, 3 and 5.
            object[] cs_args = new object[] { "\n  Message \n", null, "\n    Call to    ", null, " returned with ifail = ", null, "\n" };
            
            // Argument handling matches g13fb: one call, no reshaping, and every exception becomes
            // an ifail and a warning.
            try
            {
                //Setting initial values of variables used in the 'Marshalled' method
                c_message = new byte[200];
                // Buffer size paired with the 200-byte allocation.
                errbuf_len = 200;

                //Setting initial values for In parameters 
                ifail=1;
                // A single call with the caller's theta, fht, ht and et; ifail was primed to 1
                // just before.
                G13FDFT(ref num, ref nt, ref ip, ref iq, theta, ref gamma, fht, ht, et, c_message, errbuf_len, ref ifail);
                // Zero ends the method with no warning.
                if (ifail != 0)
               {
                   // Left empty when no branch matches, and the warning is still printed.
                   m_diag_string = "";
                   m_method_name = "g13fd";

                   encoding = new System.Text.ASCIIEncoding();
                   // Decodes all 200 bytes, written or not.
                   ascii_str = encoding.GetString(c_message);

                   // Tokens are runs of the pattern's characters; index 1 is the code and index 3
                   // the value.
                   match_collection = System.Text.RegularExpressions.Regex.Matches(ascii_str, "[a-zA-Z0-9---.\\+]+");
                   match_count = match_collection.Count;

                   // The licence-key notice is chosen from ifail alone, before any token is read.
                   if (ifail == -399)
                   {
                      m_diag_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n" +
   " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
   " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" 
    );
                   }
                   else if (match_count > 2)
                   {
                       // The code is matched as a string below.
                       error_code_str = match_collection[1].Value;
                       // Parse failure on a non-numeric token throws and leads to ifail -9000.
                       check_error = Int32.Parse(error_code_str);

                       // All five branches need four tokens and ifail 1; the reported value is
                       // copied from the fourth token.
                       if (error_code_str == "99995" && match_count == 4 && ifail == 1)
                       {
                          m_diag_string = String.Format("On entry, Math.Max((( ip)-1),(( iq)-1)) = {0}.\n Constraint: Math.Max((( ip)-1),(( iq)-1)) <= 20." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99996" && match_count == 4 && ifail == 1)
                       {
                          // num must be at least the larger of ip and iq.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99997" && match_count == 4 && ifail == 1)
                       {
                          // nt must be greater than zero.
                          m_diag_string = String.Format("On entry, nt = {0}.\n Constraint: nt > 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99998" && match_count == 4 && ifail == 1)
                       {
                          // iq must be 1 or more.
                          m_diag_string = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99999" && match_count == 4 && ifail == 1)
                       {
                          // ip must be 0 or more.
                          m_diag_string = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0." ,match_collection[3].Value);
                       }

                   }

                   cs_args[1] = m_diag_string;
                   cs_args[3] = m_method_name;
                   cs_args[5] = ifail;
                   // Returns normally afterwards; the nonzero ifail is the only result signalling
                   // failure.
                   PrintManager.Warning(String.Concat(cs_args));

               }
            }
            catch (ZentaraException nagex)
            {
               // The exception's own number becomes ifail.
               ifail = nagex.ErrorNumber;

               m_method_name = "g13fd";

               // Reports the exception's message and number.
               cs_args = new object[] { "\n  Message : ", nagex.Message, "\n   Call to   ", m_method_name, " returned with ifail ", ifail, "\n" };
               PrintManager.Warning(String.Concat(cs_args));

               // The arrays keep whatever was written before the exception.
               return;

            }
            catch (Exception ex)
            {
               // Any exception that is not the library's own type is reported as -9000.
               ifail = -9000;
               
               m_method_name = "g13fd";
               // A five-entry string array replaces the template, with -9000 written in the text.
               cs_args = new string [] { "\n  Message : ",ex.Message,"\n    Call to   ", m_method_name," returned with ifail -9000, execution failed. "  };

               PrintManager.Warning(String.Concat(cs_args));

               // Returns with ifail -9000.
               return;

            }
        }
        #endregion

        /// <summary>G13FE estimates the parameters of an ARIMA model</summary>
        /// <param name="dist">Indicates the probability distribution used to construct the likelihood function.</param>
        /// <param name="yt">The observed time series values.</param>
        /// <param name="x">Present only if nreg &#8800; 0, this array must contain the extra regressor variables.</param>
        /// <param name="num">Number of observed values.</param>
        /// <param name="ip">The AR order.</param>
        /// <param name="iq">The MA order.</param>
        /// <param name="nreg">Number of extra regressor variables.</param>
        /// <param name="mn">Indicates whether the mean or intercept to be included.</param>
        /// <param name="npar">The total number of model parameters.</param>
        /// <param name="theta">first &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;mi&gt;npar&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mi&gt;mn&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mi&gt;nreg&lt;/mi&gt;&lt;/mrow&gt;&lt;/math&gt; values contain the predicted parameters &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mi&gt;j&lt;/mi&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mi&gt;j&lt;/mi&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;&amp;#x3BC;&lt;/mi&gt;&lt;mrow&gt;&lt;mi&gt;j&lt;/mi&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;/mrow&gt;&lt;/math&gt; and &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;msub&gt;&lt;mi&gt;&amp;#x3B3;&lt;/mi&gt;&lt;mrow&gt;&lt;mi&gt;j&lt;/mi&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;/mrow&gt;&lt;/math&gt;.</param>
        /// <param name="se">The standard error of the parameters.</param>
        /// <param name="sc">The score function at res theta.</param>
        /// <param name="covr">The covariance matrix of the predicted parameters.</param>
        /// <param name="hp">The predicted innovation standard deviation.</param>
        /// <param name="et">The forecast errors.</param>
        /// <param name="ht">The one-step ahead forecasts.</param>
        /// <param name="lgf">Value of the log-likelihood function.</param>
        /// <param name="copts">Logical options.</param>
        /// <param name="maxit">The maximum number of iterations.</param>
        /// <param name="tol">The relative convergence tolerance, &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;msub&gt;&lt;mi&gt;&amp;#x3B5;&lt;/mi&gt;&lt;mi&gt;r&lt;/mi&gt;&lt;/msub&gt;&lt;/math&gt;.</param>
        #region G13FE

        public static void g13fe(string dist, double[] yt, double[,] x, int num, int ip, int iq, int nreg, int mn, int npar, double[] theta, double[] se, double[] sc, double[,] covr, ref double hp, double[] et, double[] ht, out double lgf, bool[] copts, int maxit, double tol, out int ifail)
        {
           //Initial values for out parameters 
            lgf = 0.0;
            // ifail and lgf are defaulted first so they are assigned on every return path.
            ifail = 0;

           //Declarations of variables used in the 'Marshalled' method
            byte[] c_message;
            // Length of the 200-byte message buffer.
            int errbuf_len;
            // sorder is 1 for both calls.
            int sorder;
            byte[] c_dist;
            byte[] array_marshall_dist;
            int dist_len;
            // Copied from num below; also the second size of x_mat.
            int ldx;
            int[] copts_array;
            // 1 for the size request, 0 for the real call.
            int iemode;
            // Copied from npar below, making the covariance buffer square.
            int ldcovr;
            // Buffer the call fills; covr is written from it after the second call.
            double[,] covr_mat;
            // Starts with one element and is reallocated at the size reported in work[0].
            double[] work;
            int lwork;
            //Declarations of variables used in the 'Unmarshalled' method
            double[,] x_mat;
            int self_loop_count;
            int self_loop_count2;
            string m_method_name, m_diag_string;
            System.Text.ASCIIEncoding encoding;
            string ascii_str;
            System.Text.RegularExpressions.MatchCollection match_collection;
            int match_count;
            string error_code_str;
            int check_error;
            // Failure-warning template; slots 1, 3 and 5 are filled after the second call.
            object[] cs_args = new object[] { "\n  Message \n", null, "\n    Call to    ", null, " returned with ifail = ", null, "\n" };
            
            // Every exception from here on is caught, with -4000 for dimension errors and -9000
            // for anything else.
            try
            {
                //Setting initial values of variables used in the 'Marshalled' method
                c_message = new byte[200];
                errbuf_len = 200;

                // null dist throws and ends as -9000; empty dist becomes a space.
                if (dist.Length == 0)
                {
                   dist = " ";
                }
                else
                {
                   // Keeps one uppercased character: "student" becomes "S".
                   dist = dist.Substring(0,1).ToUpper() ;
                }

                sorder = 1;
                c_dist = new byte[1];
                // The one character becomes the byte array passed with dist_len 1.
                array_marshall_dist = ZentaraUtils.GetByteArrayFromString(dist,1,c_dist);
                dist_len = 1;

                // Only the first num rows of x are read.
                ldx = num;
                // covr is treated as npar by npar.
                ldcovr = npar;

                // Each bool option becomes an int entry.
                copts_array = ZentaraUtils.getIntArrayFromBoolArray(copts);
                
                // Added to enable copying of 'marshall-type' 2D array to 'rectangular' 2D array
                if (x.Length == 0 && nreg == 1){}
                else
                {
                   // With num 5 and an x of 4 by 2, 4 < 5 throws -4000 here; with num -1 this
                   // comparison passes and the sign check two tests later throws.
                   if (x.GetLength(0) < ldx)
                   {
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000);
                   }
                   // An x with too few columns for nreg is rejected here.
                   if (x.GetLength(1) < nreg)
                   {
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000);
                   }
                   // Catches a negative num that the size comparison let through.
                   if (ldx < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000);
                   }
                   // Catches a negative nreg.
                   if (nreg < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000);
                   }
                }

                // Transposed shape: x[i,j] goes to x_mat[j,i], so with num 4 and nreg 1, x[3,0]
                // lands in x_mat[0,3].
                x_mat = new double[nreg, ldx];
                // Skipped when x has a zero dimension, leaving x_mat all zeros.
                if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
                {
                    for (self_loop_count = 0; self_loop_count < ldx; self_loop_count++)
                    {
                        // One regressor column of x becomes one row of x_mat.
                        for (self_loop_count2 = 0; self_loop_count2 < nreg; self_loop_count2++) { x_mat[self_loop_count2, self_loop_count] = x[self_loop_count, self_loop_count2]; }
                    }
                }
                // Added to enable copying of 'marshall-type' 2D array to 'rectangular' 2D array
                if (npar < 0)
                {
                   // Rejects a negative npar before covr_mat is allocated with it.
                   throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ",-4000);
                }
                if (ldcovr < 0)
                {
                   throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ",-4000);
                }
                // npar by npar buffer, written only by the calls.
                covr_mat = new double[npar, ldcovr];

                // Probe size for the first call.
                lwork = 1;
                work = new double[lwork];

                sorder = 1;
                // Size-request mode for the first call.
                iemode = 1;

                // Primed before the first call; this result is never inspected.
                ifail=1;
                // Used only for the size it leaves in work[0].
                G13FEFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, array_marshall_dist, dist_len, yt, x_mat, ref ldx, ref num, ref ip, ref iq, ref nreg, ref mn, ref npar, theta, se, sc, covr_mat, ref ldcovr, ref hp, et, ht, out lgf, copts_array, ref maxit, ref tol, work, ref lwork, c_message, errbuf_len, ref ifail);

                // Truncating conversion: 88.0 and 88.7 both give 88.
                lwork = (int)work[0];
                // Workspace of the reported size for the real call.
                work  = new double[lwork];

                // Real-run mode for the second call.
                iemode = 0;
                // Reset so only the second call's outcome is decoded.
                ifail=1;
            
                // Same arguments as before except iemode, work and lwork; its ifail drives the
                // diagnostics.
                G13FEFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, array_marshall_dist, dist_len, yt, x_mat, ref ldx, ref num, ref ip, ref iq, ref nreg, ref mn, ref npar, theta, se, sc, covr_mat, ref ldcovr, ref hp, et, ht, out lgf, copts_array, ref maxit, ref tol, work, ref lwork, c_message, errbuf_len, ref ifail);


               // Any nonzero ifail is decoded and reported before the copy-back runs.
               if (ifail != 0)
               {
                   m_diag_string = "";
                   m_method_name = "g13fe";

                   encoding = new System.Text.ASCIIEncoding();
                   // Decodes the full 200-byte buffer.
                   ascii_str = encoding.GetString(c_message);

                   // Second token is the code, fourth is the value.
                   match_collection = System.Text.RegularExpressions.Regex.Matches(ascii_str, "[a-zA-Z0-9---.\\+]+");
                   match_count = match_collection.Count;

                   // Chosen from ifail alone, with no tokens needed.
                   if (ifail == -399)
                   {
                      m_diag_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n" +
   " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
   " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" 
    );
                   }
                   else if (match_count > 2)
                   {
                       // Compared as a string below.
                       error_code_str = match_collection[1].Value;
                       // A non-integer token throws FormatException and ends as -9000.
                       check_error = Int32.Parse(error_code_str);

                       // The same code and ifail pairs as in g13fc; value branches need four
                       // tokens and text-only branches three.
                       if (error_code_str == "99990" && match_count == 4 && ifail == 1)
                       {
                          m_diag_string = String.Format("On entry, npar has an invalid value: npar = {0}." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99991" && match_count == 3 && ifail == 4)
                       {
                          // ifail 4, no value.
                          m_diag_string = String.Format("The information matrix is not positive definite." );
                       }
                       else if (error_code_str == "99992" && match_count == 4 && ifail == 1)
                       {
                          // num must reach the larger of ip and iq.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99983" && match_count == 3 && ifail == 7)
                       {
                          // ifail 7, no value.
                          m_diag_string = String.Format("No feasible model parameters could be found." );
                       }
                       else if (error_code_str == "99993" && match_count == 4 && ifail == 1)
                       {
                          // maxit of 0 is allowed; negative values are not.
                          m_diag_string = String.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99984" && match_count == 3 && ifail == 6)
                       {
                          // ifail 6, no value.
                          m_diag_string = String.Format("The log-likelihood cannot be optimized any further." );
                       }
                       else if (error_code_str == "99994" && match_count == 4 && ifail == 1)
                       {
                          // The value is the first dimension passed for x, taken from num.
                          m_diag_string = String.Format("On entry, first dimension of array x = {0}.\n Constraint: first dimension of array x >= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99985" && match_count == 3 && ifail == 5)
                       {
                          // ifail 5, no value.
                          m_diag_string = String.Format("The maximum number of iterations has been reached." );
                       }
                       else if (error_code_str == "99995" && match_count == 4 && ifail == 1)
                       {
                          // Shows the single dist character that was passed.
                          m_diag_string = String.Format("On entry, dist not valid: dist = '{0}'." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99986" && match_count == 3 && ifail == 3)
                       {
                          // ifail 3, no value.
                          m_diag_string = String.Format("On entry, the matrix x is not full rank." );
                       }
                       else if (error_code_str == "99996" && match_count == 4 && ifail == 1)
                       {
                          // iq must be at least 1.
                          m_diag_string = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99987" && match_count == 4 && ifail == 2)
                       {
                          // ifail 2 with a value: the lwork derived from the first call's work[0].
                          m_diag_string = String.Format("On entry, lwork has an invalid value lwork = {0}." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99988" && match_count == 4 && ifail == 1)
                       {
                          // Value is ldcovr, equal to npar here.
                          m_diag_string = String.Format("On entry, first dimension of array covr = {0}.\n Constraint: first dimension of array covr >= npar." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99997" && match_count == 4 && ifail == 1)
                       {
                          // ip must not be negative.
                          m_diag_string = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99998" && match_count == 4 && ifail == 1)
                       {
                          // mn must be 0 or 1.
                          m_diag_string = String.Format("On entry, mn = {0}.\n Constraint: mn = 0 , 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99989" && match_count == 4 && ifail == 1)
                       {
                          // npar must be under 20.
                          m_diag_string = String.Format("On entry, npar = {0}.\n Constraint: npar < 20." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99999" && match_count == 4 && ifail == 1)
                       {
                          // nreg must not be negative.
                          m_diag_string = String.Format("On entry, nreg = {0}.\n Constraint: nreg >= 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "88888" && match_count == 4 && ifail == 1)
                       {
                          // num must be at least nreg + mn.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: num >= nreg + mn." ,match_collection[3].Value);
                       }
                       else if (match_count == 3 && ifail == -999)
                       {
                          // Ignores the code token; three tokens with ifail -999 are enough.
                          m_diag_string = String.Format("Dynamic memory allocation failed." );
                       }

                   }

                   cs_args[1] = m_diag_string;
                   cs_args[3] = m_method_name;
                   cs_args[5] = ifail;
                   // No return follows, so the covr copy-back still runs after a failure.
                   PrintManager.Warning(String.Concat(cs_args));

               }
               
               // Added to enable copying of 'rectangular' 2D array to 'marshall-type' 2D array
               if (covr.Length == 0 && npar == 1){}
                else
                {
                   // covr needs ldcovr rows; throwing here after a warning replaces ifail with
                   // -4000.
                   if (covr.GetLength(0) < ldcovr)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is less than the required value ",-4000);
                   }
                   // covr needs npar columns.
                   if (covr.GetLength(1) < npar)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is less than the required value ",-4000);
                   }
                   if (ldcovr < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ",-4000);
                   }
                   if (npar < 0)
                   {
                      throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ",-4000);
                   }
                }

                // Skipped when covr has a zero dimension.
                if (covr.GetLength(0) > 0 && covr.GetLength(1) > 0)
                {
                    for (self_loop_count = 0; self_loop_count < ldcovr; self_loop_count++)
                    {
                        // covr[i,j] receives covr_mat[j,i]: with npar 2, covr[1,0] takes
                        // covr_mat[0,1].
                        for (self_loop_count2 = 0; self_loop_count2 < npar; self_loop_count2++) { covr[self_loop_count, self_loop_count2] = covr_mat[self_loop_count2, self_loop_count]; }
                    }
                }
                // Added to enable copying of 'rectangular' 2D array to 'marshall-type' 2D array
            }
            catch (ZentaraException nagex)
            {
               // -4000 from the dimension checks, or another number the exception carries.
               ifail = nagex.ErrorNumber;

               m_method_name = "g13fe";

               // Exception message in slot 1, its number in slot 5.
               cs_args = new object[] { "\n  Message : ", nagex.Message, "\n   Call to   ", m_method_name, " returned with ifail ", ifail, "\n" };
               PrintManager.Warning(String.Concat(cs_args));

               // covr may be left partly copied.
               return;

            }
            catch (Exception ex)
            {
               // Everything else is reported as -9000.
               ifail = -9000;
               
               m_method_name = "g13fe";
               // Fixed text with -9000 in a five-entry string array.
               cs_args = new string [] { "\n  Message : ",ex.Message,"\n    Call to   ", m_method_name," returned with ifail -9000, execution failed. "  };

               PrintManager.Warning(String.Concat(cs_args));

               // lgf keeps the value assigned by the call, or 0.0 if the failure came earlier.
               return;

            }
        }
        #endregion

        /// <summary>G13FF predicts an ARIMA model</summary>
        /// <param name="num">The number of residual values to be returned.</param>
        /// <param name="nt">The number of values of the stationary observable before the residual values are forecast.</param>
        /// <param name="ip">The AR order.</param>
        /// <param name="iq">The MA order.</param>
        /// <param name="theta">Model parameters: &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;b&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;p&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;0&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;&amp;#8230;&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;msub&gt;&lt;mi&gt;a&lt;/mi&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;q&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/msub&gt;&lt;/mrow&gt;&lt;/math&gt;.</param>
        /// <param name="gamma">Regression parameter.</param>
        /// <param name="fht">The first num elements contain residuals.</param>
        /// <param name="ht">Last &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mrow&gt;&lt;mo&gt;max&lt;/mo&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mrow&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;p&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;mo&gt;,&lt;/mo&gt;&lt;mo&gt;(&lt;/mo&gt;&lt;mi&gt;i&lt;/mi&gt;&lt;mi&gt;q&lt;/mi&gt;&lt;mo&gt;-&lt;/mo&gt;&lt;mn&gt;1&lt;/mn&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;mo&gt;)&lt;/mo&gt;&lt;/mrow&gt;&lt;/mrow&gt;&lt;/math&gt; values of the input series.</param>
        /// <param name="et">Last &lt;math xmlns="http://www.w3.org/1998/Math/MathML" display="inline"&gt;&lt;mi&gt;iq&lt;/mi&gt;&lt;/math&gt; residuals of the stationary series.</param>
        /// <include file="..\Documentation_Code\G13loadComments.xml" path="ManagedCodeComments/g13/g13ffComments/g13ff"/>
        #region G13FF
        public static void g13ff(int num, int nt, int ip, int iq, double[] theta, double gamma, double[] fht, double[] ht, double[] et, out int ifail)
        {
            //Initial values for out parameters 
            ifail = 0;

            //Declarations of variables used in the 'Marshalled' method
            byte[] c_message;
            // Length that accompanies the 200-byte buffer.
            int errbuf_len;
            //Declarations of variables used in the 'Unmarshalled' method
            string m_method_name, m_diag_string;
            System.Text.ASCIIEncoding encoding;
            string ascii_str;
            System.Text.RegularExpressions.MatchCollection match_collection;
            int match_count;
            string error_code_str;
            int check_error;
            // Template for the failure warning.
            object[] cs_args = new object[] { "\n  Message \n", null, "\n    Call to    ", null, " returned with ifail = ", null, "\n" };
            
            // Set-up, call and decoding all sit inside the try, as in g13fb and g13fd.
            try
            {
                //Setting initial values of variables used in the 'Marshalled' method
                c_message = new byte[200];
                // Must equal the buffer's length.
                errbuf_len = 200;

               //Setting initial values for In parameters 
               ifail=1;
               // One call with ifail primed to 1; the caller's arrays are passed directly.
               G13FFFT(ref num, ref nt, ref ip, ref iq, theta, ref gamma, fht, ht, et, c_message, errbuf_len, ref ifail);
               // A zero result returns without a warning.
               if (ifail != 0)
               {
                   // Left empty when no branch matches.
                   m_diag_string = "";
                   m_method_name = "g13ff";

                   encoding = new System.Text.ASCIIEncoding();
                   // The whole buffer is decoded as ASCII.
                   ascii_str = encoding.GetString(c_message);

                   // Tokens are split by characters outside the pattern's class.
                   match_collection = System.Text.RegularExpressions.Regex.Matches(ascii_str, "[a-zA-Z0-9---.\\+]+");
                   match_count = match_collection.Count;

                   // The licence-key notice depends only on ifail.
                   if (ifail == -399)
                   {
                      m_diag_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n" +
   " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
   " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" 
    );
                   }
                   else if (match_count > 2)
                   {
                       // String comparison against the listed codes.
                       error_code_str = match_collection[1].Value;
                       // A non-numeric token throws and becomes -9000.
                       check_error = Int32.Parse(error_code_str);

                       // Four tokens and ifail 1 in each branch; the value comes from the fourth
                       // token.
                       if (error_code_str == "99995" && match_count == 4 && ifail == 1)
                       {
                          m_diag_string = String.Format("On entry, Math.Max((( ip)-1),(( iq)-1)) = {0}.\n Constraint: Math.Max((( ip)-1),(( iq)-1)) <= 20." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99996" && match_count == 4 && ifail == 1)
                       {
                          // Reported when num is below the larger order.
                          m_diag_string = String.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99997" && match_count == 4 && ifail == 1)
                       {
                          // Reported when nt is zero or negative.
                          m_diag_string = String.Format("On entry, nt = {0}.\n Constraint: nt > 0." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99998" && match_count == 4 && ifail == 1)
                       {
                          // Reported for iq below 1.
                          m_diag_string = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1." ,match_collection[3].Value);
                       }
                       else if (error_code_str == "99999" && match_count == 4 && ifail == 1)
                       {
                          // Reported for a negative ip.
                          m_diag_string = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0." ,match_collection[3].Value);
                       }

                   }

                   cs_args[1] = m_diag_string;
                   cs_args[3] = m_method_name;
                   cs_args[5] = ifail;
                   // The method then returns normally with ifail still nonzero.
                   PrintManager.Warning(String.Concat(cs_args));

               }
            }
            catch (ZentaraException nagex)
            {
               // ifail comes from the exception.
               ifail = nagex.ErrorNumber;

               m_method_name = "g13ff";

               // Carries the exception's text and number.
               cs_args = new object[] { "\n  Message : ", nagex.Message, "\n   Call to   ", m_method_name, " returned with ifail ", ifail, "\n" };
               PrintManager.Warning(String.Concat(cs_args));

               // The arrays are not reset before returning.
               return;

            }
            catch (Exception ex)
            {
               // Any other exception type becomes -9000.
               ifail = -9000;
               
               m_method_name = "g13ff";
               // Replaces the template with five fixed strings.
               cs_args = new string [] { "\n  Message : ",ex.Message,"\n    Call to   ", m_method_name," returned with ifail -9000, execution failed. "  };

               PrintManager.Warning(String.Concat(cs_args));

               // Returns with ifail -9000.
               return;

            }
        }
        #endregion
    }
}
