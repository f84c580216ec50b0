using System;
using System.Runtime.InteropServices;
using PrintManager = TalteRia.PrintManager;
using ZentaraException = TalteRia.ZentaraException;


namespace TalteRia
{
			/// <summary>
			/// G05 class provides static methods to access Sampling Functions
			/// </summary>
			public static partial class G05
			{
				#region DllImports
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05RDFT(ref Int32 mode, ref Int32 n, ref Int32 m, [In] double[,] c, ref Int32 ldc, [In, Out] double[] r, ref Int32 lr, [In, Out] Int32[] state, [Out] double[,] x, ref Int32 ldx, ref Int32 tdx, ref Int32 lstate, ref Int32 sorder, byte[] uplo, Int32 uplo_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05RYFT(ref Int32 mode, ref Int32 n, ref Int32 df, ref Int32 m, [In] double[] xmu, [In] double[,] c, ref Int32 ldc, [In,Out] double[] r, ref Int32 lr, [In,Out] Int32[] state, [Out] double[,] x, ref Int32 ldx, ref Int32 tdx, ref Int32 lstate, ref Int32 sorder, byte[] uplo, Int32 uplo_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05RZFT(ref Int32 mode, ref Int32 n, ref Int32 m, [In] double[] xmu, [In] double[,] c, ref Int32 ldc, [In,Out] double[] r, ref Int32 lr, [In,Out] Int32[] state, [Out] double[,] x, ref Int32 ldx, ref Int32 tdx, ref Int32 lstate, ref Int32 sorder, byte[] uplo, Int32 uplo_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05SAFT(ref Int32 n, [In,Out] Int32[] state, [Out] double[] x, ref Int32 lstate, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05SBFT(ref Int32 n, ref double a, ref double b, [In,Out] Int32[] state, [Out] double[] x, ref Int32 lstate, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				[DllImport("DTW3A02DA.dll")]
				private static extern void G05SCFT(ref Int32 n, ref double xmed, ref double semiqr, [In,Out] Int32[] state, [Out] double[] x, ref Int32 lstate, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
				#endregion DllImports

	/// <summary>
	/// g05rd calculates a vector of psuedo-random real symmetric matrices, from a multivariate Normal distribution with zero mean vector. 
	/// </summary>
	/// <param name="mode">
	/// Indicates whether or not an initialization call is required.
	/// if mode = 0 , then the random number generator will be initialized using the value of seed as the seed.
	/// if mode = 1 , then the random number generator will be initialized using the value of seed as the subsequence number.
	/// if mode = 2 , then the random number generator will be initialized using the value of secs as the seed.
	/// Constraint: mode = 0 , 1 , 2.
	/// </param>
	/// <param name="n">
	/// The dimension of the symmetric matrix x, the order of the covariance matrix.
	/// Constraint: n >= 0.
	/// </param>
	/// <param name="m">
	/// The number of replications.
	/// Constraint: m > 0.
	/// </param>
	/// <param name="c">Dimension 2 array of size [pdc,n]. The symmetric covariance matrix Cov(x(i), x(j)). The (i,j)th element is stored in c[(i-1),(j-1)].
	/// Constraint: C must be positive symmetric semi-definite with order equal to n.
	/// </param>
	/// <param name="r">Dimension n array.Must not contain any information placed there on a previous call. If mode = 0 or 1 then r is automatically initialized by G05RZF. Otherwise r must have been initialized by a previous call to G05RZF to capture the characteristics of the matrix C.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. If uplo = 'U' then the first row of x contains the first row of the upper triangular matrix otherwise if uplo = 'L' then the first column of x contains the first column of the lower triangular matrix.
	/// If uplo = 'U' then the second row of x contains the elements of the second row of the upper triangular matrix in cloumns 2 to n.
	/// If uplo = 'L' then the second column of x contains the elements of the second column of the lower triangular matrix in rows 2 to n. and so on.
	/// </param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05rd( int mode, int n, int m, double[,] c , 
		double[] r , G05State g05state , double[,] x ,
		out Int32 ifail ) 
	{
		// The wrapper never throws to the caller. Every outcome comes back through ifail and, on
		// failure, through g05state.Warning. Zero means success, a positive value is a native
		// error code, -4000 is a dimension rejected before the native call, and -9000 is any other
		// managed exception.
		ifail = 0;
		try
		{

			// The buffer length passed with the call bounds how much message text the native
			// routine writes.
			byte[] errbuf = new byte[200];
		  	Int32 errbuf_len = 200;

			// The triangle selector is fixed to lower. The packed layout of x described in the
			// parameter notes therefore always follows the 'L' form.
			string uplo;
			uplo = "L";
			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			Int32 sorder;
			sorder = 2;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			// Reading element 0 throws IndexOutOfRangeException for an empty state array. That
			// exception becomes ifail -9000 before any native call.
			dummy2 = CbState[0];

		  	byte[] tmp_uplo = new Byte[ 1 ];
		  	// The one-byte selector is passed with length 1 (nonnull), so the native routine reads
		  	// exactly one character.
		  	byte[] _uplo = TalteRia.ZentaraUtils.GetByteArrayFromString( uplo, 1, tmp_uplo );

			Int32 pdr;
			// The actual length of r is passed on. The native routine reports code 7 when r is
			// shorter than it requires.
			pdr = r.GetLength( 0 );

			Int32 tdx;
			// sorder is fixed at 2 above, so tdx is always n here. A negative n is therefore
			// rejected by the check below with -4000 and never reaches the native routine.
			tdx = 0;
			if( sorder == 1 ) { tdx = m; }
			else { tdx = n; }

			Int32 lstate;
			// The full length of the state array is passed so the native routine can check it
			// against the size it expects.
			lstate = g05state.state.Length;

			Int32 pdc;
			// C# rectangular arrays are row-major, so the length of the second dimension is the
			// distance between consecutive rows in memory. That length is passed as the leading
			// dimension, which means the native side sees c stored by columns.
			pdc = c.GetLength( 1 );

			Int32 ldx;
			// This uses the same row-major rule as pdc. The second dimension of x is the stride
			// the native routine uses when writing each output column.
			ldx = x.GetLength( 1 );

			Int32 nonnull;
			nonnull = 1;

			// A ZentaraException thrown here is caught below, and its ErrorNumber, -4000, becomes
			// ifail.
			if( tdx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
	  
			if( ldx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);

				// ifail is passed by reference, so this is the value the native routine sees on
				// entry. The routine's result replaces it.
				ifail = 1;

				// The state array is passed directly and marked [In,Out]. The generator position
				// the native code advances is written back into g05state.state, so the next call
				// continues the same sequence.
				G05RDFT( ref mode, ref n, ref m, c, ref pdc, r, ref pdr, g05state.state, x, ref ldx, ref tdx, ref lstate, ref sorder, _uplo, nonnull, errbuf, errbuf_len, ref ifail );


				// A return of -1 raises no warning, and ifail is left at -1 for the caller.
				if( ifail == -1 ) 
					{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05rd";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				// The whole 200-byte buffer is decoded, not just up to the first zero byte. The
				// regex ignores the zero characters, so they add no tokens.
				string errstr = ByteArray.GetString( errbuf);

				// The regex splits the message into tokens made of letters, digits, '-', '.' and
				// '+'. Spaces and punctuation separate tokens, and trailing zero bytes never
				// match. mc[1] is taken as the error code, cntr is the token count, and mc[3],
				// mc[4] hold the values echoed in the message. For example, tokens "E", "3", "m",
				// "0" give cntr = 4, sug = "3" and mc[3] = "0".
				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				// Code -399 is handled before any token checks, so its text does not depend on the
				// contents of the message buffer.
				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						// This throws FormatException when the second token is not an integer.
						// That exception falls to the generic catch, which reports ifail -9000 in
						// place of the native code.
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						// Each case needs three things to agree: the code token, the exact token
						// count and ifail. A message whose token count differs from the expected
						// one leaves Emsg empty, and the warning then carries only the routine
						// name and ifail.
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2." , mc[3].Value);
						}

						else if(sug == "2" && cntr == 4 && ifail == 2)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "3" && cntr == 4 && ifail == 3)
						{
							Emsg = String.Format("On entry, m = {0}.\n Constraint: m > 0." , mc[3].Value);
						}

						else if(sug == "7" && cntr == 5 && ifail == 7)
						{
							Emsg = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "4" && cntr == 3 && ifail == 4)
						{
							Emsg = String.Format("On entry, the covariance matrix C is not positive semidefinite\nto machine precision value as defined by the routine x02aj ." );
						}

						else if(sug == "5" && cntr == 5 && ifail == 5)
						{
							Emsg = String.Format("On entry, first dimension of array c = {0} and m = {1}.\n Constraint: first dimension of array c >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "6" && cntr == 5 && ifail == 6)
						{
							Emsg = String.Format("m is not the same as when r was set up in a previous call.\n Previous value of m = {0} and\n m = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "8" && cntr == 3 && ifail == 8)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "10" && cntr == 5 && ifail == 10)
						{
							Emsg = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "11" && cntr == 5 && ifail == 11)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and m = {1}.\n Constraint: sorder != 1 or dimension of array >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "12" && cntr == 3 && ifail == 12)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "21" && cntr == 5 && ifail == 21)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and n = {1}.\n Constraint: sorder = 1 or dimension of array >= n." , mc[3].Value, mc[4].Value);
						}

						#endregion
					}
				
		  
		// The warning is issued for every nonzero ifail other than -1, including codes with no
		// matching case. In that situation Emsg stays empty.
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");

				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		// Only exceptions thrown by this wrapper reach this block. Their ErrorNumber, for
	  		// example -4000, is reported unchanged.
	  		ifail = e.ErrorNumber;
	  		string rname = "g05rd";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  	// This catches every other exception, including failure to load the native library or find
	  	// its entry point, and reports it as -9000.
	  	ifail = -9000;
	  	string rname = "g05rd";
	  	g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05rd


	/// <summary>
	/// g05ry calculates a vector of pseudo-random real symmetric matrices from a multivariate Student's t distribution.
	/// </summary>
	/// <param name="mode">Indicates whether or not an initialization call is required.
	/// if mode = 0 , then the random number generator will be initialized using the value of seed as the seed.
	/// if mode = 1 , then the random number generator will be initialized using the value of seed as the subsequence number.
	/// if mode = 2 , then the random number generator will be initialized using the value of secs as the seed.
	/// Constraint: mode = 0 , 1 , 2.
	/// </param>
	/// <param name="n">The dimension of the symmetric matrix X, the order of the covariance matrix.
	/// Constraint: n >= 0.</param>
	/// <param name="df">Degrees of freedom.
	/// Constraint: df >= 3.</param>
	/// <param name="m">The number of replications.
	/// Constraint: m > 0.</param>
	/// <param name="xmu">The vector of means mu.</param>
	/// <param name="c">The symmetric covariance matrix Cov(x(i), x(j)). The (i,j)th element is stored in c[i-1,j-1].
	/// Constraint: C must be positive symmetric semi-definite with each diagonal element > 0.</param>
	/// <param name="r">Must not contain any information placed there on a previous call. If mode = 0 or 1 then r is automatically initialized by G05RZF. Otherwise r must have been initialized by a previous call to G05RZF to capture the characteristics of the matrix C.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. If uplo = 'U' then the first row of x contains the first row of the upper triangular matrix otherwise if uplo = 'L' then the first column of x contains the first column of the lower triangular matrix.
	/// If uplo = 'U' then the second row of x contains the elements of the second row of the upper triangular matrix in cloumns 2 to n.
	/// If uplo = 'L' then the second column of x contains the elements of the second column of the lower triangular matrix in rows 2 to n. and so on.
	/// </param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05ry( int mode, int n, Int32 df, int m, double[] xmu , double[,] c ,
		double[] r , G05State g05state , double[,] x ,
		out Int32 ifail )
	{
		// This follows the same steps as g05rd. The extra df argument moves the native error
		// codes: m is code 4 here rather than 3, and the later codes shift along with it.
		ifail = 0;
		try
		{
			  byte[] errbuf = new byte[200];
			  Int32 errbuf_len = 200;

			string uplo;
			uplo = "L";
			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			Int32 sorder;
			sorder = 2;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			dummy2 = CbState[0];
		
		  	byte[] tmp_uplo = new Byte[ 1 ];
		  	byte[] _uplo = TalteRia.ZentaraUtils.GetByteArrayFromString( uplo, 1, tmp_uplo );

			Int32 pdr;
			pdr = r.GetLength( 0 );

			Int32 tdx;
			// sorder is fixed at 2, so tdx is n, and a negative n is rejected with -4000 before
			// the native call.
			tdx = 0;
			if( sorder == 1 ) { tdx = m; }
			else { tdx = n; }

			Int32 lstate;
			lstate = g05state.state.Length;

			Int32 pdc;
			// The second .NET dimension is passed as the leading dimension because C# arrays are
			// row-major.
			pdc = c.GetLength( 1 );

			Int32 ldx;
			ldx = x.GetLength( 1 );

			Int32 nonnull;
			nonnull = 1;

			if( tdx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
	  
			if( ldx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);

				// The native routine reads this value by reference on entry, and its result
				// replaces it.
				ifail = 1;

				// The state is [In,Out], so the advanced generator position is written back into
				// g05state.state for later calls.
				G05RYFT( ref mode, ref n, ref df, ref m, xmu, c, ref pdc, r, ref pdr, g05state.state, x, ref ldx, ref tdx, ref lstate, ref sorder, _uplo, nonnull, errbuf, errbuf_len, ref ifail );


				// A return of -1 produces no warning.
				if( ifail == -1 ) 
					{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05ry";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				string errstr = ByteArray.GetString( errbuf);

				// Tokens split on anything other than letters, digits, '-', '.' and '+'. mc[1] is
				// the code, cntr is the token count, and mc[3] and mc[4] are the echoed values.
				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						// A non-numeric second token throws here and ends as ifail -9000.
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						// The case numbers here differ from g05rd and g05rz. For example,
						// covariance failure is 6 in g05ry, 4 in g05rd and 5 in g05rz.
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2." , mc[3].Value);
						}

						else if(sug == "2" && cntr == 4 && ifail == 2)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "3" && cntr == 4 && ifail == 3)
						{
							Emsg = String.Format("On entry, df = {0}.\n Constraint: df >= 3.", mc[3].Value);
						}

						else if(sug == "4" && cntr == 4 && ifail == 4)
						{
							Emsg = String.Format("On entry, m = {0}.\n Constraint: m > 0." , mc[3].Value);
						}

						else if(sug == "6" && cntr == 3 && ifail == 6)
						{
							Emsg = String.Format("On entry, the covariance matrix C is not positive semidefinite\nto machine precision value as defined by the routine x02aj ." );
						}

						else if(sug == "7" && cntr == 5 && ifail == 7)
						{
							Emsg = String.Format("On entry, first dimension of array c = {0} and m = {1}.\n Constraint: first dimension of array c >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "8" && cntr == 5 && ifail == 8)
						{
							Emsg = String.Format("m is not the same as when r was set up in a previous call.\n Previous value of m = {0} and\n m = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "9" && cntr == 5 && ifail == 9)
						{
							Emsg = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "10" && cntr == 3 && ifail == 10)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "12" && cntr == 5 && ifail == 12)
						{
							Emsg = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "13" && cntr == 5 && ifail == 13)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and m = {1}.\n Constraint: sorder != 1 or dimension of array >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "14" && cntr == 3 && ifail == 14)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "23" && cntr == 5 && ifail == 23)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and n = {1}.\n Constraint: sorder = 1 or dimension of array >= n." , mc[3].Value, mc[4].Value);
						}

						#endregion
					}
				
		  
		// The warning is issued for every nonzero ifail except -1, even when no case set Emsg.
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		ifail = e.ErrorNumber;
	  		string rname = "g05ry";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  	ifail = -9000;
	  	string rname = "g05ry";
	  	g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05ry


	/// <summary>
	/// g05rz calculates a vector of pseudo-random real symmetric matrices from a multivariate Normal distribution.
	/// </summary>
	/// <param name="mode">Indicates whether or not an initialization call is required.
	/// if mode = 0 , then the random number generator will be initialized using the value of seed as the seed.
	/// if mode = 1 , then the random number generator will be initialized using the value of seed as the subsequence number.
	/// if mode = 2 , then the random number generator will be initialized using the value of secs as the seed.
	/// Constraint: mode = 0 , 1 , 2.
	/// </param>
	/// <param name="n">The dimension of the symmetric matrix X, the order of the covariance matrix.
	/// Constraint: n >= 0.</param>
	/// <param name="m">The number of replications.
	/// Constraint: m > 0.</param>
	/// <param name="xmu">The vector of means mu.</param>
	/// <param name="c">The symmetric covariance matrix Cov(x(i), x(j)). The (i,j)th element is stored in c[i-1,j-1].
	/// Constraint: C must be positive symmetric semi-definite with each diagonal element > 0.</param>
	/// <param name="r">Must not contain any information placed there on a previous call. If mode = 0 or 1 then r is automatically initialized by G05RZF. Otherwise r must have been initialized by a previous call to G05RZF to capture the characteristics of the matrix C.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. If uplo = 'U' then the first row of x contains the first row of the upper triangular matrix otherwise if uplo = 'L' then the first column of x contains the first column of the lower triangular matrix.
	/// If uplo = 'U' then the second row of x contains the elements of the second row of the upper triangular matrix in cloumns 2 to n.
	/// If uplo = 'L' then the second column of x contains the elements of the second column of the lower triangular matrix in rows 2 to n. and so on.
	/// </param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05rz( int mode, int n, int m, double[] xmu , double[,] c ,
		double[] r , G05State g05state , double[,] x ,
		out Int32 ifail )
	{
		// This follows the same steps as g05rd, with a mean vector xmu added. The native error
		// numbering is this routine's own.
		ifail = 0;
		try
		{
			  byte[] errbuf = new byte[200];
			  Int32 errbuf_len = 200;

			string uplo;
			uplo = "L";
			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			if( uplo.Length == 0 ) { uplo = " "; }
			else { uplo = uplo.Substring( 0, 1 ).ToUpper(); }

			Int32 sorder;
			sorder = 2;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			dummy2 = CbState[0];
		
		  	byte[] tmp_uplo = new Byte[ 1 ];
		  	byte[] _uplo = TalteRia.ZentaraUtils.GetByteArrayFromString( uplo, 1, tmp_uplo );

			Int32 pdr;
			pdr = r.GetLength( 0 );

			Int32 tdx;
			// sorder is fixed at 2, so tdx is n, and a negative n stops here with -4000.
			tdx = 0;
			if( sorder == 1 ) { tdx = m; }
			else { tdx = n; }

			Int32 lstate;
			lstate = g05state.state.Length;

			// The second .NET dimension is the row stride in memory, so it serves as the native
			// leading dimension.
			Int32 pdc;
			pdc = c.GetLength( 1 );

			Int32 ldx;
			ldx = x.GetLength( 1 );

			Int32 nonnull;
			nonnull = 1;

			if( tdx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
	  
			if( ldx < 0 ) 
				throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);

				// This is the value the native routine sees on entry through the reference, and
				// the result replaces it.
				ifail = 1;

				// Because the state is [In,Out], the generator position the call advances is kept
				// in g05state.state.
				G05RZFT( ref mode, ref n, ref m, xmu, c, ref pdc, r, ref pdr, g05state.state, x, ref ldx, ref tdx, ref lstate, ref sorder, _uplo, nonnull, errbuf, errbuf_len, ref ifail );


				// A return of -1 passes back to the caller without a warning.
				if( ifail == -1 ) 
				{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05rz";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				string errstr = ByteArray.GetString( errbuf);

				// mc[1] is the code token and cntr is the number of tokens. For example, five
				// tokens with "8" second give the r-length message with mc[3] and mc[4].
				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						// A second token that is not an integer throws here and is reported as
						// -9000.
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2." , mc[3].Value);
						}

						else if(sug == "2" && cntr == 4 && ifail == 2)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "3" && cntr == 4 && ifail == 3)
						{
							Emsg = String.Format("On entry, m = {0}.\n Constraint: m > 0.", mc[3].Value);
						}

						else if(sug == "8" && cntr == 5 && ifail == 8)
						{
							Emsg = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "5" && cntr == 3 && ifail == 5)
						{
							Emsg = String.Format("On entry, the covariance matrix C is not positive semidefinite\nto machine precision value as defined by the routine x02aj ." );
						}

						else if(sug == "6" && cntr == 5 && ifail == 6)
						{
							Emsg = String.Format("On entry, first dimension of array c = {0} and m = {1}.\n Constraint: first dimension of array c >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "7" && cntr == 5 && ifail == 7)
						{
							Emsg = String.Format("m is not the same as when r was set up in a previous call.\n Previous value of m = {0} and\n m = {1}." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "9" && cntr == 3 && ifail == 9)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "11" && cntr == 5 && ifail == 11)
						{
							Emsg = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "12" && cntr == 5 && ifail == 12)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and m = {1}.\n Constraint: sorder != 1 or dimension of array >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "13" && cntr == 3 && ifail == 13)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "21" && cntr == 5 && ifail == 21)
						{
							Emsg = String.Format("On entry, first dimension of array x = {0} and m = {1}.\n Constraint: first dimension of array x >= m." , mc[3].Value, mc[4].Value);
						}

						else if(sug == "22" && cntr == 5 && ifail == 22)
						{
							Emsg = String.Format("On entry, dimension of array = {0} and n = {1}.\n Constraint: sorder = 1 or dimension of array >= n." , mc[3].Value, mc[4].Value);
						}

						#endregion
					}
				
		  
		// Codes without a matching case still produce this warning, carrying only the routine name
		// and ifail.
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		ifail = e.ErrorNumber;
	  		string rname = "g05rz";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  	ifail = -9000;
	  	string rname = "g05rz";
	  	g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05rz

	
	/// <summary>
	/// g05sa generates a vector of n pseudo-random real numbers taken from a uniform (0, 1) distribution.
	/// </summary>
	/// <param name="n">The number of pseudo-random numbers to be generated.
	/// Constraint: n >= 0.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. x[i] is the pseudo-random uniform variate for i = 0, 1, 2, ..., n-1</param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05sa( int n , G05State g05state ,
	             double[] x , out Int32 ifail )
	{
		// This is the uniform sampler. It takes no mode, matrices or selector, only n, the state
		// and the output array x.
		ifail = 0;
		try
		{
			  byte[] errbuf = new byte[200];
			  Int32 errbuf_len = 200;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			// An empty state array throws here, which is reported as -9000 before the native call.
			dummy2 = CbState[0];

			Int32 lstate;
			// The full state length is passed so the native routine can check it.
			lstate = g05state.state.Length;

				// The native routine reads this on entry by reference and overwrites it with its
				// result.
				ifail = 1;

				// x is marked [Out], so the generated values are copied back into the caller's
				// array. The state is [In,Out] so that the sequence continues on the next call.
				G05SAFT( ref n, g05state.state, x, ref lstate, errbuf, errbuf_len, ref ifail );


				// A return of -1 gives no warning.
				if( ifail == -1 ) 
				{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05sa";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				string errstr = ByteArray.GetString( errbuf);

				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						// Only codes 1, 2 and 4 have messages here. Any other code warns with an
						// empty message.
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "2" && cntr == 3 && ifail == 2)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "4" && cntr == 3 && ifail == 4)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}
							
						#endregion
					}
				
		  
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		ifail = e.ErrorNumber;
	  		string rname = "g05sa";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  		ifail = -9000;
	  		string rname = "g05sa";
	  		g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05sa


	/// <summary>
	/// g05sb generates a vector of n pseudo-random real numbers taken from a beta distribution. 
	/// </summary>
	/// <param name="n">The number of pseudo-random numbers to be generated.
	/// Constraint: n >= 0.</param>
	/// <param name="a">The first parameter, &#946;, of the required distribution.
	/// Constraint: a > 0.0.</param>
	/// <param name="b">The second parameter, &#946;, of the required distribution.
	/// Constraint: b > 0.0.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. x[i] is the pseudo-random uniform variate for i = 0, 1, 2, ..., n-1</param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05sb( int n , double a , double b , 
	G05State g05state , double[] x , out Int32 ifail )
	{
		// This is the beta sampler. a and b are passed by reference but are only read from this
		// side.
		ifail = 0;
		try
		{
			  byte[] errbuf = new byte[200];
			  Int32 errbuf_len = 200;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			// An empty state array throws here and ends as -9000.
			dummy2 = CbState[0];

			Int32 lstate;
			lstate = g05state.state.Length;

				// This value is seen by the native routine on entry, and its result replaces it.
				ifail = 1;

				// The state is written back through [In,Out], so repeated calls draw later values
				// from the same sequence.
				G05SBFT( ref n, ref a, ref b, g05state.state, x, ref lstate, errbuf, errbuf_len, ref ifail );


				
				// A return of -1 gives no warning.
				if( ifail == -1 ) 
				{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05sb";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				string errstr = ByteArray.GetString( errbuf);

				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						// Codes 1 to 3 echo the rejected argument from mc[3]. Codes 4 and 6 carry
						// no values, so they expect exactly three tokens.
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "2" && cntr == 4 && ifail == 2)
						{
							Emsg = String.Format("On entry, a = {0}.\n Constraint: a > 0.0." , mc[3].Value);
						}

						else if(sug == "3" && cntr == 4 && ifail == 3)
						{
							Emsg = String.Format("On entry, b = {0}.\n Constraint: b > 0.0." , mc[3].Value);
						}

						else if(sug == "4" && cntr == 3 && ifail == 4)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "6" && cntr == 3 && ifail == 6)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						#endregion
					}
				
		  
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		ifail = e.ErrorNumber;
	  		string rname = "g05sb";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  		ifail = -9000;
	  		string rname = "g05sb";
	  		g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05sb


	/// <summary>
	/// g05sc generates a vector of n pseudo-random real numbers from a Cauchy distribution.
	/// </summary>
	/// <param name="n">The number of pseudo-random numbers to be generated.
	/// Constraint: n >= 0.</param>
	/// <param name="xmed">The median, &#945;, of the required distribution.</param>
	/// <param name="semiqr">The semi-interquartile range, &#946;, of the required distribution.
	/// Constraint: semiqr >= 0.0.</param>
	/// <param name="g05state">Instance of <see cref="G05State"/>.
	/// <list type="bullet">
	/// <item><term>state[0]</term><description>subseed on input, indicating the subsequence number in mode = 0.</description></item>
	/// <item><term>state[0]</term><description>not used on input in mode = 1, 2.</description></item>
	/// </list>
	/// </param>
	/// <param name="x">Output. x[i] is the pseudo-random uniform variate for i = 0, 1, 2, ..., n-1</param>
	/// <param name="ifail">0 unless the routine detects an error.</param>
	public static void g05sc( int n , double xmed , double semiqr , 
	G05State g05state , double[] x , out Int32 ifail )
	{
		// This is the Cauchy sampler. xmed has no error case here, and only n and semiqr are
		// checked by message code.
		ifail = 0;
		try
		{
			  byte[] errbuf = new byte[200];
			  Int32 errbuf_len = 200;

			Int32[] CbState;
			CbState = g05state.state;
			Int32 dummy2;
			// An empty state array throws here, which is reported as -9000.
			dummy2 = CbState[0];

			Int32 lstate;
			lstate = g05state.state.Length;

				// The native routine sees this value by reference on entry, and it is overwritten
				// with the result.
				ifail = 1;

				// The state comes back through [In,Out], so the generator position carries over to
				// the next call.
				G05SCFT( ref n, ref xmed, ref semiqr, g05state.state, x, ref lstate, errbuf, errbuf_len, ref ifail );



				// A return of -1 passes through silently.
				if( ifail == -1 ) 
				{}
				else if ( ifail != 0 ) 
				{	
					string Emsg = "";
				

				string rname = "g05sc";
				System.Text.ASCIIEncoding ByteArray = new System.Text.ASCIIEncoding();
				string errstr = ByteArray.GetString( errbuf);

				System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstr, @"[a-zA-Z0-9---.\+]+");
				int cntr = mc.Count;

				if(ifail == -399)
				Emsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Contoso|Contoso Library for .NET in the program files menu.\n The Contoso Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
					else if(cntr > 2)
					{			
						//Check for errors that the user could possibly have made			
						string sug = mc[1].Value;
						int sugg = Int32.Parse(sug);
						#region Exception Generator
						// Code 2 has no case here, so if it is returned it warns with an empty
						// message.
						if(sug == "1" && cntr == 4 && ifail == 1)
						{
							Emsg = String.Format("On entry, n = {0}.\n Constraint: n >= 0." , mc[3].Value);
						}

						else if(sug == "3" && cntr == 4 && ifail == 3)
						{
							Emsg = String.Format("On entry, semiqr = {0}.\n Constraint: semiqr >= 0.0." , mc[3].Value);
						}

						else if(sug == "4" && cntr == 3 && ifail == 4)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						else if(sug == "6" && cntr == 3 && ifail == 6)
						{
							Emsg = String.Format("On entry, state vector has been corrupted or not initialized." );
						}

						#endregion
					}
				
		  
		g05state.Warning("\n  Message \n" + Emsg + "\n    Call to    " + rname + " returned with ifail = " + ifail + "\n");
				}
		}//End of try block

		catch( ZentaraException e ) 
		{
	  		ifail = e.ErrorNumber;
	  		string rname = "g05sc";
	  		g05state.Warning("\n  Message : " + e.Message + "\n" + "   Call to   " + rname + " returned with ifail " + ifail + "\n");
		} //End of ZentaraException catch block

		catch( Exception e )
	    { 
	  		ifail = -9000;
	  		string rname = "g05sc";
	  		g05state.Warning("\n  Message : " + e.Message + "\n    " + "Call to   " + rname + " returned with ifail -9000, execution failed. ");
	    } //End of System.Exception catch block

	} //End of g05sc
	

	} //End of class G05
} //namespace TalteRia
