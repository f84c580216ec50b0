/*
 * Calls a native model-fitting routine for callers who hold row-major .NET arrays. g02lb checks
 * the sizes of x and y and copies them into transposed buffers. It allocates a transposed buffer
 * for every two-dimensional output, calls G02LBFT, and then copies each buffer back into the
 * caller's array with the indices swapped again. The one-dimensional arguments isx, xbar, ybar,
 * xstd, ystd and xcv pass straight through without copying. A nonzero ifail from the native call
 * becomes a readable warning, built from tokens in the returned error buffer, and the copy-back
 * still runs afterwards. A ZentaraException from a dimension check sets ifail to its error number
 * and any other exception sets it to -9000, so failures reach the caller through ifail and
 * PrintManager warnings.
 */
using System;

namespace TalteRia {
    public static partial class G02 {
        /// <summary>
        ///    G02LB fits a regression model of the dependent variables on the
        ///    independent variables through a number of factors and reports
        ///    residuals and cross-validated residuals for the transformed variables.
        /// </summary>
        ///
        /// <param name="n">
        ///    The number of observations.
        /// </param>
        ///
        /// <param name="mx">
        ///    The number of potential independent variables.
        /// </param>
        ///
        /// <param name="x">
        ///    (n,mx)
        ///    The potential independent variables.
        /// </param>
        ///
        /// <param name="isx">
        ///    (mx)
        ///    Indicates which independent variables are included in the model.
        /// </param>
        ///
        /// <param name="ip">
        ///    The number of independent variables in the model;
        ///    it must equal the sum of the elements of isx.
        /// </param>
        ///
        /// <param name="my">
        ///    The number of dependent (response) variables.
        /// </param>
        ///
        /// <param name="y">
        ///    (n,my)
        ///    The dependent (response) variables.
        /// </param>
        ///
        /// <param name="xbar">
        ///    The mean values of the x variables.
        /// </param>
        ///
        /// <param name="ybar">
        ///    The mean values of the y variables.
        /// </param>
        ///
        /// <param name="iscale">
        ///    The scaling required for x and y.
        /// </param>
        ///
        /// <param name="xstd">
        ///    The scaling values of the x variables.
        /// </param>
        ///
        /// <param name="ystd">
        ///    The scaling values of the y variables.
        /// </param>
        ///
        /// <param name="maxfac">
        ///    The maximum number of factors to be used in the calculation.
        /// </param>
        ///
        /// <param name="maxit">
        ///    The maximum number of iterations to be used to determine a transformation.
        /// </param>
        ///
        /// <param name="tau">
        ///    The iteration parameter; it must be positive when my > 1.
        /// </param>
        ///
        /// <param name="xres">
        ///    (n,ip)
        ///    The residuals for the transformed independent variables.
        /// </param>
        ///
        /// <param name="yres">
        ///    (n,my)
        ///    The residuals for the transformed dependent variables.
        /// </param>
        ///
        /// <param name="w">
        ///    (ip,maxfac)
        ///    The weights for the transformed independent variables.
        /// </param>
        ///
        /// <param name="p">
        ///    (ip,maxfac)
        ///    The loadings for the transformed independent variables.
        /// </param>
        ///
        /// <param name="t">
        ///    (n,maxfac)
        ///    The transformed independent variables.
        /// </param>
        ///
        /// <param name="c">
        ///    (my,maxfac)
        ///    The coefficients for the transformed dependent variables.
        /// </param>
        ///
        /// <param name="u">
        ///    (n,maxfac)
        ///    The transformed dependent variables.
        /// </param>
        ///
        /// <param name="xcv">
        ///    The cross-validated residuals of the transformed independent variables
        ///    for up to maxfac transformations.
        /// </param>
        ///
        /// <param name="ycv">
        ///    (maxfac,my)
        ///    The cross-validated residuals of the transformed dependent variables
        ///    for up to maxfac transformations.
        /// </param>
        ///
        /// <param name="ifail">
        ///    Code 0 on success, nonzero otherwise.
        /// </param>
        ///
        public static void g02lb(Int32 n, Int32 mx, double[,]x, Int32[] isx, Int32 ip, Int32 my, double[,]y, double[] xbar, double[] ybar, Int32 iscale, double[] xstd, double[] ystd, Int32 maxfac, Int32 maxit, double tau, double[,]xres, double[,]yres, double[,]w, double[,]p, double[,]t, double[,]c, double[,]u, double[] xcv, double[,]ycv, out Int32 ifail)

