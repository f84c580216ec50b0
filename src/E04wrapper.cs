using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Security;
using System.Linq;
using TalteRia;
namespace TalteRia
{
	/// <summary>
	/// Module containing wrapper functions for NAGLIB routines
	/// </summary>
	public static partial class E04
	{
		#region E04NF
		/// <summary>
		/// E04NF is designed to minimize a quadratic function subject to bounds and general linear constraints.
		/// </summary>
		/// <param name="n">Input: The number of variables (dimension of the problem).
		/// 
		///  Constraint: n > 0.</param>
		/// <param name="nclin">Input: The number of linear constraints (excluding the simple
		/// 
		///  bounds on the variables).
		/// 
		///  Constraint: nclin >= 0.</param>
		/// <param name="a">Input: The two-dimensional array a contains the
		/// 
		///  coefficients of the linear constraints (excluding the upper and
		///  lower bounds).
		/// 
		///  a[i-1, j-1] contains the coefficient of the
		///  jth variable in the ith constraint, for
		///  i = 1,2, ..., nclin and j = 1,2, ..., n.
		///  The first dimension must be at least max(1, nclin) and, if nclin > 0,
		///  the second dimension at least n.</param>
		/// <param name="bl">Input: The array bl (of size n + nclin) must
		/// 
		///  contain the lower bounds and bu the upper bounds, for all the
		///  constraints, in the following order. The first n elements of each
		///  array must contain the bounds on the variables, the next nclin
		///  elements the bounds for the linear constraints (if any).
		///  To specify the ith
		///  constraint as an equality, set bl(n + i) = bu(n + i) = beta,
		///  say, where abs(beta) < bigbnd.
		/// 
		///  Constraints:
		///  bl(j) <= bu(j),  for j = 1,2, ..., n + nclin.</param>
		/// <param name="bu">Input: See bl.</param>
		/// <param name="cvec">Input: The n-dimensional array cvec must contain
		/// 
		///  the coefficient vector of the linear objective function.</param>
		/// <param name="h">Input/Output: The two-dimensional array h is
		/// 
		///  used to hold the Hessian matrix of second
		///  derivatives of the quadratic objective. Its dimensions are passed on to qphess.</param>
		/// <param name="qphess">Input: A user-supplied function which
		/// 
		///  computes the product of the *Hessian* with a vector. It is called as
		///  
		///  qphess(n, jthcol, h, x, hx, options)
		///  
		///  Input parameters:
		///  
		///  n : integer - The dimension of the problem.
		///  jthcol : integer - Column of H that is requested.
		///  h : Two-dimensional array holding the Hessian as supplied in h.
		///  x : The vector to be multiplied.
		///  
		///  Output parameter:
		///  
		///  hx : The product of the Hessian with x.</param>
		/// <param name="istate">Input/Output: The array istate of size n + nclin specifies the
		/// 
		///  desired initial working set for the QP sub-problems; on exit it holds
		///  the status of the constraints.</param>
		/// <param name="x">Input/Output: On entry, must contain an estimate of the solution.
		///  On exit, contains the final estimates of the solution.</param>
		/// <param name="iter">Output: The total number of iterations.</param>
		/// <param name="obj">Output: The final value of the objective function.</param>
		/// <param name="ax">Output: The array ax contains the final values
		/// 
		///  of the linear constraint functions A*x.</param>
		/// <param name="clamda">Output: The n + nclin-dimensional array clamda contains the values of the
		/// 
		///  Lagrangian multipliers associated with
		///  the bounds on the variables (elements 1, 2,...,n) followed by the
		///  Lagrangian multipliers associated with
		///  the general constraints (elements n + 1, n + 2, ...,
		///  n + nclin).</param>
		/// <param name="options">The options object; messages are reported through its Warning logger.</param>
		/// <param name="ifail">Output: The error indicator.
		/// 
		///  ifail = 0 unless the routine detects an error or gives
		///  a warning.</param>
		public static void e04nf( int n, int nclin, double[,] a, double[] bl, double[] bu, double[] cvec, double[,] h, E04NF_QPHESS qphess, int[] istate, double[] x, out int iter,  out double obj,  double[] ax, double[] clamda,  e04nfOptions options,  out int ifail )
		{
			iter = 0;
			obj = 0;
			ifail = 0;
			byte[] scratchMessage1;
			int lscratchMessage1;
			int[] user;
			double[] userflt;
			int intfile;
			string srname;
			byte[] srnamc;
			byte[] srnamcBytes;
			int lda;
			int lsrname;
			int acols;
			double[,] aScratch2;
			E04NF_QPHESH qphessh;
			int leniwork;
			int[] iwork;
			int lenwork;
			double[] work;
			int ldh;

			try
			{
				#region Prolog
				// Prolog

				// setup the character strings for passing into ZENTARA
				scratchMessage1= new byte[200 ];
				lscratchMessage1= 200;
				user = new int[2];
				userflt = new double[1];

				intfile = 1;
				srname = "E04NFF";
				srnamc = new byte[6];
				srnamcBytes = ZentaraUtils.GetByteArrayFromString(srname, 6, srnamc);
				// The leading dimension is never below 1, even with no linear constraints, because
				// the native routine requires a positive leading dimension.
				lda = Math.Max(1, nclin);
				lsrname = 6;
				acols = 0;
				// With nclin = 0 the constraint matrix is never read, but a width of 1 is still
				// passed so the scratch array has a legal shape.
				if (nclin > 0)
				{
					acols = n;
				}
				else if (nclin == 0)
				{
					acols = 1;
				}
				// An empty a is accepted only when nclin is 0, where a single placeholder column
				// is required; in every other case a must cover max(1, nclin) rows and acols
				// columns.
				if (!(a.Length == 0 && acols == 1))
				{
					if (a.GetLength(0) < lda)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
					}
					if (a.GetLength(1) < acols)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
					}
					if (lda < 0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
					}
					if (acols < 0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
					}
				}
				// The native routine reads a in column-major order, so the copy is stored
				// transposed as [acols, lda]; element (i, j) of a lands at aScratch2[j, i].
				aScratch2 = new double[acols, lda];
				// When a is empty the scratch array stays all zeros; the loop bounds come from lda
				// and acols, not from a's own size, so a may be larger than required.
				if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
				{
					for (int aloop = 0; aloop < lda; aloop++)
					{
						for (int aloop2 = 0; aloop2 < acols; aloop2++)
						{
							aScratch2[aloop2, aloop] = a[aloop, aloop2];
						}
					}
				}

