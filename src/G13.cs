/*
 * Exposes native numerical routines from DTW3A02DA.dll as static methods that report status
 * through an ifail integer instead of throwing. Each wrapper zeroes its out values, passes a
 * 200-byte error buffer and ifail = 1 to the stdcall entry point, and on a nonzero result splits
 * the buffer into tokens and matches a code and token count to a readable message sent to
 * PrintManager.Warning. Three wrappers first query a work-array size and then call again to
 * compute. ZentaraException yields its own number as ifail; any other exception yields -9000.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using TalteRia;
#pragma warning disable 1591

namespace TalteRia
{
	/// <summary>
	///	G13 Chapter marshalled methods
	/// </summary>
	public static partial class G13
	{

		#region method g13aa

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13AAFT([In] double[] x, ref int nx, ref int nd, ref int nds, ref int ns, [Out] double[] xd, out int nxd, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13aa(/* Input */double[] x, int nx, int nd, int nds, int ns, /* Input/Output */double[] xd, /* Output */out int nxd, /* Output */out int ifail)
		{	// Local variables
			// The out parameters are assigned first because C# requires them on every path,
			// including both catch blocks, which can be reached before the native call has written
			// anything.
			nxd = 0;
			ifail = 0;
			try
			{
				// ****************** Fixed Chapter Declarations ********************** //
				byte[] errbuf = new byte[200];
				// errbuf_len must keep matching the 200 bytes allocated above, since it is the
				// only size the native routine is told for errbuf; change both together.
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// ifail goes to the native routine by reference with this entry value of 1 and
				// comes back holding its result; everything below treats 0 as success and any
				// other value as a failure to report.
				ifail = 1;
				
				// *******************************************************************	//
				
				///  Code: AUTOMATICALLY INSERTED CALL
				G13AAFT(x, ref nx, ref nd, ref nds, ref ns, xd, out nxd, errbuf, errbuf_len, ref ifail);

				// These locals only matter when ifail is nonzero; on success the method returns
				// with the native outputs untouched.
				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					// errbufi stays empty when no known case matches, and the warning below is
					// still printed with just the routine name and ifail.
					errbufi="";
					errstr="g13aa";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					// The whole fixed-size buffer is decoded, trailing zero bytes included; bytes
					// above 127 become question marks under ASCII decoding.
					st0 = enc.GetString(errbuf);

					// Each match is a maximal run of letters, digits, hyphens, dots or plus signs,
					// so spaces, zero bytes and other punctuation split the text into tokens; the
					// branches below read token 1 as the code and tokens from 3 on as quoted
					// values.
					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					// -399 is tested before any token is read, so the licence text is used
					// whatever the buffer holds.
					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						// At least three tokens must exist before mc[1] is read; with two or fewer
						// the message stays empty.
						if (cnt>2)
						{
							st1=mc[1].Value;
							// int.Parse throws a FormatException when token 1 is not an integer,
							// and the general catch then reports the call as ifail -9000.
							itemp=int.Parse(st1);
							// A message is chosen only when code, exact token count and ifail all
							// agree. For example tokens A, 99995, B, 10, 3, 2, 4 with ifail 2 give
							// nx = 10, nd = 3, nds = 2, ns = 4, which breaks nx > nd + nds*ns
							// because 10 is not greater than 3 + 2*4 = 11.
							if (st1=="99995" && cnt ==7 && ifail==2) 
								errbufi= String.Format("On entry, nx = {0}, nd = {1},\n"
								+ " nds = {2} and ns = {3}.\n Constraint: nx > nd + ( nds* ns).", mc[3].Value,mc[4].Value,mc[5].Value,mc[6].Value);
							else
							if (st1=="99996" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, nds = {0}.\n Constraint: if ns = 0, nds <= 0.", mc[3].Value);
							else
							if (st1=="99997" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, ns = {0}.\n Constraint: ns >= 0.", mc[3].Value);
							else
							if (st1=="99998" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, nds = {0}.\n Constraint: nds >= 0.", mc[3].Value);
							else
							if (st1=="99999" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, nd = {0}.\n Constraint: nd >= 0.", mc[3].Value);
							
						}
						
					}
					// The warning is printed for every nonzero ifail, the licence case included,
					// and ifail is left as the native routine returned it.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				// A ZentaraException hands its own error number back to the caller as ifail.
				string errstr="g13aa";
				// On this path the exception's own message is reported in place of any buffer
				// text.
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				// -9000 stands for any other exception, for example a DllNotFoundException when
				// the library cannot be loaded, and replaces whatever ifail held.
				string errstr="g13aa";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
		#region method g13ab

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13ABFT([In] double[] x, ref int nx, ref int nk, out double xm, out double xv, [Out] double[] r, out double stat, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13ab(/* Input */double[] x, int nx, int nk, /* Output */out double xm, /* Output */out double xv, /* Output */double[] r, /* Output */out double stat, /* Output */out int ifail)
		{	// Local variables
			// xm, xv and stat start at zero, so a caller sees 0 for them whenever the call fails
			// before the native routine writes them.
			xm = 0;
			xv = 0;
			stat = 0;
			ifail = 0;
			try
			{
				// ****************** Fixed Chapter Declarations ********************** //
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// Same entry value as in the other wrappers; the native call overwrites it.
				ifail = 1;
				
				// *******************************************************************	//
				
				///  Code: AUTOMATICALLY INSERTED CALL
				G13ABFT(x, ref nx, ref nk, out xm, out xv, r, out stat, errbuf, errbuf_len, ref ifail);

				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13ab";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					// Decoding and tokenising follow the same rules as in g13aa.
					st0 = enc.GetString(errbuf);

					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					// The licence case again takes priority over any code in the buffer.
					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						// Fewer than three tokens leave errbufi empty.
						if (cnt>2)
						{
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// The ifail paired with each code here (32, 21, 31) differs from the
							// other wrappers, so a code alone never selects a message. With tokens
							// A, 99997, B, 5, 5 and ifail 32, the text reports nx = 5 and nk = 5,
							// breaking nx > nk.
							if (st1=="99997" && cnt ==5 && ifail==32) 
								errbufi= String.Format("On entry, nx = {0} and nk = {1}.\n Constraint: nx > nk.", mc[3].Value,mc[4].Value);
							else
							if (st1=="99998" && cnt ==4 && ifail==21) 
								errbufi= String.Format("On entry, nx = {0}.\n Constraint: nx > 1.", mc[3].Value);
							else
							if (st1=="99999" && cnt ==4 && ifail==31) 
								errbufi= String.Format("On entry, nk = {0}.\n Constraint: nk > 0.", mc[3].Value);
							
						}
						
					}
					// Printed for any nonzero ifail, with an empty message when nothing above
					// matched.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				string errstr="g13ab";
				// ifail here is the exception's number set in the catch header.
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				string errstr="g13ab";
				// Any non-Zentara exception is reported with the fixed status -9000.
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
		#region method g13ac

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13ACFT([In] double[] r, ref int nk, ref int nl, [Out] double[] p, [Out] double[] v, [Out] double[] ar, out int nvl, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13ac(/* Input */double[] r, int nk, int nl, /* Output */double[] p, /* Output */double[] v, /* Output */double[] ar, /* Output */out int nvl, /* Output */out int ifail)
		{	// Local variables
			// nvl starts at 0 and changes only through the native call's out argument.
			nvl = 0;
			ifail = 0;
			try
			{
				// ****************** Fixed Chapter Declarations ********************** //
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// The native routine gets ifail = 1 on entry, as in every wrapper.
				ifail = 1;
				
				// *******************************************************************	//
				
				///  Code: AUTOMATICALLY INSERTED CALL
				G13ACFT(r, ref nk, ref nl, p, v, ar, out nvl, errbuf, errbuf_len, ref ifail);

				// Used only on the failure path below.
				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13ac";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					// Same decoding as the other wrappers, so trailing zero bytes act as
					// separators.
					st0 = enc.GetString(errbuf);

					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						// Guard against reading mc[1] from too short a token list.
						if (cnt>2)
						{
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// Codes 99995 and 99996 quote no values, so they expect exactly three
							// tokens, while 99997 quotes nk and nl from tokens 3 and 4 and needs
							// five; 99997 to 99999 all share ifail 1 and are told apart by code.
							if (st1=="99995" && cnt ==3 && ifail==3) 
								errbufi= String.Format("The autocorrelation coefficients do not form a\npositive definite sequence.");
							else
							if (st1=="99996" && cnt ==3 && ifail==2) 
								errbufi= String.Format("On entry, the autocorrelation coefficient of lag 1\nhas absolute value greater than or equal to 1.");
							else
							if (st1=="99997" && cnt ==5 && ifail==1) 
								errbufi= String.Format("On entry, nk = {0} and nl = {1}.\n Constraint: nk >= nl.", mc[3].Value,mc[4].Value);
							else
							if (st1=="99998" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, nl = {0}.\n Constraint: nl > 0.", mc[3].Value);
							else
							if (st1=="99999" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, nk = {0}.\n Constraint: nk > 0.", mc[3].Value);
							
						}
						
					}
					// The warning carries the routine name g13ac and the final ifail.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				// Reported status comes from the exception's number.
				string errstr="g13ac";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				string errstr="g13ac";
				// Unexpected exceptions end as -9000.
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
		#region method g13ad

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13ADFT(ref int iemode, [In] int[] mr, [In] double[] r, ref int nk, ref double xv, ref int npar, [Out] double[] wa, ref int nwa, [Out] double[] par, out double rv, [Out] int[] isf, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13ad(/* Input */int[] mr, double[] r, int nk, /* Input */double xv, /* Input/Output */double[] par, /* Output */out double rv, /* Output */int[] isf, /* Output */out int ifail)
		{	// Local variables
			// rv is zeroed so it has a defined value on every exit path.
			rv = 0;
			ifail = 0;
			
			try
			{
				// ****************** Fixed Chapter Declarations ********************** //
				//
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// This entry value goes to the size query below; ifail is set to 1 again before
				// the second call.
				ifail = 1; 

				// ******************************************************************* //

    			
				int iemode;
				// npar is not a parameter of g13ad but is taken from par's length, so par must be
				// sized exactly to the parameter count the routine expects.
				int npar, nwa;
				double[] wa;

    			// Determine minimum length of work array WA

				npar = par.GetLength(0);
				// A one-element work array is passed to the query call, and the needed length is
				// then read back from wa[0].
				nwa = 1;
				wa = new double[nwa];
 				
				// iemode 1 marks the size query and iemode 0 the real computation; both calls pass
				// the same inputs otherwise.
				iemode = 1;

    			// Call routine to determine minimum length of WA
    		
				///  Code: AUTOMATICALLY INSERTED CALL
				G13ADFT(ref iemode, mr, r, ref nk, ref xv, ref npar, wa, ref nwa, par, out rv, isf, errbuf, errbuf_len, ref ifail);

    			// Set up work array WA
				nwa = (int)wa[0];
				// The cast truncates wa[0]; for example 57.0 gives a 57-element array. A negative
				// value would make this allocation throw, ending in ifail -9000.
				wa   = new double[nwa];
				
				// The computing call must follow the query, because wa is only correctly sized
				// after wa[0] has been read.
				iemode = 0;
				// The query call's status is discarded here, so only the second call's ifail is
				// decoded and returned.
				ifail = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13ADFT(ref iemode, mr, r, ref nk, ref xv, ref npar, wa, ref nwa, par, out rv, isf, errbuf, errbuf_len, ref ifail);
				
				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13ad";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					st0 = enc.GetString(errbuf);

					// Tokens are split on anything that is not a letter, digit, hyphen, dot or
					// plus sign.
					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						// mc[1] is only read when more than two tokens exist.
						if (cnt>2)
						{
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// All seven codes in this chain are distinct, so at most one branch
							// can match and their order does not change the result.
							if (st1=="99994" && cnt ==4 && ifail==6) 
								errbufi= String.Format("The work array wa is too small.\nMinimum required size: {0}.", mc[3].Value);
							else
							if (st1=="99995" && cnt ==4 && ifail==5) 
								errbufi= String.Format("On entry, npar = {0}.\n Constraint: npar = p + q + P + Q.", mc[3].Value);
							else
							if (st1=="99996" && cnt ==4 && ifail==4) 
								errbufi= String.Format("xv <= 0.0: xv = {0}.", mc[3].Value);
							else
							if (st1=="99997" && cnt ==5 && ifail==3) 
								errbufi= String.Format("r[(I_vardef)-1] lies outside (( - 1.0)1.0):\nI_vardef = {0} and r[(I_vardef)-1] = {1}.", mc[3].Value,mc[4].Value);
							else
							if (st1=="99998" && cnt ==4 && ifail==2) 
								errbufi= String.Format("On entry, nk = {0}.\n Constraint: nk >= Math.Max((p + q),(s*(P + Q))).", mc[3].Value);
							else
							if (st1=="99999" && cnt ==3 && ifail==1) 
								errbufi= String.Format("The orders vector mr is invalid.");
							else
							if (st1=="99993" && cnt ==4 && ifail==7) 
								errbufi= String.Format("Failure indicator isf[(I_vardef)-1] = ( - 1) for I_vardef = {0}.", mc[3].Value);
							
						}
						
					}
					// One warning per failed call, after both native calls have run.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				// The exception's number becomes ifail.
				string errstr="g13ad";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				// Other exceptions become ifail -9000.
				string errstr="g13ad";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
		}
		#endregion
		
		#region method g13af

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13AFFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, [In] int[] mr, [In,Out] double[] par, ref int npar, ref double c, ref int kfc, [In] double[] x, ref int nx, out double s, out int ndf, [Out] double[] sd, ref int nppc, [Out] double[,] cm, ref int ldcm, [Out] double[] st, out int nst, ref int kpiv, ref int nit, out int itc, [Out] int[] isf, [Out] double[] res, ref int ires, out int nres, ref int nadv, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13af(int[] mr, double[] par, /* Input/Output */ref double c, int kfc, double[] x, int nx, /* Output */out double s, /* Output */out int ndf, double[] sd, int nppc, double[,] cm, /* Output */double[] st, /* Output */out int nst, int kpiv, int nit, /* Output */out int itc, /* Output */int[] isf, /* Output */double[] res, /* Output */out int nres, /* Output */out int ifail)
		{	// Local variables
			// All scalar outputs are zeroed up front so each has a value even if a -4000 check
			// throws before the native call.
			s = 0;
			ndf = 0;
			nst = 0;
			itc = 0;
			nres = 0;
			ifail = 0;
			
			try
			{
				// These sizes and settings are derived here rather than supplied by the caller,
				// then passed by reference to the native routine.
				int sorder;
				int npar;
				// ldcm's initial 1 is replaced below by the caller's nppc.
				int ldcm=1;
				int ires;
				int nadv;
				// ****************** Fixed Chapter Declarations ********************** //
				
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// *******************************************************************	//

				int ip, iq, ipbar, iqbar, iord;

				double[,] cm_tmp;

				int j,k;
				// npar comes from par's length and ires from res's length, so the native routine
				// is told the true extents of those arrays.
				npar     = par.GetLength(0);
				// nadv and sorder are fixed at 6 and 1 for every call.
				nadv     = 6;
				sorder   = 1;
				// Set up some more variables.
				ip       = mr[1-1];
				ipbar    = mr[4-1];
				iord     = mr[7-1];
				iq       = mr[3-1];
				iqbar    = mr[6-1];
				ires     = res.GetLength(0);
				// ldcm keeps the caller's nppc before the next line overwrites nppc, so the
				// caller's value becomes cm_tmp's second extent.
				ldcm     = nppc;
				// The assignment inside the condition replaces nppc with npar + kfc; par of length
				// 4 and kfc = 1 give nppc = 5. A negative sum throws -4000 before the native call.
				if ((nppc     = npar + kfc)<0) 
					throw new ZentaraException("Invalid dimension for array cm : "+
						"Supplied value for the first dimension is negative  ", -4000);

				// ldcm, the caller's nppc, must not be negative either; otherwise the call stops
				// with -4000.
				if (ldcm<0) 
					throw new ZentaraException("Invalid dimension for array cm : "+
						"Supplied value for the second dimension is negative  ", -4000);

				// The native routine fills this [nppc, ldcm] temporary, not the caller's cm; cm is
				// filled from it afterwards.
				cm_tmp     = new double[nppc,ldcm];

				// ifail = 1 is set only after the dimension checks, so a -4000 there never reaches
				// the native routine.
				ifail    = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13AFFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, mr, par, ref npar, ref c, ref kfc, x, ref nx, out s, out ndf, sd, ref nppc, cm_tmp, ref ldcm, st, out nst, ref kpiv, ref nit, out itc, isf, res, ref ires, out nres, ref nadv, errbuf, errbuf_len, ref ifail);

				// Failure-path locals, unused when ifail is 0.
				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13af";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					// Buffer decoding matches the other wrappers.
					st0 = enc.GetString(errbuf);

					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					// Licence failure overrides any code in the buffer.
					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						if (cnt>2)
						{
							// Token 1 is compared as a string below; the parse only succeeds for
							// integer text.
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// Thirteen distinct codes are recognised here. Codes 99997, 99998 and
							// 99999 all go with ifail 1 and are separated by the code and the
							// token count (four, three and four).
							if (st1=="99990" && cnt ==3 && ifail==7) 
								errbufi= String.Format("Failure in search procedure.");
							else
							if (st1=="99991" && cnt ==3 && ifail==11) 
								errbufi= String.Format("Internal failure in the method rtnrefs1.");
							else
							if (st1=="99992" && cnt ==4 && ifail==4) 
								errbufi= String.Format("The state set array st is too small.\nMinimum required size: {0}.", mc[3].Value);
							else
							if (st1=="99993" && cnt ==4 && ifail==3) 
								errbufi= String.Format("nit < 0: nit = {0}.", mc[3].Value);
							else
							if (st1=="99994" && cnt ==3 && ifail==2) 
								errbufi= String.Format("The model is over-parameterised.");
							else
							if (st1=="99995" && cnt ==4 && ifail==5) 
								errbufi= String.Format("The work array res is too small.\nMinimum required size: {0}.", mc[3].Value);
							else
							if (st1=="99987" && cnt ==3 && ifail==10) 
								errbufi= String.Format("Satisfactory parameter not obtained for all parameter types.");
							else
							if (st1=="99996" && cnt ==5 && ifail==6) 
								errbufi= String.Format("On entry, first dimension of array cm = {0} and nppc = {1}.\n Constraint: first dimension of array cm >= nppc.", mc[3].Value,mc[4].Value);
							else
							if (st1=="99988" && cnt ==3 && ifail==9) 
								errbufi= String.Format("Failure whilst calculating backforecasts.");
							else
							if (st1=="99997" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, kfc = {0}.\n Constraint: kfc = 0 , 1.", mc[3].Value);
							else
							if (st1=="99989" && cnt ==3 && ifail==8) 
								errbufi= String.Format("The inversion of the Hessian matrix in the calculation of the covariance\nmatrix of the parameter estimates has failed.");
							else
							if (st1=="99998" && cnt ==3 && ifail==1) 
								errbufi= String.Format("The orders vector mr is invalid.");
							else
							if (st1=="99999" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, npar = {0}.\n Constraint: npar = p + q + P + Q.", mc[3].Value);
							
						}
						
					}
					// This warning is printed before the cm checks below, so a later -4000
					// produces a second warning for the same call.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	

				
/* BEGIN ARRAY HANDLERS */

    			if ((cm.Length==0) && (nppc==1))
    			{	// Array not in use
    			}
    			else
	        	{	if (cm.GetLength(0)<ldcm)
        			throw new ZentaraException("Invalid dimension for array cm : "+
							"Supplied value for the first dimension is less than the required value ", -4000);

	        		// These checks throw ZentaraException with -4000, which the catch turns into the
	        		// returned ifail.
	        		if (cm.GetLength(1)<nppc)
    	    		throw new ZentaraException("Invalid dimension for array cm : "+
							"Supplied value for the second dimension is less than the required value ", -4000);

	        		// These checks run after the native call, so a cm smaller than ldcm by nppc
	        		// replaces the native ifail with -4000 through the catch. With caller nppc 5
	        		// and npar + kfc = 5, a 5-by-5 cm passes and 5-by-4 fails; an empty cm skips
	        		// all checks only when nppc is 1.
	        		if (ldcm<0)
    	    		throw new ZentaraException("Invalid dimension for array cm : "+
							"Supplied value for the first dimension is negative  ", -4000);

	        		// Same -4000 status as the other dimension errors.
	        		if (nppc<0)
    	    		throw new ZentaraException("Invalid dimension for array cm : "+
							"Supplied value for the second dimension is negative  ", -4000);

				}
	
  				// The loop sets cm[j,k] from cm_tmp[k,j] for j below ldcm and k below nppc,
  				// transposing the [nppc, ldcm] temporary into the caller's [ldcm, nppc] layout;
  				// cm_tmp[2,0] lands in cm[0,2]. A cm with a zero extent is left untouched.
  				if ((cm.GetLength(0)>0) && (cm.GetLength(1)>0))
				{	for(j=0; j<ldcm; j++)
						for(k=0; k<nppc; k++)
							cm[j,k] = cm_tmp[k,j];
					
				}
				
/* END ARRAY HANDLERS */

			}
			catch (ZentaraException ex)
  				{	ifail=ex.ErrorNumber;
				// Catches the -4000 dimension errors raised above as well as any from elsewhere.
				string errstr="g13af";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			
			catch (Exception ex)
				{	ifail=-9000;
				// Any other exception, including a bad mr index, ends here.
				string errstr="g13af";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
		#region method g13ag

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13AGFT(ref int iemode, [In,Out] double[] st, ref int nst, [In] int[] mr, [In] double[] par, ref int npar, ref double c, [In] double[] anx, ref int nuv, [Out] double[] anexr, [Out] double[] wa, ref int nwa, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13ag(/* Input/Output */double[] st, int nst, /* Input */int[] mr, /* Input */double[] par, double c, /* Input */double[] anx, int nuv, /* Output */double[] anexr, /* Output */out int ifail)
		{	// Local variables
			// Only ifail is an out parameter; st, anexr and the other arrays are passed unchanged
			// to both native calls.
			ifail = 0;
			
			try
			{
				// iemode, npar, nwa and wa are built here, not supplied by the caller.
				int iemode;
				int npar, nwa;
				double[] wa;
				// ****************** Fixed Chapter Declarations ********************** //
				
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// *******************************************************************
				// 
    			// Determine minimum length of work array WA
 
 				npar = par.GetLength(0);

				// A single-element wa suffices for the size query; its first element carries the
				// required length back.
				nwa = 1;
				wa   = new double[nwa];
 				// iemode 1 selects the size query and ifail is set to 1 just before it.
 				iemode = 1;
				ifail   = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13AGFT(ref iemode, st, ref nst, mr, par, ref npar, ref c, anx, ref nuv, anexr, wa, ref nwa, errbuf, errbuf_len, ref ifail);

    			// Set up work array WA
  				nwa = (int)wa[0];
  				// Truncating cast of the queried size; a negative value makes this allocation
  				// throw and the call end as -9000.
  				wa   = new double[nwa];

				// iemode 0 runs the routine with the workspace just sized.
				iemode = 0;
				// Resetting ifail drops the query call's status, so only the second call is
				// decoded.
				ifail   = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13AGFT(ref iemode, st, ref nst, mr, par, ref npar, ref c, anx, ref nuv, anexr, wa, ref nwa, errbuf, errbuf_len, ref ifail);
				
				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13ag";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					st0 = enc.GetString(errbuf);

					// Tokens are maximal runs of letters, digits, hyphens, dots and plus signs.
					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						if (cnt>2)
						{
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// Each branch needs its own code, ifail and token count. For 99997
							// only token 3, the nst value, is quoted; the constraint text around
							// it is fixed.
							if (st1=="99995" && cnt ==4 && ifail==4) 
								errbufi= String.Format("The work array wa is too small.\nMinimum required size: {0}.", mc[3].Value);
							else
							if (st1=="99996" && cnt ==4 && ifail==3) 
								errbufi= String.Format("On entry, nuv = {0}.\n Constraint: nuv > 0.", mc[3].Value);
							else
							if (st1=="99997" && cnt ==4 && ifail==2) 
								errbufi= String.Format("On entry, nst = {0}.\n Constraint: nst = P*s + D*s + d + q + Math.Max((Q*s),p).", mc[3].Value);
							else
							if (st1=="99998" && cnt ==3 && ifail==1) 
								errbufi= String.Format("The orders vector mr is invalid.");
							else
							if (st1=="99999" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, npar = {0}.\n Constraint: npar = p + q + P + Q.", mc[3].Value);
							
						}
						
					}
					// Warning for any nonzero ifail from the second call.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				// ZentaraException number becomes ifail.
				string errstr="g13ag";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				// Fallback status -9000 for all other exceptions.
				string errstr="g13ag";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
		#region method g13ah

		// ****************** Fixed Chapter Header Code ********************** //
		
		[DllImport("DTW3A02DA.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void G13AHFT(ref int iemode, [In] double[] st, ref int nst, [In] int[] mr, [In] double[] par, ref int npar, ref double c, ref double rms, ref int nfv, [Out] double[] fva, [Out] double[] fsd, [Out] double[] wa, ref int nwa, byte[] errbuf, int errbuf_len, ref int ifail);

		// ******************************************************************* //
		
		public static void g13ah(/* Input */double[] st, int nst, int[] mr, double[] par, double c, /* Input */double rms, int nfv, /* Output */double[] fva, /* Output */double[] fsd, /* Output */out int ifail)
		{	// Local variables
			// ifail starts at 0 so it is assigned on every path.
			ifail = 0;
			
			try
			{
				// Work-array query state, set up the same way as in g13ag.
				int iemode;
				int npar, nwa;
				double[] wa;
				// ****************** Fixed Chapter Declarations ********************** //
				
				byte[] errbuf = new byte[200];
				int errbuf_len = 0;

				errbuf_len = 200;
				
				// *******************************************************************
				// 
    			// Determine minimum length of work array WA
 
 				npar = par.GetLength(0);

				// The query needs only one element of wa; its length comes back in wa[0].
				nwa = 1;
				wa   = new double[nwa];
 				// iemode 1 asks for the workspace size and ifail = 1 is the entry value for that
 				// call.
 				iemode = 1;
				ifail   = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13AHFT(ref iemode, st, ref nst, mr, par, ref npar, ref c, ref rms, ref nfv, fva, fsd, wa, ref nwa, errbuf, errbuf_len, ref ifail);

    			// Set up work array WA
  				nwa = (int)wa[0];
  				// wa is reallocated to the truncated size read back from wa[0].
  				wa   = new double[nwa];

				// The second call does the computation with the resized workspace.
				iemode = 0;
				// The query's ifail is not kept; only this call's result is reported.
				ifail   = 1;

				///  Code: AUTOMATICALLY INSERTED CALL
				G13AHFT(ref iemode, st, ref nst, mr, par, ref npar, ref c, ref rms, ref nfv, fva, fsd, wa, ref nwa, errbuf, errbuf_len, ref ifail);

				string errbufi;
				string errstr;
				ASCIIEncoding enc;
				string st0;
				MatchCollection mc;
				int cnt;
				string st1;
				int itemp;
				if (ifail!=0)
				{	// Prepare Error String
					errbufi="";
					errstr="g13ah";

					// Extract Integers from errbuf
					enc = new ASCIIEncoding();
					// Decoded the same way as in the other wrappers.
					st0 = enc.GetString(errbuf);

					mc = Regex.Matches(st0, @"[a-zA-Z0-9---.\+]+");
					cnt=mc.Count;

					if (ifail==-399)
						errbufi=String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Numerix|Numerix Suite for .NET in the program files menu.\n The Numerix Suite for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else
					{

						// At least three tokens are needed before the code is read.
						if (cnt>2)
						{
							st1=mc[1].Value;
							itemp=int.Parse(st1);
							// Six codes are recognised here, 99994 (rms) through 99999 (npar); as
							// elsewhere each requires a matching ifail and token count before a
							// message is chosen.
							if (st1=="99994" && cnt ==4 && ifail==5) 
								errbufi= String.Format("On entry, rms = {0}.\n Constraint: rms >= 0.0.", mc[3].Value);
							else
							if (st1=="99995" && cnt ==4 && ifail==4) 
								errbufi= String.Format("The work array wa is too small.\nMinimum required size: {0}.", mc[3].Value);
							else
							if (st1=="99996" && cnt ==4 && ifail==3) 
								errbufi= String.Format("On entry, nfv = {0}.\n Constraint: nfv > 0.", mc[3].Value);
							else
							if (st1=="99997" && cnt ==4 && ifail==2) 
								errbufi= String.Format("On entry, nst = {0}.\n Constraint: nst = P*s + D*s + d + q + Math.Max((Q*s),p).", mc[3].Value);
							else
							if (st1=="99998" && cnt ==3 && ifail==1) 
								errbufi= String.Format("The orders vector mr is invalid.");
							else
							if (st1=="99999" && cnt ==4 && ifail==1) 
								errbufi= String.Format("On entry, npar = {0}.\n Constraint: npar = p + q + P + Q.", mc[3].Value);
							
						}
						
					}
					// The warning for g13ah carries the final ifail.
					PrintManager.Warning("\n  Message " +"\n" + errbufi + "\n    Call to    " + errstr + " returned with ifail = " + ifail + "\n");
				}	
			}
			catch(ZentaraException ex)
			{	ifail=ex.ErrorNumber;
				// The exception's number becomes ifail.
				string errstr="g13ah";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + errstr + " returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex)
			{	ifail=-9000;
				// Other exceptions become -9000.
				string errstr="g13ah";
				PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + errstr + " returned with ifail -9000, execution failed. ");
			}
			
		}
		#endregion
		
	}
     
	
}
