using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class H
    {
        /// <summary>
        /// H02CB_MONIT is a delegate whose instances represent references to Monitoring routines.
        /// </summary>
        /// <param name="intfnd">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: whether an IP solution has been found
        ///   \(intfnd = 0\)
        ///  No IP solution has yet been found
        ///   
        ///   \(intfnd = 1\)
        ///  An IP solution has been found
        /// </param>
        /// <param name="nodes">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of nodes currently in the B&B tree
        /// </param>
        /// <param name="depth">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the current depth of the B&B tree
        /// </param>
        /// <param name="obj">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT: the objective function of the current LP sub-problem
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the values of the variables for the current LP sub-problem
        /// </param>
        /// <param name="bstval">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT/OUTPUT: the best (or largest) value of the objective function amongst the IP solutions yet found. If no IP solution has yet been found, \(\textit{bstval}\) is set to \(- 10^{bigbnd}\)
        /// </param>
        /// <param name="bstsol">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the best solution found so far
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the variables in H02CB
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the variables in H02CB
        /// </param>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of variables in the current problem
        /// </param>
        /// <param name="halt">
        ///  
        ///             Type: System.Boolean
        ///  
        ///INPUT: whether the search has been asked to halt
        /// </param>
        /// <param name="count">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT/OUTPUT: the value of \(\textit{intfnd}\) when the current integer solution was obtained. \(\textit{count}\) should not be changed by \(\textbf{monit}\)
        /// </param>
        public delegate void H02CB_MONIT(Int32 intfnd, Int32 nodes, Int32 depth, double obj, double[] x, ref double bstval, double[] bstsol, double[] bl, double[] bu, Int32 n, ref bool halt, ref Int32 count);

        /// <summary>
        /// H02CB_QPHESS is a delegate whose instances represent references to Qphess routines.
        /// </summary>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the current dimension of the problem
        /// </param>
        /// <param name="jthcol">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the column or diagonal of the Hessian matrix \(H\) to be evaluated
        /// </param>
        /// <param name="h">
        ///  
        ///             Rank: 2, (ldh,n)
        ///             Type: System.Double  
        ///  
        ///INPUT: a two-dimensional array holding the Hessian \(H\)
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: a one-dimensional array containing the point \(x\) at which the quadratic functional is to be evaluated
        /// </param>
        /// <param name="hx">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT/OUTPUT: on exit, \(\textit{hx}\) must hold the value of the product of \(H\) with \(x\)
        /// </param>
        /// <param name="options">
        ///              Type: h02cbOptions
        ///  The options object holding the current workspace settings.
        /// </param>
        public delegate void H02CB_QPHESS(Int32 n, Int32 jthcol, double[,] h, double[] x, double[] hx, h02cbOptions options);

        /// <summary>
        /// The native routine takes the user's qphess and monit delegates together with managed
        /// helper delegates. It calls the helpers, which unpack native pointers into managed arrays
        /// before calling the user's delegates.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "H02CBFT")]
        private static extern void H02CBFT(
                ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 nclin, [In] double[,] a, 
                ref Int32 lda, [In] double[] bl, [In] double[] bu, [In] double[] cvec, 
                [In] double[,] h, ref Int32 ldh, H02CB_QPHESS qphess, H02CB_QPHESH qphesh, [In] Int32[] intvar, 
                ref Int32 lintvr, ref Int32 mdepth, [In, Out] Int32[] istate, [In, Out] double[] xs, out double obj, [Out] double[] ax, 
                [Out] double[] clamda, ref Int32 strtgy, [Out] Int32[] iwrk, ref Int32 liwrk, [Out] double[] wrk, ref Int32 lwrk, H02CB_MONIT monit, H02CB_MONITH monith, [In, Out] Int32[] iuser, 
                [In, Out] double[] ruser, [In, Out] Int32[] lwsav_boolean_int_array, [In, Out] Int32[] iwsav, [In, Out] double[] rwsav, byte[] routine_name, int routine_name_len, byte[] errbuf, int errbuf_len, 
                ref Int32 ifail);
        /// <summary>
        /// h02cb solves integer programming (IP) problems. The function uses implicit enumeration and branch and bound methods in conjunction with a linear programming (LP) algorithm.  The LP algorithm may be specialised to solve quadratic programming (QP) problems, that is, when the objective function has a quadratic term. The objective function terms, the variables and the constraints constitute what is termed the problem \(\mathbf{H02CB}(n, nclin, a, bl, bu, cvec, h, qphess, intvar, mdepth, istate, xs, obj, ax, clamda, strtgy, monit, options, ifail)
        /// </summary>
        /// 
        /// <para>
        /// Terms used for designated problem types which may be supplied by the user  in \(strtgy\) :
        /// </para>
        /// <para>
        /// \(\mathbf{1}\) \(\text{Primal Simplex OP}\) (no Hessian required)
        /// </para>
        /// <para>
        /// \(\mathbf{2}\) \(\text{Dual Simplex OP}\) (no Hessian required)
        /// </para>
        /// <para>
        /// \(\mathbf{3}\) Primal Simplex QP (Hessian required)<!--hr-->
        /// </para>
        /// <para>
        /// \(\mathbf{4}\) Dual Simplex QP (Hessian required)<!--hr-->
        /// </para>
        /// <para>
        /// Terms used for automatically designated problem types:
        /// </para>
        /// <para>
        /// \(\mathbf{0}\) \(\text{Automatic checking of OP and QP}\)<!--hs-->
        /// </para>
        /// <para>
        /// \(\mathbf{-1}\) \(\text{Default}\)  (OP for linear function, QP for quadratic function)<!--hs-->
        /// </para>
        /// 
        /// Arguments not described in the parameter list are described in the TalteRia for .NET documentation page for h02cb.
        /// 
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of variables involved in the problem including the slack variables
        /// </param>
        /// <param name="nclin">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of rows of the matrix \(A\), that is, the number of linear general  constraints
        /// </param>
        /// <param name="a">
        ///  
        ///             Rank: 2, (nclin,n), size ((max(1,nclin),n))
        ///             Type: System.Double  
        ///  
        ///INPUT: the coefficients \(A\) of the linear general constraints ( \(\text{nclin} \text{ by n}\) ), where \(a[i - 1,j - 1]\) must contain the \(j\)-th coefficient of the \(i\)-th constraint
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n+nclin), size (n+nclin)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the \(n + \text{nclin }\) variables, that is, on \(x\) and \(\text{nclin}\) slacks giving \(Ax\)
        /// 
        ///Use an element of \(bl\) less than or equal to \(-bigbnd\) to specify an unbounded variable below, see \(bigbnd\) as used in options structure
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n+nclin), size (n+nclin)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the \(n + \text{nclin}\) variables
        /// 
        ///Use an element of \(bu\) greater than or equal to \(bigbnd\) to specify an unbounded variable above, see \(bigbnd\) as used in options structure
        /// </param>
        /// <param name="cvec">
        ///  
        ///             Rank: 1, (n), size (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the coefficients of the linear term of the objective function, \(c\)
        /// </param>
        /// <param name="h">
        ///  
        ///             Rank: 2, (n,n)
        ///             Type: System.Double  
        ///  
        ///INPUT/OUTPUT: the Hessian matrix, passed to \(\textbf{qphess}\)
        /// </param>
        /// <param name="qphess">
        ///              Type: H02CB_QPHESS
        ///  
        ///INPUT: qphess is the user-supplied function object of delegate type H02CB_QPHESS called by \(\text{h02cb}\) to compute columns of the Hessian of the objective function – see H02CB_QPHESS delegate definition
        /// </param>
        /// <param name="intvar">
        ///  
        ///             Rank: 1, (n), size (n)
        ///             Type: System.Int32  
        ///  
        ///INPUT: defines whether a variable is an integer variable or not
        /// 
        ///If \(intvar[i - 1] = 1\) then \(x_{i}\) is an integer variable
        /// 
        ///Otherwise \(intvar[i - 1]\) must contain \(0\)
        /// </param>
        /// <param name="mdepth">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the maximum depth of the B&B tree; it also determines the size of the internal workspace
        /// </param>
        /// <param name="istate">
        ///  
        ///             Rank: 1, (n+nclin), size (n+nclin)
        ///             Type: System.Int32  
        ///  
        ///INPUT/OUTPUT: the status of the constraints (the variables and general constraints including the slacks) for the initial working set. On output, \(istate\) holds the final status of the solution.
        /// </param>
        /// <param name="xs">
        ///  
        ///             Rank: 1, (n+nclin), size (n+nclin)
        ///             Type: System.Double  
        ///  
        ///INPUT: the initial values of the variables
        ///OUTPUT: the values of the final point
        /// </param>
        /// <param name="obj">
        ///              Type: System.Double
        ///  
        ///OUTPUT: the value of the objective function at the final point
        /// </param>
        /// <param name="ax">
        ///  
        ///             Rank: 1, (nclin), size (nclin), optional
        ///             Type: System.Double  
        ///  
        ///OUTPUT: the values of the linear functions \(Ax\) at the final point
        /// </param>
        /// <param name="clamda">
        ///  
        ///             Rank: 1, (n+nclin), size (n+nclin)
        ///             Type: System.Double  
        ///  
        ///OUTPUT: the Lagrange multipliers or optimum dual variables.
        /// 
        ///See also: \(istate\)
        /// </param>
        /// <param name="strtgy">
        ///              Type: System.Int32
        ///  
        ///INPUT: the designated problem type, see the list of problem types above.
        /// </param>
        /// <param name="monit">
        ///              Type: H02CB_MONIT
        ///  
        ///INPUT: monit is the user-supplied function object of delegate type H02CB_MONIT - see H02CB_MONIT delegate definition
        /// </param>
        /// <param name="options">
        ///              Type: h02cbOptions
        ///  You should configure h02cb options using an instance of the h02cbOptions class.
        /// </param>
        /// <param name="ifail">
        ///              Type: System.Int32
        ///  
        ///OUTPUT: A code indicating the success of the function.
        /// <para>
        /// Possible values are:
        /// </para>
        /// <list type="table">
        ///  <listheader>
        ///   <term>Value</term>
        ///   <description>Description</description>
        ///  </listheader>
        ///   <item>
        ///    <term>0</term>
        ///    <description>   NE_NOERROR  No error</description>
        ///   </item>
        ///   <item>
        ///    <term>3</term>
        ///    <description>   NW_TOO_MANY_CONSTRAINTS  Need to increase depth allocated to mdepth, mdepth = "{iv[0]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>4</term>
        ///    <description>   NW_INFINITY  Basic problem (without integer constraints) unbounded.</description>
        ///   </item>
        ///   <item>
        ///    <term> -1</term>
        ///    <description>   NE_FUNCT_REQ  Halted at your request.</description>
        ///   </item>
        ///   <item>
        ///    <term>9</term>
        ///    <description>   Error in designated problem type.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NW_NO_INT_SOL  No integer solutions found.</description>
        ///   </item>
        ///   <item>
        ///    <term>11</term>
        ///    <description>   NE_W_TOO_SMALL  lwrk is too small. lwrk must be at least LWMIN: lwrk = "{iv[0]}", LWMIN = "{iv[1]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>12</term>
        ///    <description>   NE_W_STRANGE  Unexpected error in ZENTARA method – contact ZENTARA .</description>
        ///   </item>
        ///   <item>
        ///    <term>10</term>
        ///    <description>   NE_IWORK_TOO_SMALL  liwrk is too small. liwrk must be at least LIWMIN: liwrk = "{iv[0]}", LIWMIN = "{iv[1]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  strtgy "{iv[0]}".
        /// Constraint:
        /// 
        ///  strtgy >= 0 and strtgy <= 3.
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NW_INVALID  Invalid input parameter for basic problem.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  mdepth = "{iv[0]}". Constraint: mdepth >= 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>7</term>
        ///    <description>   NW_TOO_MANY_ACTIVE  Basic problem has a reduced Hessian exceeding assigned dimensions.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  dimension of array intvar = "{iv[0]}".
        /// Constraint:
        /// 
        ///  dimension of array intvar >= 1.
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NW_MAX_CALLS  Basic problem requires too many iterations.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_ALLOC_FAIL_2D  On entry, first dimension of array a = "{iv[0]}" and nclin = "{iv[1]}".
        /// Constraint:
        /// 
        ///  first dimension of array a >= max(1, nclin).
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>5</term>
        ///    <description>   NW_NO_FEAS_SOL_EXISTS  Basic problem is infeasible.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  nclin = "{iv[0]}".
        /// Constraint:
        /// 
        ///  nclin >= 0.
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  n = "{iv[0]}". Constraint: n > 0.</description>
        ///   </item>
        ///   <item>
        ///    <term> -999</term>
        ///    <description>   Dynamic memory allocation failed.</description>
        ///   </item>
        ///   <item>
        ///    <term> -399</term>
        ///    <description>   Your licence key may have expired or may not have been installed correctly.</description>
        ///   </item>
        ///   <item>
        ///    <term> -4000</term>
        ///    <description>   Invalid dimension for array a or h.</description>
        ///   </item>
        ///   <item>
        ///    <term> -9000</term>
        ///    <description>   Execution failed.</description>
        ///   </item>
        /// </list>
        /// </param>
        public static void h02cb(Int32 n, Int32 nclin, double[,] a, double[] bl, double[] bu, double[] cvec, double[,] h, H02CB_QPHESS qphess, Int32[] intvar, Int32 mdepth, Int32[] istate, double[] xs, out double obj, double[] ax, double[] clamda, Int32 strtgy, H02CB_MONIT monit, h02cbOptions options, out Int32 ifail)
        {
            // The out values are set first, so they hold defined values if validation throws.
            obj = 0;
            ifail = 0;
            try
            {
                byte[] error_string = new byte[200];
                Int32 error_string_length = 200;
                // These one-element arrays fill the native user-data slots. The managed callbacks
                // never read them.
                int[] extra_ints = new int[1];
                double[] extra_doubles = new double[1];
                Int32 sorder = 1;
                String rname;
                byte[] byteArray0 = new byte[6];
                rname = "H02CBF";
                // The routine name is passed as 6 bytes, with its length in rname_len.
                byte[] rname_byteArray = ZentaraUtils.GetByteArrayFromString(rname,6, byteArray0);
                // The length of intvar is taken from the array itself, and the native side checks
                // that it is at least 1.
                Int32 lintvr = intvar.GetLength(0);
                Int32 lda;
                // Leading dimensions are at least 1. For example, nclin = 0 gives lda = 1 and n =
                // 5 gives ldh = 5.
                lda = Math.Max(1, nclin);
                Int32 ldh;
                ldh = Math.Max(1, n);
                Int32 rname_len = 6;
                Int32 emxsiz_a;
                emxsiz_a = 0;
                if ((nclin > 0))
                {
                    // With general constraints, a needs all n columns.
                    emxsiz_a = n;
                }
                else if ((nclin == 0))
                {
                    // With nclin = 0, a is a one-column placeholder, and an empty array is also
                    // accepted.
                    emxsiz_a = 1;
                }

                // An empty a is allowed only when nclin = 0. Otherwise a must cover lda by
                // emxsiz_a.
                if ((a.Length == 0) && (emxsiz_a == 1)) { }
                else
                {
                    // These checks compare the caller's array with the sizes the native routine
                    // will be given, so a short array is rejected before it would be read past its
                    // end.
                    if (a.GetLength(0) < lda)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ",-4000);
                    }
                    if (a.GetLength(1) < emxsiz_a)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ",-4000);
                    }
                    if (lda < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ",-4000);
                    }
                    if (emxsiz_a < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ",-4000);
                    }
                }


                // The copy is sized [columns, rows], so its row-major storage is column-major for
                // the native routine. For nclin = 2 and n = 3, emx_a is 3 by 2.
                double[,] emx_a = new double[emxsiz_a, lda];
                /* Transpose a into column-major order for the native routine */
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // Only the first lda rows and emxsiz_a columns of a are copied, so extra rows
                    // or columns are ignored.
                    for (int i = 0; (i < lda); i++)
                        for (int j = 0; (j < emxsiz_a); j++)
                            emx_a[j, i] = a[i, j];
                }

                Int32 emxsiz_h;
                // h always needs n columns. The empty-array exception below applies only when n =
                // 1.
                emxsiz_h = n;
                if ((h.Length == 0) && (emxsiz_h == 1)) { }
                else
                {
                    // h must be at least max(1, n) by n, even for strategies that never evaluate
                    // the Hessian.
                    if (h.GetLength(0) < ldh)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the first dimension is less than the required value ",-4000);
                    }
                    if (h.GetLength(1) < emxsiz_h)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the second dimension is less than the required value ",-4000);
                    }
                    if (ldh < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the first dimension is negative  ",-4000);
                    }
                    if (emxsiz_h < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the second dimension is negative  ",-4000);
                    }
                }


                // h is transposed the same way as a. For n = 2, h[0,1] ends up at emx_h[1,0].
                double[,] emx_h = new double[emxsiz_h, ldh];
                /* Transpose h into column-major order for the native routine */
                if ((h.GetLength(0) > 0) && (h.GetLength(1) > 0))
                {
                    for (int i = 0; (i < ldh); i++)
                        for (int j = 0; (j < emxsiz_h); j++)
                            emx_h[j, i] = h[i, j];
                }

                // The helper delegates are local variables that stay in use for the whole native
                // call. The native routine calls them back during the search.
                H02CB_QPHESH H02CB_DELEGATE_QPHESSH = new H02CB_QPHESH(qphesh_h02cb_helper_delegate_method);
                H02CB_MONITH H02CB_DELEGATE_MONITH = new H02CB_MONITH(monith_h02cb_helper_delegate_method);

                    #region Variable Sizes
                    Int32 leniw = 0;
                    // The integer workspace grows with the problem and the tree depth. For n = 3
                    // and mdepth = 5, leniw = 6 + 3 + 10 = 19.
                    leniw = ((2 * n) + 3) + (2 * mdepth);
                    Int32[] iw = new Int32[leniw];
                    Int32 lenw = 0;
                    // The real workspace size depends on the strategy value held at iwsav[364] in
                    // the saved options, so options set before the call change how much is
                    // allocated.
                    if ((options.iwsav[364] < 1) || ((options.iwsav[364] == 4) || (options.iwsav[364] == 6)))
                    {
                        if ((nclin > 0))
                        {
                            // For example, n = 3, nclin = 2 and mdepth = 5 give 18 + 27 + 10 + 20
                            // = 75 doubles.
                            lenw = ((((2 * ZentaraMaths.Power(n, 2)) + (9 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                        else if ((nclin == 0))
                        {
                            // Without constraints, the n squared term is single and there is no
                            // nclin term. For n = 3 and mdepth = 5 this gives 9 + 27 + 20 = 56.
                            lenw = ((ZentaraMaths.Power(n, 2) + (9 * n)) + (4 * mdepth));
                        }
                    }
                    else if ((options.iwsav[364] == 3) || (options.iwsav[364] == 5))
                    {
                        if ((nclin > 0))
                        {
                            // This branch uses 8n instead of 9n. For n = 3, nclin = 2 and mdepth =
                            // 5 it gives 18 + 24 + 10 + 20 = 72.
                            lenw = ((((2 * ZentaraMaths.Power(n, 2)) + (8 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                        else if ((nclin == 0))
                        {
                            lenw = ((ZentaraMaths.Power(n, 2) + (8 * n)) + (4 * mdepth));
                        }
                    }
                    else if ((options.iwsav[364] == 2))
                    {
                        if ((nclin == 0))
                        {
                            // For this strategy with no constraints there is no quadratic term.
                            // For n = 3 and mdepth = 5 this gives 27 + 1 + 20 = 48.
                            lenw = (((9 * n) + 1) + (4 * mdepth));
                        }
                        else if ((nclin >= n))
                        {
                            lenw = ((((2 * ZentaraMaths.Power(n, 2)) + (9 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                        else
                        {
                            // With fewer constraints than variables, the square uses nclin + 1
                            // instead of n. For n = 4, nclin = 2 and mdepth = 3 this gives 18 + 36
                            // + 10 + 12 = 76.
                            lenw = ((((2 * ZentaraMaths.Power((nclin + 1), 2)) + (9 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                    }
                    else if ((options.iwsav[364] == 1))
                    {
                        if ((nclin == 0))
                        {
                            lenw = (((8 * n) + 1) + (4 * mdepth));
                        }
                        else if ((nclin >= n))
                        {
                            lenw = ((((2 * ZentaraMaths.Power(n, 2)) + (8 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                        else
                        {
                            // This is the same formula with 8n. For n = 4, nclin = 2 and mdepth =
                            // 3 it gives 18 + 32 + 10 + 12 = 72.
                            lenw = ((((2 * ZentaraMaths.Power((nclin + 1), 2)) + (8 * n)) + (5 * nclin)) + (4 * mdepth));
                        }
                    }
                    // If iwsav[364] matches none of the branches, lenw stays 0 and an empty array
                    // is passed.
                    double[] w = new double[lenw];
                    #endregion

                    #region DLL Import
                    // ifail goes in by reference as 1. The caller receives the value the native
                    // routine leaves.
                    ifail = 1;
                    // Workspace here is allocated inside this method, not supplied by the caller,
                    // so its lengths are the ones computed above.
                    H02CBFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref nclin,emx_a, ref lda, bl, bu, cvec,emx_h, ref ldh, qphess,
                    H02CB_DELEGATE_QPHESSH, intvar, ref lintvr, ref mdepth, istate, xs, out obj, ax, clamda, ref strtgy, iw, ref leniw,w, ref lenw,
                    monit, H02CB_DELEGATE_MONITH,extra_ints,extra_doubles, options.lwsav, options.iwsav, options.rwsav, rname_byteArray, rname_len, error_string, error_string_length,
                    ref ifail);
                    #endregion

				if (ifail != 0)
                {
                    String str_error_string = "";
                    /* Build the error message from the contents of the error buffer */
                    String name = "h02cb";
                    System.Text.ASCIIEncoding encoding1 = new System.Text.ASCIIEncoding();
                    String cErrString = encoding1.GetString(error_string);
                    // Tokens are runs of letters, digits, '-', '.' or '+'. Zero bytes in the
                    // unused part of the buffer act as separators.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(cErrString, @"[a-zA-Z0-9---.\+]+");
                    int lenString = matches.Count;
                    // The licence code is handled before the buffer is parsed.
                    if ((ifail ==  -399))
                        str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else if (lenString > 2)
                    {
                        String secondString = matches[1].Value;

                        // A second token that is not an integer makes Parse throw, and the general
                        // handler turns the result into -9000.
                        Int32 digit_6th = Int32.Parse(secondString);
                        
// Several messages share the same ifail value, so the identifier token and the token count both
// have to agree before a message is chosen.
if (((secondString == "99981")) && ((lenString == 4)) && ((ifail == 3)))
                        
                            str_error_string = String.Format("Need to increase depth, mdepth = {0}.", matches[3].Value);
                        
else if (((secondString == "99990")) && ((lenString == 3)) && ((ifail == 4)))
                        
                            str_error_string = String.Format("Basic problem (without integer constraints) unbounded.");
                        
else if (((secondString == "99982")) && ((lenString == 3)) && ((ifail == -1)))
                        
                            str_error_string = String.Format("Halted at your request.");
                        
else if (((secondString == "99991")) && ((lenString == 3)) && ((ifail == 9)))
                        
                            str_error_string = String.Format("Error in designated problem type.");
                        
else if (((secondString == "99983")) && ((lenString == 3)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("No integer solutions found.");
                        
else if (((secondString == "99992")) && ((lenString == 5)) && ((ifail == 11)))
                        
                            str_error_string = String.Format("lwrk is too small. lwrk must be at least LWMIN:\n lwrk = {0}, LWMIN = {1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99984")) && ((lenString == 3)) && ((ifail == 12)))
                        
                            str_error_string = String.Format("Unexpected error in ZENTARA method – contact ZENTARA .");
                        
else if (((secondString == "99993")) && ((lenString == 5)) && ((ifail == 10)))
                        
                            str_error_string = String.Format("liwrk is too small. liwrk must be at least LIWMIN:\n liwrk = {0}, LIWMIN = {1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99994")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, strtgy = {0}.\n Constraint: strtgy >= 0 and strtgy <= 3.", matches[3].Value);
                        
else if (((secondString == "99986")) && ((lenString == 3)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("Invalid input parameter for basic problem.");
                        
else if (((secondString == "99995")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, mdepth = {0}.\n Constraint: mdepth >= 1.", matches[3].Value);
                        
else if (((secondString == "99987")) && ((lenString == 3)) && ((ifail == 7)))
                        
                            str_error_string = String.Format("Basic problem has a reduced Hessian exceeding assigned dimensions.");
                        
else if (((secondString == "99996")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, dimension of array intvar = {0}.\n Constraint: dimension of array intvar >= 1.", matches[3].Value);
                        
else if (((secondString == "99988")) && ((lenString == 3)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("Basic problem requires too many iterations.");
                        
else if (((secondString == "99997")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, first dimension of array a = {0} and nclin = {1}.\n Constraint: first dimension of array a >= Math.Max(1, nclin).", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99989")) && ((lenString == 3)) && ((ifail == 5)))
                        
                            str_error_string = String.Format("Basic problem is infeasible.");
                        
else if (((secondString == "99998")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", matches[3].Value);
                        
else if (((secondString == "99999")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.", matches[3].Value);
                        
else if (((lenString == 3)) && ((ifail ==  -999)))
                        
                            str_error_string = String.Format("Dynamic memory allocation failed.");
                        
                    }
                    // Every nonzero ifail is reported as a warning, even when no message matched;
                    // nothing is thrown.
                    options.Warning("\n  Message \n" + str_error_string + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // Dimension failures come back as -4000 through ZentaraException.
                ifail = e.ErrorNumber;
                String name = "h02cb";
                options.Warning("\n  Message : " + e.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                ifail = -9000;
                String name = "h02cb";
                options.Warning("\n  Message : " + e.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
            return;
        }

        // Delegate type for the native callback that forwards to the qphess parameter of h02cb.
        private delegate void H02CB_QPHESH(H02CB_QPHESS qphess, ref Int32 n, ref Int32 jthcol, IntPtr  h_transpose_ptr, ref Int32 ldh, IntPtr  x_ptr, IntPtr  hx_ptr, IntPtr  iuser_ptr, IntPtr  ruser_ptr, IntPtr  iwsav_ptr);

        // This method is a reverse communication interface delegate method for qphess. It converts between types as needed.
        private static void qphesh_h02cb_helper_delegate_method(H02CB_QPHESS qphess, ref Int32 n, ref Int32 jthcol, IntPtr  h_transpose_ptr, ref Int32 ldh, IntPtr  x_ptr, IntPtr  hx_ptr, IntPtr  iuser_ptr, IntPtr  ruser_ptr, IntPtr  iwsav_ptr)
        {
            // The helper rebuilds a managed copy of h on each call, so changes the callback makes
            // to h never reach native memory.
            double[,] h = new double[ldh, n];
            double[] x = new double[n];
            double[] hx = new double[n];
            double[] h_transpose = new double[ldh * n];
            // The native Hessian is column-major with leading dimension ldh, so element (i, j) is
            // at j*ldh + i. For ldh = 2, element (1,0) is at index 1 and (0,1) at index 2.
            Marshal.Copy(h_transpose_ptr, h_transpose, 0, ldh * n);
            for (int i = 0; i < ldh; i++)
                for (int j = 0; j < n; j++)
                    h[i, j] = h_transpose[j * ldh + i];
            Marshal.Copy(x_ptr, x, 0, n);
            // hx is copied in before the callback as well, so a callback that reads hx sees the
            // native values.
            Marshal.Copy(hx_ptr, hx, 0, n);
            // A fresh options object is built on every callback, which runs the native initialiser
            // each time. Only iwsav is then overwritten with the solver's current values.
            h02cbOptions options = new h02cbOptions();
            // The copy length of 610 matches liwsav in h02cbOptions. Changing that size means
            // changing this count too.
            Marshal.Copy(iwsav_ptr, options.iwsav, 0, 610);
            qphess(n, jthcol, h, x, hx, options);
            // Only hx is written back. Other changes the callback makes to its arguments are
            // discarded.
            Marshal.Copy(hx, 0, hx_ptr, n);
        }

        // This method is a reverse communication interface method for the monith parameter of h02cb. It converts between types as needed.
        /// <summary>
        /// </summary>
        /// 
        /// <param name="monit">
        ///              Type: H02CB_MONIT
        /// </param>
        /// <param name="intfnd">
        ///              Type: System.Int32
        /// </param>
        /// <param name="nodes">
        ///              Type: System.Int32
        /// </param>
        /// <param name="depth">
        ///              Type: System.Int32
        /// </param>
        /// <param name="obj">
        ///              Type: System.Double
        /// </param>
        /// <param name="x_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bstval">
        ///              Type: System.Double
        /// </param>
        /// <param name="bstsol_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bl_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bu_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="n">
        ///              Type: System.Int32
        /// </param>
        /// <param name="halt_boolean_int">
        ///              Type: System.Int32
        /// </param>
        /// <param name="count">
        ///              Type: System.Int32
        /// </param>
        /// <param name="iuser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="ruser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// 
        private delegate void H02CB_MONITH(H02CB_MONIT monit, ref Int32 intfnd, ref Int32 nodes, ref Int32 depth, ref double obj, IntPtr  x_ptr, ref double bstval, IntPtr  bstsol_ptr, IntPtr  bl_ptr, IntPtr  bu_ptr, ref Int32 n, ref Int32 halt_boolean_int, ref Int32 count, IntPtr  iuser_ptr, IntPtr  ruser_ptr);

        // This method is a reverse communication interface delegate method. It converts between types as needed.
        private static void monith_h02cb_helper_delegate_method(H02CB_MONIT monit, ref Int32 intfnd, ref Int32 nodes, ref Int32 depth, ref double obj, IntPtr  x_ptr, ref double bstval, IntPtr  bstsol_ptr, IntPtr  bl_ptr, IntPtr  bu_ptr, ref Int32 n, ref Int32 halt_boolean_int, ref Int32 count, IntPtr  iuser_ptr, IntPtr  ruser_ptr)
        {
            // Each monitor call allocates new arrays of length n, so the arrays the user sees are
            // copies that are not written back.
            double[] x = new double[n];
            double[] bstsol = new double[n];
            double[] bl = new double[n];
            double[] bu = new double[n];
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(bstsol_ptr, bstsol, 0, n);
            Marshal.Copy(bl_ptr, bl, 0, n);
            Marshal.Copy(bu_ptr, bu, 0, n);
            Boolean halt;
            // Any nonzero native flag counts as true.
            halt = ((halt_boolean_int == 0) ? false : true);
            // bstval and count are passed by reference, so changes the callback makes to them
            // reach the native caller.
            monit(intfnd, nodes, depth, obj, x, ref bstval, bstsol, bl, bu, n, ref halt, ref count);
            halt_boolean_int = (halt ? 1 : 0);
        }

        /// <summary>
        /// This is a monitoring subroutine which does nothing. It may be used in all strategies.
        /// </summary>
        /// <param name="intfnd">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: whether an IP solution exists, i.e. \(intfnd = 0\) if none and \(intfnd=1\) if the routine has found already
        /// </param>
        /// <param name="nodes">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of nodes currently in the B&B tree
        /// </param>
        /// <param name="depth">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the current depth of the B&B tree
        /// </param>
        /// <param name="obj">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT: the objective function of the current LP sub-problem
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the values of the variables for the current LP sub-problem
        /// </param>
        /// <param name="bstval">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT: the best (or largest) value of the objective function amongst the IP
        ///solutions yet found. If no IP solution is found, \(\textit{bstval} = - 10^{bigbnd}\)
        /// </param>
        /// <param name="bstsol">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the best solution found so far
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the variables
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the variables
        /// </param>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of variables in the current problem
        /// </param>
        /// <param name="halt">
        ///  
        ///             Type: System.Boolean
        ///  
        ///INPUT: whether the search has been asked to halt
        /// </param>
        /// <param name="count">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT/OUTPUT: \(\textit{intfnd}\), the value of \(\textit{count}\) when the current integer solution was obtained \(\textit{count}\) should \it{not} be changed by h02cbu
        /// </param>
        public static void h02cbu(Int32 intfnd, Int32 nodes, Int32 depth, double obj, double[] x, ref double bstval, double[] bstsol, double[] bl, double[] bu, Int32 n, ref Boolean halt, ref Int32 count)
        {
            /* This procedure does not need to execute anything but has been included for 
			compatibility across the programming languages */

            return;
        }

        /// <summary>
        /// A qphess function for h02cb which computes the product of the Hessian held in h with x.
        /// </summary>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the dimension of the problem
        /// </param>
        /// <param name="jthcol">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the column of the Hessian
        /// </param>
        /// <param name="h">
        ///  
        ///             Rank: 2, (n,ldh)
        ///             Type: System.Double  
        ///  
        ///INPUT: the Hessian \(H\). The array must not be changed
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: a one dimensional array containing the point \(x\)
        /// </param>
        /// <param name="hx">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT/OUTPUT: on exit, hx holds the value of the product of \(H\) with \(x\)
        /// </param>
        /// <param name="options">
        ///              Type: h02cbOptions
        ///  The options object holding the current workspace settings.
        /// </param>
        public static void h02cbv(Int32 n, Int32 jthcol, double[,] h, double[] x, double[] hx, h02cbOptions options)
        {
            /* This delegate method can be used as a template for permissable functor delegates passed to the qphess argument of h02cb */
            /* It serves as an example of the type of function which your own qphess method should implement */
            try
            {
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                Int32 emxsiz_h;
                emxsiz_h = 0;
                // The first dimension used for h depends on iwsav[43]: n when that value is above
                // 3, otherwise 1, so only a single row is needed.
                if ((options.iwsav[43] > 3))
                {
                    emxsiz_h = n;
                }
                else
                {
                    emxsiz_h = 1;
                }

                // An empty h is accepted only when max(n, 1) is 1.
                if ((h.Length == 0) && (Math.Max(n, 1) == 1)) { }
                else
                {
                    if (h.GetLength(0) < emxsiz_h)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the first dimension is less than the required value ",-4000);
                    }
                    if (h.GetLength(1) < Math.Max(n, 1))
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the second dimension is less than the required value ",-4000);
                    }
                    if (emxsiz_h < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the first dimension is negative  ",-4000);
                    }
                    if (Math.Max(n, 1) < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array h : Supplied value for the second dimension is negative  ",-4000);
                    }
                }


                // The copy is [max(n,1), emxsiz_h] and filled as emx_h[n1,n2] = h[n2,n1]. With
                // emxsiz_h = 1, only row 0 of h is read.
                double[,] emx_h = new double[Math.Max(n, 1), emxsiz_h];
                /* Transpose h into column-major order for the native routine */
                for (Int32 n2 = 0; (n2 < emxsiz_h); n2++)
                    for (Int32 n1 = 0; (n1 < Math.Max(n, 1)); n1++)
                        emx_h[n1, n2] = h[n2, n1];

                #region DLL Import
                // The leading dimension passed is emxsiz_h, matching the transposed copy's second
                // dimension.
                E04.E04NFUT(ref n, ref jthcol, emx_h, ref emxsiz_h, x, hx, iuser, ruser, options.iwsav);

                #endregion
            }
            catch (ZentaraException e)
            {
                String name = "e04nfu";
                // Errors here are only reported through the global PrintManager. The method
                // returns normally, and hx is left untouched if the failure happens before the
                // native call.
                PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + name + " returned with an error");
            }
            catch (System.Exception e)
            {
                String name = "e04nfu";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + name + " returned with an error");
            }

            return;
        }

        /// <summary>
        /// Holds h02cb's saved option state. It is passed to the solver, and iwsav in particular
        /// decides the real workspace size computed in h02cb.
        /// </summary>
        public class h02cbOptions
        {
            internal byte[] cwsav;
            internal Int32[] lwsav;
            internal Int32[] iwsav;
            internal double[] rwsav;
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// Static and shared by all h02cbOptions instances. Every constructor, including the
            /// ones the Hessian helper runs, resets it to PrintManager.Warning.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            [DllImport("DTW3A02DA.dll", EntryPoint = "H02WBFT")]
            private static extern void H02WBFT(byte[] rname, Int32 rname_len, byte[] cwsav, Int32 cwsav_element_len, ref Int32 lcwsav, Int32[] lwsav, ref Int32 llwsav, Int32[] iwsav, ref Int32 liwsav, double[] rwsav, ref Int32 lrwsav, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E04NHFT")]
            private static extern void E04NHFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] str, Int32 str_len, ref Int32 dlist, byte[] routine_name, Int32 routine_name_len, Int32[] lwsav, Int32[] iwsav, double[] rwsav, ref Int32 inform);

            /// <summary>
            /// These lengths are passed to the initialiser by reference and must agree with the
            /// arrays allocated in the constructor. The Hessian helper also relies on liwsav being
            /// 610.
            /// </summary>
            internal Int32 lcwsav = 1;
            internal Int32 cwsav_element_len = 1;
            internal Int32 llwsav = 120;
            internal Int32 liwsav = 610;
            internal Int32 lrwsav = 475;
            private byte[] errbuf = new byte[200];
            private Int32 errbuf_len = 200;

            /// <summary>
            /// Empty constructor for type H02CB
            /// </summary>
            public h02cbOptions()
            {
                // This resets the shared static logger, so building an instance inside a callback
                // also discards a custom Warning.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;
                // Assign tuned memory for H02CB
                cwsav = new byte[lcwsav];
                // The arrays must be allocated before H02WBFT, which writes the initial option
                // values into them.
                lwsav = new Int32[llwsav];
                iwsav = new Int32[liwsav];
                rwsav = new double[lrwsav];

                cwsav_element_len = 1;
                // Initialising routine workspace array
                Int32 ifail = 1;
                // Character arrays for the parameters
                String name;
                byte[] byteArray1 = new byte[6];
                name = "H02CBF";
                byte[] name_byteArray = ZentaraUtils.GetByteArrayFromString(name,6, byteArray1);
                Int32 name_len = 6;
                H02WBFT(name_byteArray, name_len, cwsav, cwsav_element_len, ref lcwsav, lwsav, ref llwsav, iwsav, ref liwsav, rwsav, ref lrwsav,
                 errbuf, errbuf_len, ref ifail);

                String str_error_string = "";
                String name1 = "H02WBF";
                // Initialisation failures only produce a warning; the instance is still created.
                if ((ifail ==  -399))
                {
                    str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name1 + " returned with ifail = " + ifail + "\n");
                }
                else if (ifail != 0)
                {
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name1 + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Reads options from a string.
            /// </summary>
            /// 
            /// <param name="str">
            ///              Type: System.String
            ///  
            /// On Entry: A single option string.
            /// </param>
            public void Set(string str)
            {
                // Make the call to the Menu LinkInterface
                Int32 dummylist = 0;
                String routine_name;
                byte[] byteArray0 = new byte[6];
                routine_name = "H02CBF";
                byte[] routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(routine_name,6, byteArray0);
                Int32 routine_name_len = 6;
                Int32 ifail = 1;
                Int32 str_len = str.Length;
                // One option line per call. The native parser updates the saved arrays in place,
                // so a later Set overrides an earlier one.
                E04NHFT(this.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length, new byte[str.Length]), str_len,
                 ref dummylist, routine_name_byteArray, routine_name_len, lwsav, iwsav, rwsav, ref ifail);

                String str_error_string = "";
                String name = "E04NHF";
                // Parse failures only produce a warning, and the saved arrays keep whatever the
                // parser left.
                if ((ifail ==  -399))
                {
                    str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name + " returned with ifail = " + ifail + "\n");
                }
                else if (ifail != 0)
                {
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name + " returned with ifail = " + ifail + "\n");
                }
                return;
            }

            /// <summary>
            /// Reads options from a file.
            /// </summary>
            ///
            /// <param name="sr">
            ///              Type: DataReader
            ///  
            /// The sr DataReader to read the options file.
            /// </param>
            public void Set(DataReader sr)
            {
                // Lines before the first line starting with "Begin" are skipped.
                Regex routineStart = new Regex(@"^\s*Begin");
                // The block ends at a line starting with "End" or "*", after optional whitespace.
                Regex routineEnd = new Regex(@"^\s*(\*|End)");

                // Find list start
                string line = sr.ReadLine();
                if (!routineStart.IsMatch(line))
                {
                    line = sr.ReadLine();
                    while (!routineStart.IsMatch(line))
                        line = sr.ReadLine();
                }

                // The "Begin" line is not applied as an option.
                line = sr.ReadLine();
                // End of input also ends the block, so every line after "Begin" is applied when no
                // end line follows.
                while ((line != null) && !routineEnd.IsMatch(line))
                {
                    Set(line);
                    line = sr.ReadLine();
                }
            }

            public PrintManager.MessageLogger Message
            {
                get { return mlogger; }
                set { mlogger = value; }
            }

            /// <summary>
            /// Backed by the static field, so this setting is class-wide.
            /// </summary>
            public PrintManager.MessageLogger Warning
            {
                get { return warning; }
                set { warning = value; }
            }
        }
    }
}
