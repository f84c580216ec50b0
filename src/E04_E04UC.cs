using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TalteRia
{
	public static partial class E04
	{
		#region Class Methods

		#region public static void e04uc(int n, int nclin, int ncnln, double[,] a, double[] bl, double[] bu, E04.E04UC_CONFUN confun, E04.E04UC_OBJFUN objfun, out int iter, int[] istate, double[] c, double[,] cjac, double[] clamda, out double objf, double[] objgrd, double[,] r, double[] x, e04ucOptions options, out int ifail)

/// <summary> 
/// e04uc is designed to minimize a smooth function subject to constraints, which may include simple bounds on the variables, 
/// linear constraints and smooth nonlinear constraints. It uses a Sequential Quadratic Programming (SQP) 
/// method, in which the set of linear constraints (including any problem-defined Jacobian rows), is 
/// satisfied throughout all iterations, and the smooth nonlinear constraints and the objective 
/// function are linearized at each iteration. Hence the Jacobian of the nonlinear constraints and the 
/// gradient of the objective function need to be provided by you.
/// 
/// Please note that as for all nonlinear programming tasks, if several local minima
/// exist, the one obtained is only guaranteed to be a local minimum. The function will not, in 
/// general, find ``the'' global minimum.
/// </summary>
/// 
/// <param name="n"> the number of variables, n.
/// </param>
/// <param name="nclin"> the number of general linear constraints, nclin.
/// </param>
/// <param name="ncnln"> the number of nonlinear constraints, ncnln.
/// </param>
/// <param name="a"> contains the linear constraint matrix.
/// </param>
/// <param name="bl"> contains the lower bounds, l.
/// </param>
/// <param name="bu"> contains the upper bounds, u.
/// </param>
/// <param name="confun"> confun must compute the constraint vector of the nonlinear constraint functions and 
/// its Jacobian for a specified n element vector x.
/// </param>
/// <param name="objfun"> objfun must calculate the objective function and its gradient for a specified n 
/// element vector x.
/// </param>
/// <param name="iter"> the number of major iterations done by e04uc.
/// </param>
/// <param name="istate"> represents the state of the constraints in the working set at the solution 
/// Please see the library documentation for detailed information on the possible values.
/// </param>
/// <param name="c"> e04uc returns the final array of nonlinear constraint residuals (or slacks).
/// </param>
/// <param name="cjac"> e04uc returns the final values of the Jacobian matrix.
/// </param>
/// <param name="clamda"> contains the final values of the Lagrange multipliers.
/// </param>
/// <param name="objf"> e04uc returns the final value of the objective function.
/// </param>
/// <param name="objgrd"> e04uc returns the final value of the objective function gradient.
/// </param>
/// <param name="r"> returns the upper triangular factor R of the final approximation to the transformed 
/// Hessian H Q.
/// </param>
/// <param name="x"> contains the initial values of the variables, x.
/// </param>
/// <param name="options"> the optional parameters and message handlers for the call.
/// </param>
/// <param name="ifail"> returns 0 unless an error or a warning has been detected; the reason is reported through options.Warning.
/// </param>
#endregion
	  
		public static void e04uc(int n, int nclin, int ncnln, double[,] a, double[] bl, double[] bu, E04.E04UC_CONFUN confun, E04.E04UC_OBJFUN objfun, out int iter, int[] istate, double[] c, double[,] cjac, double[] clamda, out double objf, double[] objgrd, double[,] r, double[] x, e04ucOptions options, out int ifail)
		{
			// 0b. Initialize all out variables
			iter = 0;
			objf = 0.0;
			ifail = 0;
			
			try
			{
				// 1a. Initialize all remaining variables
				byte[] errbuf = new byte[200];
				int errbuf_len = 200;
				int[] rinfo = new int[1];
				double[] rinfif = new double[1];
				int print_rech_mode = 1;	// Specific for delegate	
				string routine_name = "E04UCF";
				byte[] routine_name_len = new byte[6];
				routine_name_len = ZentaraUtils.GetByteArrayFromString(routine_name, 6, routine_name_len);
				// Leading dimensions are never allowed below 1, even when there are no constraints
				// of that kind, so the native side always sees a valid stride.
				int local_a_col_len = Math.Max(1, nclin);
				int local_cjac_col_len = Math.Max(1, ncnln);
				int local_r_col_len = n;
				int RINFIF_SIZE = 6;
				
				// 1c. Variables associated with arrays passed over from calling library function
				
				int local_a_row_len = 0;
				// The second extent collapses to 1 when there are no linear constraints, which
				// lets a caller pass an empty a.
				if ((nclin > 0)) { 
					local_a_row_len = n; 
				  } 
				else {
					local_a_row_len = 1;  } 
				int local_cjac_row_len = 0;
				if ((ncnln > 0)) { 
					local_cjac_row_len = n; 
				  } 
				else {
					local_cjac_row_len = 1;  } 
				int local_r_row_len = n;

				
				// 2a. Check array dimensions
				if (((a.Length == 0) && (local_a_row_len == 1)))
				{
					// no action
				}
				else
				{
					if ((a.GetLength(0) < (local_a_col_len)))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);     
					}
					
					if ((a.GetLength(1) < (local_a_row_len)))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);     
					}
					if ((local_a_col_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);     
					}
					
					if ((local_a_row_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);     
					}
				}
				//2b. Transpose/copy a matrix
				double[,] local_a = new double[local_a_row_len,local_a_col_len];
				// The copy runs only for a non-empty input, so when the dimension check was
				// skipped the loop never indexes past an empty array.
				if (((a.GetLength(0) > 0) && (a.GetLength(1) > 0)))
				{
					for(int ii=0; ii < (local_a_col_len); ii++) 
					{
						for(int jj=0; jj < (local_a_row_len); jj++)
						{
							// Column-major layout: the native side gets a as an [n, max(1,nclin)]
							// buffer, so a[i,j] lands at local_a[j,i] and row i of the managed
							// matrix becomes column i in native memory. For example, with nclin=2
							// and n=3, a[1,2] is stored at local_a[2,1].
							local_a[jj,ii] = a[ii,jj]; // transpose matrix going in
						}
					}
				}
				// 2a. Check array dimensions
				if (((cjac.Length == 0) && (local_cjac_row_len == 1)))
				{
					// no action
				}
				else
				{
					if ((cjac.GetLength(0) < (local_cjac_col_len)))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value " , -4000);     
					}
					
					if ((cjac.GetLength(1) < (local_cjac_row_len)))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value " , -4000);     
					}
					if ((local_cjac_col_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  " , -4000);     
					}
					
					if ((local_cjac_row_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  " , -4000);     
					}
				}
				//2b. Transpose/copy cjac matrix
				double[,] local_cjac = new double[local_cjac_row_len,local_cjac_col_len];
				if (((cjac.GetLength(0) > 0) && (cjac.GetLength(1) > 0)))
				{
					for(int ii=0; ii < (local_cjac_col_len); ii++) 
					{
						for(int jj=0; jj < (local_cjac_row_len); jj++)
						{
							local_cjac[jj,ii] = cjac[ii,jj]; // transpose matrix going in
						}
					}
				}
				// 2a. Check array dimensions
				if (((r.Length == 0) && (local_r_row_len == 1)))
				{
					// no action
				}
				else
				{
					if ((r.GetLength(0) < (local_r_col_len)))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value " , -4000);     
					}
					
					if ((r.GetLength(1) < (local_r_row_len)))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value " , -4000);     
					}
					if ((local_r_col_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  " , -4000);     
					}
					
					if ((local_r_row_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  " , -4000);     
					}
				}
				//2b. Transpose/copy r matrix
				double[,] local_r = new double[local_r_row_len,local_r_col_len];
				// r is n by n, so for n <= 0 both extents are non-positive and no copy happens.
				if (((r.GetLength(0) > 0) && (r.GetLength(1) > 0)))
				{
					for(int ii=0; ii < (local_r_col_len); ii++) 
					{
						for(int jj=0; jj < (local_r_row_len); jj++)
						{
							local_r[jj,ii] = r[ii,jj]; // transpose matrix going in
						}
					}
				}

				
				// 2c. create the helper delegates for the native callbacks
				E04UC_CONFNH local_confnh_dele = new E04UC_CONFNH(E04.confnh_e04uc_helper_delegate_method);
				E04UC_OBJFNH local_objfnh_dele = new E04UC_OBJFNH(E04.objfnh_e04uc_helper_delegate_method);
				
				// 2d. allocate workspace arrays (using bounds given in documentation)
				int liwork = 0;
				// Integer workspace size. For example, n=4, nclin=2, ncnln=3 gives 12+2+6 = 20.
				liwork = (3 * n + nclin + 2 * ncnln);
				int[] iwork = new int[liwork];
				int lwork = 0;
				if (((ncnln == 0) && (nclin == 0)))
				{
					// With bounds only, n=4 gives 80 doubles.
					lwork = 20 * n;
				}
				else if (((ncnln == 0) && (nclin > 0)))
				{
					// With linear constraints only, n=4 and nclin=2 gives 2*16+80+22 = 134
					// doubles.
					lwork = 2 * ZentaraMaths.Power(n, 2) + 20 * n + 11 * nclin;
				}
				else if (((ncnln > 0) && (nclin >= 0)))
				{
					// Workspace for the general case with nonlinear constraints. For example, n=4,
					// nclin=2, ncnln=3 gives 32+8+24+80+22+63 = 229 doubles.
					lwork = 2 * ZentaraMaths.Power(n, 2) + n * nclin + 2 * n * ncnln + 20 * n + 11 * nclin + 21 * ncnln;
				}
				// When nclin or ncnln is negative, none of the branches match and lwork stays 0,
				// so the native side receives an empty work array and reports the bad argument
				// itself.
				double[] work = new double[lwork];

				// 3. Open unmanaged resources
				// None to open for this function.

				// 4. Invoke native function            
				ifail = 1;
				// The delegates passed here have to stay reachable for the whole call. The helper
				// delegates are locals that are still referenced by this frame until the call
				// returns.
				E04UCFT(ref print_rech_mode, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref nclin, ref ncnln, ref local_a_col_len, ref local_cjac_col_len, ref local_r_col_len, local_a, bl, bu, confun, local_confnh_dele, objfun, local_objfnh_dele, out iter, istate, c, local_cjac, clamda, out objf, objgrd, local_r, x, iwork, ref liwork, work, ref lwork, rinfo, rinfif, options.lwsav, options.iwsav, options.rwsav, routine_name_len, RINFIF_SIZE, errbuf, errbuf_len, ref ifail);

				// 5. Close unmanaged resources
				//None to close for this function
				
				// 6. Process output arguments
				
				if (ifail != 0)
				{
					// Set up local variables for r string
					string r_str = "";
					
					ASCIIEncoding encoding = new ASCIIEncoding();
								
					string error_to_string = encoding.GetString(errbuf);
					string error_function_name = "e04uc";
					
					// String manipulation	
					System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(error_to_string, @"[a-zA-Z0-9---.\+]+");
					int collectionSize = matches.Count; 
					
					// Licence manager errors
					if (ifail == -399 )
					{
						r_str = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					}
					// This is used to decipher the rinfo codes from the error buffer, each error/warning has a unique code
					else if ( (collectionSize > 2))
					{
						string rinfo_code = matches[1].Value;
						// Int32.Parse throws on a code token that isn't numeric. The general catch
						// turns that into ifail -9000.
						int inAgree = System.Int32.Parse(rinfo_code);
					
						// Warnings
						if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 1)))
						{
							r_str = string.Format("Optimal solution found, but requested accuracy not achieved.");
						}
						else if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 2)))
						{
							r_str = string.Format("No feasible point for the linear constraints.");
						}
						else if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 3)))
						{
							r_str = string.Format("No feasible point for the nonlinear constraints.");
						}
						else if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 4)))
						{
							r_str = string.Format("Too many major iterations.");
						}
						else if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 6)))
						{
							r_str = string.Format("Current point cannot be improved upon.");
						}
						else if (((rinfo_code == "1")) && (collectionSize == 3) && ((ifail == 7)))
						{
							r_str = string.Format("Large errors found in the derivatives.");
						}
						
						else if (((rinfo_code == "10")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "11")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "120")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the equal bounds on variable {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "121")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the equal bounds on linear constraint {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "122")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the equal bounds on nonlinear constraint {0}\nare infinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "130")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the bounds on variable {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "131")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the bounds on linear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "132")) && (collectionSize == 8) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, the bounds on nonlinear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value,matches[7].Value);
						}
						else if (((rinfo_code == "14")) && (collectionSize == 5) && ((ifail == 9)))
						{
							r_str = string.Format("On entry with a Warm Start,\n istate[({0})-1] = {1}.",matches[3].Value,matches[4].Value);
						}
						else if (((rinfo_code == "2")) && (collectionSize == 4) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, n = {0}.\n Constraint: n > 0.",matches[3].Value);
						}
						else if (((rinfo_code == "3")) && (collectionSize == 4) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.",matches[3].Value);
						}
						else if (((rinfo_code == "4")) && (collectionSize == 4) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, ncnln = {0}.\n Constraint: ncnln >= 0.",matches[3].Value);
						}
						else if (((rinfo_code == "5")) && (collectionSize == 5) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= Math.Max(1, nclin).",matches[3].Value,matches[4].Value);
						}
						else if (((rinfo_code == "6")) && (collectionSize == 5) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, first dimension of array cjac = {0} and\n ncnln = {1}.\n Constraint: first dimension of array cjac >= Math.Max(1, ncnln).",matches[3].Value,matches[4].Value);
						}
						else if (((rinfo_code == "8")) && (collectionSize == 5) && ((ifail == 9)))
						{
							r_str = string.Format("On entry, first dimension of array r = {0} and\n n = {1}.\n Constraint: first dimension of array r >= n.",matches[3].Value,matches[4].Value);
						}
						else if (((rinfo_code == "9")) && (collectionSize == 7) && ((ifail == 9)))
						{
							r_str = string.Format("Not enough workspace to solve problem.\nWorkspace provided is iwork[{0}] and\n work[{1}].\nTo solve problem we need iwork[{2}] and\n work[{3}].",matches[3].Value,matches[4].Value,matches[5].Value,matches[6].Value);
						}
					} // End if
					
					// Print to standard output
					options.Warning("\n  Message \n" + r_str + "\n    Call to    " + error_function_name + " returned with ifail = " + ifail + "\n");
				}
				
				// 7. Writeback output arguments
				if (((cjac.Length == 0) && (local_cjac_row_len == 1)))
				{
					// no data to write back
				}
				else
				{
					if ((cjac.GetLength(0) < (local_cjac_col_len)))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value " , -4000);     
					}
					
					if ((cjac.GetLength(1) < (local_cjac_row_len)))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value " , -4000);     
					}
					if ((local_cjac_col_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  " , -4000);     
					}
					
					if ((local_cjac_row_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  " , -4000);     
					}
				}
				if (((cjac.GetLength(0) > 0) && (cjac.GetLength(1) > 0)))
				{
					for(int ii=0; ii < (local_cjac_col_len); ii++) 
					{
						for(int jj=0; jj < (local_cjac_row_len); jj++)
						{
							// Reverses the transpose going in, so the caller gets the Jacobian
							// back as [ncnln, n].
							cjac[ii,jj] = local_cjac[jj,ii]; // copy or transpose matrix coming out
						}
					}
				}
				if (((r.Length == 0) && (local_r_row_len == 1)))
				{
					// no data to write back
				}
				else
				{
					if ((r.GetLength(0) < (local_r_col_len)))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value " , -4000);     
					}
					
					if ((r.GetLength(1) < (local_r_row_len)))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value " , -4000);     
					}
					if ((local_r_col_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  " , -4000);     
					}
					
					if ((local_r_row_len < 0))
					{
						throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  " , -4000);     
					}
				}
				if (((r.GetLength(0) > 0) && (r.GetLength(1) > 0)))
				{
					for(int ii=0; ii < (local_r_col_len); ii++) 
					{
						for(int jj=0; jj < (local_r_row_len); jj++)
						{
							// Reverses the transpose going in and returns the final factor R in
							// the caller's row-major layout.
							r[ii,jj] = local_r[jj,ii]; // copy or transpose matrix coming out
						}
					}
				}
			}
			catch (ZentaraException zentaraException)
			{
				// Dimension errors raised here are reported with their own code, -4000, rather
				// than a solver ifail, and the out arguments keep whatever values they held when
				// the exception was thrown.
				ifail = zentaraException.ErrorNumber;
				string error_function_name = "e04uc";
				options.Warning("\n  Message : " + zentaraException.Message + "\n   Call to   " + error_function_name + " returned with ifail " + ifail + "\n");
			}
			catch (Exception exception)
			{
				// Any other managed failure, such as a null array or a failed parse, is reported
				// as ifail -9000 instead of propagating to the caller.
				ifail = -9000;
				string error_function_name = "e04uc";
				options.Warning("\n  Message : " + exception.Message + "\n    Call to   " + error_function_name + " returned with ifail -9000, execution failed. ");
			}
		}


		// Nested Delegate Helper Methods
		private static void confnh_e04uc_helper_delegate_method(E04.E04UC_CONFUN confun, ref int mode, ref int ncnln, ref int n, ref int ldcj, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjac_transpose_ptr, ref int nstate, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{
			// 0a. variables used for passing to native method
			int[] iuser = new int[1];
			
			// 0b. variables used for passing to virtual method
			int[] needc = new int[ncnln];
			double[] x = new double[n];
			double[] c = new double[ncnln];
			// The managed Jacobian passed to confun is sized [ldcj, n] rather than [ncnln, n], so
			// the callback sees every row of the native buffer.
			double[,] cjac = new double[ldcj,n];
			double[] cjac_transposed_array = new double[ldcj*n];

			// 0c. Copy unmanaged memory for user input parameters
			Marshal.Copy(needc_ptr, needc, 0, ncnln);
			Marshal.Copy(x_ptr, x, 0, n);
			Marshal.Copy(c_ptr, c, 0, ncnln);
		    Marshal.Copy(cjac_transpose_ptr, cjac_transposed_array, 0, ldcj*n);
	
	       for(int ii=0; ii < ldcj; ii++) {
		       for(int jj=0; jj < n; jj++) {
			       // The native Jacobian comes in column-major with leading dimension ldcj, so
			       // element (ii,jj) sits at flat index jj*ldcj+ii. For example, with ldcj=2 and
			       // n=3, element (1,2) is read from index 5.
			       cjac[ii,jj] = cjac_transposed_array[jj*ldcj+ii]; // transpose matrix going in
		       }
	       }
			
			// 1. Call virtual method
		   confun(ref mode, ncnln, n, needc, x, c, cjac, nstate);
			
	       for(int ii=0; ii < ldcj; ii++) {
		       for(int jj=0; jj < n; jj++) {
			       // Uses the same jj*ldcj+ii indexing as the copy going in, so every element the
			       // callback changed goes back to the native buffer in the layout it read from.
			       cjac_transposed_array[jj*ldcj+ii] = cjac[ii,jj]; // transpose matrix coming back out
		       }
	       }
			
			// 2. Copy unmanaged memory for writeback variables
			Marshal.Copy(c, 0, c_ptr, ncnln);
			// Only c and the Jacobian are copied back; needc and x are inputs to confun, so
			// changes to them never reach the native solver.
			Marshal.Copy(cjac_transposed_array, 0, cjac_transpose_ptr, ldcj*n);
		}

		private static void objfnh_e04uc_helper_delegate_method(E04.E04UC_OBJFUN objfun, ref int mode, ref int n, IntPtr x_ptr, ref double objf, IntPtr objgrd_ptr, ref int nstate, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{
			// 0a. variables used for passing to native method
			int[] iuser = new int[1];
			
			// 0b. variables used for passing to virtual method
			double[] x = new double[n];
			double[] objgrd = new double[n];

			// 0c. Copy unmanaged memory for user input parameters
			Marshal.Copy(x_ptr, x, 0, n);
			Marshal.Copy(objgrd_ptr, objgrd, 0, n);
			
			// 1. Call virtual method
			objfun(ref mode, n, x, ref objf, objgrd, nstate);
			
			// 2. Copy unmanaged memory for writeback variables
			Marshal.Copy(objgrd, 0, objgrd_ptr, n);
		}
		#endregion
		#region Native method prototype deceleration
		// 5a. Import the C library with correct calling convention
		[DllImport("DTW3A02DA.dll", EntryPoint = "E04UCFT")]
		private static extern void E04UCFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, ref int nclin, ref int ncnln, ref int lda, ref int ldcj, ref int ldr, [In] double[,] a, [In] double[] bl, [In] double[] bu, E04.E04UC_CONFUN confun, E04.E04UC_CONFNH confnh, E04.E04UC_OBJFUN objfun, E04.E04UC_OBJFNH objfnh, out int iter, [In, Out] int[] istate, [Out] double[] c, [In, Out] double[,] cjac, [In, Out] double[] clamda, out double objf, [Out] double[] objgrd, [In, Out] double[,] r, [In, Out] double[] x, [Out] int[] iwork, ref int liwork, [Out] double[] work, ref int lwork, [In, Out] int[] iuser, [In, Out] double[] ruser, [In, Out] int[] lwsav_boolean_int_array, [In, Out] int[] iwsav, [In, Out] double[] rwsav, byte[] routine_name, int routine_name_len, byte[] errbuf, int errbuf_len, ref int ifail); 
		#endregion
	}
}
