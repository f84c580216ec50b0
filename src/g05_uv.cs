using System;
using System.Text.RegularExpressions;
using System.Text;
namespace TalteRia
{
	public static partial class G05
	{
		/* Returns a set of pseudorandom numbers from a specified distribution
		*/
		
		
		
		
		
		
		/// <param name="dist">
		///         Indicates which distribution is required.
		///         </param>
		/// <param name="num">
		///         The number of variates to be generated.</param>
		/// <param name="ip">
		///         The number of AR components.</param>
		/// <param name="iq">
		///         The number of MA components. iq ge 1</param>
		/// <param name="theta">
		///         theta(i-1) ge 0 for all i </param>
		/// <param name="gamma">
		///         The gamma parameter of the model.</param>
		/// <param name="df">
		///         The degrees of freedom for the t  distribution. df gt 2 </param>
		/// <param name="ht">
		///         The ht vector.</param>
		/// <param name="et">
		///         The et vector.</param>
		/// <param name="fcall">
		///         Set fcall True  on first call to faster setup a new reference vector</param>
		/// <param name="r">
		///         Reference vector  usually from previous call</param>
		/// <param name="g05state">
		///         State object</param>
		/// <param name="ifail">
		///         Return value flag</param>
		public static void g05pe (string dist,
		                          int num,
		                          int ip,
		                          int iq,
		                          double[] theta,
		                          double gamma,
		                          int df,
		                          double[] ht,
		                          double[] et,
		                          bool fcall,
		                          double[] r,
		                          G05State g05state,
		                          out int ifail)
		{
			ifail = 0;
			
			byte[] ffi_vardef_default = new byte[200];
			int ffi_vardef_default_length = 200;
			try {
				// The native routine reads dist as a single byte. An empty string is therefore
				// replaced by one blank, which the native side rejects as an invalid dist (reason
				// 1). Any longer string is reduced to its upper-cased first character, so "normal"
				// and "N" behave the same.
				if (dist.Length == 0) {dist = " ";} else { dist = dist.Substring(0,1).ToUpper(); }
				int[] state_local = g05state.state ;
				// Indexing state[0] here makes an empty state array fail with -9000 before any
				// native code runs. The value read is not used afterwards.
				int ffi_vardef_seed = state_local[0];
				
				byte[] ffi_vardef_dist = new byte[1];
				byte[] ffi_vardef_dist_tmp = ZentaraUtils.GetByteArrayFromString( dist , 1 , ffi_vardef_dist);
				
				int size_r = r.GetLength(0);
				int size_state = g05state.state.Length;
				int fcall_as_integer = ZentaraUtils.getIntValFromBool(fcall);
				int noerror = 1;
				// ifail is set to 1 before the call and passed by ref, which tells the native
				// routine to return rather than abort on error. Its value on return is the error
				// code that the code below decodes.
				ifail = 1;
				
				G05PEFT(ffi_vardef_dist_tmp,
				          noerror,
				          ref num,
				             ref ip,
				             ref iq,
				          theta,
				             ref gamma,
				             ref df,
				          ht,
				          et,
				          ref fcall_as_integer,
				          r,
				          ref size_r,
				             g05state.state,
				          ref size_state,
				          ffi_vardef_default,
				          ffi_vardef_default_length,
				          ref ifail);
				
				
				
				// A return of -1 produces no warning at all. Zero means success and also skips the
				// message.
				if (ifail == -1) {
				} else if (ifail != 0) {
					string return_text = "";
					string function_name = "g05pe";
					System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
					// The native routine writes its error details as ASCII text into this 200-byte
					// buffer. The regex splits that text into tokens: token 1 is the reason code
					// and tokens from index 3 onward are the values inserted into the message. For
					// example, with reason 2 and num = -5, the four tokens give "num = -5".
					string errorYearHTML = enc.GetString(ffi_vardef_default);
					MatchCollection parsedHTML = Regex.Matches(errorYearHTML, @"[a-zA-Z0-9---.\+]+");
					int count = parsedHTML.Count;
					// -399 is handled before the token count is checked, so the licence message is
					// shown whatever the buffer holds.
					if (ifail == -399) {
						return_text = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					} else if (count > 2) {
						string reason = parsedHTML[1].Value;
						// int.Parse throws when token 1 is not an integer. The general catch block
						// then reports -9000 and drops the native ifail.
						int reasonInteger = int.Parse(reason);
						if (reason == "1" && (count == 4) && (ifail == 1)) {
							return_text = string.Format("On entry, dist is not valid: dist = '{0}'.",parsedHTML[3].Value);
						} else if (reason == "2" && (count == 4) && (ifail == 2)) {
							return_text = string.Format("On entry, num = {0}.\n Constraint: num >= 0.",parsedHTML[3].Value);
						} else if (reason == "3" && (count == 4) && (ifail == 3)) {
							return_text = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",parsedHTML[3].Value);
						} else if (reason == "4" && (count == 4) && (ifail == 4)) {
							return_text = string.Format("On entry, iq = {0}.\n Constraint: iq >= 1.",parsedHTML[3].Value);
						} else if (reason == "5" && (count == 5) && (ifail == 5)) {
							// The theta index in the message is one-based: the native side reports
							// i, and theta[(i)-1] is the matching zero-based element.
							return_text = string.Format("On entry, theta[({0})-1] = {1}.\n Constraint: theta[(i)-1] >= 0.0.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "51" && (count == 4) && (ifail == 51)) {
							// This sum runs over theta elements 2 to ip+iq+1 in one-based terms.
							// With ip = 1 and iq = 1, that is theta[1] + theta[2].
							return_text = string.Format("On entry, sum of for( int i_vardef = 2;i_vardef <= ip + iq + 1;i_vardef++) { theta[(i_vardef)-1]; } is >= 1.0:\nsum = {0}.",parsedHTML[3].Value);
						} else if (reason == "7" && (count == 4) && (ifail == 7)) {
							return_text = string.Format("On entry, df = {0}.\n Constraint: df >= 3.",parsedHTML[3].Value);
						} else if (reason == "11" && (count == 7) && (ifail == 11)) {
							return_text = string.Format("ip or iq is not the same as when r was set up in a previous call.\n Previous value of ip = {0} and\n ip = {1}.\n Previous value of iq = {2} and\n iq = {3}.", parsedHTML[3].Value, parsedHTML[4].Value, parsedHTML[5].Value, parsedHTML[6].Value);
						} else if (reason == "12" && (count == 5) && (ifail == 12)) {
							return_text = string.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "13" && (count == 3) && (ifail == 13)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "14" && (count == 3) && (ifail == 14)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} 
					}
					g05state.Warning("\n  Message \n" + return_text +"\n    Call to    "+function_name+" returned with ifail = "+ ifail + "\n");
				}
			}
			catch (ZentaraException ex) {
				// ZentaraException carries its own code, which replaces the native ifail.
				// Argument-size failures come through here with -4000.
				ifail = ex.ErrorNumber;
				string function_name = "g05pe";
				g05state.Warning("\n  Message : " + ex.Message +"\n   Call to   "+function_name+" returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex) {
				// Any other failure, such as a null array argument, an empty state or an
				// unparsable reason token, is reported as -9000 and no exception propagates to the
				// caller.
				ifail = -9000;
				string function_name = "g05pe";
				g05state.Warning("\n  Message : " + ex.Message +"\n    Call to   "+function_name+" returned with ifail -9000, execution failed. ");
			}
		}
		/* Returns a set of pseudorandom numbers from a specified distribution
		*/
		
		
		
		
		
		
		/// <param name="dist">
		///         Indicates which distribution is required
		///         </param>
		/// <param name="num">
		///         The number of variates to be generated.</param>
		/// <param name="ip">
		///         The number of AR components.</param>
		/// <param name="iq">
		///         The number of MA components. iq ge 1</param>
		/// <param name="theta">
		///         theta(i) ge 0 for all i </param>
		/// <param name="gamma">
		///         The gamma parameter of the model.</param>
		/// <param name="df">
		///         The degrees of freedom for the t  distribution. df gt 2 </param>
		/// <param name="ht">
		///         The ht vector.</param>
		/// <param name="et">
		///         The et vector.</param>
		/// <param name="fcall">
		///         Set fcall True  on first call to faster setup a new reference vector</param>
		/// <param name="r">
		///         Reference vector  usually from previous call</param>
		/// <param name="g05state">
		///         State object</param>
		/// <param name="ifail">
		///         Return value flag</param>
		public static void g05pf (string dist,
		                          int num,
		                          int ip,
		                          int iq,
		                          double[] theta,
		                          double gamma,
		                          int df,
		                          double[] ht,
		                          double[] et,
		                          bool fcall,
		                          double[] r,
		                          G05State g05state,
		                          out int ifail)
		{
			ifail = 0;
			
			byte[] ffi_vardef_default = new byte[200];
			int ffi_vardef_default_length = 200;
			try {
				// Uses the same single-character dist conversion as g05pe: empty becomes a blank,
				// otherwise the upper-cased first letter.
				if (dist.Length == 0) {dist = " ";} else { dist = dist.Substring(0,1).ToUpper(); }
				int[] state_local = g05state.state ;
				int ffi_vardef_seed = state_local[0];
				
				byte[] ffi_vardef_dist = new byte[1];
				byte[] ffi_vardef_dist_tmp = ZentaraUtils.GetByteArrayFromString( dist , 1 , ffi_vardef_dist);
				
				int size_r = r.GetLength(0);
				int size_state = g05state.state.Length;
				int fcall_as_integer = ZentaraUtils.getIntValFromBool(fcall);
				int noerror = 1;
				ifail = 1;
				
				// Takes the same arguments as g05pe, so r and the state are updated in place by
				// the native routine.
				G05PFFT(ffi_vardef_dist_tmp,
				          noerror,
				          ref num,
				             ref ip,
				             ref iq,
				          theta,
				             ref gamma,
				             ref df,
				          ht,
				          et,
				          ref fcall_as_integer,
				          r,
				          ref size_r,
				             g05state.state,
				          ref size_state,
				          ffi_vardef_default,
				          ffi_vardef_default_length,
				          ref ifail);
				
				
				
				if (ifail == -1) {
				} else if (ifail != 0) {
					string return_text = "";
					string function_name = "g05pf";
					System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
					string errorYearHTML = enc.GetString(ffi_vardef_default);
					MatchCollection parsedHTML = Regex.Matches(errorYearHTML, @"[a-zA-Z0-9---.\+]+");
					int count = parsedHTML.Count;
					if (ifail == -399) {
						return_text = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					} else if (count > 2) {
						string reason = parsedHTML[1].Value;
						int reasonInteger = int.Parse(reason);
						if (reason == "1" && (count == 4) && (ifail == 1)) {
							return_text = string.Format("On entry, dist is not valid: dist = '{0}'.",parsedHTML[3].Value);
						} else if (reason == "2" && (count == 4) && (ifail == 2)) {
							return_text = string.Format("On entry, num = {0}.\n Constraint: num >= 0.",parsedHTML[3].Value);
						} else if (reason == "3" && (count == 4) && (ifail == 3)) {
							return_text = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",parsedHTML[3].Value);
						} else if (reason == "4" && (count == 4) && (ifail == 4)) {
							return_text = string.Format("On entry, iq = {0}.\n Constraint: iq >= 1.",parsedHTML[3].Value);
						} else if (reason == "5" && (count == 6) && (ifail == 5)) {
							// This variant also validates theta together with gamma. The message
							// reports the theta index, its value and gamma.
							return_text = string.Format("On entry, theta[({0})-1] = {1}\nand gamma = {2}.\n Constraint: alpha i + gamma >= 0.",parsedHTML[3].Value,parsedHTML[4].Value,parsedHTML[5].Value);
						} else if (reason == "51" && (count == 5) && (ifail == 51)) {
							return_text = string.Format("On entry, theta[({0})-1] = {1}.\n Constraint: theta[i] >= 0.0.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "52" && (count == 4) && (ifail == 52)) {
							return_text = string.Format("On entry, sum of theta[i] = {0}.\n Constraint: sum of for( int i_vardef = 1;i_vardef <= ip + iq;i_vardef++) { theta[i_vardef]; } is < 1.0.",parsedHTML[3].Value);
						} else if (reason == "7" && (count == 4) && (ifail == 7)) {
							return_text = string.Format("On entry, df = {0}.\n Constraint: df >= 3.",parsedHTML[3].Value);
						} else if (reason == "11" && (count == 7) && (ifail == 11)) {
							return_text = string.Format("ip or iq is not the same as when r was set up in a previous call.\n Previous value of ip = {0} and\n ip = {1}.\n Previous value of iq = {2} and\n iq = {3}.", parsedHTML[3].Value, parsedHTML[4].Value, parsedHTML[5].Value, parsedHTML[6].Value);
						} else if (reason == "12" && (count == 5) && (ifail == 12)) {
							return_text = string.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "13" && (count == 3) && (ifail == 13)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "14" && (count == 3) && (ifail == 14)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} 
					}
					g05state.Warning("\n  Message \n" + return_text +"\n    Call to    "+function_name+" returned with ifail = "+ ifail + "\n");
				}
			}
			catch (ZentaraException ex) {
				ifail = ex.ErrorNumber;
				string function_name = "g05pf";
				g05state.Warning("\n  Message : " + ex.Message +"\n   Call to   "+function_name+" returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex) {
				ifail = -9000;
				string function_name = "g05pf";
				g05state.Warning("\n  Message : " + ex.Message +"\n    Call to   "+function_name+" returned with ifail -9000, execution failed. ");
			}
		}
		
		
		
		
		
		
		/// <param name="dist">
		///         Indicates which distribution is required.
		///         </param>
		/// <param name="num">
		///         The number of variates to be generated.</param>
		/// <param name="ip">
		///         The number of AR components.</param>
		/// <param name="iq">
		///         The number of MA components. iq ge 1</param>
		/// <param name="theta">
		///         The model parameters.</param>
		/// <param name="df">
		///         The degrees of freedom for the t  distribution. df gt 2 </param>
		/// <param name="ht">
		///         The ht vector.</param>
		/// <param name="et">
		///         The et vector.</param>
		/// <param name="fcall">
		///         Set fcall True  on first call to faster setup a new reference vector</param>
		/// <param name="r">
		///         Reference vector  usually from previous call</param>
		/// <param name="g05state">
		///         State object</param>
		/// <param name="ifail">
		///         Return value flag</param>
		public static void g05pg (string dist,
		                          int num,
		                          int ip,
		                          int iq,
		                          double[] theta,
		                          int df,
		                          double[] ht,
		                          double[] et,
		                          bool fcall,
		                          double[] r,
		                          G05State g05state,
		                          out int ifail)
		{
			ifail = 0;
			
			byte[] ffi_vardef_default = new byte[200];
			int ffi_vardef_default_length = 200;
			try {
				// Uses the same single-character dist conversion as g05pe. This routine takes no
				// gamma argument, which is why its reason numbers differ from g05pe and g05pf.
				if (dist.Length == 0) {dist = " ";} else { dist = dist.Substring(0,1).ToUpper(); }
				int[] state_local = g05state.state ;
				int ffi_vardef_seed = state_local[0];
				
				byte[] ffi_vardef_dist = new byte[1];
				byte[] ffi_vardef_dist_tmp = ZentaraUtils.GetByteArrayFromString( dist , 1 , ffi_vardef_dist);
				
				int size_r = r.GetLength(0);
				int size_state = g05state.state.Length;
				int fcall_as_integer = ZentaraUtils.getIntValFromBool(fcall);
				int noerror = 1;
				ifail = 1;
				
				G05PGFT(ffi_vardef_dist_tmp,
				          noerror,
				          ref num,
				             ref ip,
				             ref iq,
				          theta,
				             ref df,
				          ht,
				          et,
				          ref fcall_as_integer,
				          r,
				          ref size_r,
				             g05state.state,
				          ref size_state,
				          ffi_vardef_default,
				          ffi_vardef_default_length,
				          ref ifail);
				
				
				
				if (ifail == -1) {
				} else if (ifail != 0) {
					string return_text = "";
					string function_name = "g05pg";
					System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
					string errorYearHTML = enc.GetString(ffi_vardef_default);
					MatchCollection parsedHTML = Regex.Matches(errorYearHTML, @"[a-zA-Z0-9---.\+]+");
					int count = parsedHTML.Count;
					if (ifail == -399) {
						return_text = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					} else if (count > 2) {
						string reason = parsedHTML[1].Value;
						int reasonInteger = int.Parse(reason);
						if (reason == "1" && (count == 4) && (ifail == 1)) {
							return_text = string.Format("On entry, dist is not valid: dist = '{0}'.",parsedHTML[3].Value);
						} else if (reason == "2" && (count == 4) && (ifail == 2)) {
							return_text = string.Format("On entry, num = {0}.\n Constraint: num >= 0.",parsedHTML[3].Value);
						} else if (reason == "3" && (count == 4) && (ifail == 3)) {
							return_text = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",parsedHTML[3].Value);
						} else if (reason == "4" && (count == 4) && (ifail == 4)) {
							return_text = string.Format("On entry, iq = {0}.\n Constraint: iq >= 1.",parsedHTML[3].Value);
						} else if (reason == "6" && (count == 4) && (ifail == 6)) {
							return_text = string.Format("On entry, df = {0}.\n Constraint: df >= 3.",parsedHTML[3].Value);
						} else if (reason == "10" && (count == 7) && (ifail == 10)) {
							return_text = string.Format("ip or iq is not the same as when r was set up in a previous call.\n Previous value of ip = {0} and\n ip = {1}.\n Previous value of iq = {2} and\n iq = {3}.", parsedHTML[3].Value, parsedHTML[4].Value, parsedHTML[5].Value, parsedHTML[6].Value);
						} else if (reason == "11" && (count == 5) && (ifail == 11)) {
							return_text = string.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "12" && (count == 3) && (ifail == 12)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "13" && (count == 3) && (ifail == 13)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "20" && (count == 3) && (ifail == 20)) {
							// Reason 20 comes from the generated values themselves rather than
							// from an argument check, so retrying with the same inputs can repeat
							// it.
							return_text = string.Format("Invalid sequence generated, use different parameters.");
						} 
					}
					g05state.Warning("\n  Message \n" + return_text +"\n    Call to    "+function_name+" returned with ifail = "+ ifail + "\n");
				}
			}
			catch (ZentaraException ex) {
				ifail = ex.ErrorNumber;
				string function_name = "g05pg";
				g05state.Warning("\n  Message : " + ex.Message +"\n   Call to   "+function_name+" returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex) {
				ifail = -9000;
				string function_name = "g05pg";
				g05state.Warning("\n  Message : " + ex.Message +"\n    Call to   "+function_name+" returned with ifail -9000, execution failed. ");
			}
		}
		/* Generates a realization of an ARMA time series model
		*/
		
		
		
		
		
		
		
		
		
		/// <param name="mode">
		///         Indicates whether new reference vector needs to be calculated. mode = 0, 1 or 2.
		/// </param>
		/// <param name="n">
		///         The required length of the realization.</param>
		/// <param name="xmean">
		///         The mean of the series x.</param>
		/// <param name="ip">
		///         The number of AR terms under the model.</param>
		/// <param name="phi">
		///         The AR coefficients of the model.</param>
		/// <param name="iq">
		///         The number of MA terms under the model.</param>
		/// <param name="theta">
		///         The MA coefficients of the model.</param>
		/// <param name="avar">
		///         The variance. avar ge 0</param>
		/// <param name="r">
		///         Vector of reference values required to efficiently reproduce a realization for different values of the scalars mean xmean and variance var. r must be unchanged between such calls.</param>
		/// <param name="g05state">
		///         State object</param>
		/// <param name="var">
		///         The reference variance for which the values in the array r have been calculated.</param>
		/// <param name="x">
		///         The realization required.</param>
		/// <param name="ifail">
		///         Return value flag</param>
		public static void g05ph (int mode,
		                          int n,
		                          double xmean,
		                          int ip,
		                          double[] phi,
		                          int iq,
		                          double[] theta,
		                          double avar,
		                          double[] r,
		                          G05State g05state,
		                          out double var,
		                          double[] x,
		                          out int ifail)
		{
			// var is assigned before the try so it is always definitely assigned when an exception
			// skips the native call.
			var = 0e0;
			ifail = 0;
			
			byte[] ffi_vardef_cwork2 = new byte[200];
			int ffi_vardef_default_length = 200;
			try {
				int[] state_local = g05state.state ;
				int ffi_vardef_seed = state_local[0];
				
				int size_r = r.GetLength(0);
				int size_state = g05state.state.Length;
				ifail = 1;
				
				// The order of arguments, including state before var and x, must match the native
				// entry point exactly. The byte buffer and its length come last.
				G05PHFT(ref mode,
				          ref n,
				             ref xmean,
				             ref ip,
				          phi,
				             ref iq,
				          theta,
				             ref avar,
				          r,
				          ref size_r,
				             g05state.state,
				         out var,
				          x,
				          ref size_state,
				          ffi_vardef_cwork2,
				          ffi_vardef_default_length,
				          ref ifail);
				
				
				
				if (ifail == -1) {
				} else if (ifail != 0) {
					string return_text = "";
					string function_name = "g05ph";
					System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
					string errorYearHTML = enc.GetString(ffi_vardef_cwork2);
					MatchCollection parsedHTML = Regex.Matches(errorYearHTML, @"[a-zA-Z0-9---.\+]+");
					int count = parsedHTML.Count;
					if (ifail == -399) {
						return_text = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					} else if (count > 2) {
						string reason = parsedHTML[1].Value;
						int reasonInteger = int.Parse(reason);
						if (reason == "1" && (count == 4) && (ifail == 1)) {
							return_text = string.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2.",parsedHTML[3].Value);
						} else if (reason == "2" && (count == 4) && (ifail == 2)) {
							return_text = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",parsedHTML[3].Value);
						} else if (reason == "4" && (count == 4) && (ifail == 4)) {
							return_text = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",parsedHTML[3].Value);
						} else if (reason == "5" && (count == 3) && (ifail == 5)) {
							return_text = string.Format("On entry, the AR parameters are outside the stationarity region.");
						} else if (reason == "6" && (count == 4) && (ifail == 6)) {
							return_text = string.Format("On entry, iq = {0}.\n Constraint: iq >= 0.",parsedHTML[3].Value);
						} else if (reason == "8" && (count == 4) && (ifail == 8)) {
							return_text = string.Format("On entry, avar = {0}.\n Constraint: avar >= 0.0.",parsedHTML[3].Value);
						} else if (reason == "91" && (count == 7) && (ifail == 91)) {
							return_text = string.Format("ip or iq is not the same as when r was set up in a previous call.\n Previous value of ip = {0} and\n ip = {1}.\n Previous value of iq = {2} and\n iq = {3}.", parsedHTML[3].Value, parsedHTML[4].Value, parsedHTML[5].Value, parsedHTML[6].Value);
						} else if (reason == "10" && (count == 5) && (ifail == 10)) {
							return_text = string.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "11" && (count == 3) && (ifail == 11)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "13" && (count == 3) && (ifail == 13)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "9" && (count == 3) && (ifail == 9)) {
							return_text = string.Format("Reference vector r has been corrupted or not initialized correctly.");
						} 
					}
					g05state.Warning("\n  Message \n" + return_text +"\n    Call to    "+function_name+" returned with ifail = "+ ifail + "\n");
				}
			}
			catch (ZentaraException ex) {
				ifail = ex.ErrorNumber;
				string function_name = "g05ph";
				g05state.Warning("\n  Message : " + ex.Message +"\n   Call to   "+function_name+" returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex) {
				ifail = -9000;
				string function_name = "g05ph";
				g05state.Warning("\n  Message : " + ex.Message +"\n    Call to   "+function_name+" returned with ifail -9000, execution failed. ");
			}
		}
		/* Generates a realization of a multivariate ARMA time series model
		 * Generates a realization of a k-variate vector time series by means of a vector autoregressive moving average ARMA model 
		*/
		
		
		
		
		
		
		
		
		
		
		
		
		/// <param name="mode">
		///         Indicates whether new reference vectors need to be calculated. mode = 0, 1, 2 or 3.
		/// </param>
		/// <param name="n">
		///         The required length of the realization.</param>
		/// <param name="k">
		///         The dimension of the vector series. k ge 1</param>
		/// <param name="xmean">
		///         The mean of the series.</param>
		/// <param name="ip">
		///         The number of AR terms under the model.</param>
		/// <param name="phi">
		///         The AR coefficients of the model.</param>
		/// <param name="iq">
		///         The number of MA terms under the model.</param>
		/// <param name="theta">
		///         The MA coefficients of the model.</param>
		/// <param name="var">
		///         The covariance matrix.</param>
		/// <param name="r">
		///         Vector of reference values required to efficiently reproduce a realization for different values of the vector of means xmean and variance-covariance var.
		/// </param>
		/// <param name="g05state">
		///         State object</param>
		/// <param name="x">
		///         The realization; x(i, j) contains the i-th component of the j-th observation.</param>
		/// <param name="ifail">
		///         Return value flag</param>
		public static void g05pj (int mode,
		                          int n,
		                          int k,
		                          double[] xmean,
		                          int ip,
		                          double[] phi,
		                          int iq,
		                          double[] theta,
		                          double[,] var,
		                          double[] r,
		                          G05State g05state,
		                          double[,] x,
		                          out int ifail)
		{
			ifail = 0;
			
			byte[] ffi_vardef_cwork2 = new byte[200];
			int ffi_vardef_default_length = 200;
			try {
				// The value 1 is passed as the seed argument of the native call;
				// ffi_vardef_current_seed is read but not passed. Reading state_local[0] throws,
				// and so reports -9000, when the state array is empty.
				int ffi_vardef_seed = 1;
				int[] state_local = g05state.state ;
				int ffi_vardef_current_seed = state_local[0];
				
				int size_r = r.GetLength(0);
				int size_state = g05state.state.Length;
				// Both leading dimensions equal k. The native side therefore checks them against
				// k, which is what reasons 10 and 15 report.
				int lda = k;
				int ldy = k;
				// An empty var is accepted without checks only when k is 1. In that case the
				// transpose copy below is skipped and the native routine receives a 1 by 1 matrix
				// of zeros.
				if (var.Length == 0 && k == 1) {
					  	 
				} else {
					// A first dimension below k would make the transpose loop read past the end of
					// var. These checks throw ZentaraException with -4000 so the ZentaraException handler
					// below reports the problem rather than the generic handler.
					if (var.GetLength(0) < lda) {
						throw new ZentaraException("Invalid dimension for array var : Supplied value for the first dimension is less than the required value ",-4000);
					}
					if (var.GetLength(1) < k) {
						throw new ZentaraException("Invalid dimension for array var : Supplied value for the second dimension is less than the required value ",-4000);
					}
					if (lda < 0) {
						throw new ZentaraException("Invalid dimension for array var : Supplied value for the first dimension is negative  ",-4000);
					}
					if (k < 0) {
						throw new ZentaraException("Invalid dimension for array var : Supplied value for the second dimension is negative  ",-4000);
					}
				}
				// The native routine takes var in column-major order, so the caller's row-major
				// matrix is copied transposed: var[i, j] lands in ffi_vardef_var[j, i]. For k = 2,
				// var[0, 1] goes to ffi_vardef_var[1, 0].
				double[,] ffi_vardef_var = new double[k, lda];
				// Guarding on both dimensions skips the copy when var is empty. Without it, var[i,
				// j] would throw for the k == 1, empty-var case allowed above.
				if (var.GetLength(0) > 0 && var.GetLength(1) > 0) {
					for (int i = 0; i < lda; i++) {
						for (int j = 0; j < k; j++) {
							ffi_vardef_var[j, i] = var[i, j];
						}
					}
				} 
				
				if (n < 0) {
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000);
				}
				if (ldy < 0) {
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000);
				}
				// Scratch output sized n by ldy so the native routine can write in its own
				// column-major order. The caller's x is filled from this buffer after the call. n
				// and ldy are checked first because a negative size makes the array allocation
				// throw.
				double[,] ffi_vardef_x = new double[n, ldy];
				
				ifail = 1;
				
				G05PJFT(ref ffi_vardef_seed,
				          ref mode,
				             ref n,
				             ref k,
				          xmean,
				             ref ip,
				          phi,
				             ref iq,
				          theta,
				          ffi_vardef_var,
				             ref lda,
				          r,
				          ref size_r,
				             g05state.state,
				          ffi_vardef_x,
				             ref ldy,
				          ref size_state,
				          ffi_vardef_cwork2,
				          ffi_vardef_default_length,
				          ref ifail);
				
				
				
				if (ifail == -1) {
				} else if (ifail != 0) {
					string return_text = "";
					string function_name = "g05pj";
					System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
					string errorYearHTML = enc.GetString(ffi_vardef_cwork2);
					MatchCollection parsedHTML = Regex.Matches(errorYearHTML, @"[a-zA-Z0-9---.\+]+");
					int count = parsedHTML.Count;
					if (ifail == -399) {
						return_text = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					} else if (count > 2) {
						string reason = parsedHTML[1].Value;
						int reasonInteger = int.Parse(reason);
						if (reason == "1" && (count == 4) && (ifail == 1)) {
							return_text = string.Format("On entry, mode = {0}.\n Constraint: mode = 0 , 1 , 2 , 3.",parsedHTML[3].Value);
						} else if (reason == "2" && (count == 4) && (ifail == 2)) {
							return_text = string.Format("On entry, n = {0}.\n Constraint: n >= 0.",parsedHTML[3].Value);
						} else if (reason == "3" && (count == 4) && (ifail == 3)) {
							return_text = string.Format("On entry, k = {0}.\n Constraint: k >= 1.",parsedHTML[3].Value);
						} else if (reason == "5" && (count == 4) && (ifail == 5)) {
							return_text = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",parsedHTML[3].Value);
						} else if (reason == "6" && (count == 3) && (ifail == 6)) {
							return_text = string.Format("An excessive number of iterations were required by the ZENTARA method used\nto evaluate the eigenvalues of the matrices used to test for\nstationarity or invertibility.");
						} else if (reason == "26" && (count == 3) && (ifail == 26)) {
							return_text = string.Format("On entry, the AR parameters are outside the stationarity region.");
						} else if (reason == "36" && (count == 3) && (ifail == 36)) {
							return_text = string.Format("The reference vector cannot be computed because the AR parameters are\ntoo close to the boundary of the stationarity region.");
						} else if (reason == "7" && (count == 4) && (ifail == 7)) {
							return_text = string.Format("On entry, iq = {0}.\n Constraint: iq >= 0.",parsedHTML[3].Value);
						} else if (reason == "8" && (count == 3) && (ifail == 8)) {
							return_text = string.Format("On entry, the moving average parameter matrices are such that the model is\nnon-invertible.");
						} else if (reason == "9" && (count == 3) && (ifail == 9)) {
							return_text = string.Format("On entry, the covariance matrix var is not positive semidefinite\nto machine precision value as defined by the routine x02aj .");
						} else if (reason == "29" && (count == 3) && (ifail == 29)) {
							return_text = string.Format("An excessive number of iterations were required by the ZENTARA method used\nto evaluate the eigenvalues of the covariance matrix.");
						} else if (reason == "10" && (count == 5) && (ifail == 10)) {
							return_text = string.Format("On entry, first dimension of array var = {0} and k = {1}.\n Constraint: first dimension of array var >= k.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "11" && (count == 5) && (ifail == 11)) {
							return_text = string.Format("k is not the same as when r was set up in a previous call.\n Previous value of k = {0} and\n k = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "211" && (count == 3) && (ifail == 211)) {
							return_text = string.Format("An excessive number of iterations were required by the ZENTARA method used\nto evaluate the eigenvalues stored in the reference vector.");
						} else if (reason == "12" && (count == 5) && (ifail == 12)) {
							// Each message template is used only when the reason token, the token
							// count and ifail all agree. Otherwise return_text stays empty and the
							// warning carries only the ifail value.
							return_text = string.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "13" && (count == 3) && (ifail == 13)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "15" && (count == 5) && (ifail == 15)) {
							return_text = string.Format("On entry, first dimension of array x = {0} and k = {1}.\n Constraint: first dimension of array x >= k.",parsedHTML[3].Value,parsedHTML[4].Value);
						} else if (reason == "16" && (count == 3) && (ifail == 16)) {
							return_text = string.Format("On entry, state vector has been corrupted or not initialized.");
						} else if (reason == "-999" && (count == 3) && (ifail == -999)) {
							return_text = string.Format("Dynamic memory allocation failed.");
						} 
					}
					g05state.Warning("\n  Message \n" + return_text +"\n    Call to    "+function_name+" returned with ifail = "+ ifail + "\n");
				}
				
				
				// These size checks on x run only after the native call and after any warning has
				// been raised. An x that is too small therefore still consumes random numbers from
				// the state before failing with -4000.
				if (x.Length == 0 && n == 1) {
					  	 
				} else {
					if (x.GetLength(0) < ldy) {
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000);
					}
					if (x.GetLength(1) < n) {
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000);
					}
					if (ldy < 0) {
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000);
					}
					if (n < 0) {
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000);
					}
				}
				if (x.GetLength(0) > 0 && x.GetLength(1) > 0) {
					for (int i = 0; i < ldy; i++) {
						for (int j = 0; j < n; j++) {
							// Copies the native result back transposed into the caller's layout,
							// where x[i, j] is the i-th component of the j-th observation. Only
							// the first ldy rows and first n columns of x are written; any extra
							// capacity keeps its old values.
							x[i,j] = ffi_vardef_x[j, i];
						}
					}
				} 
			}
			catch (ZentaraException ex) {
				ifail = ex.ErrorNumber;
				string function_name = "g05pj";
				g05state.Warning("\n  Message : " + ex.Message +"\n   Call to   "+function_name+" returned with ifail "+ ifail + "\n");
			}
			catch (Exception ex) {
				ifail = -9000;
				string function_name = "g05pj";
				g05state.Warning("\n  Message : " + ex.Message +"\n    Call to   "+function_name+" returned with ifail -9000, execution failed. ");
			}
		}
	}
}
