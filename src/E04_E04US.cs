using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
namespace TalteRia
{        
		/// <summary>
        /// Class E04
        /// Contains methods for optimization
        /// </summary>
        public static partial class E04
        {
            /// <summary>
            /// <p><b>e04us</b> is a function to find an optimization solution to a general function subject to linear and nonlinear constraints.</p>
            /// </summary>
            /// <param name="m">
            /// An integer variable.
            /// Input
            /// On entry: 
            /// m, the total number of residuals.
            /// <pre>.</pre>
            /// <share>m >= 1.</share>
            /// </param>
            /// <param name="n">
            /// An integer variable.
            /// Input
            /// On entry: 
            /// n, the number of variables.
            /// <pre>.</pre>
            /// <share>n >= 1.</share>
            /// </param>
            /// <param name="nclin">
            /// An integer variable.
            /// Input
            /// On entry: 
            /// nclin, the number of general linear constraints.
            /// <pre>.</pre>
            /// <share>nclin >= 0.</share>
            /// </param>
            /// <param name="ncnln">
            /// An integer variable.
            /// Input
            /// On entry: 
            /// ncnln, the number of nonlinear constraints.
            /// <pre>.</pre>
            /// <share>ncnln >= 0.</share>
            /// </param>
            /// <param name="a">
            /// An two-dimensional array of dimension (nclin, n).
            /// Input/Output
            /// On entry: 
            /// the ith row of a must contain the ith row of the matrix A of general linear constraints.
            /// On exit: 
            /// the array a is overwritten.
            /// <p>If nclin = 0,  array a is not referenced.</p>
            /// </param>
            /// <param name="bl">
            /// An array of dimension number of variables + number of linear constraints + number of nonlinear constraints.
            /// Input/Output
            /// On entry: 
            /// bl must contain the lower bounds for all the constraints in the following order. The first n elements of bl must contain the lower bounds on the variables, the next nclin elements must contain the lower bounds for the general linear constraints (if any), the next ncnln elements must contain the lower bounds for the nonlinear constraints (if any). To specify a nonexistent lower bound (i.e.,   <c>bl[j -1] ≤  -bigbnd</c>), set <c>bl[j-1]= -infinity</c>.
            /// On exit: 
            /// the contents of bl are unchanged.
            /// </param>
            /// <param name="bu">
            /// An array of dimension number of variables + number of linear constraints + number of nonlinear constraints.
            /// Input/Output
            /// On entry: 
            /// bu must contain the upper bounds for all the constraints in the following order. The first n elements of bu must contain the upper bounds on the variables, the next nclin elements must contain the upper bounds for the general linear constraints (if any), the next ncnln elements must contain the upper bounds for the nonlinear constraints (if any). To specify a nonexistent upper bound (i.e.,  <c>bu[j -1] ≥  bigbnd</c>), set <c>bu[j-1]= infinity</c>.
            /// On exit: 
            /// the contents of bu are unchanged.
            /// </param>
            /// <param name="y">
            /// An array of dimension m.
            /// Input
            /// </param>
            /// <param name="confun">
            /// Confun is a void function.
            /// Input
            /// confun must calculate the vector c(x) of nonlinear constraint functions and (optionally) their Jacobian matrix C(x) = ∂ci(x)/xj   at a specified point x of  (x1,x2,...,xn)    where i = 1,2,...,ncnln and j = 1,2,...,n.
            /// <para>Signature:</para>
            /// <code>
            /// public static void confun(ref int mode, int ncnln, int n, int[] needc, double[] x, double[] c, double[,] cjac, int nstate);
            /// </code>
            /// </param>
            /// <param name="objfun">
            /// Objfun is a void function.
            /// Input
            /// If objfun is the function supplied by the user, objfun must calculate the vector f(x) of objective residuals and (optionally) their first derivatives at a specified point x.
            /// <par>
            /// User must declare objfun as follow:
			/// <para>Signature:</para>
			/// <code>
			/// public static void objfun(ref int mode, int m, int n, int needfi, double[] x, double[] f, double[,] fjac, int nstate);
			/// </code>
			/// </par>
            /// </param>
            /// <param name="iter">
            /// An integer variable.
            /// Output
            /// On exit: 
            /// the total number of iterations performed. 
            /// </param>
            /// <param name="istate">
            /// An array of dimension number of variables + number of linear constraints + number of nonlinear constraints.
            /// Input/Output
            /// On entry: 
            /// if Cold Start (the default), then istate need not be initialized.
            /// If Warm Start, then istate must be set to indicate the desired status of the associated constraint at the start of the feasibility phase.
            /// On exit: 
            /// the status of the constraints in the working set at the point returned in x. Normally each component of istate will be 0, 1 , 2 , 3 or 4 . Other values will only occur if the value of inform shows an abnormal error exit. 
            /// </param>
            /// <param name="c">
            /// An array of dimension ncnln.
            /// Output
            /// On exit: 
            /// if inform = 0, 6  or 7, c returns the values of the nonlinear constraint functions at the final iterate, x. If inform = 0  and Verify Level  is not None , c will contain c(x)  evaluated by calling the user-supplied function confun once more as specified for Verify Level in Section 12.4. 
            /// Otherwise, if inform ≠ 0, confun was last called with mode = 2  and, although the values of the nonlinear constraint functions at the final iterate, x, were not returned by confun, they may be found using the output value, istate. See the description of istate for the possibilities. 
            /// </param>
            /// <param name="cjac">
            /// An two-dimensional array of dimension (ncnln, n).
            /// Input/Output
            /// On entry: 
            /// if Cold Start (the default), then cjac need not be initialized.
            /// On exit: 
            /// contains the Jacobian matrix of the nonlinear constraint functions at the final iterate, x. If inform = 0  and Verify Level  is not None , then cjac will contain C(x)  evaluated by calling confun once more as specified for Verify Level in subsection 12.4. If Verify Level  is None,  then the returned value of cjac is determined by confun, and the final value of mode in confun determines what is assigned the Function. Value option.
            /// </param>
            /// <param name="f">
            /// An array of dimension m.
            /// Output
            /// On exit: 
            /// if inform = 0 , 6  or 7, f returns the values of the objective functions at the final iterate, x. If inform = 0  and Verify Level  is not None , f will contain f(x) evaluated by calling objfun once more as specified for Verify Level in subsection 12.4. Otherwise, if inform ≠ 0 , objfun was last called with mode = 2  and, although the values of the objective functions at the final iterate, x, were not returned by objfun, they may be found using the output value, istate. See the description of istate for the possibilities. 
            /// </param>
            /// <param name="fjac">
            /// An two-dimensional array of dimension (m, n).
            /// Input/Output
            /// On entry: 
            /// if cold start (the default), then fjac need not be initialized.
            /// On exit: 
            /// contains the Jacobian matrix of the objective functions at the final iterate, x. If inform = 0  and Verify Level  is not None , then fjac will contain fjac(x) evaluated by calling objfun once more as specified for Verify Level in subsection 12.4. If Verify Level  is None , then the returned value of fjac is determined by objfun, and the final value of mode in objfun determines what is assigned the Function Value option. 
            /// </param>
            /// <param name="clamda">
            /// An array of dimension number of variables + number of linear constraints + number of nonlinear constraints.
            /// Input/Output
            /// On entry: 
            /// if Cold Start (the default), then clamda need not be initialized.
            /// Otherwise, if Warm Start, then clamda must contain multipliers for an initial working set.
            /// On exit: 
            /// contains the values of the Lagrange multipliers for the last major iteration.
            /// </param>
            /// <param name="objf">
            /// A double variable.
            /// Output
            /// On exit: 
            /// the value of the objective function at the final iterate, i.e., the final value   of [f(x)Tf(x)].
            /// </param>
            /// <param name="r">
            /// An two-dimensional array of dimension (n, n).
            /// Input/Output
            /// On entry: 
            /// if Cold Start (the default), then r need not be initialized.
            /// On exit: 
            /// contains the upper triangular matrix R at the final point, where R is the Cholesky factor of the approximate Hessian of the Lagrangian function (not of [f(x)T f(x)]).
            /// </param>
            /// <param name="x">
            /// An array of dimension n.
            /// Input/Output
            /// On entry: 
            /// x must be set to an initial estimate of the solution. Note: e04usf is sometimes very sensitive to the 
            /// initial estimate, so it is advisable to experiment with different values in case of difficulty.
            /// On exit: 
            /// contains the final estimate of the solution.
            /// </param>
			/// <param name="ifail">
			/// An integer variable.
			/// Output
			/// On exit: 
			/// represents a list of results on how the function exits.
			/// ifail = 0 An optimal point has been found that statisfies the second-order conditions. The last Major 
			/// Iteration yielded a descent direction, which suggests that the function value could be reduced by moving away from the final point.
			/// ifail = 1 Optimal solution found, but requested accuracy not achieved. The final point satisfies both the feasibility and optimality conditions to the accuracy requested, but the requested accuracy could not be achieved because no further improvement in the merit function could be obtained. Check the results to see if you consider them acceptable.
			/// ifail = 2 No feasible point for the linear constraints. No feasible point was found for the linear constraints, so no feasible point exists for the original problem. The problem may include nonlinear constraints, so that the inconsistency arises from the linear constraints only. The method that finds an initial feasible point for the linear constraints and bounds minimizes the sum of infeasibilities.
			/// </param>
            /// <param name="options">
            /// A structure containing optional parameters.
            /// Input
            /// </param>
            public static void e04us(
                        int m,
                        int n,
                        int nclin,
                        int ncnln,
                        double[,] a,
                        double[] bl,
                        double[] bu,
                        double[] y,
                        E04US_CONFUN confun,
                        E04US_OBJFUN objfun,
                        out int iter,
                        int[] istate,
                        double[] c,
                        double[,] cjac,
                        double[] f,
                        double[,] fjac,
                        double[] clamda,
                        out double objf,
                        double[,] r,
                        double[] x,
                        e04usOptions options,
                        out int ifail)
            {

                //Initialize out variables
                iter=0;
                objf=0;
                ifail=0;
                
            try
            {
                byte[] msg_buffer1 = new byte[200]; int msg_buffer1_len=200;
                int[] ir = new int[1];
                double[] sr = new double[1];
                int wp = 1;

                string routine_name_f = "E04USF";
                byte[] routine_name_b = new byte[6];
                byte[] tmp_routine= ZentaraUtils.GetByteArrayFromString(routine_name_f,6,routine_name_b);
                // Leading dimensions are never below 1, even when there are no constraints. With
                // ncnln = 0, ldcj is 1, so cjac_temp is allocated as [1,1] instead of [0,0].
                int ldcj = System.Math.Max(1,ncnln);
                int lda = System.Math.Max(1,nclin);
                int ldfj = m;
                int ldr = n;
                int routine_name_len = 6;
                //Checks on array lengths 
                int a_cols = 0;
                // With no linear constraints the column count falls back to 1, so the checks and
                // the allocation below still describe a valid 1-column matrix.
                if (nclin > 0)
                {
                    a_cols = n;
                }
                else
                {
                    a_cols = 1;
                }
                int cjac_cols = 0;
                // Same fallback as for a: with ncnln = 0, cjac is treated as having a single
                // column.
                if (ncnln > 0)
                {
                    cjac_cols = n;
                }
                else
                {
                    cjac_cols = 1;
                }

                // An empty a is accepted only when nclin = 0, because a_cols is then 1 and the
                // native routine does not reference a. In that case the copy below is skipped and
                // a_temp stays a 1x1 zero matrix.
                if(a.Length == 0 && a_cols==1)
                {
                }
                else if(a.GetLength(0) < lda)
                {
                	throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ",-4000);
                }
                else if(a.GetLength(1) < a_cols)
                {
                	throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ",-4000);
                }
                else if (lda < 0)
                {
                	throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ",-4000);
                }
                else if (a_cols < 0)
                {
                	throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ",-4000);
                }
                
                // The native routine reads matrices column by column, while a C# [rows, cols]
                // array is stored row by row. Storing the transpose as [cols, rows] gives the
                // column-major layout with leading dimension lda. For example, with nclin = 2 and
                // n = 3, element a[1,2] lands at a_temp[2,1], which is flat index 2*2+1 = 5. That
                // is the column-major position of row 1, column 2 when the leading dimension is 2.
                double[,] a_temp = new double[a_cols,lda];
                // The copy runs only when both dimensions are non-zero. An empty caller array
                // therefore leaves the temporary at its zero-initialised contents.
                if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
                {
                    for (int j = 0; j < lda; j++)
                    {
                        for (int i = 0; i < a_cols; i++)
                        {
                            a_temp[i,j] = a[j,i];
                        }
                    }
                }
                // cjac is validated and transposed on entry because, on a Warm Start, its contents
                // are read as input. On a Cold Start the copied values are not needed, but the
                // copy is still made.
                if(cjac.Length == 0 && cjac_cols==1)
                {
                }
                else if(cjac.GetLength(0) < ldcj)
                {
                	throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value ",-4000);
                }
                else if(cjac.GetLength(1) < cjac_cols)
                {
                	throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value ",-4000);
                }
                else if (ldcj < 0)
                {
                	throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ",-4000);
                }
                else if (cjac_cols < 0)
                {
                	throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ",-4000);
                }
                
                double[,] cjac_temp = new double[cjac_cols,ldcj];
                if (cjac.GetLength(0) > 0 && cjac.GetLength(1) > 0)
                {
                    for (int j = 0; j < ldcj; j++)
                    {
                        for (int i = 0; i < cjac_cols; i++)
                        {
                            cjac_temp[i,j] = cjac[j,i];
                        }
                    }
                }
                
                // The empty-array exemption for fjac applies only when n = 1. Any other n requires
                // at least m rows and n columns.
                if(fjac.Length == 0 && n==1)
                {
                }
                else if(fjac.GetLength(0) < ldfj)
                {
                	throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ",-4000);
                }
                else if(fjac.GetLength(1) < n)
                {
                	throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ",-4000);
                }
                else if (ldfj < 0)
                {
                	throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ",-4000);
                }
                else if (n < 0)
                {
                	throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ",-4000);
                }
                
                // fjac_temp is [n, m], which makes it the column-major image of the m-by-n
                // Jacobian with leading dimension ldfj = m.
                double[,] fjac_temp = new double[n,m];
                if (fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
                {
                    for (int j = 0; j < m; j++)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            fjac_temp[i,j] = fjac[j,i];
                        }
                    }
                }
                
                // r is n-by-n with leading dimension n, and it is copied in so that a Warm Start
                // can reuse a previous Cholesky factor.
                if(r.Length == 0 && n==1)
                {
                }
                else if(r.GetLength(0) < ldr)
                {
                	throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ",-4000);
                }
                else if(r.GetLength(1) < n)
                {
                	throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ",-4000);
                }
                else if (ldr < 0)
                {
                	throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ",-4000);
                }
                else if (n < 0)
                {
                	throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ",-4000);
                }
                
                double[,] r_temp = new double[n,ldr];
                if (r.GetLength(0) > 0 && r.GetLength(1) > 0)
                {
                    for (int j = 0; j < ldr; j++)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            r_temp[i,j] = r[j,i];
                        }
                    }
                }
                
