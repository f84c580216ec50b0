/*
 * Drives the E04YBFT call for a least-squares problem. It sizes the workspace from m and n, and it
 * passes two private helpers as callbacks. Each helper gets the user's delegate plus raw pointers,
 * copies the buffers into managed arrays, calls the delegate and copies results back. The Jacobian
 * travels as an n by m array, whose row-major layout is column-major for m by n, and is transposed
 * into fjac after the call. Failures become warnings: ifail is set from the call, from a
 * ZentaraException, or to -9000.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
namespace TalteRia
{
	public static partial class E04
	{
		///<Summary>
		///e04yb checks that a user-supplied routine for the second derivatives of a
		///least-squares problem is consistent with the user-supplied first derivatives.
		///</Summary>
		public static void e04yb(int m, int n, E04YB_LSQFUN lsqfun, E04YB_LSQHES lsqhes, double[] x,
		                         double[] fvec, double[,] fjac, double[] b, out int ifail)
		{
			// Setting ifail first gives the out parameter a value on every path, including
			// exceptions thrown before the call.
			ifail = 0;
			string routineName = "e04yb";
			try
			{
				byte[] errbuf = new byte[200];
				int errbuf_len = 200;
				int[] iuser = new int[1];
				double[] ruser = new double[1];
				int sorder = 1;
				int lb = b.GetLength(0);
				// The leading dimension equals m, so the transposed buffer and the copy-back loop
				// cover exactly m rows.
				int ldfjac = m;
				// Negative n is rejected before it can size any array; the catch turns the
				// exception into ifail -4000.
				if (n < 0)
				{
					throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
				}
				if (ldfjac < 0)
				{
					throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
				}
				// Stored as [n, ldfjac], element (row, col) of the m by n Jacobian sits at flat
				// offset col*ldfjac+row, the layout the helpers index; for ldfjac 3, element (2,
				// 1) is at 5.
				double[,] fjacTranspose = new double[n, ldfjac];
				E04YB_LSQFNH lsqfnh = new E04YB_LSQFNH(lsqfnh_e04yb_helper_delegate_method);
				E04YB_LSQHSH lsqhsh = new E04YB_LSQHSH(lsqhsh_e04yb_helper_delegate_method);
				int liw = 1;
				int[] iw = new int[liw];
				int lw = 0;
				// Workspace size: for m 4 and n 3 this gives 15+4+12+3 = 34; for n 1 it is 6+2*4 =
				// 14; n 0 leaves lw at 0.
				if (n > 1)
				{
					lw = 5 * n + m + m * n + n * (n - 1) / 2;
				}
				else if (n == 1)
				{
					lw = 6 + 2 * m;
				}
				double[] w = new double[lw];
				// ifail goes into the call as 1 and comes back with its result; the check below
				// treats any nonzero value as a failure.
				ifail = 1;
				E04YBFT(ref sorder, ref m, ref n, lsqfun, lsqfnh, lsqhes, lsqhsh, x, fvec, fjacTranspose, ref ldfjac,
				        b, ref lb, iw, ref liw, w, ref lw, iuser, ruser, errbuf, errbuf_len, ref ifail);
				if (ifail != 0)
				{
					string message = "";
					ASCIIEncoding encoding = new ASCIIEncoding();
					string errorText = encoding.GetString(errbuf);
					// Tokens are runs of letters, digits, hyphens, dots and plus signs; zero bytes
					// left over in errbuf match none of them.
					MatchCollection tokens = Regex.Matches(errorText, "[a-zA-Z0-9---.\\+]+");
					int tokenCount = tokens.Count;
					// Code -399 is handled before any token is read.
					if (ifail == -399)
					{
						message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
					}
					else if (tokenCount > 2)
					{
						// The second token holds the error code, and the fourth and fifth hold the
						// reported values. If the code is not an integer, int.Parse throws and the
						// outer catch sets ifail to -9000.
						string errorCode = tokens[1].Value;
						int errorNumber = int.Parse(errorCode);
						// A message is chosen only when code, token count and ifail all match;
						// otherwise message stays empty, but the warning below still reports
						// ifail.
						if (errorCode == "1" && tokenCount == 5 && ifail == 1)
						{
							message = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.", tokens[3].Value, tokens[4].Value);
						}
						else if (errorCode == "2" && tokenCount == 4 && ifail == 1)
						{
							message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", tokens[3].Value);
						}
						else if (errorCode == "3" && tokenCount == 5 && ifail == 1)
						{
							message = string.Format("On entry, first dimension of array fjac = {0} and\n m = {1}.\n Constraint: first dimension of array fjac >= m.", tokens[3].Value, tokens[4].Value);
						}
						else if (errorCode == "4" && tokenCount == 5 && ifail == 1)
						{
							message = string.Format("On entry, first dimension of array b = {0} and\n( n + 1)* n / 2 = {1}.\n Constraint: first dimension of array b >= ( n + 1)* n / 2.", tokens[3].Value, tokens[4].Value);
						}
						else if (errorCode == "5" && tokenCount == 5 && ifail == 1)
						{
							message = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 6 + 2* m; that is, {1}.", tokens[3].Value, tokens[4].Value);
						}
						else if (errorCode == "6" && tokenCount == 5 && ifail == 1)
						{
							message = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 5* n + m + m* n + ( n - 1)* n / 2;\nthat is, {1}.", tokens[3].Value, tokens[4].Value);
						}
						else if (errorCode == "7" && tokenCount == 4 && ifail == 1)
						{
							message = string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.", tokens[3].Value);
						}
						else if (errorCode == "1" && tokenCount == 3 && ifail == 2)
						{
							message = "It is very likely that you have made an error in setting up b in lsqhes.";
						}
					}
					PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + routineName + " returned with ifail = " + ifail + "\n");
				}
				// A zero-length fjac with n equal to 1 skips the size checks, and the copy below
				// is then skipped too.
				if (fjac.Length == 0 && n == 1)
				{
				}
				else
				{
					// These checks run after the call, so a too-small fjac discards the computed
					// Jacobian and the catch replaces ifail with -4000.
					if (fjac.GetLength(0) < ldfjac)
					{
						throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
					}
					if (fjac.GetLength(1) < n)
					{
						throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
					}
					if (ldfjac < 0)
					{
						throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
					}
					if (n < 0)
					{
						throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
					}
				}
				if (fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
				{
					// Transposes back: with m 2 and n 3, fjac[1, 2] takes fjacTranspose[2, 1].
					for (int row = 0; row < ldfjac; row++)
					{
						for (int col = 0; col < n; col++)
						{
							fjac[row, col] = fjacTranspose[col, row];
						}
					}
				}
			}
			catch (ZentaraException exception)
			{
				// A ZentaraException carries its own ifail value, such as -4000 for a bad array
				// dimension.
				ifail = exception.ErrorNumber;
				PrintManager.Warning("\n  Message : " + exception.Message + "\n   Call to   " + routineName + " returned with ifail " + ifail + "\n");
			}
			catch (Exception exception)
			{
				// Any other exception, such as a failed int.Parse, reports ifail -9000.
				ifail = -9000;
				PrintManager.Warning("\n  Message : " + exception.Message + "\n    Call to   " + routineName + " returned with ifail -9000, execution failed. ");
			}
		}

		/// <summary>
		/// Rebuilds xc, fvec and fjac from the raw buffers, calls lsqfun, then writes fvec and fjac
		/// back. xc is copied in only, so changes lsqfun makes to it are not returned. iflag is
		/// passed by reference throughout, so a value lsqfun sets reaches the caller.
		/// </summary>
		private static void lsqfnh_e04yb_helper_delegate_method(E04YB_LSQFUN lsqfun, ref int iflag, ref int m, ref int n,
		                                                        IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac,
		                                                        IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw,
		                                                        IntPtr iuser_ptr, IntPtr ruser_ptr)
		{
			double[] xc = new double[n];
			double[] fvec = new double[m];
			double[,] fjac = new double[ldfjac, n];
			double[] fjacTranspose = new double[ldfjac * n];
			Marshal.Copy(xc_ptr, xc, 0, n);
			Marshal.Copy(fvec_ptr, fvec, 0, m);
			Marshal.Copy(fjac_transpose_ptr, fjacTranspose, 0, ldfjac * n);
			for (int row = 0; row < ldfjac; row++)
			{
				for (int col = 0; col < n; col++)
				{
					// Flat index col*ldfjac+row reads column-major storage; for ldfjac 4, element
					// (1, 2) is at 9.
					fjac[row, col] = fjacTranspose[col * ldfjac + row];
				}
			}
			lsqfun(ref iflag, m, n, xc, fvec, fjac);
			for (int row = 0; row < ldfjac; row++)
			{
				for (int col = 0; col < n; col++)
				{
					fjacTranspose[col * ldfjac + row] = fjac[row, col];
				}
			}
			Marshal.Copy(fvec, 0, fvec_ptr, m);
			Marshal.Copy(fjacTranspose, 0, fjac_transpose_ptr, ldfjac * n);
		}

		/// <summary>
		/// Copies fvec, xc and b in, calls lsqhes, and writes back only b, all lb values of it.
		/// </summary>
		private static void lsqhsh_e04yb_helper_delegate_method(E04YB_LSQHES lsqhes, ref int iflag, ref int m, ref int n,
		                                                        IntPtr fvec_ptr, IntPtr xc_ptr, IntPtr b_ptr, ref int lb,
		                                                        IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw,
		                                                        IntPtr iuser_ptr, IntPtr ruser_ptr)
		{
			double[] fvec = new double[m];
			double[] xc = new double[n];
			double[] b = new double[lb];
			Marshal.Copy(fvec_ptr, fvec, 0, m);
			Marshal.Copy(xc_ptr, xc, 0, n);
			Marshal.Copy(b_ptr, b, 0, lb);
			lsqhes(ref iflag, m, n, fvec, xc, b);
			Marshal.Copy(b, 0, b_ptr, lb);
		}
	}
}
