using System;

namespace TalteRia
{
	/// <summary><para>
	/// <c>G02</c> contains procedures for fitting generalized linear models.
	/// </para></summary>
	public static partial class G02
	{
		/// <summary><para>
		/// <c>g02gd</c> fits a generalized linear model and returns the parameter estimates,
		/// their standard errors and the deviance.
		/// </para>
		/// <para>
		/// g02gd is an adapted version of g02ga(ft) for indirect calling from g02gb(ft).
		/// </para></summary>
		/// <param name="link">
		/// The link function to be used.
		/// </param>
		/// <param name="mean">
		/// The mean structure to be used.
		/// </param>
		/// <param name="offset">
		/// Specifies whether an offset variable is to be used in the linear predictor or not.
		/// </param>
		/// <param name="weight">
		/// Specifies whether the observations are to be weighted or not.
		/// </param>
		/// <param name="n">
		/// The number of observations.
		/// </param>
		/// <param name="x">
		/// The independent variables.
		/// </param>
		/// <param name="m">
		/// The number of independent variables.
		/// </param>
		/// <param name="isx">
		/// Indicates whether an independent variable is included:
		/// if 1, the jth independent variable is included in the model; otherwise it is not included.
		/// </param>
		/// <param name="ip">
		/// Number of parameters to be fitted, including the intercept, if included, but excluding any contribution from the offset variable.
		/// </param>
		/// <param name="y">
		/// The observations on the dependent variable.
		/// </param>
		/// <param name="wt">
		/// The prior weights, if the observations are weighted.
		/// </param>
		/// <param name="s">
		/// The value of the scale parameter.
		/// </param>
		/// <param name="a">
		/// The power or additional parameter used by the error distribution.
		/// </param>
		/// <param name="tol">
		/// The relative precision required for the least squares solution.
		/// </param>
		/// <param name="maxit">
		/// The maximum number of iterations for calculating the weighted least squares solution.
		/// </param>
		/// <param name="iprint">
		/// The frequency with which the progress of the iterations is to be printed.
		/// </param>
		/// <param name="eps">
		/// The value used to decide whether a fitted value is on the boundary.
		/// </param>
		/// <param name="b">
		/// The parameter estimates.
		/// </param>
		/// <param name="irank">
		/// The rank of the model.
		/// </param>
		/// <param name="se">
		/// The standard errors of the parameter estimates.
		/// </param>
		/// <param name="cov">
		/// The covariance matrix of the parameter estimates.
		/// </param>
		/// <param name="v">
		/// The results of the final weighted least squares fit.
		/// </param>
		/// <param name="dev">
		/// The deviance.
		/// </param>
		/// <param name="idf">
		/// The degrees of freedom associated with the deviance for the fit.
		/// </param>
		/// <param name="ifail">
		/// Error indicator; 0 on successful exit.
		/// </param>
		public static void g02gd(string link, string mean, string offset, string weight, Int32 n, Double[,] x,
			Int32 m, Int32[] isx, Int32 ip, Double[] y, Double[] wt, ref Double s, Double a, out Double dev, out Int32 idf,
			Double[] b, out Int32 irank, Double[] se, Double[] cov, Double[,] v, Double tol, Int32 maxit, Int32 iprint, Double eps, out Int32 ifail)
		{
			// initialize variables
			dev = 0; idf = 0; irank = 0; ifail = 0;
			try
			{
				byte[] errbuf = new byte[200];
				Int32 errbuf_len = 200;

				// Only the first character of each option string is passed, upper-cased, so
				// "logit" and "L" select the same option; an empty string becomes a single space
				// so the one-byte buffer below always has a character to hold.
				if (link.Length == 0) link = " "; else link = link.Substring(0, 1).ToUpper();
				if (mean.Length == 0) mean = " "; else mean = mean.Substring(0, 1).ToUpper();
				if (offset.Length == 0) offset = " "; else offset = offset.Substring(0, 1).ToUpper();
				if (weight.Length == 0) weight = " "; else weight = weight.Substring(0, 1).ToUpper();
				// pass strings from chars to bytes
				Int32 errout = 6;
				// sorder = 1 is passed to every native call in this file along with the transposed
				// temporaries, so the native side always receives column-major data.
				Int32 sorder = 1;

				byte[] tmp1 = new byte[1];
				// Each option is packed into its own one-byte buffer, so the order of these calls
				// does not matter, but every buffer must hold exactly one byte to match the
				// lengths given below.
				byte[] linkb = ZentaraUtils.GetByteArrayFromString(link, 1, tmp1);
				byte[] tmp2 = new byte[1];
				byte[] meanb = ZentaraUtils.GetByteArrayFromString(mean, 1, tmp2);
				byte[] tmp3 = new byte[1];
				byte[] offsetb = ZentaraUtils.GetByteArrayFromString(offset, 1, tmp3);
				byte[] tmp4 = new byte[1];
				byte[] weightb = ZentaraUtils.GetByteArrayFromString(weight, 1, tmp4);

				// The leading dimension passed to the native code is n, not x.GetLength(0),
				// because the transposed copy built below has exactly n entries per column.
				Int32 limx = n;
				// Likewise v is copied into a buffer whose leading dimension is exactly n,
				// whatever extra rows the caller's v may have.
				Int32 limv = n;
				Int32 linkl = 1;
				Int32 meanl = 1;
				Int32 offsetl = 1;
				Int32 weightl = 1;

				// check that x is allocated to something and that m = 1
				if (!(x.Length == 0 && m == 1))
				{
					// check array x dim1 bounds
					if (x.GetLength(0) < limx) throw new ZentaraException(
						"Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);

					// check array x dim2 bounds
					if (x.GetLength(1) < m) throw new ZentaraException(
						"Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);

					// check array x dim1 min bound
					if (limx < 0) throw new ZentaraException(
						"Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);

					// check array x dim2 min bound
					if (m < 0) throw new ZentaraException(
						"Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
				}
				// pass 2d array from c# to 2d array for fortran
				Double[,] tmpx = new Double[m, limx];
				// The copy is skipped when x has a zero-length dimension; tmpx then stays all
				// zeros and the native routine reports any size problem through ifail.
				if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
				{
					// C# arrays are row-major, so the caller's x[j, k] must be moved to tmpx[k, j]
					// for the native code to see element (j, k) at offset k*limx + j. With n = 3
					// and m = 2, x[2, 1] lands in tmpx[1, 2], at offset 1*3 + 2 = 5.
					for (int j = 0; j < limx; j++)
					{
						// Only the first m columns are copied, so extra columns in x are ignored;
						// the size checks above make sure at least n rows and m columns exist.
						for (int k = 0; k < m; k++)
						{
							tmpx[k, j] = x[j, k];
						}
					}
				}


				// check that v is allocated to something and that ip + 7 = 1
				if (!(v.Length == 0 && ip + 7 == 1))
				{
					// check array v dim1 bounds
					if (v.GetLength(0) < limv) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);

					// check array v dim2 bounds
					if (v.GetLength(1) < ip + 7) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);

					// check array v dim1 min bound
					if (limv < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);

					// check array v dim2 min bound
					if (ip + 7 < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
				}
				// pass 2d array from c# to 2d array for fortran
				Double[,] tmpv = new Double[ip + 7, limv];
				// v is copied in as well as out because the native routine may read it as well as
				// write it; the same zero-size guard as for x applies.
				if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
				{
					for (int j = 0; j < limv; j++)
					{
						for (int k = 0; k < ip + 7; k++)
						{
							// v holds ip + 7 columns per observation. With ip = 2, each of the n
							// rows carries 9 values, and tmpv is laid out as 9 blocks of n.
							tmpv[k, j] = v[j, k];
						}
					}
				}


				// check that work arrays are dimensioned correctly
				if ((ip * ip + 3 * ip + 22) / 2 < 0)
					throw new ZentaraException("The expression (ip*ip + 3*ip + 22) / 2 evaluates to a negative value", -8000);
				// Workspace size follows the native routine's requirement. For ip = 3 it is (9 + 9
				// + 22) / 2 = 20 doubles. The negativity check above only catches a negative
				// result; for very large ip, ip * ip can overflow Int32.
				Double[] wk = new Double[(ip * ip + 3 * ip + 22) / 2];

				// Mark the function as having been called:
				ifail = 1;
				// The delegates route the native routine's progress output (controlled by iprint)
				// through PrintManager; errbuf receives the text of any error, which is decoded
				// below.
				G02GDFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
					linkb, linkl, meanb, meanl, offsetb, offsetl, weightb, weightl,
					ref n,
					tmpx, ref limx, ref m,
					isx, ref ip,
					y, wt,
					ref s, ref a, out dev, out idf,
					b, out irank,
					se, cov, tmpv, ref limv,
					ref tol, ref maxit, ref iprint, ref errout, ref eps,
					wk,
					errbuf, errbuf_len,
					ref ifail);

				// handle returned errors
				if (ifail != 0)
				{
					string msg = ""; string srname = "g02gd";
					var encoding = new System.Text.ASCIIEncoding();
					// errbuf is fixed at 200 bytes and decoded as ASCII, so unused trailing bytes
					// decode to characters that the token match below does not pick up.
					string nagbuf = encoding.GetString(errbuf);

					// match to integers or c-e type floating point numbers or NAGERR or NAGINT
					var lst = System.Text.RegularExpressions.Regex.Matches(nagbuf, @"[a-zA-Z0-9---.\+]+");

					// The token list drives message selection: lst[1] is compared with known
					// message ids, the total count must match the number of values that message
					// carries, and lst[3] and lst[4] supply those values.
					int lstsize = lst.Count;
					// -399 takes priority over any text in errbuf, so the licence message is shown
					// even when the buffer also holds tokens.
					if (ifail == -399)
						msg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' " +
							"menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n " +
							"The TalteRia for .NET requires you to get the licence before you start using it.\n " +
							"Select the 'Request or install license key' menu item and follow the instructions " +
							"to request a licence key.\n");
					else if (lstsize > 2)
					{
						// Int32.Parse throws FormatException if the second token is not an
						// integer; that exception is caught by the general handler below and turns
						// ifail into -9000.
						string str1 = lst[1].Value;
						int val1 = Int32.Parse(str1);
						// A message is chosen only when id, token count and ifail all agree;
						// otherwise msg stays empty and only the ifail line is printed.
						if (str1 == "99980" && lstsize == 3 && ifail == 6)
							msg = string.Format("SVD solution failed to converge.");
						else if (str1 == "99981" && lstsize == 3 && ifail == 5)
							msg = string.Format("Fitted value is at the boundary.");
						else if (str1 == "99990" && lstsize == 3 && ifail == 1)
							msg = string.Format("On entry, a = 0.0 and link = E.");
						else if (str1 == "99982" && lstsize == 3 && ifail == 8)
							msg = string.Format("Rank of model has changed during iteration.");
						else if (str1 == "99991" && lstsize == 4 && ifail == 3)
							msg = string.Format("On entry, ip incompatible with number of nonzero values of isx:\n" +
								" ip = {0}.", lst[3].Value);
						else if (str1 == "99992" && lstsize == 3 && ifail == 3)
							msg = string.Format("Number of requested x-variables greater than n.");
						else if (str1 == "99983" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, eps = {0}.\n Constraint: eps >= 0.0.", lst[3].Value);
						else if (str1 == "99993" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, s = {0}.\n Constraint: S >= 0.0.", lst[3].Value);
						else if (str1 == "99984" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, tol = {0}.\n Constraint: tol >= 0.0.", lst[3].Value);
						else if (str1 == "99985" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0.", lst[3].Value);
						else if (str1 == "99994" && lstsize == 4 && ifail == 2)
							msg = string.Format("On entry, wt[({0})-1] < 0.0.", lst[3].Value);
						else if (str1 == "99976" && lstsize == 4 && ifail == 3)
							msg = string.Format("On entry, isx[({0})-1] < 0.", lst[3].Value);
						else if (str1 == "99986" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, offset is not valid: offset = '{0}'.", lst[3].Value);
						else if (str1 == "99995" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, weight is not valid: weight = '{0}'.", lst[3].Value);
						else if (str1 == "99977" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", lst[3].Value);
						else if (str1 == "99978" && lstsize == 3 && ifail == 9)
							msg = string.Format("Degrees of freedom for error are 0.");
						else if (str1 == "99996" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, mean is not valid: mean = '{0}'.", lst[3].Value);
						else if (str1 == "99987" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, first dimension of array v = {0} and n = {1}." +
								"\n Constraint: first dimension of array v >= n.", lst[3].Value, lst[4].Value);
						else if (str1 == "99979" && lstsize == 4 && ifail == 7)
							msg = string.Format("IWLS failed to converge in maxit iterations: maxit = {0}.", lst[3].Value);
						else if (str1 == "99988" && lstsize == 4 && ifail == 4)
							msg = string.Format("On entry, y[({0})-1] < 0.0.", lst[3].Value);
						else if (str1 == "99997" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, first dimension of array x = {0} and n = {1}." +
								"\n Constraint: first dimension of array x >= n.", lst[3].Value, lst[4].Value);
						else if (str1 == "99989" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, link is not valid: link = '{0}'.", lst[3].Value);
						else if (str1 == "99998" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", lst[3].Value);
						else if (str1 == "99999" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, n = {0}.\n Constraint: n >= 2.", lst[3].Value);
					}
					// A nonzero ifail from the native code is reported only as a warning and never
					// thrown. Outputs such as b and dev keep whatever the native routine wrote, so
					// callers must test ifail.
					PrintManager.Warning("\n  Message \n" + msg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
				}

				// copy output array v back from fortran
				if (v.Length == 0 && ip + 7 == 1) { }
				else
				{
					// check array v dim1 bounds
					if (v.GetLength(0) < limv) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);

					// check array v dim2 bounds
					if (v.GetLength(1) < ip + 7) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);

					// check array v dim1 min bound
					if (limv < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);

					// check array v dim2 min bound
					if (ip + 7 < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
				}
				// Copy-back reverses the entry transpose: tmpv[k, j] returns to v[j, k]. This
				// happens even when ifail is nonzero, so v always reflects the native routine's
				// last state.
				if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
				{
					for (int j = 0; j < limv; j++)
					{
						for (int k = 0; k < ip + 7; k++)
						{
							v[j, k] = tmpv[k, j];
						}
					}
				}
				// The other outputs were written by the native code directly into the caller's
				// arrays, so only v needs an explicit copy.
				return;
			}
			catch (ZentaraException ex) { ifail = ex.ErrorNumber; string srname = "g02gd"; PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n"); return; }
			catch (Exception ex)
			{
				// Any exception other than ZentaraException, including parse failures and marshalling
				// errors, is reported as ifail -9000; the method never rethrows.
				ifail = -9000; string srname = "g02gd"; PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + srname + "" +
					" returned with ifail -9000, execution failed. ");
				return;
			}
		}// END g02gd


		/// <summary><para>
		/// <c>g02gk</c> computes estimates of the regression parameters and their variances
		/// for a model fitted by g02gb(ft).
		/// </para></summary>
		/// <param name="ip">
		/// Number of parameters to be fitted, including the intercept, if included, but excluding any contribution from the offset variable.
		/// </param>
		/// <param name="iconst">
		/// The number of constraints.
		/// </param>
		/// <param name="v">
		/// Details of the fit, as supplied by g02gb(ft).
		/// </param>
		/// <param name="c">
		/// The constraints matrix.
		/// </param>
		/// <param name="b">
		/// The required estimates of the parameters.
		/// </param>
		/// <param name="s">
		/// The scale parameter.
		/// </param>
		/// <param name="se">
		/// The standard errors of the parameter estimates.
		/// </param>
		/// <param name="cov">
		/// The variance-covariance matrix of b.
		/// </param>
		/// <param name="ifail">
		/// Error indicator; 0 on successful exit.
		/// </param>
		public static void g02gk(Int32 ip, Int32 iconst, Double[,] v, Double[,] c, Double[] b, Double s,
			Double[] se, Double[] cov, out Int32 ifail)
		{
			// initialize variables
			ifail = 0;
			try
			{
				byte[] errbuf = new byte[200];
				Int32 errbuf_len = 200;

				Int32 sorder = 1;

				// Here v is indexed by parameter, not by observation, so its leading dimension is
				// ip rather than n.
				Int32 limv = ip;
				// c has one row per parameter and one column per constraint, giving a leading
				// dimension of ip.
				Int32 limc = ip;

				// check that v is allocated to something and that ip + 7 = 1
				if (!(v.Length == 0 && ip + 7 == 1))
				{
					// check array v dim1 bounds
					if (v.GetLength(0) < limv) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);

					// check array v dim2 bounds
					if (v.GetLength(1) < ip + 7) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);

					// check array v dim1 min bound
					if (limv < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);

					// check array v dim2 min bound
					if (ip + 7 < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
				}
				// pass 2d array from c# to 2d array for fortran
				Double[,] tmpv = new Double[ip + 7, limv];
				// v is input only for this routine, so it is transposed in here and never copied
				// back.
				if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
				{
					for (int j = 0; j < limv; j++)
					{
						for (int k = 0; k < ip + 7; k++)
						{
							tmpv[k, j] = v[j, k];
						}
					}
				}


				// check that c is allocated to something and that iconst = 1
				if (!(c.Length == 0 && iconst == 1))
				{
					// check array c dim1 bounds
					if (c.GetLength(0) < limc) throw new ZentaraException(
						"Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);

					// check array c dim2 bounds
					if (c.GetLength(1) < iconst) throw new ZentaraException(
						"Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);

					// check array c dim1 min bound
					if (limc < 0) throw new ZentaraException(
						"Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);

					// check array c dim2 min bound
					if (iconst < 0) throw new ZentaraException(
						"Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
				}
				// pass 2d array from c# to 2d array for fortran
				Double[,] tmpc = new Double[iconst, limc];
				if (c.GetLength(0) > 0 && c.GetLength(1) > 0)
				{
					for (int j = 0; j < limc; j++)
					{
						for (int k = 0; k < iconst; k++)
						{
							// Same row-major to column-major move as for v. With ip = 3 and iconst
							// = 1, c[2, 0] goes to tmpc[0, 2].
							tmpc[k, j] = c[j, k];
						}
					}
				}


				// check that work arrays are dimensioned correctly
				if (2 * ip * ip + ip * iconst + 2 * iconst * iconst + 4 * iconst < 0)
					throw new ZentaraException("The expression 2*ip*ip + ip*iconst + 2*iconst*iconst + 4*iconst evaluates to a negative value", -8000);
				// Workspace for ip = 3, iconst = 1: 2*9 + 3*1 + 2*1 + 4*1 = 27 doubles. Overflow
				// of the products for large arguments is not detected by the check above.
				Double[] wk = new Double[2 * ip * ip + ip * iconst + 2 * iconst * iconst + 4 * iconst];

				// Mark the function as having been called:
				ifail = 1;
				// b, se and cov are passed as the caller's own arrays, so their lengths must meet
				// the native routine's needs; no size check is made on them here.
				G02GKFT(
					ref sorder,
					ref ip, ref iconst,
					tmpv, ref limv,
					tmpc, ref limc,
					b, ref s,
					se, cov,
					wk,
					errbuf, errbuf_len,
					ref ifail);

				// handle returned errors
				if (ifail != 0)
				{
					string msg = ""; string srname = "g02gk";
					var encoding = new System.Text.ASCIIEncoding();
					string nagbuf = encoding.GetString(errbuf);

					// match to integers or c-e type floating point numbers or NAGERR or NAGINT
					var lst = System.Text.RegularExpressions.Regex.Matches(nagbuf, @"[a-zA-Z0-9---.\+]+");

					int lstsize = lst.Count;
					if (ifail == -399)
						msg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' " +
							"menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n " +
							"The TalteRia for .NET requires you to get the licence before you start using it.\n " +
							"Select the 'Request or install license key' menu item and follow the instructions " +
							"to request a licence key.\n");
					else if (lstsize > 2)
					{
						string str1 = lst[1].Value;
						int val1 = Int32.Parse(str1);
						// Message ids are local to each routine: the same number means different
						// things here than in g02gd.
						if (str1 == "99994" && lstsize == 3 && ifail == 2)
							msg = string.Format("c does not give a model of full rank.");
						else if (str1 == "99995" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, iconst = {0}.\n Constraint: iconst > 0.", lst[3].Value);
						else if (str1 == "99996" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, first dimension of array c = {0} and ip = {1}." +
								"\n Constraint: first dimension of array c >= ip.", lst[3].Value, lst[4].Value);
						else if (str1 == "99997" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, s = {0}.\n Constraint: s > 0.0.", lst[3].Value);
						else if (str1 == "99998" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, iconst = {0} and ip = {1}.\n Constraint: iconst < ip.", lst[3].Value, lst[4].Value);
						else if (str1 == "99999" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", lst[3].Value);
						else if (str1 == "99993" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, first dimension of array v = {0} and ip = {1}." +
								"\n Constraint: first dimension of array v >= ip.", lst[3].Value, lst[4].Value);
					}
					PrintManager.Warning("\n  Message \n" + msg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
				}

				// Results are already in b, se and cov; nothing needs copying back.
				return;
			}
			catch (ZentaraException ex) { ifail = ex.ErrorNumber; string srname = "g02gk"; PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n"); return; }
			catch (Exception ex)
			{
				ifail = -9000; string srname = "g02gk"; PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + srname + "" +
					" returned with ifail -9000, execution failed. ");
				return;
			}
		}// END g02gk


		/// <summary><para>
		/// <c>g02gn</c> tests that one model is a special case of another by testing whether
		/// estimates that would be constrained to equal zero are indeed zero.
		/// </para></summary>
		/// <param name="ip">
		/// The number of parameters.
		/// </param>
		/// <param name="irank">
		/// The rank of the model.
		/// </param>
		/// <param name="b">
		/// The parameter estimates.
		/// </param>
		/// <param name="cov">
		/// The covariance matrix of the parameter estimates.
		/// </param>
		/// <param name="v">
		/// The results of the final weighted least squares fit, as supplied by g02gb(ft).
		/// </param>
		/// <param name="f">
		/// The function to be tested.
		/// </param>
		/// <param name="tol">
		/// The tolerance used in deciding the result of the test.
		/// </param>
		/// <param name="est">
		/// The result flag returned by the routine.
		/// </param>
		/// <param name="stat">
		/// The computed test statistic.
		/// </param>
		/// <param name="sestat">
		/// The estimated standard error of stat.
		/// </param>
		/// <param name="z">
		/// The z statistic for stat.
		/// </param>
		/// <param name="ifail">
		/// Error indicator; 0 on successful exit.
		/// </param>
		public static void g02gn(Int32 ip, Int32 irank, Double[] b, Double[] cov, Double[,] v, Double[] f,
			out Boolean est, out Double stat, out Double sestat, out Double z, Double tol, out Int32 ifail)
		{
			// initialize variables
			est = true; stat = 0; sestat = 0; z = 0; ifail = 0;
			try
			{
				byte[] errbuf = new byte[200];
				Int32 errbuf_len = 200;

				Int32 sorder = 1;

				// As in g02gk, v is ip rows by ip + 7 columns, indexed by parameter.
				Int32 limv = ip;
				// nz is the native routine's integer result flag; it is turned into the Boolean
				// est after the call.
				Int32 nz = 0;

				// check that v is allocated to something and that ip + 7 = 1
				if (!(v.Length == 0 && ip + 7 == 1))
				{
					// check array v dim1 bounds
					if (v.GetLength(0) < limv) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);

					// check array v dim2 bounds
					if (v.GetLength(1) < ip + 7) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);

					// check array v dim1 min bound
					if (limv < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);

					// check array v dim2 min bound
					if (ip + 7 < 0) throw new ZentaraException(
						"Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
				}
				// pass 2d array from c# to 2d array for fortran
				Double[,] tmpv = new Double[ip + 7, limv];
				if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
				{
					for (int j = 0; j < limv; j++)
					{
						for (int k = 0; k < ip + 7; k++)
						{
							tmpv[k, j] = v[j, k];
						}
					}
				}


				// check that work arrays are dimensioned correctly
				if (ip < 0)
					throw new ZentaraException("The expression ip evaluates to a negative value", -8000);
				// Workspace holds one double per parameter; ip = 0 gives an empty array, and the
				// native routine rejects that through ifail.
				Double[] wk = new Double[ip];

				// Mark the function as having been called:
				ifail = 1;
				// f, b and cov are passed directly and must be sized for ip; only v is transposed.
				G02GNFT(
					ref sorder,
					ref ip, ref irank,
					b,
					cov,
					tmpv, ref limv,
					f,
					out nz, out stat, out sestat, out z,
					ref tol,
					wk,
					errbuf, errbuf_len,
					ref ifail);

				// handle returned errors
				if (ifail != 0)
				{
					string msg = ""; string srname = "g02gn";
					var encoding = new System.Text.ASCIIEncoding();
					string nagbuf = encoding.GetString(errbuf);

					// match to integers or c-e type floating point numbers or NAGERR or NAGINT
					var lst = System.Text.RegularExpressions.Regex.Matches(nagbuf, @"[a-zA-Z0-9---.\+]+");

					int lstsize = lst.Count;
					if (ifail == -399)
						msg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' " +
							"menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n " +
							"The TalteRia for .NET requires you to get the licence before you start using it.\n " +
							"Select the 'Request or install license key' menu item and follow the instructions " +
							"to request a licence key.\n");
					else if (lstsize > 2)
					{
						string str1 = lst[1].Value;
						int val1 = Int32.Parse(str1);
						// The token count tells the messages with two values (size constraints)
						// apart from those with none or one.
						if (str1 == "99994" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, first dimension of array v = {0} and ip = {1}." +
								"\n Constraint: first dimension of array v >= ip.", lst[3].Value, lst[4].Value);
						else if (str1 == "99995" && lstsize == 3 && ifail == 3)
							msg = string.Format("Standard error of statistic is 0.0.");
						else if (str1 == "99996" && lstsize == 3 && ifail == 2)
							msg = string.Format("On entry, irank = ip, i.e., model of full rank.");
						else if (str1 == "99997" && lstsize == 5 && ifail == 1)
							msg = string.Format("On entry, irank = {0} and ip = {1}.\n Constraint: irank <= ip.", lst[3].Value, lst[4].Value);
						else if (str1 == "99998" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, irank = {0}.\n Constraint: irank >= 1.", lst[3].Value);
						else if (str1 == "99999" && lstsize == 4 && ifail == 1)
							msg = string.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", lst[3].Value);
					}
					PrintManager.Warning("\n  Message \n" + msg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
				}

				// est is false only when the native flag is 0. Because nz starts at 0 and this
				// line runs even after a native error, a failed call leaves est false. An
				// exception before the call skips this line, so est keeps its initial true.
				est = (nz == 0 ? false : true);

				// stat, sestat and z were set through out parameters by the native call and need
				// no conversion.
				return;
			}
			catch (ZentaraException ex) { ifail = ex.ErrorNumber; string srname = "g02gn"; PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n"); return; }
			catch (Exception ex)
			{
				// As in the other routines, unexpected exceptions become ifail -9000 and are only
				// reported as warnings.
				ifail = -9000; string srname = "g02gn"; PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + srname + "" +
					" returned with ifail -9000, execution failed. ");
				return;
			}
		}// END g02gn

	}// end class
}// end namespace
