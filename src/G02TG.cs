using System;
using System.Runtime.InteropServices;
using TalteRia;

/// <summary>
///     NAGLIB Class G02
///    Correlation and regression analysis
/// </summary>
namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        ///  G02QGF performs weighted least-squares regression, optionally with bounds or general linear constraints, optionally for multiple dependent variables or a robust quantile regression.
        ///  This function may be followed by calls to the functions:
        ///  G02DDF and G02DNF to calculate prediction intervals;
        ///  G02GPF, G02GQF, G02GRF or G02GSF for inference about combinations of the fitted parameters;
        ///  G02WEF or G02WFF to calculate fitted values, residuals and leverages.
        /// </summary>
        /// <param name="sorder">
        /// Indicates whether the observations or the variables are stored in the rows of the array x.
        /// If sorder = 1
        /// The observations for each variable are stored in the columns of x and the variables are stored in the rows of x.
        /// 
        /// If sorder = 2
        /// The observations for each variable are stored in the rows of x and the variables are stored in the columns of x.
        /// 
        /// Constraint: sorder = 1 or 2.
        /// </param>
        /// <param name="ic1">
        /// If ic1 > 0, then a constant is added to the model and the first column of b corresponds to this constant.
        /// If ic1 = 0, no constant is added to the model. In this case the relevant elements of m and b, c and cl are not used.
        /// Suggested value: ic1 = 1
        /// </param>
        /// <param name="n">
        /// n, the number of observations (cases).
        /// Constraint: n > ic1.
        /// </param>
        /// <param name="m">
        /// m, the total number of independent variables included. m does not include any constant, even if ic1 > 0.
        /// Constraint: m >= 1.
        /// </param>
        /// <param name="dat">The n by m matrix X, of independent variables in the data as if created by the following code:
        /// 
        /// dat[(i-1)+(j-1)*n] must contain xij, the ith observation on the jth variable, for i = 1,2,..n and j = 1,2,..m.
        /// 
        /// If ic1 > 0, the jth variable corresponds to (j -ic1) jth column of b.
        /// If ic1 = 1 the first variable corresponds to the constant.
        /// 
        /// If sorder =2, then dat must be transposed.</param>
        /// <param name="isx">
        ///   isx[j-1] determines whether or not the jth variable is to be included in the regression model.
        ///   If isx[j-1] > 0, then the jth dependent variable is included in the model.  Otherwise, it is not.
        ///   Constraint: isx[j-1] >= 0.
        /// </param>
        /// <param name="y">
        /// yi  must contain the ith observation on the dependent variable, for i = 1,2,..n.
        /// </param>
        /// <param name="wt">
        /// It is mandatory to pass a weighting vector.
        /// If none of the observations are to be weighted an array of any valid double[] must be passed to wt, and options.weightOption must be set to 1 (which is the default). 
        /// Otherwise the size of wt depends on the value of options.weightOption 
        /// If options.weightOption = 3,
        ///  then wt[(i-1)+ldwt*(k-1)] must contain the weight to be applied to the ith observation when calculating the coefficients for the kth dependent variable, for i = 1,2,..n and k = 0,1,2,..ntau-1
        /// If options.weightOption = 2,
        ///  then wt[(i-1)] must contain the weight to be applied to the ith observation for i = 1,2,..n and observation is used in all the regression calculations performed.
        /// If options.weightOption = 1,
        /// wt is not used and a valid double[] must still be supplied.
        /// </param>
        /// <param name="ntau">
        /// The number of quantiles to calculate for robust quantile regression.  ntau = 0 should not be used with options.lsOption = 1.
        /// If ntau = 0, or 1, tau is not used by the function and a valid double[] array should still be supplied.
        /// If ntau <0, then it is assumed that there is more than one set of dependent variables (see below).  That is, it is assumed that there is a y for each set of independent variables.  There are therefore abs(ntau) sets of independent variables stored in dat.
        /// If ntau>0 then robust quantile regression is performed for the quantiles held in tau.
        /// </param>
        /// <param name="tau">
        /// Held in tau.
        /// If options.lsOption = 1, (the default)
        /// tau contains the observations on r dependent variables.
        /// Then n by r matrix, Y,  of dependent variables is supplied as if by:
        /// 
        /// tau[(i-1)+ldtau*(j-1)] must contain yij, the ith observation on the jth dependent variable, for i = 1,2,..n and j = 1,2,..r.
        /// 
        /// wt[(i-1)+ldwt*(k-1)] must contain thes weight to be applied to the ith observation when calculating the coefficients for the kth dependent variable, for i = 1,2,..n and k = 1,2,..r.
        /// 
        /// ntau must then be set to r.
        /// 
        /// If options.lsOption = 2,
        /// tau contains the quantiles for which to calculate the robust quantile regression.
        /// tau[l-1] contains the lth quantile to calculate for l = 1,2,..ntau.
        /// Constraints:
        /// If ntau=0, or 1 a valid array must still be passed however it will not be used.
        /// 0 <= tau[l-1] <= 1.0, for l = 1,2,..nq.
        /// </param>
        /// <param name="df">
        /// The degrees of freedom for error associated with the model chosen, that is, the frequency with which dependent variables have been observed minus ef, where ef is the number of degrees of freedom associated with the terms in the requested model.
        /// If sorder = 1,
        /// then Pni=n.
        /// If sorder =2,
        /// then Pni=m.
        /// If options.weightOption = 2,
        /// Pni=i wi.
        /// If options.weightOption = 3,
        /// Pni=i wij.
        /// </param>
        /// <param name="b">
        /// If options.lsOption = 1,
        /// WIth nbreg referring to the number of parameters in the model, then:
        /// b[j-1+ldb*(k-1)] contains the estimated regression coefficient of the jth independent varibale on the kth dependent variable, for j = 1,2,..nbreg and k = 1,2,..ntau.
        /// Therefore, each column of b holds the estimated regression coefficients for the dependent variable indexed by the colun number k.
        /// Note that if ip = 0, no constraints were applied to the regression and all ip elements of b contain zero.
        /// 
        /// If options.lsOption = 2,
        /// b[k-1+ldb*(l-1)] contains the \hat{\beta}_k for the lth quantile yk stored in tau, for k = 1,2,..ip and l = 1,2,..ntau.
        /// 
        /// If ntau = 1,
        /// Note that if ip>0, then b[j+ldb*(k-1)] = b[j-1] for j = 1.
        /// 
        /// If ntau<0, b[j-1+ldb*(k-1)] = b[j-1+ldb*(kdv-1)] for j = 1,2,..ip and k = 1,2.. abs(ntau), where kdv<=1 and kdv is a constant for all k.
        /// </param>
        /// <param name="bl">
        /// If options.constraintsOption = 2, 3, or 4,
        /// then bl is equivalent to the n by 2 matrix
        /// 
        /// where bl[(i-1)+ldbl*(j-1)] has been supplied for j = 1, and 2 and for i = 1,2,..n.
        /// If options.constraintsOption !=2, 3, or 4 a valid, but not referenced double[] must be supplied.
        /// If options.constraintsOption = 1  then an equation of the form:
        /// 
        /// Y = XB + e
        /// 
        /// is used to fit the regression.
        /// The fitted parameters can then be recalculated by calling the function to obtain the relevant confidence intervals for these functions.
        /// </param>
        /// <param name="bu">
        /// If options.constraintsOption = 3,
        /// bu has the same form as bl, that is stored as if it is an array declared drom BU(n,2).
        /// 
        /// If options.constraintsOption = 4,
        /// bu[(n+1)+ldbu*(j-1)] must be set to blj, the lower bound for the linear function of cX and bl[(n+2)+ldbl*(j-1)] for j = 1, and 2.
        /// 
        /// In all other cases a valid, but not referenced double[] must be supplied.
        /// </param>
        /// <param name="ch">
        /// If options.constraintsOption = 2,
        /// thenc must be supplied as if it is a two-dimensional array declared ch( n+1,2).
        /// ch[j-1+ldch*k-1] must contain the value cjk for j = 1,2,..n and k = 1, and 2.
        /// 
        /// If options.constraintsOption = 3 or 4,
        /// then c must be supplied as if it is declared ch(n+2,m).
        /// ch[(j-1)+ldch*(k-1)] must contain cjk, for j = 1 and 2, and k = 1,2,..m.
        /// In all other cases a valid, but not refernced double[] must be supplied.
        /// </param>
        /// <param name="res">
        /// if options.weightOption = 3,
        /// then the diagnostic measures are calculated for each dependent variable and 
        /// res[(i-1)+ldres*(k-1)] must contain the residual for the ith observation on the kth dependent variable for 1 <= k <= ntau.
        /// 
        /// If options.lsOption = 2,
        /// Thenb[k-1+ldb*(l-1] holds the \hat{\beta}_k for the lth quantile, stored in tau, for k = 1,2,..ip, l = 1,2,..ntau. 
        /// Otherwise, then yi - xib for each  of the n dependent variables is available in 
        /// res[(i-1)] must contain yi - xib for i = 1,2 ...n is not available, that is, options.weightOption = 1 or 2.
        /// </param>
        /// <param name="options">
        /// An instance of <see cref="g02qgOptions"/>
        /// </param>
        /// <param name="g05state">
        /// An instance of <see cref="G05State"/>
        /// </param>
        /// <param name="info">
        /// info[j-1] will hold workspace information, where j = m=1 corresponds to the jth variable included in the model, for 1 <= m <= ip-1.
        /// If ip = 0, info is not used.
        /// </param>
        public static void g02qg(int sorder, int ic1, int n, int m, double[,] dat, int[] isx, int ip, double[] y, double[] wt, int ntau, double[] tau, out double df, double[,] b, double[,] bl,
                                double[,] bu, double[,,] ch, double[,] res, g02qgOptions options, G05.G05State g05state, int[] info, out int ifail)
        {
            // Both out values are set first so every exit leaves them defined, including the catch
            // blocks. When an exception is thrown before the native call, df stays 0.
            df = 0;
            ifail = 0;

            try
            {
                // This fixed 200-byte buffer receives the native error text. Its length goes along
                // with it so the native side knows how much it may write.
                byte[] _errbuf = new byte[200];
                int _errlen = 200;
                int _errbuflen = _errlen;
                // These leading dimensions come from the managed arrays themselves, not from n, m
                // or ntau. For a double[,] GetLength(0) is the row count.
                int d1blintuse = bl.GetLength(0);
                int d1chintuse = ch.GetLength(0);
                int d1resintuse = res.GetLength(0);
                // The generator's state array is passed directly, not copied, so anything the
                // native routines write into it shows up in g05state afterwards.
                int[] _state = g05state.state;
                int d1wt = wt.GetLength(0);
                // For dat the second dimension is read here, and it is handed to the main call
                // after the data arguments.
                int d1dat = dat.GetLength(1);
                // This is the leading dimension passed with dat: n when sorder is 1 and m
                // otherwise. Any sorder other than 1 takes the m branch, so values outside 1 and 2
                // get no separate check here.
                int ldintuse = 0;
                if (sorder == 1)
                {
                    ldintuse = n;
                }
                else
                {
                    ldintuse = m;
                }
                // Each check below throws ZentaraException with number -4000. The first catch block
                // turns that into ifail = -4000 and logs it, and neither native call is made.
                if (d1blintuse < 0)
                    throw new ZentaraException("Invalid dimension for array bl : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (d1blintuse < 0)
                    throw new ZentaraException("Invalid dimension for array bl : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                if (bu.GetLength(0) < 0)
                    throw new ZentaraException("Invalid dimension for array bu : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (d1blintuse < 0)
                    throw new ZentaraException("Invalid dimension for array bu : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                if (d1chintuse < 0)
                    throw new ZentaraException("Invalid dimension for array ch : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (d1blintuse < 0)
                    throw new ZentaraException("Invalid dimension for array ch : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                if (d1blintuse < 0)
                    throw new ZentaraException("Invalid dimension for array ch : " +
                                "Supplied value for the third dimension is negative  ",
                                -4000);
                if (d1resintuse < 0)
                    throw new ZentaraException("Invalid dimension for array res : " +
                                "Supplied value for the first dimension is negative  ",
                                -4000);
                if (n < 0)
                    throw new ZentaraException("Invalid dimension for array res : " +
                                "Supplied value for the second dimension is negative  ",
                                -4000);
                // sdres is fixed at 1260 whatever the size of res, and it is passed by reference
                // to both native calls.
                int sdres = 1260;
                string _small = "G02QGF";
                int small_len = _small.Length;
                int _init;
                // The options setup routine runs with _init = 1 before the main routine. It gets
                // the routine name as bytes of length small_len together with the same option
                // arrays and dimensions.
                _init = 1;
                G02ZKBN(ref _init, ZentaraUtils.GetByteArrayFromString(_small, _small.Length, new Byte[_small.Length]), small_len,
                           ref ip, ref ntau, options.iopts, _state, ref d1resintuse, ref d1blintuse, ref d1chintuse,
                           ref options.liopts, ref options.lopts, ref sdres);

                // The native routine receives 1 as its input ifail. Only the value it returns
                // decides whether a message is logged.
                ifail = 1;
                // The option arrays inside options are passed without copying, so the settings
                // made through Set are what the routine sees.
                G02QGFT(ref sorder, ref ic1, ref d1wt, ref n, ref m, dat, ref ldintuse, isx, ref ip,
                        y, wt, ref ntau, tau, out df, b, bl, bu, ch, res, options.iopts, options.opts,
                        _state, info, ref d1dat, ref d1blintuse, ref d1chintuse, ref d1resintuse, ref options.liopts,
                        ref options.lopts, ref sdres, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, _errbuf, _errbuflen, ref ifail);

                if (ifail != 0)
                {
                    string msg = "";
                    string _zentara_routine_name = "g02qg";
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    // The whole 200-byte buffer is decoded, trailing bytes included. The regex
                    // then cuts it into tokens of letters, digits, '.', '+' and '-'; "---" inside
                    // the class is a range from '-' to '-'.
                    string errstr = encoding.GetString(_errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
                    int matchcount = matches.Count;

                    // -399 is checked before any token parsing, so the licence message is used
                    // whatever the buffer holds.
                    if (ifail == -399)
                    {
                        msg = string.Format("Licence Key not found :\n" +
                                " The installation creates a 'Request or install license key' menu item \n" +
                                " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                                " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                                " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    }
                    else if (matchcount > 2)
                    {
                        // The second token is the one parsed as an integer. If it is not numeric,
                        // int.Parse throws, and the general catch then sets ifail to -9000.
                        string matchKey;
                        int matchKeyAsInt;
                        matchKey = matches[1].Value;
                        matchKeyAsInt = int.Parse(matchKey);
                        // Only ifail -999 with exactly three tokens gets a text. Every other
                        // nonzero ifail is logged with an empty message plus the code.
                        if (matchcount == 3 && ifail == -999)
                        {
                            msg = string.Format("Dynamic memory allocation failed.");
                        }
                    }

                    // Warning is backed by a static field, so this goes to whichever logger was
                    // assigned last on any options instance.
                    options.Warning("\n  Message \n" + msg + "\n    Call to    " + _zentara_routine_name + 
                                    " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex)
            {
                // The error number carried by the exception becomes ifail. The dimension checks
                // above use -4000.
                ifail = ex.ErrorNumber;
                string _zentara_routine_name = "g02qg";
                options.Warning("\n  Message : " + ex.Message + "\n   Call to   " + _zentara_routine_name +
                                " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including a failed parse of the error text, is reported as
                // -9000 with the exception's own message.
                ifail = -9000;
                string _zentara_routine_name = "g02qg";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + _zentara_routine_name +
                                " returned with ifail -9000, execution failed. ");
            }
        }


        /// <summary>
        /// Used to set options for G02
        /// </summary>
        public class g02qgOptions
        {
            /// <summary>
            /// These two arrays hold the option settings that the native routines read and write.
            /// They are sized from liopts and lopts when the object is constructed.
            /// </summary>
            internal int[] iopts;
            internal double[] opts;

            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// warning is static and shared by all instances, while mlogger belongs to each
            /// instance. Setting Warning on one object therefore changes it for every other object.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            /// <summary>
            /// G02ZKFT applies one option string to the arrays. G02ZLFT reads one option back out
            /// of them.
            /// </summary>
            [DllImport("DTW3A02DA.dll", EntryPoint = "G02ZKFT")]
            private static extern void G02ZKFT(byte[] optstr, int optstr_len, int[] iopts, ref int liopts, double[] opts,
                                          ref int lopts, byte[] errbuf, int errbuf_len, ref int ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "G02ZLFT")]
            private static extern void G02ZLFT(byte[] optstr, int optstr_len, ref int ivalue, ref double rvalue, byte[] cvalue, int cvalue_len, ref int optype, 
                                int[] iopts, ref int liopts, double[] opts, ref int lopts, byte[] errbuf, int errbuf_len, ref int ifail);

            /// <summary>
            /// These lengths are repeated as literals in Set and Get. If one of them changes, every
            /// copy has to change with it, or the lengths passed to the native code will disagree
            /// with the arrays.
            /// </summary>
            internal int liopts = 740;
            internal int lopts = 485;

            /// <summary>
            /// One error buffer is kept per instance and reused by every Set call, so each call
            /// overwrites the previous text.
            /// </summary>
            private byte[] errbuf = new byte[200];
            private int errbuf_len = 200;

            /// <summary>
            ///  Default Constructor for G02QG
            /// </summary>
            public g02qgOptions()
            {
                // Each new instance resets the shared warning logger to PrintManager.Warning. That
                // discards a custom logger assigned earlier on any instance.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;

                iopts = new int[liopts];
                opts = new double[lopts];

                int ifail = 1;
                // This option string fills the arrays with the defaults for g02qg before any Set
                // call, so a fresh object can go straight to g02qg.
                string optstr = "Initialize = g02qg";
                int optstr_len = optstr.Length;

                G02ZKFT(ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length, new byte[optstr.Length]), optstr_len, iopts, 
                                          ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);

                string msg = "";
                string _zentara_error_routine_name = "G02ZKF";

                // A -399 result gets the licence text, and the constructor still completes;
                // nothing is thrown.
                if (ifail == -399)
                {
                    msg = string.Format("Licence Key not found :\n" +
                            " The installation creates a 'Request or install license key' menu item \n" +
                            " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                            " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                            " Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    Warning("\n  Message \n" + msg + "\n   routine  " + _zentara_error_routine_name + " returned with ifail = " + ifail + "\n");

                }
                else if (ifail != 0)
                {
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    string errstr = encoding.GetString(errbuf);
                    // Tokens are cut the same way as in g02qg. Here, though, the code is the third
                    // token and the quoted option value is the fifth.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
                    msg = "";
                    int matchcount = matches.Count;
                    // At least four tokens are needed before the third one is parsed. With exactly
                    // five, codes 1001 to 1004 mean a bad integer value and 1011 to 1014 mean a
                    // bad real value.
                    if (matchcount  > 3)
                    {
                        string matchKey;
                        int matchKeyAsInt;
                        matchKey = matches[2].Value;
                        matchKeyAsInt = int.Parse(matchKey);
                        if (matchcount == 5 && (matchKeyAsInt >= 1001 && matchKeyAsInt <= 1004))
                        {
                            msg = string.Format("(matchKeyAsInt >= 1001) && (matchKeyAsInt <= 1004) On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", matches[4].Value);
                        }
                        else if (matchcount == 5 && (matchKeyAsInt >= 1011 && matchKeyAsInt <= 1014))
                        {
                            msg = string.Format("(matchKeyAsInt >= 1011) && (matchKeyAsInt <= 1014) On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", matches[4].Value);
                        }
                        else if (matchcount == 4 && ifail == -999)
                        {
                            msg = string.Format("Dynamic memory allocation failed.");
                        }
                    }
                    Warning("\n  Message \n" + msg + "\n   routine  " + _zentara_error_routine_name + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Applies one option string. Failures are only logged, never thrown, and there is no
            /// try block, so an int.Parse failure on the error text propagates to the caller.
            /// </summary>
            public void Set(string optstr)
            {
                // Local copies of the array lengths are used, so the native call cannot change the
                // instance fields liopts and lopts.
                int _liopts = 740;
                int _lopts = 485;
                int ifail = 1;
                int optstr_len = optstr.Length;

                G02ZKFT(ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length, new byte[optstr.Length]), optstr_len, iopts, 
                                          ref _liopts, opts, ref _lopts, errbuf, errbuf_len, ref ifail);

                string msg = "";
                string _zentara_error_routine_name = "G02ZKF";

                if (ifail == -399)
                {
                    msg = string.Format("Licence Key not found :\n" +
                            " The installation creates a 'Request or install license key' menu item \n" +
                            " under ZENTARA|TalteRia for .NET in the program files menu.\n" +
                            " The TalteRia for .NET requires you to get the licence before you start using it.\n" +
                            " Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    Warning("\n  Message \n" + msg + "\n   routine  " + _zentara_error_routine_name + " returned with ifail = " + ifail + "\n");

                }
                else if (ifail != 0)
                {
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    string errstr = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
                    msg = "";
                    int matchcount = matches.Count;
                    if (matchcount > 3)
                    {
                        string matchKey;
                        int matchKeyAsInt;
                        matchKey = matches[2].Value;
                        matchKeyAsInt = int.Parse(matchKey);
                        if (matchcount == 5 && (matchKeyAsInt >= 1001 && matchKeyAsInt <= 1004))
                        {
                            msg = string.Format("(matchKeyAsInt >= 1001) && (matchKeyAsInt <= 1004) On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", matches[4].Value);
                        }
                        else if (matchcount == 5 && (matchKeyAsInt >= 1011 && matchKeyAsInt <= 1014))
                        {
                            msg = string.Format("(matchKeyAsInt >= 1011) && (matchKeyAsInt <= 1014) On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", matches[4].Value);
                        }
                        else if (matchcount == 4 && ifail == -999)
                        {
                            msg = string.Format("Dynamic memory allocation failed.");
                        }
                    }
                    Warning("\n  Message \n" + msg + "\n   routine  " + _zentara_error_routine_name + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Lines are skipped up to and including the first one starting with "Begin", allowing
            /// leading whitespace. If the reader runs out before that, nothing is applied.
            /// </summary>
            public void Set(DataReader sr)
            {
                System.Text.RegularExpressions.Regex strstart = new System.Text.RegularExpressions.Regex(@"^\s*Begin");
                System.Text.RegularExpressions.Regex strend = new System.Text.RegularExpressions.Regex(@"^\s*(\*|End)");
                string optstr;

                optstr = sr.ReadLine();
                // If the very first line matches "Begin", the skip loop is bypassed and the next
                // line is treated as the first option.
                if (optstr != null && !strstart.IsMatch(optstr))
                {
                    optstr = sr.ReadLine();
                    while (optstr != null && !strstart.IsMatch(optstr))
                    {
                        optstr = sr.ReadLine();
                    }                
                }
                if (optstr == null)
                {
                    return;
                }
                // Each following line is applied through Set(string) until a line starting with
                // "*" or "End", or the end of input. That terminating line is consumed but not
                // applied.
                optstr = sr.ReadLine();
                while (optstr != null && !strend.IsMatch(optstr))
                {
                    this.Set(optstr);
                    optstr = sr.ReadLine();
                }
            }



            /// <summary>
            /// The instance message logger is passed to g02qg's native call as its print target.
            /// </summary>
            public PrintManager.MessageLogger Message
            {
                get { return mlogger; }
                set { mlogger = value; }
            }

            public PrintManager.MessageLogger Warning
            {
                set { warning = value; }
                get { return warning; }
            }

            /// <summary>
            /// Reads an option with optype 1. ifail is not examined, so an unknown option leaves
            /// ivalue as the native side left it, starting from 0.
            /// </summary>
            public void Get(string optstr, out int ivalue)
            {
                ivalue = 0;
                int _liopts = 740;
                int _lopts = 485;
                double rvalue = 0.0;
                // A 40-byte buffer is supplied for the string output even though only the integer
                // is wanted, because the native call takes every output slot.
                byte[] cstring = new byte[40];
                int cvaluesize = cstring.Length;
                int ifail = 1;
                int optype = 1;
                int optstr_len = optstr.Length;

                G02ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length, new byte[optstr.Length]), optstr_len, ref ivalue, ref rvalue, cstring, cvaluesize, ref optype,
                       iopts, ref _liopts, opts, ref _lopts, errbuf, errbuf_len, ref ifail);
            }
            
            /// <summary>
            /// Reads a real-valued option the same way; rvalue starts from 0.0 and takes what the
            /// native call writes into it.
            /// </summary>
            public void Get(string optstr, out double rvalue)
            {
                int ivalue = 0;
                int _liopts = 740;
                int _lopts = 485;
                rvalue = 0.0;
                byte[] cstring = new byte[40];
                int cvaluesize = cstring.Length;
                int ifail = 1;
                int optype = 1;
                int optstr_len = optstr.Length;

                G02ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length, new byte[optstr.Length]), optstr_len, ref ivalue, ref rvalue, cstring, cvaluesize, ref optype,
                       iopts, ref _liopts, opts, ref _lopts, errbuf, errbuf_len, ref ifail);
            }

            /// <summary>
            /// A string value comes back in a 40-byte buffer and is trimmed. Longer values cannot
            /// be returned in full.
            /// </summary>
            public void Get(string optstr, ref string cvalue)
            {
                int ivalue = 0;
                int _liopts = 740;
                int _lopts = 485;
                double rvalue = 0.0;
                cvalue = "";
                byte[] cstring = new byte[40];
                int cvaluesize = cstring.Length;
                int ifail = 1;
                int optype = 1;
                int optstr_len = optstr.Length;

                G02ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length, new byte[optstr.Length]), optstr_len, ref ivalue, ref rvalue, cstring, cvaluesize, ref optype,
                       iopts, ref _liopts, opts, ref _lopts, errbuf, errbuf_len, ref ifail);
                // Trim removes the padding left in the fixed buffer after the text.
                cvalue = ZentaraUtils.getStringFromByteArray(cstring).Trim();
            }
        }

        /// <summary>
        /// Monitoring callback for the optimization procedure.
        /// </summary>
        /// <param name="flag">
        /// flag must equal 'I', 'F' or 'P' to initialize, finalize, or monitor the optimization procedure.
        /// </param>
        /// <param name="var">
        /// If flag = 'F', then var must indicate the variable that is currently being perturbed in the optimization procedure, otherwise var should not be set.
        /// </param>
        /// <param name="val">
        /// If flag = 'F', then val must contain the value of the current variable contained in var, otherwise val should not be set.
        /// </param>
        public delegate void G02EF_MONFUN(string flag, int var, double val);

        /// <summary>
        /// The native-facing delegate takes the user's delegate plus logger, print delegate and
        /// user pointers. The flag arrives as bytes with an explicit length rather than as a
        /// string.
        /// </summary>
        private delegate void G02EF_MONFUNH(G02EF_MONFUN monfun, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech,
                                                   byte[] flag, int flag_len, ref int var, ref double val, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        public delegate double G02HB_UCV(double t);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HB_UCV"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        private delegate double G02HB_UCVH(G02.G02HB_UCV ucv, ref double t, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        /// <param name="u">
        /// The value of u at the value of t passed to the function.
        /// </param>
        /// <param name="ud">
        /// The value of the first derivative of u.
        /// </param>
        /// <param name="w">
        /// The value of w at the value of t.
        /// </param>
        /// <param name="wd">
        /// The value of the first derivative of w.
        /// </param>
        public delegate void G02HL_UCV(double t, out double u, out double ud, out double w, out double wd);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HL_UCV"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        /// <param name="u">
        /// The value of u at the value of t passed to the function.
        /// </param>
        /// <param name="ud">
        /// The value of the first derivative of u.
        /// </param>
        /// <param name="w">
        /// The value of w at the value of t.
        /// </param>
        /// <param name="wd">
        /// The value of the first derivative of w.
        /// </param>
        private delegate void G02HL_UCVH(G02.G02HL_UCV ucv, ref double t, out double u, out double ud, 
                                                out double w, out double wd, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        /// <param name="u">
        /// The value of u at the value of t passed to the function.
        /// </param>
        /// <param name="w">
        /// The value of w at the value of t.
        /// </param>
        public delegate void G02HM_UCV(double t, out double u, out double w);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HM_UCV"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        /// <param name="u">
        /// The value of u at the value of t passed to the function.
        /// </param>
        /// <param name="w">
        /// The value of w at the value of t.
        /// </param>
        private delegate void G02HM_UCVH(G02.G02HM_UCV ucv, ref double t, out double u, out double w, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        public delegate double G02HD_CHI(double t);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HD_CHI"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        private delegate double G02HD_CHIH(G02.G02HD_CHI chi, ref double t, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        public delegate double G02HD_PSI(double t);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HD_PSI"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        private delegate double G02HD_PSIH(G02.G02HD_PSI psi, ref double t, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        public delegate double G02HF_PSI(double t);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HF_PSI"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        private delegate double G02HF_PSIH(G02.G02HF_PSI psi, ref double t, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// User-supplied function evaluated at t.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        public delegate double G02HF_PSP(double t);

        /// <summary>
        /// Native callback wrapper for <see cref="G02HF_PSP"/>.
        /// </summary>
        /// <param name="t">
        /// The value at which the function is to be evaluated.
        /// </param>
        private delegate double G02HF_PSPH(G02.G02HF_PSP psp, ref double t, IntPtr iuser_ptr, IntPtr ruser_ptr);

    }
}