        {
            // ifail starts at 0 so the out parameter holds a value on every path, even one that
            // throws before the native call. Each catch block replaces it with its own code.
            ifail = 0;

            // Every dimension check below throws ZentaraException, so one try block turns any size
            // problem, before or after the native call, into a warning plus an ifail value instead
            // of an exception reaching the caller.
            try
            {
            // Space for the native routine to write an error text into. After a nonzero ifail, the
            // code below decodes it as ASCII and splits it into tokens.
            byte[] errbuf = new byte[200];
            // Passed next to errbuf so the native side knows how much it may write. If either is
            // changed, the other must still describe the same length.
            int errbuf_len = 200;

            int zentara_Grid = 1;
            // Leading dimensions: each is the length of one stored column of its matrix, which is
            // also the last index of the transposed buffer built for it. x, y, xres, yres, t and u
            // use n, w and p use ip, c uses my, and ycv uses maxfac, matching the row counts in
            // the parameter documentation.
            int zentara_LD_x = n;
            int zentara_LD_xres = n;
            int zentara_LD_y = n;
            int zentara_LD_yres = n;
            int zentara_LD_c = my;
            int zentara_LD_u = n;
            int zentara_LD_w = ip;
            int zentara_LD_p = ip;
            int zentara_LD_t = n;
            int zentara_LD_ycv = maxfac;
            // .NET rectangular arrays are row-major, so storing x as [mx, n] places each column of
            // x as n consecutive values. That is the layout the leading dimension zentara_LD_x = n
            // describes.
            double[,]  Transposedx;
            double[,]  Transposedy;
            //   Array Allocations:.
            double[,]  zentara_xres;
            double[,]  zentara_yres;
            double[,]  zentara_w;
            double[,]  zentara_p;
            double[,]  zentara_t;
            double[,]  zentara_c;
            double[,]  zentara_u;
            double[,]  zentara_ycv;

            // An empty x skips every check only when mx is 1. For example, a zero-length x with mx
            // = 1 and n = 5 still gives a 1 by 5 Transposedx, left at zero because the copy loop
            // below is skipped.
            if (((x.Length == 0) && (mx == 1)))
            {
            }
            else
            {

                // A "less than" check cannot catch a negative n or mx, because an array length is
                // never below zero. The two sign checks after this pair catch that case.
                if (x.GetLength(0) < zentara_LD_x)
                {
                    throw new ZentaraException("Invalid dimension for array x : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (x.GetLength(1) < mx)
                {
                    throw new ZentaraException("Invalid dimension for array x : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_x < 0)
                {
                    throw new ZentaraException("Invalid dimension for array x : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (mx < 0)
                {
                    throw new ZentaraException("Invalid dimension for array x : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }

            // Built after the checks, so for valid sizes it is exactly mx by n even when x is
            // larger. With an empty x and mx = 1 the checks were skipped, so a negative n reaches
            // this allocation, and its exception ends in the generic catch with ifail -9000.
            Transposedx = new double[mx, zentara_LD_x];
            if (((x.GetLength(0) > 0) && (x.GetLength(1) > 0)))
            {
                // Only the first n rows and mx columns are read. For a 10 by 4 x with n = 8 and mx
                // = 3, Transposedx is 3 by 8, and the last two rows and last column of x are never
                // touched.
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_x); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < mx); ++zentara_indx)
                    {
                        // Row i, column j of x becomes Transposedx[j, i]. For i = 2 and j = 0,
                        // x[2,0] is stored at Transposedx[0,2], the third value of the first
                        // column block.
                        Transposedx[zentara_indx, zentara_grid_indx] = x[zentara_grid_indx, zentara_indx];
                    }
                }
            }
            // y gets the same checks and transposition as x, with my in place of mx. An empty y is
            // exempt from the checks only when my is 1.
            if (((y.Length == 0) && (my == 1)))
            {
            }
            else
            {

                if (y.GetLength(0) < zentara_LD_y)
                {
                    throw new ZentaraException("Invalid dimension for array y : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (y.GetLength(1) < my)
                {
                    throw new ZentaraException("Invalid dimension for array y : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_y < 0)
                {
                    throw new ZentaraException("Invalid dimension for array y : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (my < 0)
                {
                    throw new ZentaraException("Invalid dimension for array y : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }

            // Holds y as my rows of n values, one row per dependent variable, the layout
            // zentara_LD_y describes.
            Transposedy = new double[my, zentara_LD_y];
            if (((y.GetLength(0) > 0) && (y.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_y); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < my); ++zentara_indx)
                    {
                        Transposedy[zentara_indx, zentara_grid_indx] = y[zentara_grid_indx, zentara_indx];
                    }
                }
            }
            // These checks run before any output buffer is allocated, so a negative size raises
            // ZentaraException (-4000) here rather than an overflow exception from the allocation.
            // Without them, a negative size would reach the generic catch as -9000.
            if (ip < 0)
            {
                throw new ZentaraException("Invalid dimension for array xres : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_xres < 0)
            {
                throw new ZentaraException("Invalid dimension for array xres : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (my < 0)
            {
                throw new ZentaraException("Invalid dimension for array yres : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_yres < 0)
            {
                throw new ZentaraException("Invalid dimension for array yres : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (maxfac < 0)
            {
                throw new ZentaraException("Invalid dimension for array w : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_w < 0)
            {
                throw new ZentaraException("Invalid dimension for array w : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (maxfac < 0)
            {
                throw new ZentaraException("Invalid dimension for array p : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_p < 0)
            {
                throw new ZentaraException("Invalid dimension for array p : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (maxfac < 0)
            {
                throw new ZentaraException("Invalid dimension for array t : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_t < 0)
            {
                throw new ZentaraException("Invalid dimension for array t : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (maxfac < 0)
            {
                throw new ZentaraException("Invalid dimension for array c : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_c < 0)
            {
                throw new ZentaraException("Invalid dimension for array c : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (maxfac < 0)
            {
                throw new ZentaraException("Invalid dimension for array u : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_u < 0)
            {
                throw new ZentaraException("Invalid dimension for array u : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }
            if (my < 0)
            {
                throw new ZentaraException("Invalid dimension for array ycv : " +
                "Supplied value for the first dimension is negative  ",
                -4000);
            }
            if (zentara_LD_ycv < 0)
            {
                throw new ZentaraException("Invalid dimension for array ycv : " +
                "Supplied value for the second dimension is negative  ",
                -4000);
            }

            // Each output buffer has the stored-column length as its second index: xres is n by ip
            // for the caller, so its buffer is ip by n. New .NET arrays are zero-filled, and the
            // caller's output arrays are never read before the call.
            zentara_xres = new double[ip, zentara_LD_xres];

            zentara_yres = new double[my, zentara_LD_yres];

            // The w, p, t, c and u buffers all have maxfac rows, one per factor. Each row holds
            // that factor's column of the matching output matrix.
            zentara_w = new double[maxfac, zentara_LD_w];

            zentara_p = new double[maxfac, zentara_LD_p];

            zentara_t = new double[maxfac, zentara_LD_t];

            zentara_c = new double[maxfac, zentara_LD_c];

            zentara_u = new double[maxfac, zentara_LD_u];

            // ycv is maxfac by my for the caller, so its buffer is my by maxfac, one row per
            // dependent variable.
            zentara_ycv = new double[my, zentara_LD_ycv];

            // ifail is set to 1 just before the call and passed by reference. The value the native
            // routine leaves in it decides whether the message block below runs, and the caller
            // receives that value unless a later check throws.
            ifail = 1;

            // Two-dimensional arguments go in as the transposed buffers, each with its leading
            // dimension. isx, xbar, ybar, xstd, ystd and xcv are the caller's own arrays, so
            // anything written into them arrives directly, with no copy-back step. The scalars are
            // passed by reference to this method's own parameters, so the caller's variables are
            // not affected.
            G02LBFT(ref zentara_Grid,
             PrintManager.Message,
             PrintManager.PRINT_RECH_DELEGATE_OBJECT,
             ref n,
             ref mx,
             Transposedx,
             ref zentara_LD_x,
             isx,
             ref ip,
             ref my,
             Transposedy,
             ref zentara_LD_y,
             xbar,
             ybar,
             ref iscale,
             xstd,
             ystd,
             ref maxfac,
             ref maxit,
             ref tau,
             zentara_xres,
             ref zentara_LD_xres,
             zentara_yres,
             ref zentara_LD_yres,
             zentara_w,
             ref zentara_LD_w,
             zentara_p,
             ref zentara_LD_p,
             zentara_t,
             ref zentara_LD_t,
             zentara_c,
             ref zentara_LD_c,
             zentara_u,
             ref zentara_LD_u,
             xcv,
             zentara_ycv,
             ref zentara_LD_ycv,
             errbuf,
             errbuf_len,
             ref ifail);

            // Builds and prints a warning only; it neither throws nor returns. The copy-back below
            // still runs, so the caller gets whatever the buffers hold together with the nonzero
            // ifail.
            if (ifail != 0)
            {
                // Stays empty when no branch below recognises the error. The warning is then still
                // printed, with the function name and ifail but no explanation.
                string message = "";
                string err_func;

                err_func = "g02lb";
                // ASCII decoding yields one character per byte, so the tokens come out in the same
                // order as the bytes in the buffer.
                System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                // The whole 200-byte buffer is decoded, including unused bytes left at zero. Those
                // characters fall outside the token pattern, so they only separate tokens and add
                // none.
                string callback_message = enc.GetString(errbuf);
                // Splits the text into runs of letters, digits, '-', '.' and '+', so signed or
                // decimal numbers such as -1 or 0.5 stay whole tokens. Token 1 is read as the
                // error code, and tokens 3 and 4 as the values placed in the message.
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(callback_message, "[a-zA-Z0-9---.\\+]+");
                // Every index used below depends on this count: matches[1] is read only when there
                // are more than two tokens, and matches[4] only in branches that require five.
                int nmatches = matches.Count;
                // Tested before the token count, so this message is used whatever the buffer
                // contains.
                if ((ifail == -399))
                {
                    message = String.Format("Licence Key not found :\n" +
                                                " The installation creates a 'Request or install license key' menu item \n" +
                                                " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                                                " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                                                " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                }
                else if ((nmatches > 2))
                {
                    // The code is compared as a string, so "1" and "12" are distinct. A branch
                    // sets the message only when the code, the exact token count and the ifail
                    // value all agree.
                    string msg_val = matches[1].Value;
                    // Runs for every buffer with more than two tokens, before a branch is chosen.
                    // If token 1 is not an integer, the FormatException goes to the generic catch
                    // and ifail becomes -9000.
                    int error_code = Int32.Parse(msg_val);
                    // Codes that report one value need exactly four tokens and use matches[3].
                    // Codes that report two values need five tokens and use matches[3] and
                    // matches[4].
                    if ((msg_val == "1") && (nmatches == 4) && (ifail == 1))
                    {
                        message = String.Format("On entry, n = {0}.\n" +
                        " Constraint: n > 1.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "2") && (nmatches == 4) && (ifail == 1))
                    {
                        message = String.Format("On entry, mx = {0}.\n" +
                        " Constraint: mx > 1.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "4") && (nmatches == 5) && (ifail == 2))
                    {
                        // The first-dimension codes compare an array's leading dimension with n,
                        // ip, my or maxfac. This wrapper computes those dimensions itself, so they
                        // follow from the sizes it was given.
                        message = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array x >= n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "5") && (nmatches == 4) && (ifail == 1))
                    {
                        message = String.Format("On entry, element {0} of isx is invalid.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "6") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, ip = {0} and mx = {1}.\n" +
                        " Constraint: 1 < ip <= mx.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "7") && (nmatches == 4) && (ifail == 1))
                    {
                        message = String.Format("On entry, my = {0}.\n" +
                        " Constraint: my >= 1.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "9") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array y = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array y >= n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "12") && (nmatches == 4) && (ifail == 1))
                    {
                        message = String.Format("On entry, iscale = {0}.\n" +
                        " Constraint: iscale = -1 , 1.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "15") && (nmatches == 5) && (ifail == 2))
                    {
                        // Worked example: with tokens [a, 15, b, 4, 3] and ifail 2, nmatches is 5
                        // and the code is "15", so the message reads "maxfac = 4 and ip = 3". With
                        // the same tokens and ifail 1, no branch matches and the message stays
                        // empty.
                        message = String.Format("On entry, maxfac = {0} and ip = {1}.\n" +
                        " Constraint: 1 <= maxfac <= ip.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "16") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, my = {0} and maxit = {1}.\n" +
                        " Constraint: if my > 1, maxit > 1.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "17") && (nmatches == 4) && (ifail == 2))
                    {
                        message = String.Format("On entry, tau = {0}.\n" +
                        " Constraint: if my > 1, tau > 0.0.",
                        matches[3].Value);
                    }
                    else if ((msg_val == "19") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array xres = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array xres >= n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "21") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array yres = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array yres < n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "23") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array w = {0} and ip = {1}.\n" +
                        " Constraint: first dimension of array w >= ip.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "25") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array p = {0} and ip = {1}.\n" +
                        " Constraint: first dimension of array p >= ip.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "27") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array t = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array t >= n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "29") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array c = {0} and my = {1}.\n" +
                        " Constraint: first dimension of array c >= my.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "31") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array u = {0} and n = {1}.\n" +
                        " Constraint: first dimension of array u >= n.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "34") && (nmatches == 5) && (ifail == 2))
                    {
                        message = String.Format("On entry, first dimension of array ycv = {0} and\n" +
                        " maxfac = {1}.\n" +
                        " Constraint: first dimension of array ycv >= maxfac.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((msg_val == "66") && (nmatches == 5) && (ifail == 3))
                    {
                        // The only branch tied to ifail 3. It reports the mismatch between ip and
                        // the total of the isx elements, and the two tokens give the two values.
                        message = String.Format("On entry, ip is not equal to the sum of isx elements:\n" +
                        " ip = {0}, sum( isx) = {1}.",
                        matches[3].Value, matches[4].Value);
                    }
                    else if ((nmatches == 3) && (ifail == -999))
                    {
                        // Reached only inside the more-than-two-tokens branch, and only with
                        // exactly three tokens and a parsable token 1. The token values are not
                        // used.
                        message = String.Format("Dynamic memory allocation failed.");
                    }
                }
                // Printed whenever ifail is nonzero after the call, whether or not a message was
                // found.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    "
                               + err_func + " returned with ifail = "
                               + ifail + "\n");
            }

            // Output checks run after the native call, so an undersized caller array is found only
            // after the work is done. The exception skips the copy for that array and every later
            // one, while arrays copied earlier keep their new values. If w has fewer than maxfac
            // columns, xres and yres are filled, w through ycv are left untouched, and ifail
            // becomes -4000 even if the call returned 0.
            if (((xres.Length == 0) && (ip == 1)))
            {
            }
            else
            {

                if (xres.GetLength(0) < zentara_LD_xres)
                {
                    throw new ZentaraException("Invalid dimension for array xres : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (xres.GetLength(1) < ip)
                {
                    throw new ZentaraException("Invalid dimension for array xres : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_xres < 0)
                {
                    throw new ZentaraException("Invalid dimension for array xres : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (ip < 0)
                {
                    throw new ZentaraException("Invalid dimension for array xres : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            // Copying back reverses the transposition: zentara_xres[j,i] holds row i, column j, so
            // each output element comes from the swapped indices.
            if (((xres.GetLength(0) > 0) && (xres.GetLength(1) > 0)))
            {
                // Writes only the first n rows and ip columns of xres. Any extra rows or columns
                // the caller allocated keep their old contents.
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_xres); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < ip); ++zentara_indx)
                    {
                        xres[zentara_grid_indx, zentara_indx] = zentara_xres[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // yres is copied back the same way, with my columns. Like every output, it is filled
            // even when ifail is nonzero.
            if (((yres.Length == 0) && (my == 1)))
            {
            }
            else
            {

                if (yres.GetLength(0) < zentara_LD_yres)
                {
                    throw new ZentaraException("Invalid dimension for array yres : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (yres.GetLength(1) < my)
                {
                    throw new ZentaraException("Invalid dimension for array yres : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_yres < 0)
                {
                    throw new ZentaraException("Invalid dimension for array yres : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (my < 0)
                {
                    throw new ZentaraException("Invalid dimension for array yres : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((yres.GetLength(0) > 0) && (yres.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_yres); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < my); ++zentara_indx)
                    {
                        yres[zentara_grid_indx, zentara_indx] = zentara_yres[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // w and p have ip rows and maxfac columns, so their buffers are [maxfac, ip]. Worked
            // example with ip = 3 and maxfac = 2: zentara_w[1,2] holds w[2,1].
            if (((w.Length == 0) && (maxfac == 1)))
            {
            }
            else
            {

                // The checks require at least ip rows and maxfac columns. A larger w is accepted,
                // and only its top-left ip by maxfac block is written.
                if (w.GetLength(0) < zentara_LD_w)
                {
                    throw new ZentaraException("Invalid dimension for array w : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (w.GetLength(1) < maxfac)
                {
                    throw new ZentaraException("Invalid dimension for array w : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_w < 0)
                {
                    throw new ZentaraException("Invalid dimension for array w : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (maxfac < 0)
                {
                    throw new ZentaraException("Invalid dimension for array w : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((w.GetLength(0) > 0) && (w.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_w); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < maxfac); ++zentara_indx)
                    {
                        w[zentara_grid_indx, zentara_indx] = zentara_w[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // p mirrors w exactly: the same ip by maxfac shape, a buffer of maxfac rows of ip
            // values, and an empty-array exemption when maxfac is 1.
            if (((p.Length == 0) && (maxfac == 1)))
            {
            }
            else
            {

                if (p.GetLength(0) < zentara_LD_p)
                {
                    throw new ZentaraException("Invalid dimension for array p : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (p.GetLength(1) < maxfac)
                {
                    throw new ZentaraException("Invalid dimension for array p : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_p < 0)
                {
                    throw new ZentaraException("Invalid dimension for array p : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (maxfac < 0)
                {
                    throw new ZentaraException("Invalid dimension for array p : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((p.GetLength(0) > 0) && (p.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_p); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < maxfac); ++zentara_indx)
                    {
                        p[zentara_grid_indx, zentara_indx] = zentara_p[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // t and u differ from w and p only in having n rows, so their buffers are maxfac by n.
            // With n = 5 and maxfac = 2, t[4,1] is read from zentara_t[1,4].
            if (((t.Length == 0) && (maxfac == 1)))
            {
            }
            else
            {

                if (t.GetLength(0) < zentara_LD_t)
                {
                    throw new ZentaraException("Invalid dimension for array t : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (t.GetLength(1) < maxfac)
                {
                    throw new ZentaraException("Invalid dimension for array t : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_t < 0)
                {
                    throw new ZentaraException("Invalid dimension for array t : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (maxfac < 0)
                {
                    throw new ZentaraException("Invalid dimension for array t : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((t.GetLength(0) > 0) && (t.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_t); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < maxfac); ++zentara_indx)
                    {
                        t[zentara_grid_indx, zentara_indx] = zentara_t[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // c has my rows, matching zentara_LD_c. Its empty-array exemption depends on maxfac
            // being 1, as for w, p, t and u, not on my.
            if (((c.Length == 0) && (maxfac == 1)))
            {
            }
            else
            {

                if (c.GetLength(0) < zentara_LD_c)
                {
                    throw new ZentaraException("Invalid dimension for array c : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (c.GetLength(1) < maxfac)
                {
                    throw new ZentaraException("Invalid dimension for array c : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_c < 0)
                {
                    throw new ZentaraException("Invalid dimension for array c : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (maxfac < 0)
                {
                    throw new ZentaraException("Invalid dimension for array c : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((c.GetLength(0) > 0) && (c.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_c); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < maxfac); ++zentara_indx)
                    {
                        c[zentara_grid_indx, zentara_indx] = zentara_c[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // u is checked and copied like t: n rows and maxfac columns, read from a buffer laid
            // out as maxfac by n.
            if (((u.Length == 0) && (maxfac == 1)))
            {
            }
            else
            {

                if (u.GetLength(0) < zentara_LD_u)
                {
                    throw new ZentaraException("Invalid dimension for array u : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (u.GetLength(1) < maxfac)
                {
                    throw new ZentaraException("Invalid dimension for array u : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_u < 0)
                {
                    throw new ZentaraException("Invalid dimension for array u : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (maxfac < 0)
                {
                    throw new ZentaraException("Invalid dimension for array u : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            if (((u.GetLength(0) > 0) && (u.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_u); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < maxfac); ++zentara_indx)
                    {
                        u[zentara_grid_indx, zentara_indx] = zentara_u[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            // ycv is the only output whose rows count factors: it needs at least maxfac rows and
            // my columns. Its empty-array exemption depends on my being 1.
            if (((ycv.Length == 0) && (my == 1)))
            {
            }
            else
            {

                if (ycv.GetLength(0) < zentara_LD_ycv)
                {
                    throw new ZentaraException("Invalid dimension for array ycv : " +
                    "Supplied value for the first dimension is less than the required value ",
                    -4000);
                }
                if (ycv.GetLength(1) < my)
                {
                    throw new ZentaraException("Invalid dimension for array ycv : " +
                    "Supplied value for the second dimension is less than the required value ",
                    -4000);
                }
                if (zentara_LD_ycv < 0)
                {
                    throw new ZentaraException("Invalid dimension for array ycv : " +
                    "Supplied value for the first dimension is negative  ",
                    -4000);
                }
                if (my < 0)
                {
                    throw new ZentaraException("Invalid dimension for array ycv : " +
                    "Supplied value for the second dimension is negative  ",
                    -4000);
                }

            }
            // This is the last copy-back. Getting past it means every output array passed its
            // checks, and ifail keeps whatever the native call left.
            if (((ycv.GetLength(0) > 0) && (ycv.GetLength(1) > 0)))
            {
                for (int zentara_grid_indx = 0; (zentara_grid_indx < zentara_LD_ycv); ++zentara_grid_indx)
                {
                    for (int zentara_indx = 0; (zentara_indx < my); ++zentara_indx)
                    {
                        // Row f, column k of ycv comes from zentara_ycv[k, f]. With maxfac = 2 and
                        // my = 3, ycv[1,2] is read from zentara_ycv[2,1].
                        ycv[zentara_grid_indx, zentara_indx] = zentara_ycv[zentara_indx, zentara_grid_indx];
                    }
                }
            }
            }
            catch (ZentaraException zentara_exception)
            {
                // Every dimension check in this method throws with -4000, so a size failure
                // reports -4000. The warning text names the array and the dimension that failed.
                ifail = zentara_exception.ErrorNumber;
                string err_func = "g02lb";
                PrintManager.Warning("\n  Message : " + zentara_exception.Message + "\n   Call to   "
                               + err_func + " returned with ifail "
                               + ifail + "\n");
            }
            catch (Exception exception)
            {
                // Handles all other exceptions, such as a NullReferenceException when an array
                // argument is null and its Length or GetLength is read, or an allocation failure.
                // The code is always -9000, so only the message text tells these cases apart.
                ifail = -9000;
                string err_func = "g02lb";
                PrintManager.Warning("\n  Message : " + exception.Message + "\n    Call to   "
                               + err_func + " returned with ifail -9000, execution failed. ");
            }
        }
    }
}
