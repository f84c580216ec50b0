using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace TalteRia
{

	/// <summary>Static class implementing Chapter G07: Univariate Estimation.</summary>
	/// <remarks>Namespace: TalteRia <seealso cref="TalteRia"/>.</remarks>
	public static class G07
	{
		/// <exclude />
		[DllImport("DTW3A02DA.dll")]
		static extern void G07GAFT(
			ref int	n,
			ref int	p,
			[In]double[]	y,
			ref double	mean,
			ref double	var,
			[Out]int[]	iout,
			out int	niout,
			ref int	ldiff,
			[Out]double[]	diff,
			[Out]double[]	llamb,
			ref double	tol,
			ref int	maxit,
			ref double	initr,
			byte[]	errbuf,
			int	errbuf_len,
			ref int	ifail);

		/// <summary>G07GA calls the library routine G07GA on a set of observations.</summary>
		/// <param name="n">The number of observations.</param>
		/// <param name="p">The second input parameter of the routine.</param>
		/// <param name="y">The observations.</param>
		/// <param name="mean">The mean.</param>
		/// <param name="var">The variance.</param>
		/// <param name="iout">Output indices computed by the routine.</param>
		/// <param name="niout">The number of values returned in <B>iout</B>.</param>
		/// <param name="ldiff">The length of the arrays <B>diff</B> and <B>llamb</B>.</param>
		/// <param name="diff">Output values computed by the routine.</param>
		/// <param name="llamb">Output values computed by the routine.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g07ga(int n, int p, double[] y, double mean, double var, int[] iout, out int niout, int ldiff, double[] diff, double[] llamb, out int ifail)
		{
			// Out parameters are given defaults first, so callers see 0 if an exception occurs
			// before the native call sets them.
			niout = 0;
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				// tol, maxit and initr are always passed as zero and are not exposed to callers.
				double tol = 0.0;
				int maxit = 0;
				double initr = 0.0;
				ifail = 1;
				// iout, diff and llamb are marshalled [Out], so the caller must allocate them;
				// ldiff is passed as given and not taken from the array lengths.
				TalteRia.G07.G07GAFT( ref n, ref p, y, ref mean, ref var, iout, out niout, ref ldiff, diff, llamb, ref tol, ref maxit, ref initr, errbuf, errbufLength, ref ifail);
				// Unlike the G05 wrappers, -1 is not excluded here, so every nonzero ifail is
				// logged.
				if( ifail != 0 )
				{
					string strError  = "";
					string strProcName = "g07ga";
					// Extract error message :
					var ascii = new System.Text.ASCIIEncoding();
					string text = ascii.GetString(errbuf);
					var matches = Regex.Matches(text, "[a-zA-Z0-9---.\\+]+");
					int count = matches.Count;
					if( ifail == -399 )
					{
						strError = String.Format("Licence Key not found :\n"+
							" The installation creates a 'Request or install license key' menu item \n"+
							" under ZENTARA|TalteRia for .NET in the program files menu.\n"+
							" The TalteRia for .NET requires you to get the licence before you start using it.\n"+
							" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					}
					else if( count > 2 )
					{
						var ss = matches[1].Value;
						int nerr = int.Parse(ss);
						// Token 3 holds n and token 4 holds p for the two-value message. Unmatched
						// codes log an empty message with the ifail line.
						if( ss == "1" && count == 4 && ifail == 1)
						{
							strError = String.Format("On entry, n = {0}.\n Constraint: n >= 3.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 5 && ifail == 2)
						{
							strError = String.Format("On entry, p = {0} and n = {1}.\n Constraint: 1 <= p <= n - 2.", 
										matches[3].Value,matches[4].Value);
						}
					}
					PrintManager.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g07ga";
				PrintManager.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g07ga";
				PrintManager.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}

		/// <exclude />
		[DllImport("DTW3A02DA.dll")]
		static extern bool G07GBFT(
			ref int	n,
			ref double	e,
			ref double	var1,
			ref double	var2,
			out double	x,
			out double	lx,
			out double	ux,
			ref int	mncall,
			ref int	niter,
			byte[]	errbuf,
			int	errbuf_len,
			ref int	ifail);

		/// <summary>G07GB calls the library routine G07GB and returns its result.</summary>
		/// <param name="n">The number of observations.</param>
		/// <param name="e">The second input parameter of the routine.</param>
		/// <param name="var1">The first variance; must be greater than <B>var2</B>.</param>
		/// <param name="var2">The second variance; must be greater than zero.</param>
		/// <param name="x">The value computed by the routine.</param>
		/// <param name="lx">The lower bound computed by the routine.</param>
		/// <param name="ux">The upper bound computed by the routine.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static bool g07gb(int n, double e, double var1, double var2, out double x, out double lx, out double ux, out int ifail)
		{
			bool funcReturn = false;
			x = 0.0;
			lx = 0.0;
			ux = 0.0;
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				// mncall and niter are passed as zero, and any values the routine writes back are
				// discarded.
				int mncall = 0;
				int niter = 0;
				ifail = 1;
				// funcReturn stays false unless the native call returns, so any exception also
				// makes g07gb return false.
				funcReturn = TalteRia.G07.G07GBFT( ref n, ref e, ref var1, ref var2, out x, out lx, out ux, ref mncall, ref niter, errbuf, errbufLength, ref ifail);
				if( ifail != 0 )
				{
					string strError  = "";
					string strProcName = "g07gb";
					// Extract error message :
					var ascii = new System.Text.ASCIIEncoding();
					string text = ascii.GetString(errbuf);
					var matches = Regex.Matches(text, "[a-zA-Z0-9---.\\+]+");
					int count = matches.Count;
					if( ifail == -399 )
					{
						strError = String.Format("Licence Key not found :\n"+
							" The installation creates a 'Request or install license key' menu item \n"+
							" under ZENTARA|TalteRia for .NET in the program files menu.\n"+
							" The TalteRia for .NET requires you to get the licence before you start using it.\n"+
							" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					}
					else if( count > 2 )
					{
						var ss = matches[1].Value;
						int nerr = int.Parse(ss);
						if( ss == "1" && count == 4 && ifail == 1)
						{
							strError = String.Format("On entry, n = {0}.\n Constraint: n >= 3.", 
										matches[3].Value);
						}
						else if( ss == "3" && count == 4 && ifail == 3)
						{
							strError = String.Format("On entry, var1 = {0}.\n Constraint: var1 > 0.0.", 
										matches[3].Value);
						}
						else if( ss == "4" && count == 4 && ifail == 4)
						{
							strError = String.Format("On entry, var2 = {0}.\n Constraint: var2 > 0.0.", 
										matches[3].Value);
						}
						else if( ss == "41" && count == 5 && ifail == 41)
						{
							// Code 41 fires when var2 is not less than var1 and carries both
							// values, so it needs five tokens.
							strError = String.Format("On entry, var1 = {0},\n var2 = {1}.\n Constraint: var2 < var1.", 
										matches[3].Value,matches[4].Value);
						}
					}
					PrintManager.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g07gb";
				PrintManager.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
			return funcReturn;
		}

	}
	}