				//Handle to external function confun
                E04US_CONFNH confnh_e04us_helper_delegate = new E04US_CONFNH(confnh_e04us_helper_delegate_method);
				//Handle to external function objfun
                E04US_OBJFNH objfnh_e04us_helper_delegate = new E04US_OBJFNH(objfnh_e04us_helper_delegate_method);
                int liwork_internal = 0;
				//liwork
                liwork_internal = 3 * n + nclin + 2 * ncnln;
                int[] iwork_internal = new int[liwork_internal];
                int lwork_internal = 0;
                // Real workspace grows with the kinds of constraint present. With m = 2, n = 3 and
                // no constraints it is 20*3 + 2*(3+3) = 72. Adding nclin = 1 raises it by 2*9 + 11
                // = 29, to 101. The last branch also covers nclin = 0 when ncnln > 0. Negative
                // counts match no branch and leave the size at 0.
                if (ncnln == 0 && nclin == 0)
                {
                    lwork_internal = 20 * n + m * (n + 3);
                } else if (ncnln == 0 && nclin > 0)
                {
                	lwork_internal = 2 * ZentaraMaths.Power(n,2) + 20 * n + 11 * nclin + m * (n + 3);
                } else if (ncnln > 0 && nclin >= 0)
                {
                	lwork_internal = 2 * ZentaraMaths.Power(n,2) + n * nclin + 2 * n * ncnln + 20 * n + 11 * nclin + 21 * ncnln + m * (n + 3);
                }
                // The workspace lengths are passed by reference alongside the arrays. A "Not
                // enough workspace" exit reports both the provided and the required sizes.
                double[] work_internal = new double[lwork_internal];
                //M-M-M-M-M-M-M-M-M-M-M-
                //M-   Fortran call   -M-
                //M-M-M-M-M-M-M-M-M-M-M-
                ifail = 1;
                // ifail is passed by reference, so the value set just before this call is what the
                // native routine reads on entry, and it returns the exit code in the same
                // variable. a_temp, cjac_temp, fjac_temp and r_temp are passed in place of the
                // caller's arrays, so the native side only ever sees column-major copies. The two
                // helper delegates wrap confun and objfun, so each callback goes through the
                // layout conversion below.
                E04USFT(ref wp,options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,ref m, ref n, ref nclin, ref ncnln, ref lda, ref ldcj, ref ldfj, ref ldr, a_temp, bl, bu, y, confun, confnh_e04us_helper_delegate, objfun, objfnh_e04us_helper_delegate, out iter, istate, c, cjac_temp, f, fjac_temp, clamda, out objf, r_temp, x, iwork_internal, ref liwork_internal, work_internal, ref lwork_internal, ir, sr, options.lwsav, options.iwsav, options.rwsav, routine_name_b, routine_name_len, msg_buffer1, msg_buffer1_len, ref ifail);
                //M-M-M-M-M-M-M-M-M-M-M-
                //M-   Fortran call   -M-
                //M-M-M-M-M-M-M-M-M-M-M-

