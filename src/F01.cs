/*
 * Wraps routines in a native library as static methods that report status through an out code
 * (ifail or info) instead of throwing. Most methods follow the same steps: they reduce each
 * one-letter option to a single uppercase character, check the shape of the managed matrix, copy
 * it transposed into a scratch array so the native side sees it column by column, make the call,
 * and then copy results back into the caller's array. A nonzero status is reported through
 * PrintManager.Warning. Methods that pass a 200-byte error buffer build their message from tokens
 * the native code writes there. Every method catches exceptions rather than rethrowing them: a
 * ZentaraException supplies its own code and any other exception becomes -9000. f01ef and f01ff
 * also take a user function f, which the native code reaches through a helper delegate that copies
 * arrays between unmanaged memory and managed arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace TalteRia
{
    /// <summary>
    /// Class F01
    /// 
    /// TalteRia for .Net namespace class 
    /// </summary>
    public static class F01
    {
        /// <summary>
        /// The scalars go by ref, so the native routine receives addresses and can write through
        /// them. The option letter is a byte array followed by its own length. The matrix is marked
        /// In and Out, so values the routine writes into the scratch array reach managed code.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01EDFT")]
        private static extern void F01EDFT(ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In, Out] double[,] a, ref System.Int32 lda, byte[] errbuf, System.Int32 errbuf_len, ref System.Int32 ifail);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01ED
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix A.</param>
        /// <param name="a">a[n-1,lda-1]</param>
        /// <param name="ifail">ifail
        /// </param>
        public static void f01ed(System.String uplo, System.Int32 n, System.Double[,] a, out System.Int32 ifail)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            ifail = 0;

            // Every exception raised in this block, including the shape checks repeated after the
            // native call, ends in one of the two catches below. Callers must therefore inspect
            // ifail rather than wrap the call in their own try.
            try
            {
            // In Arguments 
            byte[] errbuf = new byte[200];
            // This length is passed next to errbuf. If the buffer size changes, change this value
            // with it so the native side is told the true capacity.
            System.Int32 errbuf_len = 200;

            // Only the first character is kept, uppercased, so "lower" becomes "L" and "upper"
            // becomes "U". An empty string becomes a single space, which is passed on for the
            // native routine to judge. A null uplo throws on .Length here and ends in the general
            // catch with ifail -9000.
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 sorder = 1;
            // This one-byte buffer is handed to ZentaraUtils.GetByteArrayFromString together with
            // the length 1. The array that call returns is what goes to the native routine as the
            // option.
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is clamped to at least 1. n = 0 gives lda = 1 and n = 4 gives lda = 4. lda is
            // both the number of rows copied from a and the second dimension of the scratch array.
            Int32 lda = System.Math.Max(1, n);
            // lda_2 goes into the uplo_len slot of the native call and matches the single byte
            // built for the option.
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // These checks are skipped only when a is empty and n is 1. Any other mismatch
                // throws ZentaraException with -4000, which the catch below turns into ifail.
                if (a.GetLength(0) < lda)
                {
                    // With lda = Max(1, n), a must have at least n rows, and at least one row even
                    // when n is 0. So n = 0 with a 0×0 array fails here with -4000, because the
                    // skip condition above requires n to be exactly 1.
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                // Together with the row check, this demands an n×n block. For n = 3, a 3×3 or
                // larger array passes and a 3×2 array throws here, before any native call is made.
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                // Because lda is clamped to 1, a negative n passes both size checks whenever a has
                // at least one row. For example, n = -2 with a 2×2 array reaches this check and is
                // rejected with -4000.
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // The dimensions are swapped, so di_a[j, i] holds a[i, j]. C# lays out a
            // two-dimensional array row by row, so storing the transpose puts a's elements in
            // memory column by column. For a = [[1,2],[3,4]], di_a is [[1,3],[2,4]] and its memory
            // order is 1, 3, 2, 4. The checks above ensure n is not negative here, because
            // creating an array with a negative length would throw.
            double[,] di_a = new double[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // Only the top-left lda×n block of a is read, which is n×n once n >= 1. With n = 3
                // and a 5×4 array, nine elements are copied and the extra rows and column are
                // ignored.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */

                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];
                    }
                }
            }

            #endregion


            #endregion

            #region call F01ED (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function
            ifail = 1;
            // ifail was set to 1 just before this call and goes in by ref, so the routine sees 1
            // on entry and its result replaces it. n and lda are also passed by ref. di_a is
            // passed in place of a, so the routine works on the transposed copy.
            F01EDFT(ref sorder, uplo_bytes, lda_2, ref n, di_a, ref lda, errbuf, errbuf_len, ref ifail);

            // A nonzero result only produces a warning. The method does not return early, so the
            // copy-back below still runs and a receives whatever di_a holds even after a failure.
            if (ifail != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01ed";
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                // All 200 bytes are decoded, including any unused bytes at the end of the buffer.
                // Characters outside the regex character class below never become part of a token.
                string tempstring = asciiEncoding.GetString(errbuf);

                // The character class holds letters, digits, the range from '-' to '-' (which is
                // just the hyphen), the dot and the plus sign. The text is split into runs of
                // those characters. For example, "ab 12 x-1.5" yields three tokens: "ab", "12" and
                // "x-1.5".
                MatchCollection mcollection = Regex.Matches(tempstring, "[a-zA-Z0-9---.\\+]+");
                // The token count decides which message layout applies. It also guards the index
                // reads below: a count of 4 means mcollection[3] exists, and a count of 5 means
                // mcollection[4] exists.
                int count = mcollection.Count;

                // This code is checked before the token count, so the licence text is chosen
                // whatever the buffer holds.
                if (ifail == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                else if (count > 2)
                {
                    // The second token is taken as a code string. int.Parse throws FormatException
                    // if that token is not in integer form, for example if it contains letters.
                    // The general catch then sets ifail to -9000, replacing the native code, and
                    // the copy-back into a is skipped.
                    String isnumeric = mcollection[1].Value;
                    int numval;
                    numval = int.Parse(isnumeric);
                    // Each branch needs three things to agree: the code string, the token count
                    // and ifail. If no branch matches, message stays empty and the warning below
                    // shows only the function name and ifail.
                    if (isnumeric == "1011" && (count == 4) && ifail == -1)
                    {
                        message = string.Format("On entry, uplo = '{0}'.\n Constraint: uplo = L , U.",
                        mcollection[3].Value);
                    }
                    else if (isnumeric == "1012" && (count == 4) && ifail == -2)
                    {
                        // The value shown is the fourth token exactly as the native routine wrote
                        // it. It is not converted or checked here.
                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",
                        mcollection[3].Value);
                    }
                    else if (isnumeric == "1210" && (count == 3) && ifail == -3)
                    {
                        message = string.Format("An internal error occurred when computing the spectral factorization.\n Please contact ZENTARA .");
                    }
                    else if (isnumeric == "1014" && (count == 5) && ifail == -4)
                    {
                        // Both values shown come from the buffer, as the fourth and fifth tokens.
                        // A count of exactly 5 is what makes mcollection[4] a valid index.
                        message = string.Format("On entry, first dimension of array a = {0} and n = {1}.\n Constraint: first dimension of array a >= n.",
                        mcollection[3].Value, mcollection[4].Value);
                    }
                    else if (isnumeric == "1000" && (count == 3) && ifail > 0)
                    {
                        // This branch accepts any positive ifail, not a single value, as long as
                        // the code string and a count of 3 also match.
                        message = string.Format("The computation of the spectral factorization failed to converge.");
                    }
                    else if (isnumeric == "9999" && (count == 3) && ifail == -999)
                    {
                        // This branch and the next two produce the same text. They differ only in
                        // the code string, and all three require ifail -999.
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                    else if (isnumeric == "9998" && (count == 3) && ifail == -999)
                    {
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                    else if (isnumeric == "9997" && (count == 3) && ifail == -999)
                    {
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                }
                // The warning is issued whether or not a message was found, so an unmatched
                // failure still reports its ifail.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");
            }

            #endregion


            #region dimension change

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // n and lda went to the native routine by ref, so these checks run again on
                // whatever values the call left. If one of them throws, the catch overwrites the
                // native ifail with -4000 and a is not updated.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // The guard mirrors the one before the call, so an a with no rows or columns is left
            // untouched.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // This copy reverses the earlier transpose over the same lda×n block. For the 2×2
                // example, di_a [[1,3],[2,4]] becomes a = [[1,2],[3,4]] again, now holding the
                // routine's output. Elements of a outside the block keep their old values.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */

                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];
                    }
                }
            }

            #endregion
            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // ZentaraException carries its own code, for example -4000 for the shape checks, and
                // that code becomes ifail.
                ifail = nex.ErrorNumber; // Using ZentaraException ifail
                String funcname = "f01ed";
                // The warning text here is the exception's own message. The native error buffer is
                // not consulted on this path.
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception lands here. Examples include a NullReferenceException from a
                // null a or uplo, a FormatException from the token parse, and a
                // DllNotFoundException if the native library cannot be loaded. All of them are
                // reported as -9000.
                ifail = -9000; // Using Exception ifail
                String funcname = "f01ed";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed. ");
            }

            #endregion

        }

        /// <summary>
        /// Unlike the f01ed import, a is passed as is, without a transposed copy. The user function
        /// f travels together with the helper delegate fh and the one-element iuser and ruser
        /// arrays. iflag comes back as a separate out value.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01EFFT")]
        private static extern void F01EFFT(ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In, Out] double[,] a, ref System.Int32 lda, F01EF_F f, F01EF_FH fh, [In, Out] System.Int32[] iuser, [In, Out] System.Double[] ruser, out System.Int32 iflag, byte[] errbuf, System.Int32 errbuf_len, ref System.Int32 ifail);
        /// <summary>
        /// This is the user's function type. It receives n, the point x and the array fx, and it
        /// may change iflag. Through the helper, only fx and iflag reach the native side again;
        /// changes to x are not copied back.
        /// </summary>
        public delegate void F01EF_F(ref System.Int32 iflag, System.Int32 n, System.Double[] x, System.Double[] fx);
        /// <summary>
        /// The helper's signature takes f itself plus raw pointers to x, fx, iuser and ruser. This
        /// lets one static method serve any f that the caller supplies.
        /// </summary>
        delegate void F01EF_FH(F01EF_F f, ref System.Int32 iflag, ref System.Int32 n, IntPtr x_ptr, IntPtr fx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);


        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01EF
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix A.</param>
        /// <param name="a">a[n-1,lda-1]</param>
        /// <param name="f">f
        /// Important: the function argument name 'f' must be passed as a named parameter.</param>
        /// <param name="iflag">iflag
        /// The meaning of IFLAG on entry to SUBROUTINE F(IFLAG, N, X, FX) .</param>
        /// <param name="ifail">ifail
        /// </param>
        public static void f01ef(System.String uplo, System.Int32 n, System.Double[,] a, F01EF_F f, out System.Int32 iflag, out System.Int32 ifail)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            iflag = 0;
            // Both out parameters are set before the try, so a failure before the native call
            // leaves iflag at 0 and ifail at the code chosen by the catch.
            ifail = 0;

            try
            {
            // In Arguments 
            byte[] errbuf = new byte[200];
            System.Int32 errbuf_len = 200;
            // iuser and ruser are one-element arrays filled with zero. They are passed to the
            // native routine In and Out.
            System.Int32[] iuser = new System.Int32[1] { 0 };
            System.Double[] ruser = new System.Double[1] { 0.0 };

            // This reduces uplo to one uppercase letter, or to a space when it is empty. A null
            // uplo throws on .Length and leads to -9000.
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 sorder = 2;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is the column count of a as declared, because a goes to the native routine
            // untransposed. For example, a 3×5 array gives lda 5. sorder is 2 in this method,
            // while the wrappers that transpose into di_a pass 1. No managed check compares n with
            // a's shape here; the -4 branch below holds the text used when the native side reports
            // that mismatch.
            Int32 lda = a.GetLength(1);
            System.Int32 lda_2 = 1;


            // Function with no handle
            F01EF_FH fh = new F01EF_FH(fh_f01ef_helper_delegate_method);

            #endregion

            #region call F01EF (FORTRAN)

            // Call to the external function
            ifail = 1;
            // a is marshalled In and Out directly, so results land in the caller's array with no
            // copy-back step. ifail is preset to 1 and goes in by ref. iflag is filled through its
            // out slot.
            F01EFFT(ref sorder, uplo_bytes, lda_2, ref n, a, ref lda, f, fh, iuser, ruser, out iflag, errbuf, errbuf_len, ref ifail);

            // The buffer is parsed the same way as in f01ed. Here the branches test only the token
            // count and ifail, not the code string.
            if (ifail != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01ef";
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                string tempstring = asciiEncoding.GetString(errbuf);

                MatchCollection mcollection = Regex.Matches(tempstring, "[a-zA-Z0-9---.\\+]+");
                int count = mcollection.Count;

                if (ifail == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                else if (count > 2)
                {
                    // The code string is still parsed even though no branch below compares it. A
                    // non-numeric second token therefore still throws and ends in the general
                    // catch with -9000.
                    String isnumeric = mcollection[1].Value;
                    int numval;
                    numval = int.Parse(isnumeric);
                    // The branches are tested from the top down. A positive ifail with three
                    // tokens gives the convergence message whatever the positive value is.
                    if (count == 3 && ifail > 0)
                    {
                        message = string.Format("The computation of the spectral factorization failed to converge.");
                    }
                    else if (count == 4 && ifail == -2)
                    {
                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -6)
                    {
                        // This text points at iflag set inside f. A nonzero iflag written by the
                        // user function goes back to the native side through the helper's ref
                        // parameter.
                        message = string.Format("iflag was set to a nonzero value in f.");
                    }
                    else if (count == 5 && ifail == -4)
                    {
                        message = string.Format("On entry, first dimension of array a = {0} and n = {1}.\n Constraint: first dimension of array a >= n.",
                        mcollection[3].Value, mcollection[4].Value);
                    }
                    else if (count == 3 && ifail == -3)
                    {
                        message = string.Format("An internal error occurred when computing the spectral factorization.\n Please contact ZENTARA .");
                    }
                    else if (count == 4 && ifail == -1)
                    {
                        message = string.Format("On entry, uplo = '{0}'.\n Constraint: uplo = L , U.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -999)
                    {
                        // ifail -999 with three tokens maps to the memory-allocation text. Any
                        // other combination leaves message empty.
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                }
                // As in the other wrappers, the warning goes out even when message is empty.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");
            }

            #endregion


            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // This method throws no ZentaraException itself, so any caught here would come
                // from a helper it calls. Its code still replaces ifail.
                ifail = nex.ErrorNumber; // Using ZentaraException ifail
                String funcname = "f01ef";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // The general catch also covers exceptions thrown by the user's f while the native
                // call is running, if they propagate back to this frame. They become -9000 like
                // any other.
                ifail = -9000; // Using Exception ifail
                String funcname = "f01ef";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed. ");
            }

            #endregion

        }

        /// <summary>
        /// This helper copies n doubles from each of x_ptr and fx_ptr into fresh managed arrays,
        /// calls f, and then copies fx back to fx_ptr. iflag and n are by ref, so the user's change
        /// to iflag is seen by the caller of the helper. x is never written back.
        /// </summary>
        static void fh_f01ef_helper_delegate_method(F01EF_F f, ref System.Int32 iflag, ref System.Int32 n, IntPtr x_ptr, IntPtr fx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            System.Int32[] iuser = new System.Int32[1];
            // New arrays are created on every evaluation, sized from the n passed in at that
            // moment. With n = 0 they are empty and the copies move nothing.
            System.Double[] x = new double[n];
            System.Double[] fx = new double[n];

            // Prepare array data for Callback function
            Marshal.Copy(x_ptr, x, 0, n);
            // fx is copied in as well as x, so f starts from whatever values are already at
            // fx_ptr. An f that writes only some entries leaves the rest unchanged when fx is
            // copied back.
            Marshal.Copy(fx_ptr, fx, 0, n);

            // Call back Func()
            f(ref iflag, n, x, fx);

            // Release array data from Callback function
            Marshal.Copy(fx, 0, fx_ptr, n);

        }
        /// <summary>
        /// This import takes no option string. a is a Complex array marshalled In and Out, with the
        /// same status and error-buffer slots as f01ed.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01FCFT")]
        private static extern void F01FCFT(ref System.Int32 sorder, ref System.Int32 n, [In, Out] Complex[,] a, ref System.Int32 lda, byte[] errbuf, System.Int32 errbuf_len, ref System.Int32 ifail);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01FC
        /// </summary>
        /// <param name="n">n
        /// The order of the matrix A.</param>
        /// <param name="a">a[n-1,lda-1]</param>
        /// <param name="ifail">ifail
        /// </param>
        public static void f01fc(System.Int32 n, Complex[,] a, out System.Int32 ifail)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            ifail = 0;

            // Exceptions from the checks, the token parse and the copy-back all end in the catches
            // below.
            try
            {
            // In Arguments 
            byte[] errbuf = new byte[200];
            // This is the capacity passed beside errbuf. It must stay equal to errbuf's length.
            System.Int32 errbuf_len = 200;

            // Declare & initialise local variables
            System.Int32 sorder = 1;
            // lda equals n here, with no clamp to 1. So n = 0 gives lda = 0, an empty a passes
            // every check, and di_a is 0×0.
            Int32 lda = n;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // With lda equal to n, this check and the next one both require a to hold at least
                // an n×n block. For n = 2, a 2×3 array passes, while a 1×2 array throws here with
                // -4000.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                // A negative n makes lda negative too, so the first two comparisons pass and this
                // check throws first. The n check below is then never reached for that input.
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // This is the Complex counterpart of the transposed scratch array in f01ed. di_a[j, i]
            // holds a[i, j], so memory runs down each column of a.
            Complex[,] di_a = new Complex[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // The copy covers only the n×n top-left block. Because lda is n, an n of 0 copies
                // nothing even when a has elements.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01FC (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function
            ifail = 1;
            // n and lda go by ref with ifail preset to 1. The routine works on di_a, not on a.
            F01FCFT(ref sorder, ref n, di_a, ref lda, errbuf, errbuf_len, ref ifail);

            // A failure only logs a warning. Execution continues into the copy-back, so a is
            // overwritten with di_a's contents either way.
            if (ifail != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01fc";
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                string tempstring = asciiEncoding.GetString(errbuf);

                MatchCollection mcollection = Regex.Matches(tempstring, "[a-zA-Z0-9---.\\+]+");
                int count = mcollection.Count;

                if (ifail == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                else if (count > 2)
                {
                    // int.Parse on the second token can throw. If it does, the general catch sets
                    // ifail to -9000 and a is left unchanged.
                    String isnumeric = mcollection[1].Value;
                    int numval;
                    numval = int.Parse(isnumeric);
                    // In this method, positive ifail values 1 to 4, each with three tokens, select
                    // separate texts. Negative values cover argument errors. The code string is
                    // not compared in any branch.
                    if (count == 3 && ifail == 1)
                    {
                        message = string.Format("The linear equations to be solved for the Pade approximant are singular;\nit is likely that this method has been called incorrectly.");
                    }
                    else if (count == 3 && ifail == 2)
                    {
                        message = string.Format("The linear equations to be solved are nearly singular and the\nPade approximant probably has no correct figures;\nit is likely that this method has been called incorrectly.");
                    }
                    else if (count == 3 && ifail == 3)
                    {
                        message = string.Format("The arithmetic precision is higher than that used for the\nPadé approximant computed matrix exponential.");
                    }
                    else if (count == 3 && ifail == 4)
                    {
                        message = string.Format("An unexpected internal error has occurred. Please contact ZENTARA .");
                    }
                    else if (count == 5 && ifail == -3)
                    {
                        // With five tokens, the fourth and fifth are shown as the array dimension
                        // and n.
                        message = string.Format("On entry, first dimension of array a = {0} and n = {1}.\n Constraint: first dimension of array a >= n.",
                        mcollection[3].Value, mcollection[4].Value);
                    }
                    else if (count == 4 && ifail == -1)
                    {
                        // Here -1 is tied to n. In f01ed, -1 is tied to uplo instead; each method
                        // has its own mapping.
                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -999)
                    {
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                }
                // The message may be empty if no branch matched. ifail is always part of the text.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");
            }

            #endregion


            #region dimension change

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // These checks are repeated on n and lda as the by-ref call left them. A failure
                // here replaces the native ifail with -4000 and skips the copy-back.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This loop transposes di_a back into the same block of a. Elements of a outside that
            // block are not touched.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }

            #endregion
            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // The exception's code, for example -4000 from a shape check, becomes ifail and is
                // included in the warning.
                ifail = nex.ErrorNumber; // Using ZentaraException ifail
                String funcname = "f01fc";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any non-Zentara exception is reported as -9000, together with its message.
                ifail = -9000; // Using Exception ifail
                String funcname = "f01fc";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01ed import, including the option byte array and
        /// its length.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01FDFT")]
        private static extern void F01FDFT(ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In, Out] Complex[,] a, ref System.Int32 lda, byte[] errbuf, System.Int32 errbuf_len, ref System.Int32 ifail);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01FD
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix A.</param>
        /// <param name="a">a[n-1,lda-1]</param>
        /// <param name="ifail">ifail
        /// </param>
        public static void f01fd(System.String uplo, System.Int32 n, Complex[,] a, out System.Int32 ifail)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            ifail = 0;

            // Status handling follows f01fc. Every exception inside this block is turned into an
            // ifail code by the catches.
            try
            {
            // In Arguments 
            byte[] errbuf = new byte[200];
            System.Int32 errbuf_len = 200;

            // Only the first letter of uplo is kept, uppercased. An empty string becomes a space
            // and a null string leads to -9000.
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 sorder = 1;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda equals n without the Max(1, n) clamp used in f01ed, so n = 0 accepts an empty a.
            Int32 lda = n;
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // Because lda equals n, a must have at least n rows and at least n columns. A
                // negative n fails the lda check two steps below.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // This scratch array has the transposed shape. Its elements start at the Complex
            // default value until the copy below fills the block.
            Complex[,] di_a = new Complex[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // The copy is skipped when a has no rows or columns. In that case the native
                // routine receives di_a untouched.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01FD (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function
            ifail = 1;
            // One option byte and its length 1 precede n. di_a, lda and the error buffer follow.
            F01FDFT(ref sorder, uplo_bytes, lda_2, ref n, di_a, ref lda, errbuf, errbuf_len, ref ifail);

            // Error handling follows f01fc. A warning is issued, and execution still continues
            // into the copy-back.
            if (ifail != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01fd";
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                string tempstring = asciiEncoding.GetString(errbuf);

                MatchCollection mcollection = Regex.Matches(tempstring, "[a-zA-Z0-9---.\\+]+");
                int count = mcollection.Count;

                if (ifail == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                else if (count > 2)
                {
                    String isnumeric = mcollection[1].Value;
                    int numval;
                    numval = int.Parse(isnumeric);
                    // In this method, -1 with three tokens gives fixed text and shows no value
                    // from the buffer.
                    if (count == 3 && ifail == -1)
                    {
                        message = string.Format("On entry, uplo was invalid.");
                    }
                    else if (count == 3 && ifail > 0)
                    {
                        // Any positive ifail with three tokens is treated as a convergence
                        // failure.
                        message = string.Format("The computation of the spectral factorization failed to converge.");
                    }
                    else if (count == 5 && ifail == -4)
                    {
                        // The fourth and fifth tokens supply the dimension and n shown in this
                        // message.
                        message = string.Format("On entry, first dimension of array a = {0} and n = {1}.\n Constraint: first dimension of array a >= n.",
                        mcollection[3].Value, mcollection[4].Value);
                    }
                    else if (count == 3 && ifail == -3)
                    {
                        message = string.Format("An internal error occurred when computing the spectral factorization.\n Please contact ZENTARA .");
                    }
                    else if (count == 4 && ifail == -2)
                    {
                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -999)
                    {
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                }
                // The warning includes the function name and ifail even when no message text was
                // selected.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");
            }

            #endregion


            #region dimension change

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // The by-ref n and lda are checked again after the call. A failure here turns
                // ifail into -4000 and leaves a unchanged.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This reverses the transpose so the routine's output appears in a's top-left n×n
            // block.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }

            #endregion
            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's number becomes ifail and is shown together with its
                // message.
                ifail = nex.ErrorNumber; // Using ZentaraException ifail
                String funcname = "f01fd";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception is reported as -9000, with the exception's message in the
                // warning.
                ifail = -9000; // Using Exception ifail
                String funcname = "f01fd";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed. ");
            }

            #endregion

        }

        /// <summary>
        /// This is the Complex-matrix counterpart of the f01ef import. a goes in untransposed
        /// together with f, fh, iuser, ruser and the out iflag.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01FFFT")]
        private static extern void F01FFFT(ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In, Out] Complex[,] a, ref System.Int32 lda, F01FF_F f, F01FF_FH fh, [In, Out] System.Int32[] iuser, [In, Out] System.Double[] ruser, out System.Int32 iflag, byte[] errbuf, System.Int32 errbuf_len, ref System.Int32 ifail);
        /// <summary>
        /// Although a holds Complex values, this function type exchanges double arrays x and fx of
        /// length n with the native side.
        /// </summary>
        public delegate void F01FF_F(ref System.Int32 iflag, System.Int32 n, System.Double[] x, System.Double[] fx);
        /// <summary>
        /// The helper signature mirrors F01EF_FH, with F01FF_F as its first parameter.
        /// </summary>
        delegate void F01FF_FH(F01FF_F f, ref System.Int32 iflag, ref System.Int32 n, IntPtr x_ptr, IntPtr fx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);


        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01FF
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix A.</param>
        /// <param name="a">a[n-1,lda-1]</param>
        /// <param name="f">f
        /// Important: the function argument name 'f' must be passed as a named parameter.</param>
        /// <param name="iflag">iflag
        /// </param>
        /// <param name="ifail">ifail
        /// </param>
        public static void f01ff(System.String uplo, System.Int32 n, Complex[,] a, F01FF_F f, out System.Int32 iflag, out System.Int32 ifail)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            iflag = 0;
            // iflag and ifail both start at 0, so an early exception leaves iflag at 0.
            ifail = 0;

            try
            {
            // In Arguments 
            byte[] errbuf = new byte[200];
            System.Int32 errbuf_len = 200;
            // These one-element zero arrays are passed In and Out alongside the two delegates.
            System.Int32[] iuser = new System.Int32[1] { 0 };
            System.Double[] ruser = new System.Double[1] { 0.0 };

            // Only the first letter of uplo is kept, uppercased. An empty string becomes a space.
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 sorder = 2;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // a is passed as is, so lda is its declared column count. A 4×6 array gives lda 6.
            // sorder here is 2.
            Int32 lda = a.GetLength(1);
            System.Int32 lda_2 = 1;


            // Function with no handle
            F01FF_FH fh = new F01FF_FH(fh_f01ff_helper_delegate_method);

            #endregion

            #region call F01FF (FORTRAN)

            // Call to the external function
            ifail = 1;
            // a is marshalled In and Out, so the native routine's writes reach the caller's array
            // directly, with no managed copy step.
            F01FFFT(ref sorder, uplo_bytes, lda_2, ref n, a, ref lda, f, fh, iuser, ruser, out iflag, errbuf, errbuf_len, ref ifail);

            // The buffer is split into tokens as in the other methods, and the branches below
            // compare only the token count and ifail.
            if (ifail != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01ff";
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                string tempstring = asciiEncoding.GetString(errbuf);

                MatchCollection mcollection = Regex.Matches(tempstring, "[a-zA-Z0-9---.\\+]+");
                int count = mcollection.Count;

                if (ifail == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                else if (count > 2)
                {
                    // The second token must still parse as an integer. Otherwise the general catch
                    // sets ifail to -9000.
                    String isnumeric = mcollection[1].Value;
                    int numval;
                    numval = int.Parse(isnumeric);
                    // The branches are evaluated in order. A positive ifail with three tokens is
                    // matched before any negative code.
                    if (count == 3 && ifail > 0)
                    {
                        message = string.Format("The computation of the spectral factorization failed to converge.");
                    }
                    else if (count == 4 && ifail == -2)
                    {
                        message = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -6)
                    {
                        // This text refers to iflag set inside f. The helper returns that value
                        // through its ref parameter.
                        message = string.Format("iflag was set to a nonzero value in f.");
                    }
                    else if (count == 5 && ifail == -4)
                    {
                        message = string.Format("On entry, first dimension of array a = {0} and n = {1}.\n Constraint: first dimension of array a >= n.",
                        mcollection[3].Value, mcollection[4].Value);
                    }
                    else if (count == 3 && ifail == -3)
                    {
                        message = string.Format("An internal error occurred when computing the spectral factorization.\n Please contact ZENTARA .");
                    }
                    else if (count == 4 && ifail == -1)
                    {
                        message = string.Format("On entry, uplo = '{0}'.\n Constraint: uplo = L , U.",
                        mcollection[3].Value);
                    }
                    else if (count == 3 && ifail == -999)
                    {
                        message = string.Format("Dynamic memory allocation failed.");
                    }
                }
                // An empty message is still reported together with the function name and ifail.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with ifail = " + ifail + "\n");
            }

            #endregion


            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's number replaces ifail. The native status is not kept.
                ifail = nex.ErrorNumber; // Using ZentaraException ifail
                String funcname = "f01ff";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Other exceptions, including a null uplo or a failure to load the library, become
                // -9000.
                ifail = -9000; // Using Exception ifail
                String funcname = "f01ff";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with ifail -9000, execution failed. ");
            }

            #endregion

        }

        /// <summary>
        /// This helper does the same work as the f01ef one: it copies n doubles each from x_ptr and
        /// fx_ptr, calls f with the shared iflag, and copies only fx back to fx_ptr.
        /// </summary>
        static void fh_f01ff_helper_delegate_method(F01FF_F f, ref System.Int32 iflag, ref System.Int32 n, IntPtr x_ptr, IntPtr fx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            System.Int32[] iuser = new System.Int32[1];
            System.Double[] x = new double[n];
            System.Double[] fx = new double[n];

            // Prepare array data for Callback function
            Marshal.Copy(x_ptr, x, 0, n);
            // Copying fx in before the call lets f rely on the values already at fx_ptr. Entries
            // that f leaves alone go back unchanged.
            Marshal.Copy(fx_ptr, fx, 0, n);

            // Call back Func()
            f(ref iflag, n, x, fx);

            // Release array data from Callback function
            Marshal.Copy(fx, 0, fx_ptr, n);

        }
        /// <summary>
        /// This import has no error buffer. info comes back through an out slot, the first argument
        /// is an integer made from a boolean, a is input only, and ap is output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VAFT")]
        private static extern void F01VAFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[,] a, ref System.Int32 lda, [Out] double[] ap, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VA
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="ap">ap</param>
        /// <param name="info">info</param>
        public static void f01va(System.String uplo, System.Int32 n, System.Double[,] a, System.Double[] ap, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // call_vendor_boolean and info are set before the try. Any exception inside the block
            // is turned into an info code.
            try
            {
            // Only the first letter of uplo is kept, uppercased. An empty string becomes a space
            // and a null string leads to info -9000.
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is clamped to at least 1, as in f01ed. With n = 0, a must still have at least
            // one row.
            Int32 lda = System.Math.Max(1, n);
            // The fixed true value is converted by ZentaraUtils.getIntValFromBool. The resulting
            // integer goes first in the native call.
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            // This is the length passed for the one-byte uplo.
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // These checks require at least Max(1, n) rows and n columns in a, unless a is
                // empty and n is 1.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // The transposed scratch array feeds the native routine column by column. It is input
            // only, so nothing is copied back into a afterwards.
            double[,] di_a = new double[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // Only the top-left lda×n block of a is copied into di_a.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01VA (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VAFT(ref call_vendor_boolean_int, ref sorder, uplo_bytes, lda_2, ref n, di_a, ref lda, ap, out info);

            // With no error buffer, only -399 gets explanatory text. Every other nonzero info is
            // reported with an empty message. ap is the caller's array passed straight through,
            // and no length check is made on it here.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01va";

                // -399 maps to the licence text, the same as in the methods that use an error
                // buffer.
                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                // The warning names the status info rather than ifail, and it is issued for every
                // nonzero value.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A failed shape check arrives here with -4000, which becomes info. The native
                // routine has not been called in that case.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01va";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception becomes info -9000. This includes a DllNotFoundException
                // when the library is missing.
                info = -9000; // Using Exception info
                String funcname = "f01va";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01va import, with a as input only and ap as
        /// output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VBFT")]
        private static extern void F01VBFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[,] a, ref System.Int32 lda, [Out] Complex[] ap, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VB
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="ap">ap</param>
        /// <param name="info">info</param>
        public static void f01vb(System.String uplo, System.Int32 n, Complex[,] a, Complex[] ap, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // As in f01va, info is set before the try and every exception inside becomes an info
            // code.
            try
            {
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is clamped to at least 1, so a must have at least one row even for n = 0.
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // di_a is the transposed Complex copy that the native routine reads. It is never
            // copied back, because a is input only.
            Complex[,] di_a = new Complex[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01VB (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VBFT(ref call_vendor_boolean_int, ref sorder, uplo_bytes, lda_2, ref n, di_a, ref lda, ap, out info);

            // Only -399 gets explanatory text. Other nonzero info values are logged with an empty
            // message.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vb";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's code, such as -4000 from a shape check, becomes info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vb";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception becomes info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vb";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// Here the direction is reversed: ap is input only and a is output only. The native
        /// routine fills the scratch matrix, which is then transposed back into a.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VCFT")]
        private static extern void F01VCFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[] ap, [Out] double[,] a, ref System.Int32 lda, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VC
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="ap">ap</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="info">info</param>
        public static void f01vc(System.String uplo, System.Int32 n, System.Double[] ap, System.Double[,] a, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // All checks in this method, including those after the native call, throw inside this
            // try.
            try
            {
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda = Max(1, n) sets both the scratch array's second dimension and the row count
            // that a must have.
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // n is checked before di_a is created. Creating an array with a negative n would throw
            // OverflowException, which the general catch would report as -9000; this check reports
            // -4000 instead. Note that the message text names the first dimension here.
            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

            }
            // With lda clamped to at least 1, this comparison follows the same pattern as the
            // shape checks in the other methods.
            if (lda < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

            }

            // di_a starts as zeros. It is marshalled Out only, so the native routine supplies its
            // contents.
            double[,] di_a = new double[n, lda];

            #endregion


            #endregion

            #region call F01VC (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VCFT(ref call_vendor_boolean_int, ref sorder, uplo_bytes, lda_2, ref n, ap, di_a, ref lda, out info);

            // Only -399 receives text. The method then still goes on to check a and copy the
            // result into it.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vc";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // The caller's a is checked only after the native call has run. An undersized a is
                // therefore reported after the conversion is done, info becomes -4000, and the
                // result held in di_a is discarded. The one exception is an empty a with n = 1,
                // which skips these checks.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This copies the transpose of di_a into the top-left lda×n block of a. An empty a
            // gets nothing.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }


            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A shape failure after the call replaces any native info with -4000.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vc";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a null a or ap, become info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vc";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01vc import: ap is input only and a is output
        /// only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VDFT")]
        private static extern void F01VDFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[] ap, [Out] Complex[,] a, ref System.Int32 lda, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VD
        /// </summary>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="ap">ap</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="info">info</param>
        public static void f01vd(System.String uplo, System.Int32 n, Complex[] ap, Complex[,] a, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Every exception raised from here to the copy-back becomes an info code in the
            // catches below.
            try
            {
            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;

            #region dimension checks & conversions                          

            // The negative-n check comes before di_a is created, so the result is -4000 rather
            // than the -9000 an OverflowException would produce.
            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

            }
            if (lda < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

            }

            // This Complex scratch array is filled by the native routine through its Out
            // marshalling.
            Complex[,] di_a = new Complex[n, lda];

            #endregion


            #endregion

            #region call F01VD (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VDFT(ref call_vendor_boolean_int, ref sorder, uplo_bytes, lda_2, ref n, ap, di_a, ref lda, out info);

            // Only -399 gets explanatory text. The copy into a still follows any nonzero info.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vd";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // a's shape is checked only after the call. A too-small a gives info -4000,
                // replaces the native info, and discards the computed result.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This transposes the native output back into the caller's a, over the lda×n block
            // only.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }


            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // The exception's number becomes info and appears in the warning.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vd";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any non-Zentara exception is reported as info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vd";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This import takes two one-letter options, each followed by its length, plus the vendor
        /// flag. a is input only and arf is output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VEFT")]
        private static extern void F01VEFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[,] a, ref System.Int32 lda, [Out] double[] arf, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VE
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="arf">arf</param>
        /// <param name="info">info</param>
        public static void f01ve(System.String transr, System.String uplo, System.Int32 n, System.Double[,] a, System.Double[] arf, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Both option strings are normalised inside this try, so a null value for either one
            // ends in the general catch.
            try
            {
            // transr is reduced the same way as uplo: "transpose" becomes "T", and an empty string
            // becomes a space.
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            // Each option gets its own one-byte buffer, and the matching length goes beside it in
            // the call.
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is clamped to at least 1, so the shape rules match f01va.
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            // lda_2 and lda_3 are the lengths passed for transr and uplo respectively, one byte
            // each.
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // a must hold at least Max(1, n) rows and n columns, except when a is empty and n
                // is 1.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // This transposed scratch array is input only for the native routine. Nothing is
            // copied back into a.
            double[,] di_a = new double[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                // The copy reads only the lda×n top-left block of a.
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01VE (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VEFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, di_a, ref lda, arf, out info);

            // Without an error buffer, only -399 gets text. arf is passed through without any size
            // check here.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01ve";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A shape failure arrives here as -4000 before the native routine has been called.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01ve";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including a null transr, becomes info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01ve";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01ve import, with a as input only and arf as
        /// output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VFFT")]
        private static extern void F01VFFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[,] a, ref System.Int32 lda, [Out] Complex[] arf, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VF
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="arf">arf</param>
        /// <param name="info">info</param>
        public static void f01vf(System.String transr, System.String uplo, System.Int32 n, Complex[,] a, Complex[] arf, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Both option strings are reduced to one uppercase letter inside this try.
            try
            {
            // An empty transr becomes a space. A longer one keeps only its first letter,
            // uppercased.
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda = Max(1, n), so an a with no rows fails even when n is 0.
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #region dimension checks & conversions                          

            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // These checks run only before the call, because a is not written back in this
                // method.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }

            // This transposed Complex copy is what the native routine reads in place of a.
            Complex[,] di_a = new Complex[n, lda];


            // Check for dimensions of if !(a.Length == 0) 
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        di_a[dim1idx, dimidx] = a[dimidx, dim1idx];

                    }
                }
            }

            #endregion


            #endregion

            #region call F01VF (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VFFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, di_a, ref lda, arf, out info);

            // Only -399 gets text. Other nonzero info values are reported with an empty message.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vf";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's number, such as -4000, becomes info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vf";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception becomes info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vf";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// Here arf is input only and a is output only, filled through the transposed scratch
        /// array.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VGFT")]
        private static extern void F01VGFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[] arf, [Out] double[,] a, ref System.Int32 lda, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VG
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="arf">arf</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="info">info</param>
        public static void f01vg(System.String transr, System.String uplo, System.Int32 n, System.Double[] arf, System.Double[,] a, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Option normalisation, the checks and the copy-back all run inside this try.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // lda is the clamped row count used both for di_a and for the later check on a.
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #region dimension checks & conversions                          

            // Negative n is rejected before di_a is created, giving -4000 rather than the -9000 an
            // OverflowException would produce.
            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

            }
            if (lda < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

            }

            // di_a is zero-filled and marshalled Out, so the native routine writes the whole
            // result into it.
            double[,] di_a = new double[n, lda];

            #endregion


            #endregion

            #region call F01VG (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VGFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, arf, di_a, ref lda, out info);

            // Only -399 gets text. The copy into a follows regardless of info.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vg";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // As in f01vc, a is checked only after the call has run. A too-small a discards
                // the result and sets info to -4000.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This transposes di_a back into a's top-left lda×n block.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }


            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's code becomes info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vg";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Other exceptions become info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vg";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01vg import: arf is input only and a is output
        /// only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VHFT")]
        private static extern void F01VHFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[] arf, [Out] Complex[,] a, ref System.Int32 lda, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VH
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="arf">arf</param>
        /// <param name="a">a(:,:)
        /// The array inside which the matrix A is stored.</param>
        /// <param name="info">info</param>
        public static void f01vh(System.String transr, System.String uplo, System.Int32 n, Complex[] arf, Complex[,] a, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Every exception in the normalisation, checks and copy-back is turned into an info
            // code below.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            Int32 lda = System.Math.Max(1, n);
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #region dimension checks & conversions                          

            // Checking n first keeps a negative n from reaching the array creation below, so the
            // result is -4000 instead of -9000.
            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

            }
            if (lda < 0)
            {
                throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

            }

            // This Complex scratch array receives the native output before it is transposed into
            // a.
            Complex[,] di_a = new Complex[n, lda];

            #endregion


            #endregion

            #region call F01VH (FORTRAN)


            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VHFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, arf, di_a, ref lda, out info);

            // Only -399 gets text. Execution then continues to the check on a.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vh";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            // Check for dimensions of if !(a.Length == 0) - change of row major and column major form.
            // Check for dimensions & conversions
            // ArrayVar - Array Definition to use for Wrapper Function

            if (!(a.Length == 0 && n == 1))
            {
                // a's shape is validated only after the conversion has run. A failure sets info to
                // -4000 and drops the result.
                if (a.GetLength(0) < lda)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if (a.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if (lda < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);

                }
                if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);

                }
            }


            // This copies the transposed output into a, skipping an a with no rows or columns.
            if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
            {
                for (int dimidx = 0; dimidx < lda; dimidx++)
                {
                    for (int dim1idx = 0; dim1idx < (n); dim1idx++)
                    {
                        /*  Remapping idx selon cs  */
                        a[dimidx, dim1idx] = di_a[dim1idx, dimidx];

                    }
                }
            }


            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's number replaces info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vh";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception gives info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vh";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// There is no two-dimensional array here: ap is input only and arf is output only, both
        /// one-dimensional. So there is no lda and no transposed copy.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VJFT")]
        private static extern void F01VJFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[] ap, [Out] double[] arf, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VJ
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="ap">ap</param>
        /// <param name="arf">arf</param>
        /// <param name="info">info</param>
        public static void f01vj(System.String transr, System.String uplo, System.Int32 n, System.Double[] ap, System.Double[] arf, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // This try covers only option normalisation and the native call.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // The fixed true flag is converted to an integer, which leads the argument list.
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            // lda_2 and lda_3 give the one-byte lengths of transr and uplo.
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #endregion

            #region call F01VJ (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VJFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, ap, arf, out info);

            // No managed code checks n or the lengths of ap and arf before the call. Only a
            // nonzero info from the native routine is reported, and only -399 gets text.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vj";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // In this method no statement throws ZentaraException itself, so one caught here
                // comes from a helper it calls.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vj";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // A null transr or uplo, or a missing library, ends here with info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vj";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01vj import, with ap as input only and arf as
        /// output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VKFT")]
        private static extern void F01VKFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[] ap, [Out] Complex[] arf, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VK
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="ap">ap</param>
        /// <param name="arf">arf</param>
        /// <param name="info">info</param>
        public static void f01vk(System.String transr, System.String uplo, System.Int32 n, Complex[] ap, Complex[] arf, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Only option normalisation and the call run inside this try.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // The vendor flag is converted from the fixed true value before the call.
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #endregion

            #region call F01VK (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VKFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, ap, arf, out info);

            // As in f01vj, n and the array lengths go unchecked here, and only -399 gets text.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vk";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's code replaces info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vk";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Other exceptions become info -9000.
                info = -9000; // Using Exception info
                String funcname = "f01vk";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This reverses f01vj's direction: arf is input only and ap is output only, both
        /// one-dimensional.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VLFT")]
        private static extern void F01VLFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] double[] arf, [Out] double[] ap, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VL
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="arf">arf</param>
        /// <param name="ap">ap</param>
        /// <param name="info">info</param>
        public static void f01vl(System.String transr, System.String uplo, System.Int32 n, System.Double[] arf, System.Double[] ap, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // Both option strings are normalised inside this try, so a null one ends in the
            // general catch.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // The converted flag and the two one-byte lengths below complete the argument list.
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #endregion

            #region call F01VL (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VLFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, arf, ap, out info);

            // Only -399 gets text. Other codes are logged with an empty message, and ap keeps
            // whatever the routine wrote.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vl";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                // A ZentaraException's number becomes info.
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vl";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                info = -9000; // Using Exception info
                String funcname = "f01vl";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
        /// <summary>
        /// This is the Complex counterpart of the f01vl import, with arf as input only and ap as
        /// output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "F01VMFT")]
        private static extern void F01VMFT(ref System.Int32 call_vendor_boolean_int, ref System.Int32 sorder, byte[] transr, System.Int32 transr_len, byte[] uplo, System.Int32 uplo_len, ref System.Int32 n, [In] Complex[] arf, [Out] Complex[] ap, out System.Int32 info);

        /// <summary>
        /// The ZENTARA C#-Wrapper  for ZENTARA routine F01VM
        /// </summary>
        /// <param name="transr">transr
        /// 'N' if ARF holds the Normal Form of `A` and 'T' if ARF holds the Transposed Form of `A`.</param>
        /// <param name="uplo">uplo
        /// Must be 'L' or 'U'</param>
        /// <param name="n">n
        /// The order of the matrix `A`.</param>
        /// <param name="arf">arf</param>
        /// <param name="ap">ap</param>
        /// <param name="info">info</param>
        public static void f01vm(System.String transr, System.String uplo, System.Int32 n, Complex[] arf, Complex[] ap, out System.Int32 info)
        {
            #region Prepare Variables

            // Initialise result status to 'OK'.
            info = 0;

            // In Arguments 
            System.Boolean call_vendor_boolean = true;

            // This try covers normalisation and the native call. There are no shape checks in this
            // method.
            try
            {
            if (transr.Length == 0) transr = " ";
            else transr = transr.Substring(0, 1).ToUpper();

            if (uplo.Length == 0) uplo = " ";
            else uplo = uplo.Substring(0, 1).ToUpper();

            // Declare & initialise local variables
            System.Int32 call_vendor_boolean_int = 0;
            System.Int32 sorder = 1;
            byte[] cbuf_transr = new byte[1];
            byte[] transr_bytes = ZentaraUtils.GetByteArrayFromString(transr, 1, cbuf_transr);
            byte[] cbuf_uplo = new byte[1];
            byte[] uplo_bytes = ZentaraUtils.GetByteArrayFromString(uplo, 1, cbuf_uplo);
            // The integer form of the true flag goes first in the call.
            call_vendor_boolean_int = ZentaraUtils.getIntValFromBool(call_vendor_boolean);
            System.Int32 lda_2 = 1;
            System.Int32 lda_3 = 1;

            #endregion

            #region call F01VM (FORTRAN)

            /*Fortran callback not required for this function*/
            // Call to the external function

            F01VMFT(ref call_vendor_boolean_int, ref sorder, transr_bytes, lda_2, uplo_bytes, lda_3, ref n, arf, ap, out info);

            // The arrays and n pass through without managed checks, and only -399 receives
            // explanatory text.
            if (info != 0)
            {
                // Check for error
                String message = "";
                String funcname = "f01vm";

                if (info == -399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                }
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + funcname + " returned with info = " + info + "\n");
            }

            #endregion

            #region catch & finally

            }
            catch (ZentaraException nex)
            {
                info = nex.ErrorNumber; // Using ZentaraException info
                String funcname = "f01vm";
                PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + funcname + " returned with info " + info + "\n");
            }
            catch (Exception ex)
            {
                // Any non-Zentara exception becomes info -9000, with its message in the warning.
                info = -9000; // Using Exception info
                String funcname = "f01vm";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + funcname + " returned with info -9000, execution failed. ");
            }

            #endregion

        }
    }

}