				// Convert the function pointer (delegate) to a compatible signature
				qphessh = new E04NF_QPHESH(qphesh_e04nf_helper_delegate_method);

				// calculate optional parameters
				leniwork = 0;
				// Integer workspace grows linearly: for n = 10 this allocates 23 entries.
				leniwork = 2 * n + 3;
				iwork = new int[leniwork];
				lenwork = 0;
				// The workspace size depends on the problem-type option held in iwsav[364]; values
				// outside 1..6, and the values 4 and 6, take the largest formula with 8n terms.
				if ((options.iwsav[364] < 1) || (options.iwsav[364] > 6) || (options.iwsav[364] == 4) || (options.iwsav[364] == 6))
				{
					if (nclin > 0)
					{
						// For n = 10 and nclin = 3 this gives 2*100 + 80 + 15 = 295 doubles.
						lenwork = 2 * ZentaraMaths.Power(n, 2) + 8 * n + 5 * nclin;
					}
					else if (nclin == 0)
					{
						// With no general constraints the 5*nclin term and one n-squared block
						// drop out: n = 10 gives 100 + 80 = 180.
						lenwork = ZentaraMaths.Power(n, 2) + 8 * n;
					}
				}
				else if ((options.iwsav[364] == 3) || (options.iwsav[364] == 5))
				{
					if (nclin > 0)
					{
						lenwork = 2 * ZentaraMaths.Power(n, 2) + 7 * n + 5 * nclin;
					}
					else if (nclin == 0)
					{
						lenwork = ZentaraMaths.Power(n, 2) + 7 * n;
					}
				}
				else if ( options.iwsav[364] == 2 )
				{
					// With type 2 and no constraints the n-squared storage is never needed, so n =
					// 10 needs only 81 doubles.
					if (nclin == 0)
					{
						lenwork = 8 * n + 1;
					}
					else if(nclin >= n)
					{
						lenwork = 2 * ZentaraMaths.Power(n, 2) + 8 * n + 5 * nclin;
					}
					else
					{
						lenwork = 2 * ZentaraMaths.Power(nclin + 1, 2) + 8 * n + 5 * nclin;
					}
				}
				else
				{
					// The remaining types 1 follow the type 2 pattern with 7n in place of 8n.
					if (nclin == 0)
					{
						lenwork = 7 * n + 1;
					}
					else if (nclin >= n)
					{
						lenwork = 2*ZentaraMaths.Power(n,2) + 7*n + 5*nclin;
					}
					else
					{
						lenwork = 2*ZentaraMaths.Power(nclin + 1,2) + 7*n + 5*nclin;
					}
				}
				work = new double[lenwork];

