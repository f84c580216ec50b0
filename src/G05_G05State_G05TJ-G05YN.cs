using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{

	/// <summary>Static class implementing Chapter G05: Random Number Generators.</summary>
	/// <remarks> These functions generate pseudo-random numbers.</remarks>
	/// <remarks>Namespace: TalteRia <seealso cref="TalteRia"/>.</remarks>
	public static partial class G05
	{

		/// <summary>Class encapsulating the state of the pseudorandom number generator as a C# 'object'.</summary>
		/// <remarks>The stored state is passed to the G05 functions in place of a conventional state vector. It is filled in
		/// by <see cref="TalteRia.G05.g05kf"/> or <see cref="TalteRia.G05.g05kg"/> when the object is constructed.
		/// The object also holds the '<B>Message</B>' and '<B>Warning</B>' loggers. They are set to PrintManager.Message and
		/// PrintManager.Warning on construction and can be read and changed through the properties of the same names.
		/// The '<B>Warning</B>' logger is shared by all state objects.</remarks>
		public class G05State
		{
			/// <summary>The state vector of the generator.</summary>
			internal int[] state;
			/// <summary>
			/// The Warning logger is static, so every G05State shares it; constructing any new
			/// state resets it to PrintManager.Warning, overwriting a logger set earlier through
			/// any instance.
			/// </summary>
			private static PrintManager.MessageLogger warning;
			/// <summary>
			/// The Message logger is per instance, unlike the Warning logger.
			/// </summary>
			private PrintManager.MessageLogger mlogger;

			/// <summary> Constructs G05State reference using seed values.</summary>
			/// <param name="genid">Indicates the choice of base generator.</param>
			/// <param name="subid">The subgenerator identifier for the supplied vector seed.</param>
			/// <param name="seed">Holds the array of seed values.</param>
			/// <param name="ifail">0 unless an error has occurred. See Error indicators and warnings.</param>

			public G05State(int genid, int subid, int[] seed, out int ifail)
			{
				// Each construction overwrites the shared Warning logger, so a custom logger must
				// be set again after creating another state.
				warning = PrintManager.Warning;
				mlogger = PrintManager.Message;
				// The state vector is allocated or filled by g05kf through the ref argument; until
				// then the field is null and any G05 call using this object fails in its catch-all
				// handler with ifail -9000.
				TalteRia.G05.g05kf(genid, subid, seed, ref this.state, out ifail); 
			}

			/// <summary>Constructs G05State reference without supplied seed values.</summary>
			/// <param name="genid">Indicates the choice of base generator.</param>
			/// <param name="subid">The subgenerator identifier.</param>
			/// <param name="ifail">0 unless an error has occurred. See Error indicators and warnings.</param>

			public G05State(int genid, int subid, out int ifail)
			{
				warning = PrintManager.Warning;
				mlogger = PrintManager.Message;
				// Same as the seeded constructor, but g05kg chooses the seed, so repeated runs are
				// not reproducible from this object alone.
				TalteRia.G05.g05kg(genid, subid, ref this.state, out ifail); 
			}

			/// <summary>MessageLogger to which all text output by Message logger is sent.</summary>

			public TalteRia.PrintManager.MessageLogger Message
			{
				get
				{
					return this.mlogger;
				}
				set
				{
					this.mlogger = value;
				}
			}

			/// <summary>MessageLogger to which all text output by Warning logger is sent.</summary>

			public TalteRia.PrintManager.MessageLogger Warning
			{
				get
				{
					// Reading through any instance returns the one static logger shared by all
					// states.
					return G05.G05State.warning;
				}
				set
				{
					// Setting this changes the Warning logger for every G05State, not just this
					// one.
					G05.G05State.warning = value;
				}
			}
		}


		/// <summary>G05TJ generates pseudorandom numbers taken from a specified Poisson distribution.</summary>
		/// <param name="mode">Indicates whether the reference vector is to be set up and whether pseudorandom numbers are to be
		/// generated. Allowed values are 0, 1, 2 and 3.</param>
		/// <param name="n">The number of pseudorandom numbers required.</param>
		/// <param name="lambda">The parameter, lambda, of the Poisson distribution from which the pseudorandom numbers are to be
		/// taken.</param>
		/// <param name="r">The reference vector.</param>
		/// <param name="g05state">Contains the state of the generator.</param>
		/// <param name="x">A vector of length <B>n</B>. The pseudorandom numbers.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05tj(int mode, int n, double lambda, double[] r, G05.G05State g05state, int[] x, out int ifail)
		{
			// ifail is an out parameter, so it must be assigned before the try block in case an
			// exception is thrown before the native call.
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				// Reading element 0 makes a null or empty state throw here, in managed code,
				// before the native call; the exception becomes ifail -9000.
				int[] stateVector = g05state.state;
				int firstState = stateVector[0];
				// The native routine receives the real length of r so it can report error 5 when r
				// is too short for mode 0 or 2.
				int lr = r.GetLength(0);
				int lstate = g05state.state.Length;
				// ifail is preset to 1 before the native call, following the ifail convention of
				// the library; the native routine writes the actual result back through ref.
				ifail = 1;
				TalteRia.G05.G05TJFT( ref mode, ref n, ref lambda, r, ref lr, g05state.state, x, ref lstate, errbuf, errbufLength, ref ifail);
				// Only codes other than 0 and -1 are reported; -1 is passed back to the caller
				// silently.
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05tj";
					// Extract error message :
					var ascii = new System.Text.ASCIIEncoding();
					// The 200-byte buffer is decoded whole, so unused trailing bytes are included;
					// the regex below pulls out only the tokens.
					string text = ascii.GetString(errbuf);
					// The character class covers letters, digits, the range from '-' to '-' (just
					// the hyphen), '.' and '+', so tokens are words, signed integers and decimal
					// or exponent numbers. Token 1 is the error number and tokens 3 onward are the
					// values substituted into the message.
					var matches = Regex.Matches(text, "[a-zA-Z0-9---.\\+]+");
					int count = matches.Count;
					// -399 is checked before the token count because the licence message does not
					// depend on the buffer contents.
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
						// int.Parse throws if token 1 is not an integer; the catch-all handler
						// then reports ifail -9000 in place of the native code.
						var ss = matches[1].Value;
						int nerr = int.Parse(ss);
						// A message is chosen only when the parsed number, the token count and
						// ifail all agree; otherwise strError stays empty and only the ifail line
						// is logged.
						if( ss == "1" && count == 4 && ifail == 1)
						{
							strError = String.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 4 && ifail == 2)
						{
							strError = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", 
										matches[3].Value);
						}
						else if( ss == "3" && count == 4 && ifail == 3)
						{
							strError = String.Format("On entry, lambda = {0}.\n Constraint: lambda >= 0.0.", 
										matches[3].Value);
						}
						else if( ss == "23" && count == 4 && ifail == 23)
						{
							strError = String.Format("lambda is such that dimension of array r would have to be larger than the largest"+
							"\nrepresentable integer. Use mode = 3 instead.\n lambda = {0}.", 
										matches[3].Value);
						}
						else if( ss == "4" && count == 5 && ifail == 4)
						{
							strError = String.Format("lambda is not the same as when r was set up in a previous call.\n"+
							" Previous value of lambda = {0} and"+
							"\n lambda = {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "24" && count == 3 && ifail == 24)
						{
							strError = String.Format("On entry, some of the elements of the array r have been corrupted or"+
							"\nhave not been initialized.");
						}
						else if( ss == "5" && count == 5 && ifail == 5)
						{
							strError = String.Format("On entry, dimension of array r is too small when mode = 0 , 2: dimension of array r = {0},"+
							"\nminimum length required = {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "6" && count == 3 && ifail == 6)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
						else if( ss == "8" && count == 3 && ifail == 8)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
					}
					// The warning goes to the state's shared Warning logger, so it is always
					// logged, even when strError is empty.
					g05state.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				// ZentaraException carries its own error number, which is returned unchanged as ifail.
				ifail = exc.ErrorNumber;
				string strProcName = "g05tj";
				g05state.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				// -9000 marks any other managed exception, including null or empty arrays and
				// errors while parsing the message.
				ifail = -9000;
				string strProcName = "g05tj";
				g05state.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}
		/// <summary>G05TK generates integers from a logarithmic distribution.</summary>
		/// <param name="m">The number of pseudorandom values required.</param>
		/// <param name="vlamda">The parameters lambda_i of the logarithmic distribution.</param>
		/// <param name="g05state">Contains the state of the generator.</param>
		/// <param name="x">The pseudorandom integers.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05tk(int m, double[] vlamda, G05.G05State g05state, int[] x, out int ifail)
		{
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				int[] stateVector = g05state.state;
				// Touching element 0 makes a missing or empty state fail before the native call.
				int firstState = stateVector[0];
				int lstate = g05state.state.Length;
				// Preset to 1 following the library's ifail convention; the native routine
				// overwrites it.
				ifail = 1;
				TalteRia.G05.G05TKFT( ref m, vlamda, g05state.state, x, ref lstate, errbuf, errbufLength, ref ifail);
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05tk";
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
						// Each branch requires the text code, the token count and ifail to match;
						// a mismatch leaves the message empty.
						if( ss == "1" && count == 4 && ifail == 1)
						{
							strError = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 3 && ifail == 2)
						{
							strError = String.Format("On entry, at least one element of vlamda is less than zero.");
						}
						else if( ss == "22" && count == 3 && ifail == 22)
						{
							strError = String.Format("On entry, at least one element of vlamda is too large.");
						}
						else if( ss == "3" && count == 3 && ifail == 3)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
						else if( ss == "5" && count == 3 && ifail == 5)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
					}
					g05state.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g05tk";
				g05state.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g05tk";
				g05state.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}
		/// <summary>G05TL generates pseudorandom integers, uniformly distributed over an inclusive integer range.</summary>
		/// <param name="n">The number of pseudorandom integers required.</param>
		/// <param name="a">Parameters which bound the required integers.</param>
		/// <param name="b">Parameters which bound the required integers.</param>
		/// <param name="g05state">Contains the state of the generator.</param>
		/// <param name="x">Contains <B>n</B> uniformly distributed integer values in the range <B>a</B> to <B>b</B>
		/// inclusive.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05tl(int n, int a, int b, G05.G05State g05state, int[] x, out int ifail)
		{
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				int[] stateVector = g05state.state;
				// Touching element 0 makes a missing or empty state fail here rather than inside
				// native code.
				int firstState = stateVector[0];
				int lstate = g05state.state.Length;
				ifail = 1;
				TalteRia.G05.G05TLFT( ref n, ref a, ref b, g05state.state, x, ref lstate, errbuf, errbufLength, ref ifail);
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05tl";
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
							strError = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", 
										matches[3].Value);
						}
						else if( ss == "3" && count == 5 && ifail == 3)
						{
							// Code 3 carries two values, a and b, in tokens 3 and 4, so it needs
							// five tokens.
							strError = String.Format("On entry, a = {0} and b = {1}.\n Constraint: b >= a.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "4" && count == 3 && ifail == 4)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
						else if( ss == "6" && count == 3 && ifail == 6)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
					}
					g05state.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g05tl";
				g05state.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g05tl";
				g05state.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}
		/// <summary>G05YL initializes the reference vector for a quasirandom number generator.</summary>
		/// <param name="genid">Identifies the quasirandom generator; allowed values are 1, 2, 3 and 4.</param>
		/// <param name="idim">The number of dimensions of the quasirandom number generator that must be
		/// initialized.</param>
		/// <param name="iref">Used for storage of parameters defining the reference vector.</param>
		/// <param name="iskip">The number of terms to be skipped at the start of the sequence.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05yl(int genid, int idim, int[] iref, int iskip, out int ifail)
		{
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				// iref's real length is passed so the native routine can report error 4 when iref
				// is too short.
				int liref = iref.GetLength(0);
				ifail = 1;
				TalteRia.G05.G05YLFT( ref genid, ref idim, iref, ref liref, ref iskip, errbuf, errbufLength, ref ifail);
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05yl";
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
							strError = String.Format("On entry, genid = {0}.\n Constraint: genid = 1 , 2 , 3 , 4.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 5 && ifail == 2)
						{
							strError = String.Format("On entry, idim = {0}.\n Constraint: 1 <= idim <= {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "4" && count == 5 && ifail == 4)
						{
							strError = String.Format("On entry, dimension of array iref is too small: dimension of array iref = {0},"+
							"\nminimum length is {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "5" && count == 5 && ifail == 5)
						{
							strError = String.Format("On entry, iskip < 0 or iskip is too large: iskip = {0},"+
							"\nmaximum value is {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "-999" && count == 3 && ifail == -999)
						{
							strError = String.Format("Dynamic memory allocation failed.");
						}
					}
					// g05yl takes no state object, so it logs through the global
					// PrintManager.Warning and not through a G05State logger.
					PrintManager.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g05yl";
				PrintManager.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g05yl";
				PrintManager.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}
		/// <summary>G05YM generates quasirandom numbers taken from a specified quasirandom sequence.</summary>
		/// <param name="n">The number of quasirandom numbers required.</param>
		/// <param name="rcord">The order in which the generated values are stored in <B>quas</B>; allowed values are 1 and
		/// 2.</param>
		/// <param name="quas">Holds the quasirandom numbers generated.</param>
		/// <param name="iref">Reference vector, containing the parameters defining the quasirandom number
		/// generator sequence required, as set in a previous call to
		/// <see cref="TalteRia.G05.g05yl"/> or <see cref="TalteRia.G05.g05yn"/>.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05ym(int n, int rcord, double[,] quas, int[] iref, out int ifail)
		{
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				// iref is indexed 1-based in the style of the library: element 0 is passed as
				// irefFirst and element 1 is the dimension count. An array shorter than 2 throws
				// and becomes ifail -9000.
				int irefSecond = iref[(2)- 1], irefFirst = iref[(1)- 1];
				int firstDim;
				// quas is sized for the chosen storage order. With rcord 1 its first dimension
				// must hold n points and its second the dimension count in iref[1]. With rcord 2
				// the two are swapped. For example n = 100 with 3 dimensions gives 100 by 3 for
				// rcord 1 and 3 by 100 for rcord 2.
				if (rcord == (1)) 
				{
					firstDim = n;
				}
				else 
				{
					firstDim = iref[(2)- 1];
				}
				int idimArg = irefSecond;
				int firstDimArg = firstDim;
				int irefFirstArg = irefFirst;
				// secondDim stays 0 for an rcord other than 1 or 2, so the native routine can
				// still reject the value with error 2.
				int secondDim = 0;
				if (rcord == (1)) 
				{
					secondDim = irefSecond;
				}
				else if (rcord == (2)) 
				{
					secondDim = n;
				}
				// Negative sizes are rejected here with -4000 through ZentaraException. The catch
				// below turns that into ifail -4000 without calling the native routine.
				if (firstDim < (0)) 
				{
					throw new ZentaraException((("Invalid dimension for array quas : ")+
						("Supplied value for the first dimension is negative  ")), -4000);
				}
				if (secondDim < (0)) 
				{
					throw new ZentaraException((("Invalid dimension for array quas : ")+
						("Supplied value for the second dimension is negative  ")), -4000);
				}
				ifail = 1;
				// secondDim is passed as the leading dimension argument. These values come from n
				// and iref and are not taken from quas's actual bounds.
				TalteRia.G05.G05YMFT( ref n, ref rcord, quas, ref secondDim, iref, ref idimArg, ref firstDimArg, ref irefFirstArg, errbuf, errbufLength, ref ifail);
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05ym";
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
							strError = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 4 && ifail == 2)
						{
							strError = String.Format("On entry, rcord = {0}.\n Constraint: rcord = 1 , 2.", 
										matches[3].Value);
						}
						else if( ss == "21" && count == 5 && ifail == 21)
						{
							strError = String.Format("On entry, value of n would result in too many calls to the generator:"+
							"\n n = {0}, generator has previously been called"+
							"\n{1}"+
							"\ntimes.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "31" && count == 5 && ifail == 31)
						{
							strError = String.Format("On entry, first dimension of array quas = {0} and n = {1}.\n"+
							" Constraint: if rcord = 2, first dimension of array quas >= n.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "3" && count == 5 && ifail == 3)
						{
							strError = String.Format("On entry, first dimension of array quas = {0}, idim_vardef = {1}.\n"+
							" Constraint: if rcord = 1, first dimension of array quas >= idim_vardef.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "4" && count == 3 && ifail == 4)
						{
							strError = String.Format("On entry, iref has either not been initialized or has been corrupted.");
						}
						else if( ss == "5" && count == 3 && ifail == 5)
						{
							strError = String.Format("On entry, iref has either not been initialized or has been corrupted.");
						}
						else if( ss == "6" && count == 3 && ifail == 6)
						{
							strError = String.Format("On entry, iref has either not been initialized or has been corrupted.");
						}
					}
					// g05ym has no state object, so messages go to the global
					// PrintManager.Warning.
					PrintManager.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g05ym";
				PrintManager.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g05ym";
				PrintManager.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}
		/// <summary>G05YN selects the particular quasirandom number sequence required, initializes the reference vector and
		/// the generator and, optionally, skips over a number of terms at the start of the sequence.</summary>
		/// <param name="genid">Identifies the quasirandom generator.</param>
		/// <param name="stype">Sequence type; allowed values are 0 to 3.</param>
		/// <param name="idim">The number of dimensions of the quasirandom number generator for which the reference vector must
		/// be initialized.</param>
		/// <param name="iref">A vector of length at least <B>32*idim + 7</B>. Used for storage of parameters defining the
		/// reference vector.</param>
		/// <param name="iskip">The number of terms to be skipped at the start of the sequence.</param>
		/// <param name="nsdigi">The number of digits to be used.</param>
		/// <param name="g05state">Contains the state of the generator.</param>
		/// <param name="ifail">0 unless an error has occurred. See <B> Error Indicators and Warnings</B>.</param>
		/// <remarks>For further information, please see the TalteRia Manual.</remarks>
		public static void g05yn(int genid, int stype, int idim, int[] iref, int iskip, int nsdigi, G05.G05State g05state, out int ifail)
		{
			ifail = 0;
			try 
			{
				byte[] errbuf = new byte[200];
				int errbufLength = 200;
				int[] stateVector = g05state.state;
				// Touching element 0 makes a missing or empty state fail before the native call.
				int firstState = stateVector[0];
				// The native routine checks this length against 32*idim + 7 and reports error 4
				// when it is too short. For example idim 2 needs at least 71.
				int liref = iref.GetLength(0);
				int lstate = g05state.state.Length;
				ifail = 1;
				TalteRia.G05.G05YNFT( ref genid, ref stype, ref idim, iref, ref liref, ref iskip, ref nsdigi, g05state.state, ref lstate, errbuf, errbufLength, ref ifail);
				if( ifail != 0 && ifail != -1 )
				{
					string strError  = "";
					string strProcName = "g05yn";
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
						// Code 10 is checked first only by branch order. Each branch still needs
						// an exact match of text code, token count and ifail, so the order does
						// not change the result.
						if( ss == "10" && count == 5 && ifail == 10)
						{
							strError = String.Format("On entry, genid = {0}.\n Constraint: 1 <= genid <= {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "1" && count == 4 && ifail == 1)
						{
							strError = String.Format("On entry, stype = {0}.\n Constraint: 0 <= stype <= 3.", 
										matches[3].Value);
						}
						else if( ss == "2" && count == 5 && ifail == 2)
						{
							strError = String.Format("On entry, idim = {0}.\n Constraint: 1 <= idim <= {1}.", 
										matches[3].Value,matches[4].Value);
						}
						else if( ss == "4" && count == 4 && ifail == 4)
						{
							strError = String.Format("On entry, dimension of array iref = {0}.\n"+
							" Constraint: dimension of array iref >= 32* idim + 7.", 
										matches[3].Value);
						}
						else if( ss == "5" && count == 4 && ifail == 5)
						{
							strError = String.Format("On entry, iskip = {0}.\n"+
							" Constraint: 0 <= iskip <= ZentaraMaths.Power(2,30).", 
										matches[3].Value);
						}
						else if( ss == "7" && count == 3 && ifail == 7)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
						else if( ss == "8" && count == 3 && ifail == 8)
						{
							strError = String.Format("On entry, state vector has been corrupted or not initialized.");
						}
						else if( ss == "-999" && count == 3 && ifail == -999)
						{
							strError = String.Format("Dynamic memory allocation failed.");
						}
					}
					g05state.Warning("\n  Message \n" + strError + "\n    Call to    " +
						strProcName + " returned with ifail = " + ifail + "\n"); 
				}

			}
			catch( ZentaraException exc )
			{
				ifail = exc.ErrorNumber;
				string strProcName = "g05yn";
				g05state.Warning("\n  Message : " + exc.Message + "\n   Call to   " +
					strProcName + " returned with ifail " + ifail + "\n");  
			}
			catch( System.Exception e1 ) 
			{
				ifail = -9000;
				string strProcName = "g05yn";
				g05state.Warning("\n  Message : " + e1.Message + "\n    Call to   " +
					strProcName + " returned with ifail -9000, execution failed. ");  
			}
		}

	}
	}