                if(ifail!=0)
				{
					string message = "";
					string routine_name="e04us";
					ASCIIEncoding asciiEncoding = new ASCIIEncoding();
					// The native routine writes its diagnostic into the fixed 200-byte buffer.
					// Decoding it as ASCII and splitting it into runs of letters, digits, '-', '.'
					// and '+' yields tokens that are matched by position.
					string msg_tmp = asciiEncoding.GetString(msg_buffer1);
					MatchCollection matches = Regex.Matches(msg_tmp, @"[a-zA-Z0-9---.\+]+");
					int numberOfMatches = matches.Count;
					// This code is checked before the token count, so it is reported even when the
					// buffer holds no usable tokens.
					if(ifail == -399)
					{
						message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Library for .NET in the program files menu.\n The Numerix Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					}
					else if(numberOfMatches > 2)
					{
						string temp = (matches[1].Value);
						// The token must parse as an integer, otherwise a FormatException is
						// raised. That exception is caught by the general handler, which sets
						// ifail to -9000.
						int value = int.Parse(temp);
						if((temp == "1" && numberOfMatches == 3 && ifail == 1)){
							message = string.Format("Optimal solution found, but requested accuracy not achieved.");
						}
						else if((temp == "1" && numberOfMatches == 3 && ifail == 2)){
							message = string.Format("No feasible point for the linear constraints.");
						}
						else if((temp == "1" && numberOfMatches == 3 && ifail == 3)){
							message = string.Format("No feasible point for the nonlinear constraints.");
						}
						else if((temp == "1" && numberOfMatches == 3 && ifail == 4)){
							message = string.Format("Too many major iterations.");
						}
						else if((temp == "1" && numberOfMatches == 3 && ifail == 6)){
							message = string.Format("Current point cannot be improved upon.");
						}
						else if((temp == "1" && numberOfMatches == 3 && ifail == 7)){
							message = string.Format("Large errors found in the derivatives.");
						}
						else if((temp == "1" && numberOfMatches == 4 && ifail == 9)){
							message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", matches[3].Value);
						}
						else if((temp == "10" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the equal bounds on {0} are infinite, because
 bl[({1})-1] = beta and bu[({2})-1] = beta,
but Math.Abs( beta) >= bigbnd: beta = {3} and
bigbnd = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);
						}
						else if((temp == "11" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the bounds on {0} are inconsistent:
 bl[({1})-1] = {2} and
 bu[({3})-1] = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);
						}
						else if((temp == "120" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the equal bounds on variable {0} are
infinite, because bl[({1})-1] = beta and
 bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:
beta = {3} and bigbnd = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "121" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the equal bounds on linear constraint {0} are
infinite, because bl[({1})-1] = beta and
 bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:
beta = {3} and bigbnd = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "122" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the equal bounds on nonlinear constraint {0}
are infinite, because bl[({1})-1] = beta and
 bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:
beta = {3} and bigbnd = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "130" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the bounds on variable {0} are
inconsistent: bl[({1})-1] = {2}
and bu[({3})-1] = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "131" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the bounds on linear constraint {0} are
inconsistent: bl[({1})-1] = {2}
and bu[({3})-1] = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "132" && numberOfMatches == 8 && ifail == 9)){
							message = string.Format(@"On entry, the bounds on nonlinear constraint {0} are
inconsistent: bl[({1})-1] = {2}
and bu[({3})-1] = {4}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);						}
						else if((temp == "14" && numberOfMatches == 5 && ifail == 9)){
							message = string.Format(@"On entry with a Warm Start,
 istate[({0})-1] = {1}.", matches[3].Value, matches[4].Value);						}
						else if((temp == "2" && numberOfMatches == 4 && ifail == 9)){
							message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", matches[3].Value);
						}
						else if((temp == "3" && numberOfMatches == 4 && ifail == 9)){
							message = string.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", matches[3].Value);
						}
						else if((temp == "4" && numberOfMatches == 4 && ifail == 9)){
							message = string.Format("On entry, ncnln = {0}.\n Constraint: ncnln >= 0.", matches[3].Value);
						}
						else if((temp == "5" && numberOfMatches == 5 && ifail == 9)){
							message = string.Format(@"On entry, first dimension of array a = {0} and
 nclin = {1}.
 Constraint: first dimension of array a >= Math.Max(1, nclin).", matches[3].Value, matches[4].Value);						}
						else if((temp == "6" && numberOfMatches == 5 && ifail == 9)){
							message = string.Format(@"On entry, first dimension of array cjac = {0} and
 ncnln = {1}.
 Constraint: first dimension of array cjac >= Math.Max(1, ncnln).", matches[3].Value, matches[4].Value);						}
						else if((temp == "7" && numberOfMatches == 5 && ifail == 9)){
							message = string.Format(@"On entry, first dimension of array fjac = {0} and
 m = {1}.
 Constraint: first dimension of array fjac >= m.", matches[3].Value, matches[4].Value);						}
						else if((temp == "8" && numberOfMatches == 5 && ifail == 9)){
							message = string.Format(@"On entry, first dimension of array r = {0} and
 n = {1}.
 Constraint: first dimension of array r >= n.", matches[3].Value, matches[4].Value);						}
						else if((temp == "9" && numberOfMatches == 7 && ifail == 9)){
							message = string.Format(@"Not enough workspace to solve problem.
Workspace provided is iwork[{0}] and
 work[{1}].
To solve problem we need iwork[{2}] and
 work[{3}].", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value);						}
					}
					// Non-zero ifail does not throw here. The message goes to the options' warning
					// handler, and the outputs below are still copied back.
					options.Warning("\n  Message \n"+message+"\n    Call to    "+routine_name+" returned with ifail = "+ifail+"\n");
				}
                                //N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-
                //N&M- Convert output parameters from Fortran to C       -N&M-
                //N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-N&M-
                if (cjac.Length == 0 && cjac_cols==1)
                {
                }else if (cjac.GetLength(0) < ldcj)
                {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value ", -4000);
                }else if (cjac.GetLength(1) < cjac_cols)
                {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value ", -4000);
                }else if (ldcj < 0)
                {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ", -4000);
                }else if (cjac_cols < 0)
                {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ", -4000);
                }
       
                if (cjac.GetLength(0) > 0 && cjac.GetLength(1) > 0)
                {
                    for (int j = 0; j < ldcj; j++)
                    {
                        for (int i = 0; i < cjac_cols; i++)
                        {
                            // This is the inverse of the entry transpose, so cjac[j,i] again holds
                            // row j, column i of the constraint Jacobian.
                            cjac[j,i] = cjac_temp[i,j];
                        }
                    }
                }
                
                if (fjac.Length == 0 && n==1)
                {
                }else if (fjac.GetLength(0) < ldfj)
                {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                }else if (fjac.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                }else if (ldfj < 0)
                {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                }else if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                }
                if (fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
                {
                    // ldfj equals m, so this loop covers the same rows as the entry copy.
                    for (int j = 0; j < ldfj; j++)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            fjac[j,i] = fjac_temp[i,j];
                        }
                    }
                }
                
                if (r.Length == 0 && n==1)
                {
                }else if (r.GetLength(0) < ldr)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
                }else if (r.GetLength(1) < n)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
                }else if (ldr < 0)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
                }else if (n < 0)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
                }
       
                if (r.GetLength(0) > 0 && r.GetLength(1) > 0)
                {
                    for (int j = 0; j < ldr; j++)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            r[j,i] = r_temp[i,j];
                        }
                    }
                }
            }catch (ZentaraException fault)
            {
                // Dimension errors raised above carry error number -4000. That number becomes
                // ifail, so the caller sees the failure through ifail and the warning handler
                // rather than as an exception.
                ifail = fault.ErrorNumber;
                string routine_name="e04us";
                options.Warning("\n  Message : "+fault.Message+"\n   Call to   "+routine_name+" returned with ifail "+ifail+"\n");
            }catch (Exception generalFault)
            {
                // Any other exception, including a failed message parse or an index error, is
                // reported as ifail -9000.
                ifail = -9000;
                string routine_name="e04us";
                options.Warning("\n  Message : "+generalFault.Message+"\n    Call to   "+routine_name+" returned with ifail -9000, execution failed. ");
            }
        }

        //Delegate method for helper to call the users method and do the callback from C/Fortran 
        private static void confnh_e04us_helper_delegate_method(
		E04US_CONFUN confun,
		ref int mode,
		ref int ncnln,
		ref int n,
		ref int ldcj,
		IntPtr needc_ptr,
		IntPtr x_ptr,
		IntPtr c_ptr,
		IntPtr cjac_transpose_ptr,
		ref int nstate,
		IntPtr iuser_ptr,
		IntPtr ruser_ptr)
        {
            // Native arrays are copied into managed arrays sized from the counts passed by
            // reference. ncnln, n and ldcj must therefore match the lengths behind the pointers,
            // or Marshal.Copy reads past the native buffers.
            int[] needc = new int[ncnln];
            double[] x = new double[n];
            double[] c = new double[ncnln];
            double[,] cjac = new double[ldcj, n];
            //Variables used for length of 2-dim or more array which is used in a callback. 
            double[] cjac_temp = new double[ldcj * n];
            Marshal.Copy(needc_ptr, needc, 0, ncnln);
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(c_ptr, c, 0, ncnln);
            // The Jacobian arrives column-major with leading dimension ldcj. Element (j,i) sits at
            // i*ldcj + j. For example, with ldcj = 2, row 1, column 2 is at index 5.
            Marshal.Copy(cjac_transpose_ptr, cjac_temp, 0, ldcj * n);
            for (int j = 0; j < ldcj; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    cjac[j, i] = cjac_temp[i * ldcj + j];
                }
            }
            // confun may change mode, and that change reaches the native caller through the ref
            // parameter. needc and x are not copied back, so any change the callback makes to them
            // is lost.
            confun(ref mode,
            ncnln,
            n,
            needc,
            x,
            c,
            cjac,
            nstate);
            // The Jacobian is re-flattened into column-major order before being written back.
            // Without this step, values set by the callback would never reach the solver.
            for (int j = 0; j < ldcj; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    cjac_temp[i * ldcj + j] = cjac[j, i];
                }
            }
            // Only c and the Jacobian are written back to native memory. iuser_ptr and ruser_ptr
            // are not used here.
            Marshal.Copy(c, 0, c_ptr, ncnln);
            Marshal.Copy(cjac_temp, 0, cjac_transpose_ptr, ldcj * n);
            
        }
        