				// The Hessian's two dimensions are packed into the integer user array so the
				// callback helper can rebuild h with the same shape.
				user[0] = h.GetLength(0);
				user[1] = h.GetLength(1);
				// The leading dimension passed to native code is widened to at least n when h has
				// fewer than n columns, so the native size check on h sees a value it accepts.
				if (user[1] >= n)
				{
					ldh = user[0];
				}
				else
				{
					ldh = Math.Max(user[0], n);
				}
				#endregion
				#region ZentaraCall
				// Zentara Call
				ifail = 1;
				E04NFFT(ref intfile, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref nclin, aScratch2, ref lda, bl, bu, cvec, h, ref ldh, qphess, qphessh, istate, x, out iter, out obj, ax, clamda, iwork, ref leniwork, work, ref lenwork, user, userflt, options.lwsav, options.iwsav, options.rwsav, srnamcBytes, lsrname, scratchMessage1, lscratchMessage1, ref ifail);
				#endregion
				#region FailureAction
				// Failure Action

				if (ifail != 0)
				{
					string errorMessage ="";
					string funcName="e04nf";
					System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
					string str = asciiEncoding.GetString(scratchMessage1);
					// The native message is split into tokens of letters, digits, '-', '.' and
					// '+'; the second token is the message identifier and tokens from the fourth
					// on are the values inserted into the text.
					MatchCollection matches = Regex.Matches( str, @"[a-zA-Z0-9---.\+]+");
					int matchesCount = matches.Count;
					// A licence failure is reported before parsing, since its message has no
					// identifier to match on.
					if ( ifail == -399)
					{
						errorMessage =  string.Format( "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					}
					else if( matchesCount > 2 )
					{
						string idStr = matches[1].Value;
						int idInt = Int32.Parse( idStr );

						// Each message is chosen by identifier together with the token count and
						// ifail, so a message whose token count differs from what is expected
						// produces an empty text instead of a wrong one.
						switch( idStr )
						{
							case "1" : 
								if ( ( matchesCount == 3) && (ifail == 1) )
								{
									errorMessage =  string.Format( "Iterations terminated at a dead point.");
								}
								else if ( ( matchesCount == 4) && (ifail == 2) )
								{
									errorMessage =  string.Format( "{0} solution is unbounded.", matches[3].Value );
								}
								else if ( ( matchesCount == 3) && (ifail == 3) )
								{
									errorMessage =  string.Format( "No feasible point for the linear constraints.");
								}
								else if ( ( matchesCount == 3) && (ifail == 4) )
								{
									errorMessage =  string.Format( "Too many iterations.");
								}
								else if ( ( matchesCount == 3) && (ifail == 5) )
								{
									errorMessage =  string.Format( "Reduced Hessian exceeds assigned dimension.");
								}
								else if ( ( matchesCount == 4) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, n = {0}.\n Constraint: n > 0.", matches[3].Value );
								}
								else if ( ( matchesCount == 3) && (ifail == 7) )
								{
									errorMessage =  string.Format( "Problem type not recognized. Problem abandoned.");
								}
							break;	
							case "2" : 
								if ( ( matchesCount == 3) && (ifail == 1) )
								{
									errorMessage =  string.Format( "Optimal solution is not unique.");
								}
								else if ( ( matchesCount == 3) && (ifail == 3) )
								{
									errorMessage =  string.Format( "Cannot satisfy the working set constraints to the accuracy requested.");
								}
								else if ( ( matchesCount == 4) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, nclin = {0}.\n Constraint: nclin >= 0.", matches[3].Value );
								}
							break;	
							case "10" : 
								if ( ( matchesCount == 5) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry with a Warm Start,\n istate[({0})-1] = {1}.", matches[3].Value,matches[4].Value );
								}
							break;	
							case "11" : 
								if ( ( matchesCount == 5) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry with a Cold Start,\n istate[({0})-1] = {1}.", matches[3].Value,matches[4].Value );
								}
							break;	
							case "120" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the equal bounds on variable {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "121" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the equal bounds on linear constraint {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "122" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the equal bounds on nonlinear constraint {0}\nare infinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "130" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the bounds on variable {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "131" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the bounds on linear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "132" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the bounds on nonlinear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "4" : 
								if ( ( matchesCount == 5) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= Math.Max(1, nclin).", matches[3].Value,matches[4].Value );
								}
							break;	
							case "5" : 
								if ( ( matchesCount == 4) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, first dimension of array h = {0}.\n Constraint: first dimension of array h >= 1.", matches[3].Value );
								}
							break;	
							case "6" : 
								if ( ( matchesCount == 6) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, first dimension of array h = {0}, n = {1}\nand m = {2} (where m is the value of the optional\nparameter Hessian Rows).\n Constraint: first dimension of array h >= Math.Max( n,m).", matches[3].Value,matches[4].Value,matches[5].Value );
								}
							break;	
							case "7" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "8" : 
								if ( ( matchesCount == 8) && (ifail == 6) )
								{
									errorMessage =  string.Format( "On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
								}
							break;	
							case "9" : 
								if ( ( matchesCount == 7) && (ifail == 6) )
								{
									errorMessage =  string.Format( "Not enough workspace to solve problem.\nWorkspace provided is iwork[{0}] and\n work[{1}].\nTo solve problem we need iwork[{2}] and\n work[{3}].", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
								}
							break;	
							default: 
							break; 
						} // end switch

					} // end mathchesCount > 2
					// The warning is raised for every non-zero ifail, including the warning-level
					// exits where results are still returned.
					options.Warning( "\n  Message \n" + errorMessage + "\n    Call to    " +  funcName + " returned with ifail = " + ifail + "\n");
				} // end if( ifail != 0 )
				#endregion
			}
			catch ( ZentaraException e )
			{
				#region ZentaraExceptionHandling
				// Dimension checks in the prolog throw with -4000, which is passed back as ifail
				// so the caller sees it like a native error.
				ifail = e.ErrorNumber;
				string funcName = "e04nf";
				options.Warning( "\n  Message : " + e.Message + "\n   Call to   " +  funcName + " returned with ifail " + ifail + "\n" );
				#endregion 
			}
			catch ( System.Exception e )
			{
				#region GeneralExceptionHandling
				// Any other managed failure, such as a bad callback or a parse error, is reported
				// as -9000 without rethrowing.
				ifail = -9000;
				string funcName = "e04nf";
				options.Warning( "\n  Message : " + e.Message + "\n    Call to   " +  funcName + " returned with ifail " + ifail + ", execution failed. " );
				#endregion
			}
		}
		/// <summary>
		/// Native code calls this bridge with raw pointers; it copies x and hx into managed arrays,
		/// rebuilds h, runs the user routine and writes hx back.
		/// </summary>
		private static void qphesh_e04nf_helper_delegate_method( E04NF_QPHESS qphess, ref int  n, ref int  jthcol, IntPtr h_ptr, ref int ldh, IntPtr x_ptr, IntPtr hx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, IntPtr iwsav_ptr)
		{
			int[] user = new int[2];
			double[] x = new double[n];
			double[] hx = new double[n];
			System.Runtime.InteropServices.Marshal.Copy( x_ptr, x, 0, n );
			System.Runtime.InteropServices.Marshal.Copy( hx_ptr, hx, 0, n );
			// setup options object 
			E04.e04nfOptions options = new E04.e04nfOptions();  
			// A fresh options object receives the native saved-integer state, 610 entries, so the
			// user routine sees the current option settings.
			System.Runtime.InteropServices.Marshal.Copy( iwsav_ptr, options.iwsav, 0, 610 );
			System.Runtime.InteropServices.Marshal.Copy( iuser_ptr, user, 0, 2 );

			// The shape of h comes from the user array filled before the solve, not from the ldh
			// argument, which is overwritten here.
			ldh = user[0];
			int qphesstape_columns = user[1];
			// get a 1d array
			double[] h_1d = new double[ldh * qphesstape_columns];
			// copy the memory into the 1d array
			System.Runtime.InteropServices.Marshal.Copy( h_ptr, h_1d, 0, ldh * qphesstape_columns );
			// create a 2d array
			double[,] h_2d = new double[ldh, qphesstape_columns];
			// copy the ptr into a 2d array 
			for( int i=0; i< ldh; i++)
			{
				for (int j = 0; j < qphesstape_columns; j++)
				{
					// The native buffer is read row by row as ldh rows of user[1] entries: with 3
					// columns, element (1, 2) comes from position 2 + 1*3 = 5.
					h_2d[i,j] = h_1d[j + (i * qphesstape_columns)];
				}
			}
			qphess(n, jthcol, h_2d, x, hx, options);
			// Only hx is copied back; changes the user routine makes to x or h do not reach native
			// code.
			System.Runtime.InteropServices.Marshal.Copy( hx, 0, hx_ptr, n );
		}
		#endregion
		#region E04NF_Support Routines
		/// <summary>
		/// <para>E04NFU must be used in conjunction with routine E04NF. It evaluates the matrix-vector product
		/// of a user-specified vector x with the Hessian matrix held in h.
		/// </para>
		/// </summary>
		/// <param name="n">Input: n, the order of the matrix</param>
		/// <param name="jthcol">Input: jthcol, the number of the column of h requested.</param>
		/// <param name="h">Input: h, the Hessian matrix</param>
		/// <param name="x">Input: x is the vector to be multiplied</param>
		/// <param name="hx">Output: hx, the product</param>
		/// <param name="options">E04NFFOptions</param>
		public static void e04nfu(int n, int jthcol, double[,] h, double[] x, double[] hx, e04nfOptions options)
		{
			byte[] scratchMessage1;
			int[] user;
			double[] userflt;
			int ldh, ncolh;
			double[,] hScratch2;
			try
			{
				#region Prolog
				// setup the character strings for passing into ZENTARA
				scratchMessage1= new byte[200 ];
				user = new int[1];
				userflt = new double[1];

				ldh = h.GetLength(0);
				ncolh = h.GetLength(1);
				// The product reads n columns of h.
				if (ncolh < n)
					throw new ZentaraException("Invalid dimension for array h : Supplied value for the second dimension is less than the required value ", -4000);
				#endregion
				#region ZentaraCall
				// ALLOCATE
				hScratch2 = new double[ncolh, ldh];
				for (int hloop=0; hloop < ldh ; hloop++)
				{
					for (int hloop2 = 0; hloop2 < ncolh ; hloop2++)
					{
						hScratch2[hloop2,hloop] = h[hloop,hloop2];
					} //end 
				}	
				// END ALLOCATE
				// Zentara Call
				E04NFUT( ref n, ref jthcol, hScratch2, ref ldh, x, hx, user, userflt, options.iwsav);
				#endregion
			}
			catch ( ZentaraException e )
			{
				#region ZentaraExceptionHandling
				// Errors here are reported through the shared print manager because no ifail is
				// returned to the caller; hx is then left as the native call or the input had it.
				string funcName = "e04nfu";
				PrintManager.Warning( "\n  Message : " + e.Message + "\n   Call to   " +  funcName + " returned with an error \n" );
				#endregion 
			}
			catch ( System.Exception e )
			{
				#region GeneralExceptionHandling
				string funcName = "e04nfu";
				PrintManager.Warning( "\n  Message : " + e.Message + "\n    Call to   " +  funcName + " returned with an error, execution failed. " );
				#endregion
			}
		}
		#endregion
		#region E04NK
		/// <summary>
		/// <b>E04NK</b> solves the quadratic programming (QP) problem.
		/// </summary>
        /// <param name="n">Input: The number of variables in the problem (excluding slack variables).</param>
        /// <param name="m">Input: The number of general constraints in the problem (excluding bounds).</param>
        /// <param name="nnz">Input: the number of nonzero constraint matrix elements.</param>
        /// <param name="iobj">Input: a value selecting the objective row of the constraint matrix.
        ///  Constraint: 0 <= iobj <= m.</param>
        /// <param name="ncolh">Input: The number of nonlinear variables, related to the Hessian matrix.
        ///  Constraint: 0 <= ncolh <= n.</param>
        /// <param name="qphx">This function must be provided by the user to calculate the vector product Hx,
	    ///     where H is the Hessian matrix of the quadratic objective.
        /// It is called as qphx(nstate, ncolh, x, hx) and must return the product in hx.
        /// If ncolh = 0, e04nku may be passed instead.</param>
        /// <param name="a">Input: a: the non-zero elements of the constraints matrix A.
		/// </param>
        /// <param name="ha">Input: ha[k-1] holds the row index of the kth element of a.
        /// Constraint: 1 <= ha[j] <= m for all j.</param>
        /// <param name="ka">Input: ka holds the column starts of the nonzeros
        /// in the constraint matrix A; ka[0] = 1 and ka[n] = nnz + 1.</param>
        /// <param name="bl">Input: An array of size n + m,
  	    ///          containing the lower bounds for all the variables and the
  	    ///          general constraints.</param>
        /// <param name="bu">Input: An array of size n + m,
  	    ///          containing the upper bounds for all the variables and the
  	    ///          general constraints.</param>
        /// <param name="start">Input: 'C' for a cold start or 'W' for a warm start. Only the first character is used.</param>
        /// <param name="names">The names passed on to the routine.</param>
        /// <param name="nname">Input: 1 if names are not provided, otherwise n + m.</param>
        /// <param name="crname">The n + m names of the variables and general constraints, if nname = n + m.</param>
        /// <param name="ns">Input / Output: the number of superbasic variables.</param>
        /// <param name="istate">Input / Output: the status of the constraints and variables.</param>
        /// <param name="xs">Input: the initial guess at the solution.
        /// ouput: the final values of the variables</param>
        /// <param name="ninf">number of infeasibilities</param>
        /// <param name="sinf">Output: the value of the sum of infeasibilities</param>
        /// <param name="obj">Output: is the value of the objective function .</param>
        /// <param name="miniz">Output: the minimum size for iz.</param>
        /// <param name="minz">Output: the minimum size for z.</param>
        /// <param name="clamda">Input / Output: is an array of size n + m.
        ///  Ouput : holds multipliers for variables and linear constraints</param>
        /// <param name="iz">Input / Output: integer workspace.</param>
        ///  <param name="z">Input / Output: real workspace.</param>
        /// <param name="options">The options object; messages are reported through its Warning logger.</param>
        /// <param name="ifail">Output: The error indicator.
        ///
        /// ifail = 0 unless the routine detects an error or gives a warning.</param>
        public static void e04nk(int n, int m, int nnz, int iobj, int ncolh,   E04NK_QPHX qphx, double[] a, int[] ha, int[] ka, double[] bl, double[] bu, string start, string[] names,   int nname, string[] crname, ref int ns, double[] xs, int[] istate , out int miniz, out int minz,  out int ninf, out double sinf, out double obj, double[] clamda, int[] iz, double[] z,  e04nkOptions options, out int ifail )
        {
            miniz = 0;
            minz = 0;
            ninf = 0;
            sinf = 0;
            obj = 0;
            ifail = 0;
            byte[] scratchMessage1;
            int lscratchMessage1;
            int leniz;
            int lenz;
            int[] user;
            double[] userflt;
            string srname;
            byte[] startc;
            byte[] startBytes;
            byte[] srnamc;
            byte[] srnamcBytes;
            int lstart;
            int lname;
            int lcrname;
            int lsrname;
            byte[] namesc;
            byte[] namesBytes;
            byte[] crnamec;
            byte[] crnameBytes;
            E04NK_QPHXH qphxh;
            try
            {
                #region Prolog
                // Prolog

                // setup the character strings for passing into ZENTARA
                scratchMessage1= new byte[200 ];
                lscratchMessage1= 200;
                // The workspace lengths are taken from the arrays the caller supplies; the native
                // routine reports the minimum sizes it needs through miniz and minz.
                leniz = iz.GetLength(0);
                lenz = z.GetLength(0);
                user = new int[1];
                userflt = new double[1];

                // Only the first character of start is passed, in upper case, so "cold" and "C"
                // are treated the same; an empty string becomes a blank, which the native check
                // rejects as an invalid start.
                if ( start.Length == 0) start = " "; else start = start.Substring(0,1).ToUpper();
                srname = "E04NKF";
                startc = new byte[1];
                startBytes = ZentaraUtils.GetByteArrayFromString(start, 1, startc);
                srnamc = new byte[6];
                srnamcBytes = ZentaraUtils.GetByteArrayFromString(srname, 6, srnamc);
                lstart = 1;
                lname = 8;
                lcrname = 8;
                lsrname = 6;
                // names is packed as exactly 5 names of 8 bytes each, 40 bytes in all, padded or
                // cut to that length.
                namesc = new byte[40];
                namesBytes = ZentaraUtils.GetByteArrayFromStringArray(names, 5, 8, namesc);
                // crname is packed as nname entries of 8 bytes; with nname = 1 only one name slot
                // is sent.
                crnamec = new byte[nname * 8];
                crnameBytes = ZentaraUtils.GetByteArrayFromStringArray(crname, nname, 8, crnamec);
                #endregion
                #region Convert
                // Convert the function pointer (delegate) to a compatible signature
                qphxh = new E04NK_QPHXH(qphxh_e04nk_helper_delegate_method);

                #endregion
                #region ZentaraCall
                // Zentara Call
                ifail = 1;
                E04NKFT(options.Message,PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref m, ref nnz, ref iobj, ref ncolh, qphx, qphxh, a, ha, ka, bl, bu, startBytes, lstart, namesBytes, lname, ref nname, crnameBytes, lcrname,  ref ns, xs, istate, out miniz, out minz, out ninf, out sinf, out obj, clamda, iz, ref leniz, z, ref lenz, user, userflt, options.lwsav, options.iwsav, options.rwsav, srnamcBytes, lsrname, scratchMessage1, lscratchMessage1, ref ifail);
                #endregion
                #region FailureAction
                // Failure Action

                if (ifail != 0)
                {
                    string errorMessage ="";
                    string funcName="e04nk";
                    System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                    string str = asciiEncoding.GetString(scratchMessage1);
                    MatchCollection matches = Regex.Matches( str, @"[a-zA-Z0-9---.\+]+");
                    int matchesCount = matches.Count;
                    if ( ifail == -399)
                    {
                        errorMessage =  string.Format( "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if( matchesCount > 2 )
                    {
                        // For this routine the identifiers are five-digit codes, and the same code
                        // maps to different messages depending on ifail and the token count.
                        string idStr = matches[1].Value;
                        int idInt = Int32.Parse( idStr );

                        switch( idStr )
                        {
                            case "99978" : 
                                if ( ( matchesCount == 3) && (ifail == 32) )
                                {
                                    errorMessage =  string.Format( "System error. Wrong number of basic variables. Please contact ZENTARA .");
                                }
                                else if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, start = '{0}' and\n istate[({1})-1] = {2}.\n Constraint: if start = '{3}' then istate[i] <= 3 for all i.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                break;	
                            case "99979" : 
                                if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, start = '{0}' and\n istate[({1})-1] = {2}.\n Constraint: if start = '{3}' then istate[i] <= 5 for all i.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 21) )
                                {
                                    errorMessage =  string.Format( "Error in basis package. Please contact ZENTARA .");
                                }
                                break;	
                            case "99980" : 
                                if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, start = '{0}' and\n istate[({1})-1] = {2}.\n Constraint: if start = '{3}' then istate[i] >= 0 for all i.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 13) )
                                {
                                    errorMessage =  string.Format( "Not enough real workspace to start solving the problem.");
                                }
                                break;	
                            case "99981" : 
                                if ( ( matchesCount == 8) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 12) )
                                {
                                    errorMessage =  string.Format( "Not enough integer workspace to start solving the problem.");
                                }
                                break;	
                            case "99982" : 
                                if ( ( matchesCount == 8) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 11) )
                                {
                                    errorMessage =  string.Format( "The basis is singular after 15 factorization attempts.");
                                }
                                break;	
                            case "99983" : 
                                if ( ( matchesCount == 5) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, duplicate element found in row {0},\ncolumn {1}.", matches[3].Value,matches[4].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 10) )
                                {
                                    errorMessage =  string.Format( "Not enough real workspace for the basis factors.");
                                }
                                break;	
                            case "99984" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, lenz = {0}.\n Constraint: lenz >= 1.", matches[3].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 9) )
                                {
                                    errorMessage =  string.Format( "Not enough integer workspace for the basis factors.");
                                }
                                break;	
                            case "99985" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, leniz = {0}.\n Constraint: leniz >= 1.", matches[3].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 8) )
                                {
                                    errorMessage =  string.Format( "Cannot satisfy the general constraints.");
                                }
                                break;	
                            case "99986" : 
                                if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, m = {0}, ka[(j + 1)-1] = {1} and\n ka[(j)-1] = {2}, for j = {3}.\n Constraint: 0 <= ka[j + 1] - ka[j] <= m for all j.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 5) )
                                {
                                    errorMessage =  string.Format( "Reduced Hessian matrix Z^T*H*Z exceeds its assigned dimension.");
                                }
                                break;	
                            case "99987" : 
                                if ( ( matchesCount == 5) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, ka[({0})-1] = {1}.\n Constraint: ka[j] >= 1 for all j.", matches[3].Value,matches[4].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 6) )
                                {
                                    errorMessage =  string.Format( "Hessian matrix H appears to be indefinite.");
                                }
                                break;	
                            case "99988" : 
                                if ( ( matchesCount == 6) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, n + 1 = {0}, ka[( n + 1)-1] = {1}\nand nnz + 1 = {2}.\n Constraint: ka[( n + 1)-1] = nnz + 1.", matches[3].Value,matches[4].Value,matches[5].Value );
                                }
                                else if ( ( matchesCount == 3) && (ifail == 4) )
                                {
                                    errorMessage =  string.Format( "Too many iterations.");
                                }
                                break;	
                            case "99989" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, ka[(1)-1] = {0}.\n Constraint: ka[(1)-1] = 1.", matches[3].Value );
                                }
                                else if ( ( matchesCount == 4) && (ifail == 3) )
                                {
                                    errorMessage =  string.Format( "{0} problem is infeasible.", matches[3].Value );
                                }
                                break;	
                            case "99990" : 
                                if ( ( matchesCount == 6) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, m = {0} and\n ha[({1})-1] = {2}.\n Constraint: 1 <= ha[j] <= m for all j.", matches[3].Value,matches[4].Value,matches[5].Value );
                                }
                                else if ( ( matchesCount == 4) && (ifail == 2) )
                                {
                                    errorMessage =  string.Format( "{0} problem is unbounded (or badly scaled).", matches[3].Value );
                                }
                                break;	
                            case "99991" : 
                                if ( ( matchesCount == 6) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, nname = {0}, n = {1}\nand m = {2}.\n Constraint: nname = 1 or nname = n + m.", matches[3].Value,matches[4].Value,matches[5].Value );
                                }
                                else if ( ( matchesCount == 4) && (ifail == 1) )
                                {
                                    errorMessage =  string.Format( "Weak {0} solution found.", matches[3].Value );
                                }
                                break;	
                            case "99992" : 
                                if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, n = {0}, iobj = {1},\n bu[( n + iobj)-1] = {2} and bigbnd = {3}.\n Constraint: bu[( n + iobj)-1] >= bigbnd.", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                break;	
                            case "99993" : 
                                if ( ( matchesCount == 7) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, n = {0}, iobj = {1},\n bl[( n + iobj)-1] = {2} and bigbnd = {3}.\n Constraint: bl[( n + iobj)-1] <= ( - bigbnd).", matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value );
                                }
                                break;	
                            case "99994" : 
                                if ( ( matchesCount == 5) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, iobj = {0} and\n m = {1}.\n Constraint: 0 <= iobj <= m.", matches[3].Value,matches[4].Value );
                                }
                                break;	
                            case "99995" : 
                                if ( ( matchesCount == 5) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, ncolh = {0} and\n n = {1}.\n Constraint: 0 <= ncolh <= n.", matches[3].Value,matches[4].Value );
                                }
                                break;	
                            case "99996" : 
                                if ( ( matchesCount == 6) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, nnz = {0}, n = {1}\nand m = {2}.\n Constraint: 1 <= nnz <= n* m.", matches[3].Value,matches[4].Value,matches[5].Value );
                                }
                                break;	
                            case "99997" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, m = {0}.\n Constraint: m >= 1.", matches[3].Value );
                                }
                                break;	
                            case "99998" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, n = {0}.\n Constraint: n >= 1.", matches[3].Value );
                                }
                                break;	
                            case "99999" : 
                                if ( ( matchesCount == 4) && (ifail == 7) )
                                {
                                    errorMessage =  string.Format( "On entry, start = '{0}'.\n Constraint: start = C , W.", matches[3].Value );
                                }
                                break;	
                            default: 
                                break; 
                        } // end switch

                    } // end mathchesCount > 2
                    options.Warning( "\n  Message \n" + errorMessage + "\n    Call to    " +  funcName + " returned with ifail = " + ifail + "\n");
                } // end if( ifail != 0 )
                #endregion 
                }
            catch ( ZentaraException e )
            {
                #region ZentaraExceptionHandling
                // A ZentaraException thrown during packing returns its own error number as ifail.
                ifail = e.ErrorNumber;
                string funcName = "e04nk";
                options.Warning( "\n  Message : " + e.Message + "\n   Call to   " +  funcName + " returned with ifail " + ifail + "\n" );
                #endregion 
            }
            catch ( System.Exception e )
            {
                #region GeneralExceptionHandling
                ifail = -9000;
                string funcName = "e04nk";
                options.Warning( "\n  Message : " + e.Message + "\n    Call to   " +  funcName + " returned with ifail " + ifail + ", execution failed. " );
                #endregion
            }
        }
        // Callback 
		private static void qphxh_e04nk_helper_delegate_method( E04NK_QPHX qphx, ref int  nstate, ref int  ncolh, IntPtr x_ptr, IntPtr hx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{
			int[] user = new int[1];
			// Only the first ncolh entries of x and hx are exchanged, since the Hessian acts only
			// on the nonlinear variables.
			double[] x = new double[ncolh];
			double[] hx = new double[ncolh];
			System.Runtime.InteropServices.Marshal.Copy( x_ptr, x, 0, ncolh );
			System.Runtime.InteropServices.Marshal.Copy( hx_ptr, hx, 0, ncolh );
			qphx(nstate, ncolh, x, hx);
			// The product written by the user routine into hx is copied back over the native
			// buffer.
			System.Runtime.InteropServices.Marshal.Copy( hx, 0, hx_ptr, ncolh );

		}
		#endregion 
		#region E04NK_Support Routines
		/// <summary>
		/// Dummy Hessian product routine that may be passed as qphx when ncolh = 0; it does nothing.
		/// </summary>
		/// <param name="nstate">Not used.</param>
		/// <param name="ncolh">Not used.</param>
		/// <param name="x">Not used.</param>
		/// <param name="hx">Not used.</param>
		public static void e04nku(int nstate, int ncolh, double[] x,   double[] hx)
		{
			// Assigning a new array to the parameter leaves the caller's hx unchanged, so the
			// native buffer keeps whatever it held.
			hx = new double[1] {0};
		}
		#endregion 
		#region E04NK_Support Routines
		/// <summary>
		/// Dummy Hessian product routine; it does nothing.
		/// </summary>
		/// <param name="ncolh">Not used.</param>
		/// <param name="x">Not used.</param>
		/// <param name="hx">Not used.</param>
		/// <param name="nstate">Not used.</param>
		public static void e04nsh(int ncolh, double[] x,   double[] hx, int nstate)
		{
			// As in e04nku, the parameter is rebound to a local array and the caller's hx is not
			// changed.
			hx = new double[1] {0};
		}
		#endregion

	} // class 
} // namespace
