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
        /// The native entry takes every array flat; a two-dimensional argument must already be
        /// column-major. The last four arguments carry the saved option state, a 200-byte message
        /// buffer, its length, and ifail.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "H02BBFT")]
        private static extern void H02BBFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 itmax, ref Int32 msglvl, ref Int32 n, ref Int32 m, [In] double[,] a, ref Int32 lda, [In] double[] bl, [In] double[] bu, [In] Int32[] intvar, [In] double[] cvec, ref Int32 maxnod, ref Int32 intfst, ref Int32 maxdpt, ref double toliv, ref double tolfes, ref double bigbnd, [In, Out] double[] x, out double objmip, [Out] Int32[] iwork, ref Int32 liwork, [Out] double[] rwork, ref Int32 lrwork, [In, Out] Int32[] lwsav_boolean_int_array, [In, Out] Int32[] iwsav, [In, Out] double[] rwsav, byte[] errbuf, int errbuf_len, ref Int32 ifail);
        /// <summary>
        /// h02bb uses implicit enumeration and branch and bound methods to compute an optimal integer solution (IP solution) to the linear programming (LP) problem when some or all of the decision variables are integer variables.
        /// See the TalteRia for .NET documentation page for h02bb for further details.
        /// </summary>
        /// 
        /// 
        /// Arguments not described in the parameter list are described in the TalteRia for .NET documentation page for h02bb.
        /// 
        /// <param name="itmax">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the maximum number of iterations allowed by h02bb
        /// </param>
        /// <param name="msglvl">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the required level of output by h02bb
        /// </param>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of decision variables involved in the IP
        /// </param>
        /// <param name="m">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of constraints in the IP, excluding the bounds \(bl\) and \(bu\) on the variables
        /// </param>
        /// <param name="a">
        ///  
        ///             Rank: 2, (m,n), size ((max(1,m),n))
        ///             Type: System.Double  
        ///  
        ///INPUT: the coefficient matrix \(A\) ( \(\text{m} \text{ by n}\) ) in the constraints (see \(bl\) and \(bu\) below) on the LP problem. \(a[i - 1,j - 1]\) must contain the element \(a_{ij}\).
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n+m), size (n+m)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the \(\text{n} + \text{m}\) variables, i.e., on the \(x_{j}\) and \(\text{m}\) slacks giving \(Ax\). 
        /// 
        ///Use an element of \(bl\) less than or equal to \(-10^{\text{bigbnd}}\) to specify an unbounded variable below. The use of \(10^{- 8}\) for \(bigbnd\) is suggested.
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n+m), size (n+m)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the \(\text{n} + \text{m}\) variables.
        /// 
        ///Use an element of \(bu\) greater than or equal to \(10^{\text{bigbnd}}\) to specify an unbounded variable above. The use of \(10^{- 8}\) for \(bigbnd\) is suggested.
        /// 
        ///Note that the value set for \(bigbnd\) is required for scaling  and so must always be consistent with the bounds given in \(bl\) and \(bu\).
        /// </param>
        /// <param name="intvar">
        ///  
        ///             Rank: 1, (n), size (n)
        ///             Type: System.Int32  
        ///  
        ///INPUT: defines whether each of the \(\text{n}\) decision variables is an integer or a continuous variable. Let \(intvar[i - 1] = 1\) if \(x_{i}\) is to be an integer variable, or \(intvar[i - 1] = 0\) if \(x_{i}\) is a continuous variable.
        /// </param>
        /// <param name="cvec">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the coefficients of the vector \(c\) of linear objective term 
        /// </param>
        /// <param name="maxnod">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the upper estimate on the maximum number of nodes to be set-up in the branch and bound tree
        /// </param>
        /// <param name="intfst">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the level of tree searching. \(\text{intfst} = 2\), \(\text{intfst} = 1\) or \(\text{intfst} = 0\) gives depth first, breadth first and best first strategies, respectively
        /// </param>
        /// <param name="maxdpt">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the upper estimate for the maximum depth of the branch and bound tree
        /// </param>
        /// <param name="toliv">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT/OUTPUT: if \(\text{toliv} < 0\), internal defaults will be used for all parameters that are concerned with the accuracy, integer feasibility and termination tests. 
        /// 
        ///If \(\text{toliv} \geq 0\), the values supplied explicitly for \(\textit{toliv},tolfes,bigbnd\) (\(\geq 0\)) will be used.
        /// 
        ///On exit with \(\mbox{ifail} = 0\), \(toliv\) contains the largest absolute deviation from an integer allowed when deciding if a variable has an integer value in an IP solution.
        /// 
        ///When \(\mbox{ifail} = 0\) the branch and bound tree has been searched exhaustively for the best solution (optimal solution) and no positive term is assigned to \(\textit{toliv}\). When \(\mbox{ifail} \neq 0\), a positive term is assigned to \(\textit{toliv}\) for information purposes if its entry value is less than \(\sqrt{eps}\), \(eps\) being the machine precision<!--index machine precision -->.
        /// </param>
        /// <param name="tolfes">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT/OUTPUT: \(\textit{tolfes}\) is the feasibility tolerance used in checking the IP solutions obtained after rounding of integer variables whose (continuous) LP values were found to be within \(\textit{toliv}\) of integer variables
        /// 
        ///On exit with \(\mbox{ifail} = 0\), the element \(x_{i}\) of LP solution obtained before rounding and for which \(|x_{i} - {\rm NINT}(x_{i})| =\) maximum integer deviation of the \(\textit{toliv}\) integer variables, is assigned to \(\textit{tolfes}\), if it is positive, for information purposes. \(\mbox{NINT}(x)\) returns the nearest whole number to \(x\).
        /// </param>
        /// <param name="bigbnd">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT/OUTPUT: \(\textit{bigbnd}\) defines a positive value such that all bounds greater than \(10^{bigbnd}\) in absolute value are to be regarded as infinite (non-existent). \(\textit{bigbnd}\) is used by routines in the scaling procedure to detect such (no longer necessary) values and to make the appropriate scaling adjustment. It also used in the procedure for reviewing the feasibility of the node problem instances during the search
        /// 
        ///On exit: the value \(10^{bigbnd}\) is assigned to \(\textit{bigbnd}\) if on entry \(\textit{bigbnd} > 0\). If, on entry, \(\textit{bigbnd} \leq 0\), then \(10^{10}\) is used as the \(\textit{bigbnd}\) value
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: an initial estimate of the solution to the ip problem
        ///OUTPUT: an IP solution obtained by rounding the LP solution of variables which were found to have deviations from the integer values not greater than \(toliv\)
        /// </param>
        /// <param name="objmip">
        ///  
        ///             Type: System.Double
        ///  
        ///OUTPUT: the objective value for the IP solution returned in \(x\).
        /// </param>
        /// <param name="iwork">
        ///  
        ///             Rank: 1, (liwork)
        ///             Type: System.Int32  
        ///  
        ///WORKSPACE INPUT/OUTPUT: this parameter will be set internally. Its dimension (liwork) is the length of the supplied array.
        /// </param>
        /// <param name="rwork">
        ///  
        ///             Rank: 1, (lrwork), size (lrwork)
        ///             Type: System.Double  
        ///  
        ///WORKSPACE INPUT/OUTPUT: this parameter will be set internally. Its dimension (lrwork) is the length of the supplied array.
        /// </param>
        /// <param name="options">
        ///              Type: h02bbOptions
        ///  You should configure h02bb options using an instance of the h02bbOptions class.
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
        ///    <term>1</term>
        ///    <description>   NW_NO_FEAS_SOL_EXISTS  The problem does not have a feasible integer solution.</description>
        ///   </item>
        ///   <item>
        ///    <term>11</term>
        ///    <description>   NE_W_REAL_DECISION  Not enough workspace to solve problem.</description>
        ///   </item>
        ///   <item>
        ///    <term>8</term>
        ///    <description>   NW_MAXWORK_CHANGED  maxdpt is too small to solve the problem:  maxdpt = "{iv[0]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>10</term>
        ///    <description>   NE_W_NO_INTSOLFND  No feasible solution was found for the number of nodes investigated in the B&B tree.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_BOUNDS_INCONSIST  On entry, NERROR bounds are infinite or inconsistent. NERROR = "{iv[0]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>9</term>
        ///    <description>   NE_W_USRINT_BESTPT  The IP solution returned is the best solution for the number of nodes investigated in the B&B tree.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INITIAL  On entry, the dimension of iwork is too small: dimension of array iwork = "{iv[0]}". iwork must be of dimension (at least){iv[1]}.</description>
        ///   </item>
        ///   <item>
        ///    <term>8</term>
        ///    <description>   NE_MAX_DPT_TOO_SMALL  Maximum depth value is too small. Increase value of the depth allocated to maxdpt and rerun h02bb.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_BOUNDS_INCONSIST  On entry, the dimension of rwork is too small: dimension of array rwork = "{iv[0]}". rwork must be of dimension (at least){iv[1]}.</description>
        ///   </item>
        ///   <item>
        ///    <term>7</term>
        ///    <description>   NW_ITER_TERMINATED  Search of a branch was terminated due to iteration limit.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INVALID_INTEGER_4  On entry, maxdpt = "{iv[0]}". Constraint: maxdpt >= 2.</description>
        ///   </item>
        ///   <item>
        ///    <term>4</term>
        ///    <description>   NW_ITER_LIMIT  Iteration limit reached without finding a solution.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INVALID_ARRAY_ELEM_INT_1D  On entry, element "{iv[0]}" of intvar != 0 , 1: intvar["{iv[1] - 1}"] = "{iv[2]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>3</term>
        ///    <description>   NE_INFEASIBLE  The LP does not have a feasible solution.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INVALID_INTEGER_2  On entry, first dimension of array a = "{iv[0]}" and m = "{iv[1]}". Constraint: first dimension of array a >= max(1, m).</description>
        ///   </item>
        ///   <item>
        ///    <term>2</term>
        ///    <description>   NE_UNBOUNDED  The LP solution is unbounded.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INVALID_INTEGER_1  On entry, m = "{iv[0]}". Constraint: m >= 0.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NE_INVALID_INTEGER_1  On entry, n = "{iv[0]}". Constraint: n > 0.</description>
        ///   </item>
        ///   <item>
        ///    <term> -399</term>
        ///    <description>   Your licence key may have expired or may not have been installed correctly.</description>
        ///   </item>
        ///   <item>
        ///    <term> -4000</term>
        ///    <description>   Invalid dimension for array a.</description>
        ///   </item>
        ///   <item>
        ///    <term> -9000</term>
        ///    <description>   Execution failed.</description>
        ///   </item>
        /// </list>
        /// </param>
        public static void h02bb(ref Int32 itmax, Int32 msglvl, Int32 n, Int32 m, double[,] a, double[] bl, double[] bu, Int32[] intvar, double[] cvec, Int32 maxnod, Int32 intfst, Int32 maxdpt, ref double toliv, ref double tolfes, ref double bigbnd, double[] x, out double objmip, Int32[] iwork, double[] rwork, h02bbOptions options, out Int32 ifail)
        {
            // Both out parameters are set first, so they hold defined values even when validation
            // throws before the native call.
            objmip = 0;
            ifail = 0;
            try
            {
                // .NET Error strings
                byte[] error_string = new byte[200];
                // This length is passed alongside the buffer. It must match the buffer size,
                // because the native side writes its message tokens into it.
                Int32 error_string_length = 200;
                // Make the call to the Link Native Code
                Int32 sorder = 1;
                // The workspace lengths come from the arrays the caller supplied, so the caller
                // decides how much workspace the native routine gets.
                Int32 liwork = iwork.GetLength(0);
                Int32 lrwork = rwork.GetLength(0);
                Int32 lda;
                // The leading dimension is never below 1, even for m = 0. For example, m = 0 gives
                // lda = 1 and m = 3 gives lda = 3.
                lda = Math.Max(1, m);
                Int32 emxsiz_a;
                // emxsiz_a is the column count used for a. It stays 0 when m is negative, so the
                // copy below allocates an empty array and the native routine sees m itself.
                emxsiz_a = 0;
                if ((m > 0))
                {
                    // With general constraints, every one of the n columns of a is needed.
                    emxsiz_a = n;
                }
                else if ((m == 0))
                {
                    // With no constraints, a is only a placeholder of one column, and an empty
                    // array is accepted as well.
                    emxsiz_a = 1;
                }

                // An empty a is allowed only when m = 0. Any other shape must cover lda rows and
                // emxsiz_a columns.
                if ((a.Length == 0) && (emxsiz_a == 1)) { }
                else
                {
                    // These checks compare the caller's array with the sizes worked out above. The
                    // sizes passed to the native routine do not depend on a's real bounds, so a
                    // smaller array is rejected here instead of being read past its end.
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


                // The copy is sized [columns, rows], so its row-major layout is the column-major
                // layout of a. For m = 3 and n = 4, emx_a is 4 by 3 and a[2,1] lands at
                // emx_a[1,2].
                double[,] emx_a = new double[emxsiz_a, lda];
                /* Transpose a into column-major order for the native routine */
                if ((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
                {
                    // When a is non-empty, only the first lda rows and emxsiz_a columns are
                    // copied, so extra rows or columns in the caller's array are ignored.
                    for (int i = 0; (i < lda); i++)
                        for (int j = 0; (j < emxsiz_a); j++)
                            emx_a[j, i] = a[i, j];
                }

                    #region DLL Import
                    // ifail is passed by reference and set to 1 just before the call. What the
                    // caller gets back is whatever the native routine leaves in it.
                    ifail = 1;
                    // The options' saved arrays are passed in place, so option settings made
                    // through Set reach the solver. The native routine may also update those
                    // arrays.
                    H02BBFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref itmax, ref msglvl,ref n, ref m, emx_a, ref lda, bl, bu, intvar,
                     cvec, ref maxnod, ref intfst, ref maxdpt, ref toliv,ref tolfes, ref bigbnd, x, out objmip,iwork, ref liwork, rwork, ref lrwork,
                     options.lwsav, options.iwsav, options.rwsav, error_string, error_string_length, ref ifail);
                    #endregion

				// Nonzero codes include warnings as well as errors. Every nonzero code produces a
				// warning message, and nothing is thrown to the caller.
				if (ifail != 0)
                {
                    String str_error_string = "";
                    /* Build the error message from the contents of the error buffer */
                    String name = "h02bb";
                    System.Text.ASCIIEncoding encoding1 = new System.Text.ASCIIEncoding();
                    // The whole 200-byte buffer is decoded. Unused zero bytes fall outside the
                    // token pattern, so they only separate tokens.
                    String cErrString = encoding1.GetString(error_string);
                    // A token is a run of letters, digits, '-', '.' or '+'. Token 1 identifies the
                    // message, tokens from 3 onward are the values put into the text, and the
                    // token count tells apart messages that share an identifier.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(cErrString, @"[a-zA-Z0-9---.\+]+");
                    int lenString = matches.Count;
                    // The licence code is checked before any parsing, so its message does not
                    // depend on what is in the buffer.
                    if ((ifail ==  -399))
                        str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else if (lenString > 2)
                    {
                        // This branch runs only with at least three tokens, so matches[1] always
                        // exists here.
                        String secondString = matches[1].Value;

                        // If the second token is not an integer, Parse throws. The general handler
                        // below then replaces the native ifail with -9000.
                        Int32 digit_6th = Int32.Parse(secondString);
                        
// A message is chosen only when the identifier, the token count and ifail all agree. If nothing
// matches, the warning below is still issued with an empty message and the native ifail.
if (((secondString == "99990")) && ((lenString == 3)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("The problem does not have a feasible integer solution.");
                        
else if (((secondString == "99982")) && ((lenString == 3)) && ((ifail == 11)))
                        
                            str_error_string = String.Format("Not enough workspace to solve problem.");
                        
else if (((secondString == "99991")) && ((lenString == 4)) && ((ifail == 8)))
                        
                            str_error_string = String.Format("maxdpt is too small to solve the problem:\n maxdpt = {0}.", matches[3].Value);
                        
else if (((secondString == "99983")) && ((lenString == 3)) && ((ifail == 10)))
                        
                            str_error_string = String.Format("No feasible solution was found for the number of nodes\ninvestigated in the B&B tree.");
                        
else if (((secondString == "99992")) && ((lenString == 4)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, NERROR bounds are infinite or inconsistent.\nNERROR = {0}.\nFor further advisory details set msglvl > 2.", matches[3].Value);
                        
else if (((secondString == "99984")) && ((lenString == 3)) && ((ifail == 9)))
                        
                            str_error_string = String.Format("The IP solution returned is the best solution for\nthe number of nodes investigated in the B&B tree.");
                        
else if (((secondString == "99993")) && ((lenString == 5)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, the dimension of iwork is too small:\n dimension of array iwork = {0}.\n iwork must be of dimension (at least){1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99985")) && ((lenString == 3)) && ((ifail == 8)))
                        
                            str_error_string = String.Format("Maximum depth value is too small. Increase maxdpt and rerun H02BB.");
                        
else if (((secondString == "99994")) && ((lenString == 5)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, the dimension of rwork is too small:\n dimension of array rwork = {0}.\n rwork must be of dimension (at least){1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99986")) && ((lenString == 3)) && ((ifail == 7)))
                        
                            str_error_string = String.Format("Search of a branch was terminated due to iteration limit.");
                        
else if (((secondString == "99995")) && ((lenString == 4)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, maxdpt = {0}.\n Constraint: maxdpt >= 2.", matches[3].Value);
                        
else if (((secondString == "99987")) && ((lenString == 3)) && ((ifail == 4)))
                        
                            str_error_string = String.Format("Iteration limit reached without finding a solution.");
                        
else if (((secondString == "99996")) && ((lenString == 6)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, element {0} of intvar != 0 , 1:\n intvar[({1})-1] = {2}.", matches[3].Value, matches[4].Value, matches[5].Value);
                        
else if (((secondString == "99988")) && ((lenString == 3)) && ((ifail == 3)))
                        
                            str_error_string = String.Format("The LP does not have a feasible solution.");
                        
else if (((secondString == "99997")) && ((lenString == 5)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, first dimension of array a = {0} and m = {1}.\n Constraint: first dimension of array a >= Math.Max(1, m).", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99989")) && ((lenString == 3)) && ((ifail == 2)))
                        
                            str_error_string = String.Format("The LP solution is unbounded.");
                        
else if (((secondString == "99998")) && ((lenString == 4)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, m = {0}.\n Constraint: m >= 0.", matches[3].Value);
                        
else if (((secondString == "99999")) && ((lenString == 4)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.", matches[3].Value);
                        
                    }
                    // The warning goes through the options instance's logger and always includes
                    // the routine name and the ifail value.
                    options.Warning("\n  Message \n" + str_error_string + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // Dimension checks throw this exception type with -4000, which becomes the
                // returned ifail.
                ifail = e.ErrorNumber;
                String name = "h02bb";
                options.Warning("\n  Message : " + e.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Any other exception, including a failed parse of the message buffer, is reported
                // as -9000.
                ifail = -9000;
                String name = "h02bb";
                options.Warning("\n  Message : " + e.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
            return;
        }

        /// <summary>
        /// Holds the saved option state for h02bb as four arrays sized by the l*wsav fields below.
        /// The constructor fills them through the native initialiser, and they are passed to every
        /// solver call made with this instance.
        /// </summary>
        public class h02bbOptions
        {
            internal byte[] cwsav;
            internal Int32[] lwsav;
            internal Int32[] iwsav;
            internal double[] rwsav;
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// This field is static, so all h02bbOptions instances share one warning logger. Each
            /// constructor resets it to PrintManager.Warning, and setting Warning on one instance
            /// changes it for all of them.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            [DllImport("DTW3A02DA.dll", EntryPoint = "H02WBFT")]
            private static extern void H02WBFT(byte[] rname, Int32 rname_len, byte[] cwsav, Int32 cwsav_element_len, ref Int32 lcwsav, Int32[] lwsav, ref Int32 llwsav, Int32[] iwsav, ref Int32 liwsav, double[] rwsav, ref Int32 lrwsav, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E04NMFT")]
            private static extern void E04NMFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] str, Int32 str_len, ref Int32 dlist, byte[] routine_name, Int32 routine_name_len, Int32[] lwsav, Int32[] iwsav, double[] rwsav, ref Int32 inform);

            /// <summary>
            /// These lengths are passed to the native initialiser by reference and size the arrays
            /// allocated in the constructor. Changing one without the other breaks the match
            /// between the array size and the length the native side is told.
            /// </summary>
            internal Int32 lcwsav = 1;
            internal Int32 cwsav_element_len = 80;
            internal Int32 llwsav = 120;
            internal Int32 liwsav = 610;
            internal Int32 lrwsav = 475;
            private byte[] errbuf = new byte[200];
            private Int32 errbuf_len = 200;

            /// <summary>
            /// Empty constructor for type H02BB
            /// </summary>
            public h02bbOptions()
            {
                // The constructor resets the shared static logger, so a custom Warning set earlier
                // is lost whenever a new instance is created.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;
                // Assign tuned memory for H02BB
                cwsav = new byte[lcwsav * 80];
                // The arrays must be allocated before H02WBFT runs, because that call writes its
                // initial values into them.
                lwsav = new Int32[llwsav];
                iwsav = new Int32[liwsav];
                rwsav = new double[lrwsav];

                cwsav_element_len = 80;
                // Initialising routine workspace array
                Int32 ifail = 1;
                // Character arrays for the parameters
                String name;
                byte[] byteArray1 = new byte[6];
                name = "H02BBF";
                // The routine name is passed as exactly 6 bytes with its length, which tells the
                // initialiser which routine's option state to set up.
                byte[] name_byteArray = ZentaraUtils.GetByteArrayFromString(name,6, byteArray1);
                Int32 name_len = 6;
                H02WBFT(name_byteArray, name_len, cwsav, cwsav_element_len, ref lcwsav, lwsav, ref llwsav, iwsav, ref liwsav, rwsav, ref lrwsav,
                 errbuf, errbuf_len, ref ifail);

                String str_error_string = "";
                String name1 = "H02WBF";
                // Initialisation failures only produce a warning. The instance is still created,
                // holding whatever the native call left in the arrays.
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
                routine_name = "H02BBF";
                // The name given here must match the one given at initialisation, so options are
                // stored for the same routine whose state the arrays hold.
                byte[] routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(routine_name,6, byteArray0);
                Int32 routine_name_len = 6;
                Int32 ifail = 1;
                // The length passed is the number of characters, and the byte array is built with
                // that same length.
                Int32 str_len = str.Length;
                // Each call handles one option line. The native parser updates lwsav, iwsav and
                // rwsav in place, so the order of Set calls decides which value wins.
                E04NMFT(this.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length, new byte[str.Length]), str_len,
                 ref dummylist, routine_name_byteArray, routine_name_len, lwsav, iwsav, rwsav, ref ifail);

                String str_error_string = "";
                String name = "E04NMF";
                // A bad option only produces a warning. The arrays keep whatever the native parser
                // left in them.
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
                // An options file is read as a block. Lines before the first line starting with
                // "Begin" (leading whitespace allowed) are skipped.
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

                // The "Begin" line itself is never passed to Set.
                line = sr.ReadLine();
                // Reading also stops at end of input, so a missing end line is accepted and every
                // remaining line is applied.
                while ((line != null) && !routineEnd.IsMatch(line))
                {
                    Set(line);
                    line = sr.ReadLine();
                }
            }

            /// <summary>
            /// This logger receives the native routine's printed output for calls made with this
            /// instance; only the warning logger is shared.
            /// </summary>
            public PrintManager.MessageLogger Message
            {
                get { return mlogger; }
                set { mlogger = value; }
            }

            /// <summary>
            /// The getter and setter use the static field, so this property behaves as a class-wide
            /// setting.
            /// </summary>
            public PrintManager.MessageLogger Warning
            {
                get { return warning; }
                set { warning = value; }
            }
        }

    }
}