        //Delegate method for helper to call the users method and do the callback from C/Fortran 
        private static void objfnh_e04us_helper_delegate_method(
		E04US_OBJFUN objfun,
		ref int mode,
		ref int m,
		ref int n,
		ref int ldfj,
		ref int needfi,
		IntPtr x_ptr,
		IntPtr f_ptr,
		IntPtr fjac_transpose_ptr,
		ref int nstate,
		IntPtr iuser_ptr,
		IntPtr ruser_ptr)
        {
            double[] x = new double[n];
            double[] f = new double[m];
            double[,] fjac = new double[ldfj, n];
            //Variables used for length of 2-dim or more array which is used in a callback. 
            double[] fjac_temp = new double[ldfj * n];
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(f_ptr, f, 0, m);
            // Same column-major layout as in the constraint helper, with leading dimension ldfj:
            // element (j,i) is at i*ldfj + j.
            Marshal.Copy(fjac_transpose_ptr, fjac_temp, 0, ldfj * n);
            for (int j = 0; j < ldfj; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    fjac[j, i] = fjac_temp[i * ldfj + j];
                }
            }
            // needfi is passed by value to objfun, so the callback cannot alter it. mode is passed
            // by reference and returns to the native routine.
            objfun(ref mode,
            m,
            n,
            needfi,
            x,
            f,
            fjac,
            nstate);
            for (int j = 0; j < ldfj; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    fjac_temp[i * ldfj + j] = fjac[j, i];
                }
            }
            // f and the re-flattened fjac are copied back. x is not, so the callback cannot move
            // the current iterate.
            Marshal.Copy(f, 0, f_ptr, m);
            Marshal.Copy(fjac_temp, 0, fjac_transpose_ptr, ldfj * n);
            
        }
    }
}
