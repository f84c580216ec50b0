/*
 * Wraps native optimisation routines in managed methods. Each of the four solver wrappers sizes
 * its work and error buffers, presets ifail to 1, calls an external entry point (E04JCFT, E04JYFT,
 * E04KDFT or E04KYFT) and turns a nonzero ifail into a printed warning. User callbacks cross the
 * boundary through private helper methods. Each helper copies native arrays into fresh managed
 * arrays, calls the user delegate, and copies back only the arrays the delegate is meant to fill.
 * Error text comes from a 200-byte ASCII buffer filled by the native call; it is split into tokens
 * and matched on the second token, the token count and ifail. Exceptions thrown inside the try
 * blocks are not rethrown; they become an ifail value and a warning.
 */
using System;
using Microsoft.Win32; 

namespace TalteRia
{
	/// <summary>
	/// The TalteRia contains a comprehensive suite of routines 
	/// techniques for minimizing or maximizing a function.
	/// </summary>
	// Implementation of the Chapter E04 of the TalteRia
	public static partial class E04
	{
		#region LSFN2
		/// <summary>
		/// Callback bridge for lsfun2. It copies xc (n values), fvec (m values) and the ldfjac-by-n
		/// Jacobian out of native memory, hands managed copies to the delegate, then writes fvec
		/// and the Jacobian back. xc is never written back, so any change the delegate makes to it
		/// is lost. The native Jacobian block is column-major: element (i, j) sits at index
		/// j*ldfjac + i, so with ldfjac = 3 and n = 2 the entry (1, 1) is at index 4.
		/// </summary>
		private static void lsfn2h_e04hy_helper_delegate_method(
				E04HY_LSFUN2 lsfun2, 
				ref int m, 
				ref int n, 
				IntPtr xc_ptr, 
				IntPtr fvec_ptr, 
				IntPtr fjac_transpose_ptr, 
				ref int ldfjac, 
				IntPtr iuser_ptr, 
				IntPtr ruser_ptr
			) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			double[] fvec      = new double[m];
			// array marshalling - use helper array
			double[] double_helper_fjac_transpose = new double[ldfjac*n];
			// array marshalling - use helper array
			double[,] double_helper_fjac;
			// The managed matrix has all ldfjac rows, not just m, so any rows past m also reach
			// the delegate and are copied back.
			double_helper_fjac = new double[ldfjac,n];
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			System.Runtime.InteropServices.Marshal.Copy(fvec_ptr,fvec,0,m);
			// All ldfjac*n doubles are read, so the native block must hold at least that many.
			System.Runtime.InteropServices.Marshal.Copy(fjac_transpose_ptr,double_helper_fjac_transpose,0,ldfjac*n);
			// Unpack column-major storage into [row, column] form so the delegate can index the
			// Jacobian directly.
			for(
				int ldfjac_i1 = 0;
				ldfjac_i1 < ldfjac;
				ldfjac_i1++
			) {
				for(
					int n_i1 = 0;
					n_i1 < n;
					n_i1++
				) {
					double_helper_fjac[ldfjac_i1,n_i1] = double_helper_fjac_transpose[n_i1*ldfjac+ldfjac_i1];
				}
			}
			// The delegate fills fvec and the Jacobian in place; the copies below carry those
			// results back to native memory.
			lsfun2(
				m,
				n,
				xc,
				fvec,
				double_helper_fjac				);
			// Repack into column-major order, the exact inverse of the unpacking loop above, so
			// each entry returns to the slot it was read from.
			for(
				int ldfjac_i1 = 0;
				ldfjac_i1 < ldfjac;
				ldfjac_i1++
			) {
				for(
					int n_i1 = 0;
					n_i1 < n;
					n_i1++
				) {
					double_helper_fjac_transpose[n_i1*ldfjac+ldfjac_i1] = double_helper_fjac[ldfjac_i1,n_i1];
				}
			}
			// Only the outputs are written back, fvec first and then the repacked Jacobian, each
			// with the same counts used when reading.
			System.Runtime.InteropServices.Marshal.Copy(fvec,0,fvec_ptr,m);
			System.Runtime.InteropServices.Marshal.Copy(double_helper_fjac_transpose,0,fjac_transpose_ptr,ldfjac*n);
		}
		#endregion
		#region LSHS2
		/// <summary>
		/// Callback bridge for lshes2. It copies fvec (m values), xc (n values) and b (lb values)
		/// out of native memory and lets the delegate fill b. Only b is written back, so fvec and
		/// xc serve purely as inputs to the delegate.
		/// </summary>
		private static void lshs2h_e04hy_helper_delegate_method(
				E04HY_LSHES2 lshes2, 
				ref int m, 
				ref int n, 
				IntPtr fvec_ptr, 
				IntPtr xc_ptr, 
				IntPtr b_ptr, 
				ref int lb, 
				IntPtr iuser_ptr, 
				IntPtr ruser_ptr
			) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			//marshalling double * CALLBACK
			double[] fvec      = new double[m];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			// array marshalling - use helper array
			double[] b      = new double[lb];
			System.Runtime.InteropServices.Marshal.Copy(fvec_ptr,fvec,0,m);
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			// b is read in as well, so the delegate starts from the native buffer's current
			// contents and any entries it leaves alone keep their values.
			System.Runtime.InteropServices.Marshal.Copy(b_ptr,b,0,lb);
			lshes2(
				m,
				n,
				fvec,
				xc,
				b			);
			// b is the only array copied back, using the same lb length as the read above.
			System.Runtime.InteropServices.Marshal.Copy(b,0,b_ptr,lb);
		}
		#endregion
		#region E04JC 
		/** 7.1 E04JC  </a>	 
		* E04JC is a comprehensive modified <b> Powell</b> algorithm for finding a local minimum of a nonlinear function F(x) 
		* of several variables 
		* subject to bounds on the variables. 
		* It is intended for functions whose value can be computed.
		*/
		public static void e04jc(
				E04JC_OBJFUN objfun, 
				int n, 
				int npt, 
				double[] x, 
				double[] bl, 
				double[] bu, 
				double rhobeg, 
				double rhoend, 
				E04JC_MONFUN monfun, 
				int maxcal, 
				out double f, 
				out int nf, 
				out int ifail
			) {
			// Out parameters get defaults first so they are defined even when an exception stops
			// the call before the native routine runs.
			f = 0.0;
			nf = 0;
			ifail = 0;
			byte[] error_buffer;
			int lerror;
			// Size of the native error text buffer; the parsing below decodes all of it.
			lerror = 200;
			int[] iuser;
			double[] ruser;
			// Helper delegates the native code invokes; each one carries the user's objfun or
			// monfun in and converts native pointers into managed arrays.
			E04JC_OBJFUNH objfunh = new E04JC_OBJFUNH(objfunh_e04jc_helper_delegate_method);
			// Buffers are allocated not to be less than one.
			E04JC_MONFUNH monfunh = new E04JC_MONFUNH(monfunh_e04jc_helper_delegate_method);
			try{
				error_buffer  = new byte[ lerror > 0 ? lerror : 1];
				lerror        = lerror > 0 ? lerror : 1;
				// iuser and ruser are one-element placeholders handed to the native call; the
				// callback helpers build their own arrays and do not read these.
				iuser         = new int[1];
				ruser         = new double[1];
				// ifail goes in as 1 and is passed by ref. The native call overwrites it with its
				// exit code, and a value of 0 skips all message handling below.
				ifail = 1;
				// ZentaraWrapperCall:e04jc 
				E04JCFT(
					objfun      , objfunh     , ref n     , ref npt   , x         ,
					bl          , bu          , ref rhobeg, ref rhoend, monfun    ,
					monfunh     , ref maxcal  , out f     , out nf    , iuser     ,
					ruser       ,  error_buffer, lerror    , ref ifail);
				string exception_message;
				if (ifail!=0){
					exception_message="";
					System.Text.RegularExpressions.MatchCollection exception_message_splitted;
					string e04jc = "e04jc";
					System.Text.ASCIIEncoding ascii_encoding = new System.Text.ASCIIEncoding();
					// The whole buffer is decoded, including trailing zero bytes, which the token
					// pattern below does not match.
					string error_buffer_steam = ascii_encoding.GetString(error_buffer);
					// Tokens are runs of letters, digits, '-', '.' and '+', so a number such as
					// -1.5e+3 stays one token. The second token is read as the message code, and
					// tokens from the fourth on are the values quoted in the message.
					exception_message_splitted = System.Text.RegularExpressions.Regex.Matches(error_buffer_steam, "[a-zA-Z0-9---.\\+]+");
					// Only -399 has a fixed message, about a missing licence key; for every other
					// ifail the text comes from the token lookup.
					switch(ifail){
						case -399:
							exception_message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n" +
								" under ZENTARA|TalteRia for .NET in the program files menu.\n" +
								" The TalteRia for .NET requires you to get the licence before you start using it.\n" +
								" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
							break;
					}
					// With three or fewer tokens exception_message stays empty, and the warning is
					// still printed with only the ifail value.
					if (ifail != -399 && exception_message_splitted.Count>2) {
						string exception_message_code = exception_message_splitted[1].Value;
						// int.Parse throws if the second token is not an integer, and the general
						// catch then turns that into ifail -9000.
						int exception_message_rc      = int.Parse(exception_message_code);
						// Each case sets text only when both the token count and ifail match;
						// otherwise the message stays empty. For example, code 1015 needs five
						// tokens, with tokens 3 and 4 holding rhobeg and rhoend.
						switch(exception_message_code){
							case ("1013") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, rhobeg = {0}.\n Constraint: rhobeg > 0.0.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("1014") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, rhoend = {0}.\n Constraint: rhoend > 0.0.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("1015") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, rhobeg = {0} and\n rhoend = {1}.\n Constraint: rhoend <= rhobeg.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("1016") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("1011") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("There were nr = {0} unequal bounds.\n Constraint: nr >= 2.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("1012") :
							// Code 1012 quotes four values (rhobeg, bl, bu and the index i) in
							// tokens 3 to 6, so it expects seven tokens in all.
							if (exception_message_splitted.Count == 7 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, rhobeg = {0},\n bl[(i)-1] = {1},\n bu[(i)-1] = {2} and i = {3}.\n Constraint: if bl[(i)-1] != bu[(i)-1] in coordinate i, then bu[(i)-1] - bl[(i)-1] >= 2* rhobeg.", exception_message_splitted[3].Value, exception_message_splitted[4].Value, exception_message_splitted[5].Value, exception_message_splitted[6].Value);
								}
							}
							break;
							case ("1010") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("There were nr = {0} unequal bounds and\n npt = {1} on entry.\n Constraint: nr + 2 <= npt <= ((nr + 1)*(nr + 2))2.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							// Codes 1110 onward describe stops during the run rather than bad
							// input. They carry no values and need exactly three tokens, and each
							// pairs with its own ifail: 2, 3, 4 or 5, and -999 with -999.
							case ("1110") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 2){
									exception_message = String.Format("The function evaluations limit was reached:\n objfun has been called maxcal times.");
								}
							}
							break;
							case ("1210") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 3){
									exception_message = String.Format("The predicted reduction in a trust-region step was non-positive.\nCheck your specification of objfun and whether the function needs rescaling.\nTry a different initial x.");
								}
							}
							break;
							case ("1310") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 4){
									exception_message = String.Format("A rescue procedure has been called in order to correct damage\nfrom rounding errors when computing an update to a quadratic approximation\nof F, but no further progess could be made.\nCheck your specification of objfun and whether the function needs rescaling.\nTry a different initial x.");
								}
							}
							break;
							case ("1410") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 5){
									exception_message = String.Format("User-supplied objective function requested termination.");
								}
							}
							break;
							// 1410 and 1411 both come with ifail 5 and are told apart only by the
							// code: 1410 means objfun asked to stop, 1411 means the monitor asked.
							case ("1411") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 5){
									exception_message = String.Format("User-supplied monitoring method requested termination.");
								}
							}
							break;
							case ("-999") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == -999){
									exception_message = String.Format("Dynamic memory allocation failed.");
								}
							}
							break;
						}
					}
					// The outcome is printed, not thrown, so callers must check ifail themselves.
					PrintManager.Warning("\n  Message \n"+ exception_message + "\n    Call to    " + e04jc + " returned with ifail = " + ifail + "\n");
				}
			}catch(ZentaraException e){
				// ZentaraException carries its own error number, which becomes the returned ifail.
				ifail = e.ErrorNumber;
				string e04jc = "e04jc";
				PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + e04jc + " returned with ifail " + ifail + "\n");
			}catch(Exception e){
				// Any other exception thrown in the try block maps to the fixed ifail -9000.
				ifail = -9000;
				string e04jc = "e04jc";
				PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + e04jc + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Copies the n variables out of native memory and calls objfun. f and inform are out
		/// parameters, so the delegate writes them straight through to the native caller; x is not
		/// copied back.
		/// </summary>
		private static void objfunh_e04jc_helper_delegate_method(E04JC_OBJFUN objfun, ref int n, IntPtr x_ptr, out double f, IntPtr iuser_ptr, IntPtr ruser_ptr, out int inform) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			//marshalling double * CALLBACK
			double[] x      = new double[n];
			// array marshalling - use helper array
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(x_ptr,x,0,n);
			objfun(
				n,
				x,
				out f,
				out inform			);
		}
		/// <summary>
		/// Bridge for monfun. x is copied in, while nf, f and rho are passed by value. Only inform
		/// flows back, so the monitor can ask the run to stop but cannot change the iterate.
		/// </summary>
		private static void monfunh_e04jc_helper_delegate_method(E04JC_MONFUN monfun, ref int n, ref int nf, IntPtr x_ptr, ref double f, ref double rho, IntPtr iuser_ptr, IntPtr ruser_ptr, out int inform) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			//marshalling double * CALLBACK
			double[] x      = new double[n];
			// array marshalling - use helper array
			//marshalling double * CALLBACK
			
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(x_ptr,x,0,n);
			//marshalling double * CALLBACK
			monfun(
				n,
				nf,
				x,
				f,
				rho,
				out inform			);
		}
		/// <summary>
		/// Default monitor: it ignores every input and always sets inform to 0, so passing it as
		/// monfun never asks e04jc to stop.
		/// </summary>
		public static void e04jcp(int n, int nf, double[] x, double f, double rho, out int inform) {
			/*
			* <param name="n">On entry , the number of variables of the function. n, because x is 
			* assumed to be a column vector. Unchanged by the 
			* routine.
			*/
			/*
			* <param name="nf">On entry , the number of function evaluations so far. Unchanged by the 
			* routine.
			*/
			/*
			* <param name="x">On entry , the current vector of variables.
			* On exit , if inform != 0 then x could get the new value x + d,. Unchanged by the routine.
			*/
			/*
			* <param name="f">On entry , the value of the objective function corresponding with the value 
			* of parameter x. Unchanged by the routine.
			*/
			/*
			* <param name="rho">On entry , the current figure of merit function. Unchanged by the routine.
			*/
			/*
			* <param name="inform">should be set to 1, if the progression to the solution should be 
			* delayed. e04jc will then return to the calling program with ifail = 5.
			* inform must be set to 0, otherwise.
			*/
			inform = 0;
		}
		#endregion
		#region E04JY 
		/** 7.3 E04JY  </a>	 
		* E04JY is an easy-to-use service routine which finds an estimate of the partial derivatives for a function of 
		* < i> n</i> 
		* variables by a process of numerical differentiation (using function values only). The routine is intended for 
		* use with optimization routines such as<br> E04KD and 
		* E04KY or for the verification of user-supplied routines .
		*/
		public static void e04jy(
				int n, 
				int ibound, 
				E04JY_FUNCT1 funct1, 
				double[] bl, 
				double[] bu, 
				double[] x, 
				out double f, 
				out int nftotl, 
				int[] bndinfo, 
				out int freevar, 
				double[] fdiff, 
				out double phm, 
				out int ifail
			) {
			f = 0.0;
			nftotl = 0;
			freevar = 0;
			phm = 0.0;
			ifail = 0;
			byte[] error_buffer;
			int lerror, liw, lw;
			lerror = 200;
			// Integer workspace of n + 2 entries. After the call its first n entries become
			// bndinfo, and the entry at index n becomes freevar.
			liw = n + 2;
			// Real workspace of n(n-1)/2 + 12n entries, with a floor of 13. For example, n = 3
			// gives 3 + 36 = 39, while n = 1 gives 12, which is raised to 13; the floor only takes
			// effect for n <= 1.
			lw = Math.Max(n*(n - 1)/2 + 12*n, 13);
			int[] iuser;
			double[] ruser;
			E04JY_FNCT1H fnct1h = new E04JY_FNCT1H(fnct1h_e04jy_helper_delegate_method);
			int[] iw;
			double[] w;
			try{
				// Workspace is allocated inside try, so a negative size (n below -2 for iw) raises
				// an exception that the general catch reports as ifail -9000.
				iw = new int[liw];
				w = new double[lw];
				error_buffer  = new byte[ lerror > 0 ? lerror : 1];
				lerror        = lerror > 0 ? lerror : 1;
				iuser         = new int[1];
				ruser         = new double[1];
				ifail = 1;
				// ZentaraWrapperCall:e04jy 
				E04JYFT(
					ref n       , ref ibound  , funct1    , fnct1h    , bl        ,
					bu          , x           , out f     , out nftotl, iw        ,
					ref liw     , w           , ref lw    , iuser     , ruser     ,
					error_buffer, lerror      , ref ifail);
				string exception_message;
				if (ifail!=0){
					exception_message="";
					System.Text.RegularExpressions.MatchCollection exception_message_splitted;
					string e04jy = "e04jy";
					System.Text.ASCIIEncoding ascii_encoding = new System.Text.ASCIIEncoding();
					string error_buffer_steam = ascii_encoding.GetString(error_buffer);
					// Tokenising works as in e04jc: the second token is the code, and the fourth
					// and later tokens are quoted values.
					exception_message_splitted = System.Text.RegularExpressions.Regex.Matches(error_buffer_steam, "[a-zA-Z0-9---.\\+]+");
					switch(ifail){
						case -399:
							exception_message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n" +
								" under ZENTARA|TalteRia for .NET in the program files menu.\n" +
								" The TalteRia for .NET requires you to get the licence before you start using it.\n" +
								" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
							break;
					}
					if (ifail != -399 && exception_message_splitted.Count>2) {
						string exception_message_code = exception_message_splitted[1].Value;
						int exception_message_rc      = int.Parse(exception_message_code);
						// Codes here are small and reused, so code 1 means something different for
						// each ifail and ifail picks the message. For example, code 1 with three
						// tokens and ifail 4 yields the overflow text.
						if (exception_message_code == "1" && exception_message_splitted.Count == 4 && ifail == 1){
							exception_message = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", exception_message_splitted[3].Value);
						}
						else if (exception_message_code == "2" && exception_message_splitted.Count == 4 && ifail == 1){
							exception_message = String.Format("On entry, ibound = {0}.\n Constraint: 0 <= ibound <= 3.", exception_message_splitted[3].Value);
						}
						else if (exception_message_code == "3" && exception_message_splitted.Count == 5 && ifail == 1){
							// Codes 3 and 4 quote both the size given and the size required, in
							// tokens 3 and 4.
							exception_message = String.Format("On entry, lw = {0}.\n Constraint: lw >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
						}
						else if (exception_message_code == "4" && exception_message_splitted.Count == 5 && ifail == 1){
							exception_message = String.Format("On entry, liw = {0}.\n Constraint: liw >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
						}
						else if (exception_message_code == "5" && exception_message_splitted.Count == 3 && ifail == 1){
							exception_message = String.Format("On entry, either ibound = 0 and bl[(j_vardef)-1] > bu[(j_vardef)-1] for some j,\nor ibound = 3 and bl[(1)-1] > bu[(1)-1].");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 2){
							exception_message = String.Format("There have been 400* n calls to funct1.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 3){
							exception_message = String.Format("The conditions for a minimum have not all been met but\na lower point could not be found and the algorithm has failed.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 4){
							exception_message = String.Format("An overflow occurred during computation.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 5){
							exception_message = String.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 6){
							exception_message = String.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 7){
							exception_message = String.Format("It is unlikely that a local minimum has been found.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 8){
							exception_message = String.Format("It is very unlikely that a local minimum has been found.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 9){
							exception_message = String.Format("The modulus of a variable has become very large. There may be a mistake in\n funct1, your problem has no finite solution, or the problem needs rescaling.");
						}
						else if (exception_message_code == "1" && exception_message_splitted.Count == 3 && ifail == 10){
							exception_message = String.Format("One of the forward differences was negative.");
						}
					}
					PrintManager.Warning("\n  Message \n"+ exception_message + "\n    Call to    " + e04jy + " returned with ifail = " + ifail + "\n");
				}
				// These copies run even when ifail is nonzero, since only an exception skips them.
				// A bndinfo or fdiff shorter than n throws with -4000, which the first catch
				// returns as ifail, replacing the native code.
				if ( bndinfo.Length < n)
					throw (new ZentaraException(" Invalid dimension for array  : bndinfo length must be greater than or equal to  n", -4000));
				// Only the first n entries of iw are returned. bndinfo may be longer, and its
				// extra entries are left untouched.
				Array.Copy(iw, 0, bndinfo, 0, n);

				// n+1-1 converts the 1-based position n+1 to index n, the entry just after the n
				// bound values.
				freevar = iw[n+1-1];
				if ( fdiff.Length < n)
					throw (new ZentaraException(" Invalid dimension for array  : fdiff length must be greater than or equal to  n", -4000));
				// The first n entries of w become fdiff; as with bndinfo, any extra entries of
				// fdiff are untouched.
				Array.Copy(w, 0, fdiff, 0, n);

				// phm is read from 1-based position n+1 of w, right after the n differences.
				phm = w[n+1-1];
			}catch(ZentaraException e){
				ifail = e.ErrorNumber;
				string e04jy = "e04jy";
				PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + e04jy + " returned with ifail " + ifail + "\n");
			}catch(Exception e){
				ifail = -9000;
				string e04jy = "e04jy";
				PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + e04jy + " returned with ifail -9000, execution failed. ");
			}
		}
		private static void fnct1h_e04jy_helper_delegate_method(E04JY_FUNCT1 funct1, ref int n, IntPtr xc_ptr, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			funct1(
				n,
				xc,
				out fc			);
		}
		#endregion
		#region E04KD 
		/** 7.5 E04KD  </a>	 
		* E04KD is designed to minimize a realvalued smooth function <b> F</b>(<b> x</b>) of n variables 
		* <b> x</b> = (x<sub>1</sub>,x<sub>2</sub>,...,x<sub>n</sub>) subject to bounds on the variables. 
		* E04KD uses a positive definite quasiNewton algorithm and is essentially identical to the routine E04KA. 
		* E04KA was designed for the case 
		* . <a href="html/icons/um/mathcode4723.gif"><img src="html/icons/um/math4723.gif" border=0 align=middle alt="_inline335"><span class=alt>\[ 0.0\le \mbox{$\eta$} <1.0\ ;\]</span></a> 
		* however E04KD generalizes this so that -1.0 <u>< </u> <a href="html/icons/um/mathcode4724.gif"><img src="html/icons/um/math4724.gif" border=0 align=middle alt="_inline337"><span class=alt>$ \eta $</span></a> < 1.0, ie it can be used where the ideas 
		* behind a conjugate gradient algorithm are called for.
		*/
		public static void e04kd(
				int n, 
				E04KD_FUNCT funct, 
				E04KD_MONIT monit, 
				int iprint, 
				int maxcal, 
				double eta, 
				double xtol, 
				double delta, 
				double stepmx, 
				int ibound, 
				double[] bl, 
				double[] bu, 
				double[] x, 
				double[] hesl, 
				double[] hesd, 
				int[] istate, 
				out double f, 
				double[] g, 
				out int ifail
			) {
			f = 0.0;
			ifail = 0;
			byte[] error_buffer;
			int lerror;
			lerror = 200;
			int[] iuser;
			double[] ruser;
			int lh;
			// Helper delegates the native code calls back; they unwrap funct and monit and marshal
			// their arrays.
			E04KD_FUNCTH functh = new E04KD_FUNCTH(functh_e04kd_helper_delegate_method);
			E04KD_MONITH monith = new E04KD_MONITH(monith_e04kd_helper_delegate_method);
			int liw;
			liw = 0;
			// The integer workspace is fixed at two entries, whatever n is.
			liw = 2;
			int[] iw;
			iw = new int[liw];
			int lw;
			lw = 0;
			// Real workspace of 7n + n(n-1)/2 entries, with a floor of 8. For example, n = 4 gives
			// 28 + 6 = 34, while n = 1 gives 7, which is raised to 8.
			lw = Math.Max(7*n + n*(n - 1)/2, 8);
			double[] w;
			w = new double[lw];
			try{
				// lh is the length of hesl as the caller supplied it; a hesl that is too short
				// comes back as code 99997 with both sizes quoted.
				lh = hesl.GetLength(0);
				error_buffer  = new byte[ lerror > 0 ? lerror : 1];
				lerror        = lerror > 0 ? lerror : 1;
				iuser         = new int[1];
				ruser         = new double[1];
				// As in e04jc, ifail goes in as 1 and comes back holding the native exit code.
				ifail = 1;
				// ZentaraWrapperCall:e04kd 
				E04KDFT(
					PrintManager.Message , PrintManager.PRINT_RECH_DELEGATE_OBJECT , ref n , funct , functh    ,
					monit       , monith      , ref iprint , ref maxcal , ref eta   ,
					ref xtol    , ref delta   , ref stepmx , ref ibound , bl        ,
					bu          , x           , hesl       , ref lh     , hesd      ,
					istate      , out f       , g          , iw         , ref liw   ,
					w           , ref lw      , iuser      , ruser      , error_buffer,
					lerror      , ref ifail);
				string exception_message;
				if (ifail!=0){
					exception_message="";
					System.Text.RegularExpressions.MatchCollection exception_message_splitted;
					string e04kd = "e04kd";
					System.Text.ASCIIEncoding ascii_encoding = new System.Text.ASCIIEncoding();
					string error_buffer_steam = ascii_encoding.GetString(error_buffer);
					exception_message_splitted = System.Text.RegularExpressions.Regex.Matches(error_buffer_steam, "[a-zA-Z0-9---.\\+]+");
					switch(ifail){
						case -399:
							exception_message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n" +
								" under ZENTARA|TalteRia for .NET in the program files menu.\n" +
								" The TalteRia for .NET requires you to get the licence before you start using it.\n" +
								" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
							break;
					}
					if (ifail != -399 && exception_message_splitted.Count>2) {
						string exception_message_code = exception_message_splitted[1].Value;
						int exception_message_rc      = int.Parse(exception_message_code);
						// Codes count down from 99999. Input checks use ifail 1, with the bad
						// values in tokens 3 and on; 99987, 99986 and 99985 are stops during the
						// run, with ifail 2, 3 and 5 and no values.
						switch(exception_message_code){
							case ("99988") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = 0 and bl[(j_vardef)-1] > bu[(j_vardef)-1] for some j.");
								}
							}
							break;
							case ("99989") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = 3 and bl[(1)-1] > bu[(1)-1].");
								}
							}
							break;
							case ("99990") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = {0}.\n Constraint: 0 <= ibound <= 4.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99991") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, delta = {0}.\n Constraint: delta >= 0.0.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99992") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99993") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, stepmx = {0} and\n xtol = {1}.\n Constraint: stepmx >= xtol.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("99994") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, eta = {0}.\n Constraint: 0.0 <= eta < 1.0.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99995") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99996") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99997") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, dimension of array hesl = {0}.\n Constraint: dimension of array hesl >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("99998") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, liw = {0}.\n Constraint: liw >= 2.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99999") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, lw = {0}.\n Constraint: lw >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("99987") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 2){
									exception_message = String.Format("There have been maxcal function evaluations.");
								}
							}
							break;
							case ("99986") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 3){
									exception_message = String.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.");
								}
							}
							break;
							case ("99985") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 5){
									exception_message = String.Format("No further progress can be made.");
								}
							}
							break;
						}
					}
					PrintManager.Warning("\n  Message \n"+ exception_message + "\n    Call to    " + e04kd + " returned with ifail = " + ifail + "\n");
				}
			}catch(ZentaraException e){
				ifail = e.ErrorNumber;
				string e04kd = "e04kd";
				PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + e04kd + " returned with ifail " + ifail + "\n");
			}catch(Exception e){
				ifail = -9000;
				string e04kd = "e04kd";
				PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + e04kd + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Bridge for funct. xc and gc are copied in, and iflag and fc are passed by ref so the
		/// delegate can change them directly. Only gc is copied back; iw and w are not handed to
		/// the delegate.
		/// </summary>
		private static void functh_e04kd_helper_delegate_method(E04KD_FUNCT funct, ref int iflag, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			//marshalling double * CALLBACK
			// array marshalling - use helper array
			double[] gc      = new double[n];
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			// gc is copied in as well as out, so entries the delegate leaves alone keep their
			// native values.
			System.Runtime.InteropServices.Marshal.Copy(gc_ptr,gc,0,n);
			funct(
				ref iflag,
				n,
				xc,
				ref fc,
				gc			);
			System.Runtime.InteropServices.Marshal.Copy(gc,0,gc_ptr,n);
		}
		/// <summary>
		/// Bridge for monit. It copies xc, gc and istate (n values each), converts the posdef flag
		/// to bool and passes everything else by value. Nothing is copied back, so the monitor can
		/// only observe the run.
		/// </summary>
		private static void monith_e04kd_helper_delegate_method(E04KD_MONIT monit, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr istate_ptr, ref double gpjnrm, ref double cond, ref int posdef_boolean_int, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			//marshalling double * CALLBACK
			// array marshalling - use helper array
			double[] gc      = new double[n];
			//marshalling double * CALLBACK
			// array marshalling - use helper array
			int[] istate      = new int[n];
			//marshalling int * CALLBACK
			
			//marshalling double * CALLBACK
			
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			System.Runtime.InteropServices.Marshal.Copy(gc_ptr,gc,0,n);
			System.Runtime.InteropServices.Marshal.Copy(istate_ptr,istate,0,n);
			// Any nonzero flag counts as true, not just 1.
			bool posdef_boolean = posdef_boolean_int == 0 ? false : true;
			monit(
				n,
				xc,
				fc,
				gc,
				istate,
				gpjnrm,
				cond,
				posdef_boolean,
				niter,
				nf			);
		}
		/// <summary>
		/// Wraps E04KYFT like the other solvers but takes its workspaces from the caller. liw and
		/// lw are the lengths of iw and w, so the caller sizes them, and an array that is too short
		/// is reported as code 99996 or 99997 with ifail 1. f and g receive the results.
		/// </summary>
		public static void e04ky(
				int n, 
				int ibound, 
				E04KY_FUNCT2 funct2, 
				double[] bl, 
				double[] bu, 
				double[] x, 
				out double f, 
				double[] g, 
				int[] iw, 
				double[] w, 
				out int ifail
			) {
			f = 0.0;
			ifail = 0;
			byte[] error_buffer;
			int lerror;
			lerror = 200;
			int[] iuser;
			double[] ruser;
			int liw;
			int lw;
			E04KY_FNCT2H fnct2h = new E04KY_FNCT2H(fnct2h_e04ky_helper_delegate_method);
			try{
				// GetLength on a null iw or w throws, and the general catch turns that into ifail
				// -9000.
				liw = iw.GetLength(0);
				lw = w.GetLength(0);
				error_buffer  = new byte[ lerror > 0 ? lerror : 1];
				lerror        = lerror > 0 ? lerror : 1;
				iuser         = new int[1];
				ruser         = new double[1];
				ifail = 1;
				// ZentaraWrapperCall:e04ky 
				E04KYFT(
					ref n       , ref ibound  , funct2    , fnct2h    , bl        ,
					bu          , x           , out f     , g         , iw        ,
					ref liw     , w           , ref lw    , iuser     , ruser     ,
					error_buffer, lerror      , ref ifail);
				string exception_message;
				if (ifail!=0){
					exception_message="";
					System.Text.RegularExpressions.MatchCollection exception_message_splitted;
					string e04ky = "e04ky";
					System.Text.ASCIIEncoding ascii_encoding = new System.Text.ASCIIEncoding();
					string error_buffer_steam = ascii_encoding.GetString(error_buffer);
					exception_message_splitted = System.Text.RegularExpressions.Regex.Matches(error_buffer_steam, "[a-zA-Z0-9---.\\+]+");
					switch(ifail){
						case -399:
							exception_message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n" +
								" under ZENTARA|TalteRia for .NET in the program files menu.\n" +
								" The TalteRia for .NET requires you to get the licence before you start using it.\n" +
								" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
							break;
					}
					if (ifail != -399 && exception_message_splitted.Count>2) {
						string exception_message_code = exception_message_splitted[1].Value;
						int exception_message_rc      = int.Parse(exception_message_code);
						// The same code number means different things in different routines: here
						// 99996 is the iw size check, while in e04kd it is the n check.
						switch(exception_message_code){
							case ("89998") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = 0 and bl[(j_vardef)-1] > bu[(j_vardef)-1] for some j.");
								}
							}
							break;
							case ("89999") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = 3 and bl[(1)-1] > bu[(1)-1].");
								}
							}
							break;
							case ("99996") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, dimension of array iw = {0}.\n Constraint: dimension of array iw >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("99997") :
							if (exception_message_splitted.Count == 5 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, dimension of array w = {0}.\n Constraint: dimension of array w >= {1}.", exception_message_splitted[3].Value, exception_message_splitted[4].Value);
								}
							}
							break;
							case ("99998") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, ibound = {0}.\n Constraint: 0 <= ibound <= 3.", exception_message_splitted[3].Value);
								}
							}
							break;
							case ("99999") :
							if (exception_message_splitted.Count == 4 ) {
								if (ifail == 1){
									exception_message = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", exception_message_splitted[3].Value);
								}
							}
							break;
							// Codes 99987 to 99995 are stops during the run, and each one matches
							// a single ifail from 2 to 10.
							case ("99994") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 2){
									exception_message = String.Format("There have been 100* n function evaluations.");
								}
							}
							break;
							case ("99992") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 3){
									exception_message = String.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.");
								}
							}
							break;
							case ("99993") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 4){
									exception_message = String.Format("An overflow occurred during computation.");
								}
							}
							break;
							case ("99988") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 5){
									exception_message = String.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.");
								}
							}
							break;
							case ("99989") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 6){
									exception_message = String.Format("It is possible that a local minimum has been found,\nbut it cannot be guaranteed.");
								}
							}
							break;
							case ("99990") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 7){
									exception_message = String.Format("It is unlikely that a local minimum has been found.");
								}
							}
							break;
							case ("99991") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 8){
									exception_message = String.Format("It is very unlikely that a local minimum has been found.");
								}
							}
							break;
							case ("99987") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 9){
									exception_message = String.Format("The modulus of a variable has become very large. There may be a mistake in\n funct2, your problem has no finite solution,\nor the problem needs rescaling.");
								}
							}
							break;
							case ("99995") :
							if (exception_message_splitted.Count == 3 ) {
								if (ifail == 10){
									exception_message = String.Format("It is very likely that you have made an error forming the gradient.");
								}
							}
							break;
						}
					}
					PrintManager.Warning("\n  Message \n"+ exception_message + "\n    Call to    " + e04ky + " returned with ifail = " + ifail + "\n");
				}
			}catch(ZentaraException e){
				ifail = e.ErrorNumber;
				string e04ky = "e04ky";
				PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + e04ky + " returned with ifail " + ifail + "\n");
			}catch(Exception e){
				ifail = -9000;
				string e04ky = "e04ky";
				PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + e04ky + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Same shape as the e04kd bridge, but fc is an out value. xc and gc are copied in, funct2
		/// writes fc and gc, and only gc returns to native memory.
		/// </summary>
		private static void fnct2h_e04ky_helper_delegate_method(E04KY_FUNCT2 funct2, ref int n, IntPtr xc_ptr, out double fc, IntPtr gc_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr) {
			/* Empty for marshalling call backs */
			int[] iuser = new int[1];
			// array marshalling - use helper array
			double[] xc      = new double[n];
			//marshalling double * CALLBACK
			// array marshalling - use helper array
			double[] gc      = new double[n];
			//marshalling double * CALLBACK
			
			System.Runtime.InteropServices.Marshal.Copy(xc_ptr,xc,0,n);
			// gc is read in before the call, so entries the delegate does not set keep their
			// native values when copied back.
			System.Runtime.InteropServices.Marshal.Copy(gc_ptr,gc,0,n);
			funct2(
				n,
				xc,
				out fc,
				gc			);
			System.Runtime.InteropServices.Marshal.Copy(gc,0,gc_ptr,n);
		}
		#endregion
	}
}
