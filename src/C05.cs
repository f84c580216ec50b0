/*
 * Exposes zero-finding and nonlinear-system routines from a native library to .NET callers through
 * static methods that share one pattern. Each method marshals its arguments, calls a DllImport
 * entry point, and on a nonzero ifail splits a 200-byte error buffer into tokens to build a
 * warning message. Methods that take a user delegate also pass a private helper delegate. For the
 * array routines, that helper copies native memory into managed arrays, calls the user code and
 * copies the results back. Matrices are transposed into a local buffer so the native side sees
 * them column by column. Reverse-communication methods keep their state between calls either in c,
 * ind and irevcm or in a communications object built with the same n.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
	
namespace TalteRia
{
#pragma warning disable 1591
/// <summary>
/// Static container for every wrapper. It holds no fields of its own, so calls share nothing except
/// the state a caller passes in: the c array with ind, or a communications object with irevcm.
/// </summary>
static public class C05
{
	#region C05AU Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate double C05AU_F (double x);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate double C05AU_FH (C05AU_F f, ref  double x, IntPtr iuser_ptr, IntPtr ruser_ptr);

	#endregion // Interface
#pragma warning restore 1591

	#region C05AU: External Methods Delegates

	/// <summary>
	/// h, eps and eta come from by-value parameters of c05au but are passed by ref. Any change the
	/// native side makes to them therefore stays in the wrapper's copies. Only x, a and b flow back
	/// to the caller. iuser and ruser are one-element arrays that travel in and out alongside the
	/// two delegates.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AUFT
	(
      ref double x,
      ref double h,
      ref double eps,
      ref double eta,
	  C05AU_F f,
	  C05AU_FH fh,
      out double a,
      out double b,
      [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AU

	#region C05AU: User Callable

	/// <summary>
	/// C05AU finds a bracket for a zero of a continuous function of one variable, evaluating the function through the supplied delegate.
	/// </summary>
	public static void c05au (ref double x, double h, double eps, double eta, C05AU_F f, out double a, out double b, out int ifail)
	{
			// ifail, a and b are out parameters, so C# requires them to be assigned before the
			// method returns. Setting them here also gives defined values on the exception paths:
			// a failure before the native call returns 0 for a and b.
			ifail = 0;
			
			a = (double) 0.0; b = (double) 0.0; 

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 // The native side writes its diagnostic text into this buffer, and
		                 // errbuf_len tells it the capacity. A fresh zero-filled buffer is made on
		                 // every call. Bytes the native side does not write decode to NUL
		                 // characters, and the token pattern below never matches those.
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            // Single-element placeholders for the native iuser and ruser arguments. The public
            // signature has no way to fill them. The helper delegate receives only pointers for
            // them and does not pass them on to f.
            int []iuser = new int[1];

            double []ruser = new double[1];


            // The helper is held in a local delegate instance that is passed as an argument. It
            // therefore stays reachable for the whole native call that may invoke it.
            C05AU_FH fh = new C05AU_FH(fh_c05au_helper_delegate_method);
		#endregion // Safe Array Allocation

		try
		{
			// ifail is passed by ref, so the native call receives 1 on entry. The value it writes
			// back is the status tested below. Any nonzero result, positive or negative, takes the
			// message path.
			ifail = 1;
             C05AUFT(ref x, ref h, ref eps, ref eta, f, fh, out a, out b, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				// err_string starts empty. If the buffer yields too few tokens, or no branch
				// matches, the warning is still printed, with an empty message and the ifail
				// value.
				string err_string="";
				
				string method_name = "c05au";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				// ASCII decoding maps each of the 200 bytes to one character, so the string always
				// has 200 characters, trailing NULs included, before it is tokenised.
				string temp_string = encoding.GetString (  errbuf  );
				// The character class admits letters, digits, '-', '.' and '+'; the '---' part is
				// a range from '-' to '-'. Each token is a maximal run of those characters.
				// Spaces, colons, equals signs and NULs act as separators, so signed values such
				// as -2.5 or 1.0e-3 stay single tokens.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				// -399 is tested before any token work, so this fixed licence text is used
				// whatever the buffer holds.
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// mc[1] is the token taken as the error code. Int32.Parse throws FormatException
				// when that token is not an integer; the general catch then sets ifail to -9000
				// and prints the exception text instead.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1001" && mc_count == 4 && ifail == 1)
				        {
				           // A message is chosen only when the code, the exact token count and
				           // ifail all agree. The count is 3 plus the number of placeholders, so
				           // 1001, which shows one value, needs exactly 4 tokens and reads that
				           // value from mc[3].
				           err_string = String.Format("On entry, eps = {0}.\n Constraint: eps > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "1002" && mc_count == 5 && ifail == 1)
				        {
				           // Two values here, so exactly 5 tokens are required, with mc[3] shown
				           // as x and mc[4] as h. An extra token anywhere in the buffer leaves
				           // err_string empty.
				           err_string = String.Format("On entry, x = {0} and h = {1}.\n Constraint: x + h != x (to machine accuracy).",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1003" && mc_count == 3 && ifail == 2)
				        {
				           // Codes 1003, 1004 and 1005 pair with ifail 2, 3 and 4 respectively.
				           // The same code arriving with a different ifail falls through to the
				           // empty message.
				           err_string = String.Format("An interval containing the zero could not be found.\nIncreasing h and calling C05AU again will increase the range searched for\nthe zero. Decreasing h and calling C05AU again will refine the mesh used\nin the search for the zero.");
				        }
				        else if (err_code == "1004" && mc_count == 3 && ifail == 3)
				        {
				           err_string = String.Format("Solution may be a pole rather than a zero.");
				        }
				        else if (err_code == "1005" && mc_count == 4 && ifail == 4)
				        {
				           err_string = String.Format("The tolerance eps has been set too small for the problem\n being solved. However, the value x returned is\n a good approximation to the zero.\n eps = {0}.",mc[3].Value);
				        }
				}
    				// In c05au the warning goes out for every nonzero ifail. The caller still
    				// receives x, a and b as the native call left them.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The library's own exception type carries an error number, which replaces the native
		    // status in ifail. The wrapper body of c05au throws none itself.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05au";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// Any other exception sets ifail to -9000, for instance the runtime failing to load
			// the native library or bind its entry point. a and b then keep the zeros set at the
			// top if the call never ran.
			ifail = -9000;
			string method_name = "c05au";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AU
#pragma warning restore 1591

	#region C05AU: Helper Methods

	/// <summary>
	/// Evaluates the user function f at x for the native side and returns the value. The iuser_ptr
	/// and ruser_ptr arguments are not read, so the placeholder arrays never reach f. The local
	/// iuser array is separate from the one allocated in c05au.
	/// </summary>
	private static double fh_c05au_helper_delegate_method(C05AU_F f, ref double x, IntPtr iuser_ptr, IntPtr ruser_ptr)
    {
        // local helper class variables for C05AU
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double returnVal;
        // x is passed to f by value, so f cannot alter the x the native side holds. Only the
        // return value goes back.
        returnVal= f(x);
		return returnVal;
    } 

	#endregion // C05AU

#pragma warning restore 1591

	#region C05AV Return: Interface imports
	#endregion // Interface
#pragma warning restore 1591

	#region C05AV: External Methods Delegates

	/// <summary>
	/// x, h and y reach the caller through ref parameters. fx, boundl and boundu are by-value
	/// parameters of c05av, so native changes to them stay local. c is the caller's array passed in
	/// and out; together with ind and the ref scalars, it is the only thing that carries
	/// information from one reverse-communication step to the next.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AVFT
	(
      ref double x,
      ref double fx,
      ref double h,
      ref double boundl,
      ref double boundu,
      ref double y,
      [Out, In]
      double[] c, ref int ind, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AV

	#region C05AV: User Callable

	/// <summary>
	/// C05AV is a reverse communication method for finding a bracket for a zero of a continuous function of one variable within the range ( boundl, boundu ).
	/// </summary>
	public static void c05av (ref double x, double fx, ref double h, double boundl, double boundu, ref double y, double[] c, ref int ind, out int ifail)
	{
			// Only ifail needs an initial value. x, h, y and ind are ref parameters that already
			// hold the caller's values.
			ifail = 0;
			

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 // A new buffer on every step means text from an earlier step of the
		                 // reverse-communication sequence cannot carry over into this step's
		                 // message.
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

		#endregion // Safe Array Allocation

		try
		{
			// ifail goes in as 1 on every step of the sequence, not only the first, so a status
			// from a previous step is never fed back.
			ifail = 1;
             // The caller must pass the same c array, with its contents untouched, on each step.
             // ind, x, h and y are written back through ref and are what the caller sees between
             // steps.
             C05AVFT(ref x, ref fx, ref h, ref boundl, ref boundu, ref y, c, ref ind, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05av";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Same tokenising as the other wrappers. mc_count counts every token in the 200
				// characters, so the exact-count tests below fail if the native text carries any
				// extra word or number.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				// The licence case is checked first, so it wins even when the buffer also contains
				// a recognisable code.
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// NumberStyles.Integer allows surrounding whitespace and a leading sign. A code
				// token that still fails to parse sends the call to the general catch with ifail
				// -9000.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1001" && mc_count == 5 && ifail == 1)
				        {
				           // 1001 and 1002 both pair with ifail 1. They are told apart by the code
				           // token and the count: two values, the bounds, need 5 tokens, while x
				           // plus both bounds need 6.
				           err_string = String.Format("On entry, boundl = {0} and\n boundu = {1}.\n Constraint: boundl < boundu.",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1002" && mc_count == 6 && ifail == 1)
				        {
				           err_string = String.Format("On entry, x = {0}, boundl = {1}\nand boundu = {2}.\n Constraint: boundl <= x <= boundu.",mc[3].Value, mc[4].Value, mc[5].Value);
				        }
				        else if (err_code == "1003" && mc_count == 7 && ifail == 1)
				        {
				           // Four values means exactly 7 tokens. mc[3] to mc[6] fill x, h, boundl
				           // and boundu in that order.
				           err_string = String.Format("On entry, x + h and x - h both lie outside the interval ( boundl boundu):\n x = {0}, h = {1},\n boundl = {2} and boundu = {3}.",mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value);
				        }
				        else if (err_code == "1004" && mc_count == 5 && ifail == 2)
				        {
				           err_string = String.Format("On entry, h is too small for use as a perturbation of x:\n x = {0} and h = {1}.",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1005" && mc_count == 4 && ifail == 3)
				        {
				           // mc[3] is the ind value as the native side reported it, which may
				           // differ from what the caller passed if the call had already updated
				           // it.
				           err_string = String.Format("On entry, ind = {0}.\n Constraint: ind = ( - 1) , 1 , 2 , 3.",mc[3].Value);
				        }
				        else if (err_code == "1006" && mc_count == 3 && ifail == 4)
				        {
				           err_string = String.Format("An interval containing the zero could not be found.");
				        }
				}
        // The test reads ind after the native call. A warning is printed only when the returned
        // ind is 0; while ind is still nonzero, a nonzero ifail reaches the caller only through
        // the out parameter.
        if ( ind == 0 )
				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // A number from the library's own exception type replaces whatever ifail the native
		    // step set. Here no wrapper code throws one, so it would come from a called method.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05av";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// The fallback -9000 is assigned whatever the native step returned, and the message
			// uses the exception text, not the error buffer.
			ifail = -9000;
			string method_name = "c05av";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AV
#pragma warning restore 1591

	#region C05AW Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate double C05AW_F (double x);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate double C05AW_FH (C05AW_F f, ref  double x, IntPtr iuser_ptr, IntPtr ruser_ptr);

	#endregion // Interface
#pragma warning restore 1591

	#region C05AW: External Methods Delegates

	/// <summary>
	/// eps, eta and nfmax come from by-value parameters and go by ref, so native changes stay in
	/// the wrapper. Only x returns to the caller. f and fh are passed side by side, as in c05au.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AWFT
	(
      ref double x,
      ref double eps,
      ref double eta,
	  C05AW_F f,
	  C05AW_FH fh,
      ref int nfmax,
      [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AW

	#region C05AW: User Callable

	/// <summary>
	/// C05AW finds an approximate zero of a continuous function of one variable near the starting point x, using at most nfmax calls to f.
	/// </summary>
	public static void c05aw (ref double x, double eps, double eta, C05AW_F f, int nfmax, out int ifail)
	{
			// c05aw has no out result other than ifail. The located point comes back through the
			// ref x, so on failure x holds whatever the native call left there.
			ifail = 0;
			

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            // iuser and ruser are one-element placeholders again. The public signature gives the
            // caller no way to reach them.
            int []iuser = new int[1];

            double []ruser = new double[1];


            // Built per call and kept in a local, so the helper stays reachable while the native
            // call runs.
            C05AW_FH fh = new C05AW_FH(fh_c05aw_helper_delegate_method);
		#endregion // Safe Array Allocation

		try
		{
			ifail = 1;
             // ifail enters as 1. The native call overwrites it, and x is updated in place for the
             // caller.
             C05AWFT(ref x, ref eps, ref eta, f, fh, ref nfmax, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05aw";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				// The full 200-character string is tokenised, trailing NULs included, which
				// produce no tokens.
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// These codes are five-digit values, 99994 to 99999, each tied to one ifail. 99998
				// and 99999 both use ifail 1 and are separated only by the code token, with mc[3]
				// holding nfmax or eps.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99994" && mc_count == 3 && ifail == 5)
				        {
				           err_string = String.Format("A serious error occurred in an internal call to an auxiliary method .");
				        }
				        else if (err_code == "99995" && mc_count == 3 && ifail == 3)
				        {
				           err_string = String.Format("Either f has no zero near x or too much accuracy has been requested.\nCheck the coding of f or increase eps.");
				        }
				        else if (err_code == "99996" && mc_count == 3 && ifail == 2)
				        {
				           // The message points to c05ax in this class. c05ax takes scal as an
				           // argument, which c05aw does not expose.
				           err_string = String.Format("Internal scale factor invalid for this problem.\nConsider using the method c05axf instead and setting scal in routine c05ax.");
				        }
				        else if (err_code == "99997" && mc_count == 3 && ifail == 4)
				        {
				           // No value is shown for 99997, so exactly 3 tokens are required; a
				           // buffer that also includes nfmax would not match.
				           err_string = String.Format("More than nfmax calls have been made to f.");
				        }
				        else if (err_code == "99998" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, nfmax = {0}.\n Constraint: nfmax > 0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, eps = {0}.\n Constraint: eps > 0.0.",mc[3].Value);
				        }
				}
    				// As in c05au, every nonzero ifail is printed, even when the text could not be
    				// matched and err_string is empty.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The exception's number becomes ifail; x keeps whatever value it held when the
		    // exception was raised.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05aw";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// -9000 marks a failure outside the native status scheme. The printed text is the
			// exception message.
			ifail = -9000;
			string method_name = "c05aw";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AW
#pragma warning restore 1591

	#region C05AW: Helper Methods

	/// <summary>
	/// Same role as the c05au helper: evaluates f at x and returns the value. The pointer arguments
	/// for iuser and ruser are not read.
	/// </summary>
	private static double fh_c05aw_helper_delegate_method(C05AW_F f, ref double x, IntPtr iuser_ptr, IntPtr ruser_ptr)
    {
        // local helper class variables for C05AW
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double returnVal;
        // f gets x by value, so the native x cannot be changed from inside f.
        returnVal= f(x);
		return returnVal;
    } 

	#endregion // C05AW

#pragma warning restore 1591

	#region C05AX Return: Interface imports
	#endregion // Interface
#pragma warning restore 1591

	#region C05AX: External Methods Delegates

	/// <summary>
	/// x and ind come back to the caller. fx, tol, ir and scal are by-value parameters, so native
	/// writes to them stay local. c carries the state between steps and must be the same array,
	/// unchanged, on each call.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AXFT
	(
      ref double x,
      ref double fx,
      ref double tol,
      ref int ir,
      ref double scal,
      [Out, In]
      double[] c, ref int ind, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AX

	#region C05AX: User Callable

	/// <summary>
	/// C05AX is a reverse communication method for locating a simple zero of a continuous function of one variable using a continuation method.
	/// </summary>
	public static void c05ax (ref double x, double fx, double tol, int ir, double scal, double[] c, ref int ind, out int ifail)
	{
			// Only ifail needs setting. x and ind are ref parameters holding the caller's current
			// step values.
			ifail = 0;
			

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

		#endregion // Safe Array Allocation

		try
		{
			// 1 goes in on every step of the reverse-communication loop.
			ifail = 1;
             // fx is copied into a local before the call. Whatever the native side writes to it is
             // discarded, so the caller supplies a fresh value on every step.
             C05AXFT(ref x, ref fx, ref tol, ref ir, ref scal, c, ref ind, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05ax";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Tokens are runs of letters, digits, '-', '.' and '+'; everything else separates
				// them.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// Codes 1011 to 1061 each map to one ifail value. ifail 1, 2 and 3 have two codes
				// apiece, so the code token decides the text.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1011" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, tol = {0}.\n Constraint: tol > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "1012" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, ir = {0}.\n Constraint: ir = 0 , 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "1021" && mc_count == 4 && ifail == 2)
				        {
				           // 1021 and 1022 both report an ind value in mc[3]; they differ in
				           // whether the bad ind came on the first step or on a later one.
				           err_string = String.Format("On initial entry, ind = {0}.\n Constraint: ind = -1 , 1.",mc[3].Value);
				        }
				        else if (err_code == "1022" && mc_count == 4 && ifail == 2)
				        {
				           err_string = String.Format("On intermediate entry, ind = {0}.\n Constraint: ind = 2 , 3 , 4.",mc[3].Value);
				        }
				        else if (err_code == "1031" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("On entry, scal = {0}.\n Constraint: x + scal != x (to machine accuracy).",mc[3].Value);
				        }
				        else if (err_code == "1032" && mc_count == 3 && ifail == 3)
				        {
				           // Codes 1032 to 1061 carry no values and need exactly 3 tokens.
				           err_string = String.Format("Significant derivatives of f cannot be computed. \nThis can happen when f is almost constant and nonzero, \nfor any value of scal.");
				        }
				        else if (err_code == "1041" && mc_count == 3 && ifail == 4)
				        {
				           err_string = String.Format("Current problem in the continuation sequence cannot be solved. \nPerhaps the original problem had no solution or the \ncontinuation path passes through a set of insoluble problems: \nconsider refining the initial approximation to the zero. \nAlternatively, tol is too small, and the accuracy requirement is \ntoo stringent, or too large and the initial approximation too poor.");
				        }
				        else if (err_code == "1051" && mc_count == 3 && ifail == 5)
				        {
				           err_string = String.Format("Continuation away from the initial point is not possible. \nThis error exit will usually occur if the problem has not been properly \nposed or the error requirement is extremely stringent.");
				        }
				        else if (err_code == "1061" && mc_count == 3 && ifail == 6)
				        {
				           err_string = String.Format("Final problem (with theta m = 0) cannot be solved. \nIt is likely that too much accuracy has been requested, \nor that the zero is at alpha = 0 and ir = 2.");
				        }
				}
        // The warning depends on the ind returned by the native call. While ind is nonzero, a
        // failure is reported only through ifail.
        if ( ind == 0 )
				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The exception number replaces the step's status in ifail.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05ax";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// Any exception other than the library's own type ends in -9000, and the step's native
			// status is lost.
			ifail = -9000;
			string method_name = "c05ax";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AX
#pragma warning restore 1591

	#region C05AY Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate double C05AY_F (double x);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate double C05AY_FH (C05AY_F f, ref  double x, IntPtr iuser_ptr, IntPtr ruser_ptr);

	#endregion // Interface
#pragma warning restore 1591

	#region C05AY: External Methods Delegates

	/// <summary>
	/// a, b, eps and eta are by-value parameters of c05ay passed by ref, so native changes to them
	/// stay local. x is out and is the only result apart from ifail.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AYFT
	(
      ref double a,
      ref double b,
      ref double eps,
      ref double eta,
	  C05AY_F f,
	  C05AY_FH fh,
      out double x,
      [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AY

	#region C05AY: User Callable

	/// <summary>
	/// C05AY is a direct communication method for locating a zero of a continuous function of one variable that changes sign in the interval ( a, b ).
	/// </summary>
	public static void c05ay (double a, double b, double eps, double eta, C05AY_F f, out double x, out int ifail)
	{
			// ifail and x are out, so both get values before anything can throw.
			ifail = 0;
			
			// x is 0 if an exception occurs before the native call writes it.
			x = (double) 0.0; 

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            // Placeholder user arrays of one element each.
            int []iuser = new int[1];

            double []ruser = new double[1];


            // A local helper delegate kept alive across the native call.
            C05AY_FH fh = new C05AY_FH(fh_c05ay_helper_delegate_method);
		#endregion // Safe Array Allocation

		try
		{
			ifail = 1;
             // a and b are the ends of the search interval. The native status tests below include
             // one that reports when f(a) and f(b) share a sign.
             C05AYFT(ref a, ref b, ref eps, ref eta, f, fh, out x, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05ay";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				// Each byte becomes one character; unused bytes are NULs that form no token.
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// Codes 1001 to 1003 all pair with ifail 1 and are split by the code token and the
				// count: 1001 needs 4 tokens, 1002 and 1003 need 5.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1001" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, eps = {0}.\n Constraint: eps > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "1002" && mc_count == 5 && ifail == 1)
				        {
				           err_string = String.Format("On entry, a = {0} and b = {1}.\n Constraint: a != b.",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1003" && mc_count == 5 && ifail == 1)
				        {
				           // mc[3] and mc[4] are shown as f(a) and f(b). A value like -0.25 stays
				           // one token because '-' and '.' are in the class.
				           err_string = String.Format("On entry, f( a) and f( b) have the same sign with neither equalling 0.0:\n f( a) = {0} and f( b) = {1}.",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1004" && mc_count == 4 && ifail == 2)
				        {
				           // 1004 shows eps from mc[3]. Its text says x still holds a usable
				           // approximation even though ifail is 2.
				           err_string = String.Format("No further improvement in the solution is possible.\n eps is too small: eps = {0}.\nThe final value of x returned is an accurate approximation to the zero.",mc[3].Value);
				        }
				        else if (err_code == "1005" && mc_count == 3 && ifail == 3)
				        {
				           err_string = String.Format("The function values in the interval ( a b) might contain\n a pole rather than a zero. Reducing eps may help in distinguishing between\n a pole and a zero.");
				        }
				}
    				// Printed for every nonzero ifail; x is whatever the native call produced.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The exception number goes into ifail; x keeps its last value.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05ay";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// Other exceptions end in -9000. If thrown before the call, x stays at 0.
			ifail = -9000;
			string method_name = "c05ay";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AY
#pragma warning restore 1591

	#region C05AY: Helper Methods

	/// <summary>
	/// Evaluates the user function at x for the native side; iuser_ptr and ruser_ptr are not read.
	/// </summary>
	private static double fh_c05ay_helper_delegate_method(C05AY_F f, ref double x, IntPtr iuser_ptr, IntPtr ruser_ptr)
    {
        // local helper class variables for C05AY
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double returnVal;
        returnVal= f(x);
		return returnVal;
    } 

	#endregion // C05AY

#pragma warning restore 1591

	#region C05AZ Return: Interface imports
	#endregion // Interface
#pragma warning restore 1591

	#region C05AZ: External Methods Delegates

	/// <summary>
	/// x and y are both ref, so the caller gets the updated pair after every step. fx, tolx and ir
	/// are by-value parameters whose native changes stay local. c holds the state carried between
	/// steps.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05AZFT
	(
      ref double x,
      ref double y,
      ref double fx,
      ref double tolx,
      ref int ir,
      [Out, In]
      double[] c, ref int ind, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05AZ

	#region C05AZ: User Callable

	/// <summary>
	/// C05AZ is a reverse communication method for locating a simple zero of a continuous function of one variable in a user-supplied interval ( x, y ).
	/// </summary>
	public static void c05az (ref double x, ref double y, double fx, double tolx, int ir, double[] c, ref int ind, out int ifail)
	{
			// x, y and ind already hold caller values, so only ifail is initialised.
			ifail = 0;
			

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

		#endregion // Safe Array Allocation

		try
		{
			// Set to 1 on every step before the native call.
			ifail = 1;
             // The caller supplies fx fresh on each step. The same c array must be passed every
             // time, and its contents must not be altered between steps.
             C05AZFT(ref x, ref y, ref fx, ref tolx, ref ir, c, ref ind, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05az";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Tokens are taken from the whole 200-character string.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// The code token must be an integer; otherwise the general catch reports -9000.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1001" && mc_count == 5 && ifail == 1)
				        {
				           err_string = String.Format("On entry, f( x) and f( y) have the same sign with neither equalling 0.0:\nf( x) = {0} and f( y) = {1}.",mc[3].Value, mc[4].Value);
				        }
				        else if (err_code == "1002" && mc_count == 4 && ifail == 2)
				        {
				           // 1002 reports an out-of-range ind from mc[3] with ifail 2, while 1001
				           // reports two function values with ifail 1.
				           err_string = String.Format("On entry, ind = {0}.\n Constraint: ind = ( - 1) , 1 , 2 , 3 , 4.",mc[3].Value);
				        }
				        else if (err_code == "1003" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("On entry, tolx = {0}.\n Constraint: tolx > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "1004" && mc_count == 4 && ifail == 3)
				        {
				           // 1003 and 1004 share ifail 3. The code token alone decides whether
				           // tolx or ir is named, each with its value in mc[3].
				           err_string = String.Format("On entry, ir = {0}.\n Constraint: ir = 0 , 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "1005" && mc_count == 3 && ifail == 4)
				        {
				           err_string = String.Format("The final interval may contain a pole rather than a zero.\n Note that this error exit is not completely reliable: it may be taken\n in extreme cases when ( x y) contains a zero, or it may not be taken\n when ( x y) contains a pole.\n Both these cases occur most frequently when tolx is large.");
				        }
				        else if (err_code == "1006" && mc_count == 4 && ifail == 5)
				        {
				           // 1006 with ifail 5 shows tolx, and its text says x and y may still be
				           // useful approximations.
				           err_string = String.Format("The tolerance tolx has been set too small for the problem\n being solved. However, the values x and y returned may well\n be good approximations to the zero.\n tolx = {0}.",mc[3].Value);
				        }
				}
        // Only a step that returns ind as 0 prints a warning. Failures on intermediate steps go to
        // the caller through ifail.
        if ( ind == 0 )
				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The exception number replaces this step's status.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05az";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// Fallback status for any other exception on this step.
			ifail = -9000;
			string method_name = "c05az";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05AZ
#pragma warning restore 1591

	#region C05QB Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate void C05QB_FCN (int n, double[] x, double[] fvec, ref  int iflag);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate void C05QB_FCNH (C05QB_FCN fcn, ref  int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref  int iflag);

	#endregion // Interface
#pragma warning restore 1591

	#region C05QB: External Methods Delegates

	/// <summary>
	/// The user delegate fcn and the helper fcnh are both handed over. x and fvec are the caller's
	/// arrays, passed with their declared marshalling directions; xtol and n are wrapper copies.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05QBFT
	(
	  C05QB_FCN fcn, 
	  C05QB_FCNH fcnh,
      ref int n,
      [Out, In]
      double[] x, [Out]
      double[] fvec, 
      ref double xtol,
	  [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05QB

	#region C05QB: User Callable

	/// <summary>
	/// C05QB finds a solution of a system of n non-linear equations in n variables; the functions are evaluated by the supplied delegate fcn.
	/// </summary>
	public static void c05qb
	(
	  C05QB_FCN fcn, 
      int n,
      double[] x,
      double[] fvec, 
      double xtol, out int ifail)
	{
			// Only ifail is out. The results land in the caller's x and fvec arrays.
			ifail = 0;
			

		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            // One-element placeholders that no caller code can reach.
            int []iuser = new int[1];

            double []ruser = new double[1];


            // Kept in a local so it lives for the whole call during which the native side may
            // invoke it.
            C05QB_FCNH fcnh = new C05QB_FCNH(fcnh_c05qb_helper_delegate_method);
		#endregion // Safe Array Allocation

		try
		{
			ifail = 1;
             // The wrapper does not compare the lengths of x or fvec with n before the call.
             C05QBFT(fcn, fcnh, ref n, x, fvec, ref xtol, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05qb";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// Codes 99993 to 99999 appear, except 99997. Invalid n and xtol use ifail 11 and
				// 12; the iteration outcomes use 2 to 5.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99994" && mc_count == 3 && ifail == 2)
				        {
				           err_string = String.Format("There have been at least 200*( n + 1) calls to fcn.\n Consider restarting the calculation from the point held in x.");
				        }
				        else if (err_code == "99995" && mc_count == 4 && ifail == 5)
				        {
				           // 99995 shows the iflag value from mc[3]; its text attributes the stop
				           // to a negative iflag set inside fcn.
				           err_string = String.Format("iflag was set negative in fcn.\n iflag = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99996" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99998" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99993" && mc_count == 3 && ifail == 4)
				        {
				           err_string = String.Format("The iteration is not making good progress.\n This failure exit may indicate that the system does not have a zero, or\n that the solution is very close to the origin\n (see the method documentation ).\n Otherwise, rerunning C05QB from a different starting point may avoid\n the region of difficulty.");
				        }
				        else if (mc_count == 3 && ifail == -999)
				        {
				           // This branch ignores the code token and tests only a 3-token buffer
				           // with ifail -999, so any code with no values qualifies.
				           err_string = String.Format("Dynamic memory allocation failed.");
				        }
				}
    				// Every nonzero ifail is printed, including outcomes whose text says the point
    				// in x may still be usable.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // The exception number becomes ifail.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05qb";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// -9000 for anything else, with the exception message printed.
			ifail = -9000;
			string method_name = "c05qb";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05QB
#pragma warning restore 1591

	#region C05QB: Helper Methods

	/// <summary>
	/// Moves data between native memory and fcn. n doubles of x and of fvec are copied into new
	/// managed arrays, fcn runs, and only fvec is copied back. Changes fcn makes to x are
	/// discarded. iflag is passed straight through by ref, so a value fcn stores there reaches the
	/// native side.
	/// </summary>
	private static void fcnh_c05qb_helper_delegate_method(C05QB_FCN fcn, ref int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref int iflag)
    {
        // local helper class variables for C05QB
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double[] x_native = new double[n];
        // New arrays on every callback, so fcn cannot keep references into native memory between
        // calls.
        double[] fvec_native = new double[n];
		
	// Copy the incoming callback data to double precision arrays to pass to the callback
        Marshal.Copy(x_ptr, x_native, 0 ,n);
        // fvec is copied in as well, so fcn sees whatever the native buffer held before it writes
        // its results.
        Marshal.Copy(fvec_ptr, fvec_native, 0 ,n);
	// Invoke the callback
        fcn (n, x_native, fvec_native, ref iflag);
		
	// Copy the callback outputs back to the original data
        Marshal.Copy(fvec_native, 0, fvec_ptr, n);
    } 

	#endregion // C05QB

#pragma warning restore 1591

	#region C05QC Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate void C05QC_FCN (int n, double[] x, double[] fvec, ref  int iflag);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate void C05QC_FCNH (C05QC_FCN fcn, ref  int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref  int iflag);

	#endregion // Interface
#pragma warning restore 1591

	#region C05QC: External Methods Delegates

	/// <summary>
	/// ldfjac receives m, which the wrapper sets equal to n, so the leading dimension matches the n
	/// by n local buffer. nfev is out and comes back to the caller. fjac itself is never passed;
	/// only the local buffer is.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05QCFT
	(
	  ref int sorder,
	  C05QC_FCN fcn, 
	  C05QC_FCNH fcnh,
      ref int n,
      [Out, In]
      double[] x, [Out]
      double[] fvec, 
      ref double xtol,
      ref int maxfev,
      ref int ml,
      ref int mu,
      ref double epsfcn,
      ref int mode,
	  [Out, In]
      double[] diag, 
      ref double factor,
      ref int nprint, out int nfev,
	  [Out]
      double[,] fjac, 
      ref int ldfjac,
	  [Out]
      double[] r, [Out]
      double[] qtf, [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05QC

	#region C05QC: User Callable

	/// <summary>
	/// C05QC finds a solution of a system of n non-linear equations in n variables, with bounds ml and mu on the bandwidth of the Jacobian; the functions are evaluated by the supplied delegate fcn.
	/// </summary>
	public static void c05qc
	(
	  C05QC_FCN fcn, 
      int n,
      double[] x,
      double[] fvec, 
      double xtol,
      int maxfev,
      int ml,
      int mu,
      double epsfcn,
      int mode,
      double[] diag, 
      double factor,
      int nprint, out int nfev,
      double[,] fjac,
      double[] r,
      double[] qtf, out int ifail)
	{
			// Both out parameters are set at the top so they are assigned on every exception path.
			// nfev stays 0 if the call never runs.
			nfev = 0;
			ifail = 0;
			

		// The allocations sit inside the try, so the dimension exceptions thrown here are reported
		// through the ZentaraException handler like any other failure.
		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            // Placeholder arrays for the native iuser and ruser arguments.
            int []iuser = new int[1];

            double []ruser = new double[1];

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;
// m mirrors n. It sizes the local buffer and is passed as its leading dimension, so n = 3 gives a
// 3 by 3 buffer with leading dimension 3.
int m = n;

              // A negative n would make the allocation below throw OverflowException. Checking
              // first reports it as -4000 through the library exception handler.
              if (n < 0)
              {
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0)
              {
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
              }

        // The native side fills this buffer, not the caller's fjac. The caller's array is only
        // checked and written after the call.
        double[,] fjac_cased = new double[n, m];

            // Helper delegate, kept in a local for the duration of the call.
            C05QC_FCNH fcnh = new C05QC_FCNH(fcnh_c05qc_helper_delegate_method);
		#endregion // Safe Array Allocation

			ifail = 1;
             // Even when ifail is nonzero, execution continues past the message code to the fjac
             // checks and copy below.
             C05QCFT(ref sorder, fcn, fcnh, ref n, x, fvec, ref xtol, ref maxfev, ref ml, ref mu, ref epsfcn, ref mode, diag, ref factor, ref nprint, out nfev, fjac_cased, ref m, r, qtf, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05qc";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// The code token is parsed with NumberStyles.Integer; a non-integer token leads to
				// -9000 from the general catch.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99990" && mc_count == 3 && ifail == 15)
				        {
				           err_string = String.Format("On entry, mode = 2 and diag contained a non-positive element.");
				        }
				        else if (err_code == "99991" && mc_count == 4 && ifail == 6)
				        {
				           err_string = String.Format("iflag was set negative in fcn.\n iflag = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99988" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99995" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99997" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99987" && mc_count == 4 && ifail == 4)
				        {
				           // Code 99987 serves both ifail 4 and 5. ifail alone decides whether
				           // mc[3] is read as a count of Jacobian evaluations or of iterations.
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} Jacobian evaluations.",mc[3].Value);
				        }
				        else if (err_code == "99987" && mc_count == 4 && ifail == 5)
				        {
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} iterations.",mc[3].Value);
				        }
				        else if (err_code == "99993" && mc_count == 4 && ifail == 14)
				        {
				           err_string = String.Format("On entry, factor = {0}.\n Constraint: factor > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99994" && mc_count == 4 && ifail == 18)
				        {
				           err_string = String.Format("On entry, maxfev = {0}.\n Constraint: maxfev > 0.",mc[3].Value);
				        }
				        else if (err_code == "99989" && mc_count == 4 && ifail == 2)
				        {
				           // 99989 shows maxfev from mc[3] with ifail 2; its text suggests
				           // restarting from the final x.
				           err_string = String.Format("There have been at least maxfev calls to fcn:\n maxfev = {0}.\nConsider restarting the calculation from the final point held in x.",mc[3].Value);
				        }
				        else if (err_code == "99998" && mc_count == 4 && ifail == 17)
				        {
				           err_string = String.Format("On entry, mu = {0}.\n Constraint: mu >= 0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 16)
				        {
				           err_string = String.Format("On entry, ml = {0}.\n Constraint: ml >= 0.",mc[3].Value);
				        }
				        else if (err_code == "1001" && mc_count == 4 && ifail == 13)
				        {
				           err_string = String.Format("On entry, mode = {0}.\n Constraint: mode = 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "-999" && mc_count == 3 && ifail == -999)
				        {
				           // Unlike c05qb, this branch requires the literal code -999; the '-' is
				           // in the token class, so it arrives as one token.
				           err_string = String.Format("Dynamic memory allocation failed.");
				        }
				}
    				// Printed for every nonzero ifail, even if no text matched.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
/* Copy back to the original arrays and update the proxies	*/
        if (fjac.Length == 0 && n == 1) { }
        else {
            // The caller's fjac is checked only after the native call, so a too-small array raises
            // -4000 after x, fvec, r and qtf have already been through the call. The checks are
            // skipped when fjac is empty and n is 1.
            if (fjac.GetLength(0) < m){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
            }
            if (fjac.GetLength(1) < n) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
            }
            if (m < 0){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
            }
            if (n < 0) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
            }
        }
/* Copy back to the original arrays and update the proxies	*/        
if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < m; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // Transposes back. With n = 2, fjac_cased[0,1] sits at memory offset 1, which
                    // is element (1,0) in column order, and the loop writes it to fjac[1,0].
                    fjac[i1,i2] = fjac_cased[i2,i1];
                }
            }
		}
		catch (ZentaraException zentaraEx)
		{
		    // Dimension failures after the call land here with -4000, replacing the native status.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05qc";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// -9000 also covers index failures in the copy back, for example an fjac with zero
			// rows but more than zero columns.
			ifail = -9000;
			string method_name = "c05qc";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05QC
#pragma warning restore 1591

	#region C05QC: Helper Methods

	/// <summary>
	/// Same bridge as the c05qb helper. x and fvec are copied in, fcn is invoked, and only fvec
	/// returns; iflag passes through by ref.
	/// </summary>
	private static void fcnh_c05qc_helper_delegate_method(C05QC_FCN fcn, ref int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref int iflag)
    {
        // local helper class variables for C05QC
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double[] x_native = new double[n];
        double[] fvec_native = new double[n];
		
	// Copy the incoming callback data to double precision arrays to pass to the callback
        Marshal.Copy(x_ptr, x_native, 0 ,n);
        // fvec's current native contents are given to fcn before it overwrites them.
        Marshal.Copy(fvec_ptr, fvec_native, 0 ,n);
	// Invoke the callback
        fcn (n, x_native, fvec_native, ref iflag);
		
	// Copy the callback outputs back to the original data
        Marshal.Copy(fvec_native, 0, fvec_ptr, n);
    } 

	#endregion // C05QC

#pragma warning restore 1591

	#region C05QD Return: Interface imports

	/// <summary>
	/// Communications structure for C05QD. An instance of this should constructed and passed to C05QD
	/// on the first call. Its members are then provided on subsequent calls.
	/// </summary>
	public class c05qdCommunications
	{
		/// <summary>
		/// n by 4 array created by the constructor alongside the saved-state arrays.
		/// </summary>
		internal double[,] w;
		internal int[] lwsav, iwsav;
		internal double[] rwsav;
		/// <summary>
		/// The lwsav and iwsav lengths are fixed at 5 and 17. lenrwsav depends on n and is set in
		/// the constructor.
		/// </summary>
		internal int lenlwsav = 5, leniwsav = 17, lenrwsav;
		/// <summary>
		/// The n the arrays were sized for. c05qd rejects any call with a different n, raising
		/// -3001.
		/// </summary>
		internal int constructorparam_n;

		private PrintManager.MessageLogger mlogger;
		/// <summary>
		/// Static, so one warning handler is shared by every instance of this class. Each
		/// constructor call resets it to PrintManager.Warning.
		/// </summary>
		private static PrintManager.MessageLogger warning;

		/// <summary>
		/// Constructor for the communications structure for C05QD
		/// </summary>
		/// <param name="n">Parameter from C05QD that was used to construct the communications structure</param>
		public  c05qdCommunications(int n)
		{
			warning = PrintManager.Warning;
			mlogger = PrintManager.Message;
			constructorparam_n = n;
			// rwsav grows with n: n = 3 gives 4*3+20 = 32 doubles.
			lenrwsav = 4*n+20;
			lwsav = new int[lenlwsav];
			iwsav = new int[leniwsav];
			rwsav = new double[lenrwsav];
			w = new double[n, 4];
		}

		/// <summary>
		/// Message handler for C05QD
		/// </summary>
		public  PrintManager.MessageLogger Message
		{
			get
			{
				return mlogger;
			}
			set
			{
				mlogger = value;
			}
		}

		/// <summary>
		/// Warning handler for C05QD
		/// </summary>
		public  PrintManager.MessageLogger Warning
		{
			get
			{
				return warning;
			}
			// Sets the shared static handler, so it applies to every c05qd communications instance
			// until the next constructor call resets it.
			set
			{
				warning = value;
			}
		}
	}
	#endregion // Interface
#pragma warning restore 1591

	#region C05QD: External Methods Delegates

	/// <summary>
	/// irevcm goes in and out by ref. fjac is the transposed local copy, passed in and out. iwsav
	/// and rwsav are the communications arrays; they and the caller's own arrays are the only
	/// things that persist between steps.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05QDFT
	(
	  ref int sorder,
      ref int irevcm,
      ref int n,
      [Out, In]
      double[] x,
      [Out, In]
      double[] fvec, 
      ref double xtol,
      ref int ml,
      ref int mu,
      ref double epsfcn,
      ref int mode,
	  [Out, In]
      double[] diag, 
      ref double factor,
	  [Out, In]
      double[,] fjac, 
      [Out, In]
      double[] r, [Out, In]
      double[] qtf, [Out, In]
      int[] iwsav, [Out, In]
      double[] rwsav, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05QD

	#region C05QD: User Callable

	/// <summary>
	/// C05QD is a reverse communication method that finds a solution of a system of n non-linear equations in n variables, with bounds ml and mu on the bandwidth of the Jacobian.
	/// </summary>
	public static void c05qd
	(
      ref int irevcm,
      int n,
      double[] x,
      double[] fvec, 
      double xtol,
      int ml,
      int mu,
      double epsfcn,
      int mode,
      double[] diag, 
      double factor,
      double[,] fjac,
      double[] r,
      double[] qtf, c05qdCommunications communications, out int ifail)
	{
			// irevcm is ref and the arrays belong to the caller, so only ifail needs a starting
			// value.
			ifail = 0;
			

		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;

              // A mismatch means the communications arrays were sized for a different problem. It
              // is rejected with -3001 before anything reaches the native side.
              if (n != communications.constructorparam_n)
              {
		throw new ZentaraException("parameter n passed into the    options/communications class constructor is invalid", -3001);
              }

              if (fjac.Length == 0 && n == 1) 
              {          
              }
              else {
                  // Unlike c05qc, fjac is checked before the call, because its contents are sent
                  // in. Both dimensions must be at least n, so a 3 by 2 array for n = 3 fails the
                  // second test.
                  if (fjac.GetLength(0)<n ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                  }
                  if (fjac.GetLength(1)<n ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                  }
                  if (n < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                  }
                  if (n < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                  }
              }
        // Rebuilt from the caller's fjac on every step. The native side sees only this copy, so
        // the matrix persists between steps solely in the caller's fjac.
        double[,] fjac_cased = new double[n, n];

        if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < n; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // Copying fjac[i2,i1] into fjac_cased[i1,i2] lays the matrix out column by
                    // column. For n = 2, fjac(0,1) goes to fjac_cased[1,0], which is memory offset
                    // 2.
                    fjac_cased[i1,i2] = fjac[i2,i1];
                }
            }
		#endregion // Safe Array Allocation

			ifail = 1;
             // Only iwsav and rwsav of the communications object are passed; its other arrays are
             // not used by this call.
             C05QDFT(ref sorder, ref irevcm, ref n, x, fvec, ref xtol, ref ml, ref mu, ref epsfcn, ref mode, diag, ref factor, fjac_cased, r, qtf, communications.iwsav, communications.rwsav, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05qd";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Tokenised the same way as in the direct wrappers.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// A non-integer code token sends control to the general catch with -9000.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99990" && mc_count == 3 && ifail == 15)
				        {
				           err_string = String.Format("On entry, mode = 2 and diag contained a non-positive element.");
				        }
				        else if (err_code == "99992" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99995" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99997" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99988" && mc_count == 4 && ifail == 5)
				        {
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} iterations.",mc[3].Value);
				        }
				        else if (err_code == "99989" && mc_count == 4 && ifail == 4)
				        {
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} Jacobian evaluations.",mc[3].Value);
				        }
				        else if (err_code == "99994" && mc_count == 4 && ifail == 14)
				        {
				           err_string = String.Format("On entry, factor = {0}.\n Constraint: factor > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99998" && mc_count == 4 && ifail == 17)
				        {
				           err_string = String.Format("On entry, mu = {0}.\n Constraint: mu >= 0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 16)
				        {
				           err_string = String.Format("On entry, ml = {0}.\n Constraint: ml >= 0.",mc[3].Value);
				        }
				        else if (err_code == "99991" && mc_count == 4 && ifail == 2)
				        {
				           // 99991 reports an invalid irevcm from mc[3] with ifail 2.
				           err_string = String.Format("On entry, irevcm = {0}.\n Constraint: irevcm = 0 , 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "1001" && mc_count == 4 && ifail == 13)
				        {
				           err_string = String.Format("On entry, mode = {0}.\n Constraint: mode = 1 , 2.",mc[3].Value);
				        }
				}
        // The returned irevcm decides whether to print. While a step asks the caller for more
        // work, a nonzero ifail is not printed.
        if ( irevcm == 0 )
				communications.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
/* Copy back to the original arrays and update the proxies	*/
        if (fjac.Length == 0 && n == 1) { }
        else {
            // The same dimension tests run again after the call, just before the copy back.
            if (fjac.GetLength(0) < n){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
            }
            if (fjac.GetLength(1) < n) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
            }
            if (n < 0){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
            }
            if (n < 0) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
            }
        }
/* Copy back to the original arrays and update the proxies	*/        
if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < n; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // This is the inverse of the earlier copy, so entries the native side did not
                    // change return to fjac unchanged.
                    fjac[i2,i1] = fjac_cased[i1,i2];
                }
            }
		}
		catch (ZentaraException zentaraEx)
		{
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05qd";
			// The handler comes from the shared static field, so a handler set through any c05qd
			// communications instance receives these messages.
			communications.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			ifail = -9000;
			string method_name = "c05qd";
			// -9000 for any other exception, reported through the communications handler.
			communications.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05QD
#pragma warning restore 1591

	#region C05RB Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate void C05RB_FCN (int n, double[] x, double[] fvec, double[,]  fjac, ref  int iflag);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate void C05RB_FCNH (C05RB_FCN fcn, ref  int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref  int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr, ref  int iflag);

	#endregion // Interface
#pragma warning restore 1591

	#region C05RB: External Methods Delegates

	/// <summary>
	/// The helper receives the Jacobian as a raw pointer plus ldfjac, while fcn works on a managed
	/// two-dimensional array. The helper converts between the two.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05RBFT
	(
	  ref int sorder,
	  C05RB_FCN fcn, 
	  C05RB_FCNH fcnh,
      ref int n,
      [Out, In]
      double[] x, [Out]
      double[] fvec, 
	  [Out]
      double[,] fjac, 
      ref int ldfjac,
      ref double xtol,
      [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05RB

	#region C05RB: User Callable

	/// <summary>
	/// C05RB finds a solution of a system of n non-linear equations in n variables; the supplied delegate fcn evaluates the functions and the Jacobian.
	/// </summary>
	public static void c05rb
	(
	  C05RB_FCN fcn, 
      int n,
      double[] x,
      double[] fvec, 
      double[,] fjac,
      double xtol, out int ifail)
	{
			// Only ifail is out. The results go into the caller's x, fvec and fjac.
			ifail = 0;
			

		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            int []iuser = new int[1];

            double []ruser = new double[1];

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;
// ldfjac is n. The helper relies on this, because it uses n as the stride when unpacking the
// Jacobian.
int ldfjac = n;

              // Rejects a negative n before the allocation, reporting -4000 rather than an
              // OverflowException.
              if (n < 0)
              {
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
              }
              if (ldfjac < 0)
              {
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
              }

        // n by ldfjac buffer that the native side fills; the caller's fjac is written only after
        // the call.
        double[,] fjac_cased = new double[n, ldfjac];

            C05RB_FCNH fcnh = new C05RB_FCNH(fcnh_c05rb_helper_delegate_method);
		#endregion // Safe Array Allocation

			ifail = 1;
             // The native call sees only fjac_cased. The caller's fjac is checked and filled only
             // after this call returns.
             C05RBFT(ref sorder, fcn, fcnh, ref n, x, fvec, fjac_cased, ref ldfjac, ref xtol, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05rb";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Tokens are runs of letters, digits, '-', '.' and '+' across the whole buffer.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99994" && mc_count == 3 && ifail == 2)
				        {
				           // The bound is 100*(n+1) here against 200*(n+1) in c05qb; for n = 4
				           // that is 500 calls.
				           err_string = String.Format("There have been at least 100*( n + 1) calls to fcn.\n Consider restarting the calculation from the point held in x.");
				        }
				        else if (err_code == "99995" && mc_count == 4 && ifail == 5)
				        {
				           err_string = String.Format("iflag was set negative in fcn.\n iflag = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99993" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99997" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99992" && mc_count == 3 && ifail == 4)
				        {
				           err_string = String.Format("The iteration is not making good progress.\n This failure exit may indicate that the system does not have a zero, or\n that the solution is very close to the origin\n (see the method documentation ).\n Otherwise, rerunning C05RB from a different starting point may avoid\n the region of difficulty.");
				        }
				        else if (mc_count == 3 && ifail == -999)
				        {
				           // Matches any code with three tokens once ifail is -999.
				           err_string = String.Format("Dynamic memory allocation failed.");
				        }
				}
    				// Every nonzero ifail produces a warning.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
/* Copy back to the original arrays and update the proxies	*/
        if (fjac.Length == 0 && n == 1) { }
        else {
            // Checks run after the call. The first dimension of fjac must be at least ldfjac and
            // the second at least n, otherwise -4000 is raised after the native results exist.
            if (fjac.GetLength(0) < ldfjac){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
            }
            if (fjac.GetLength(1) < n) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
            }
            if (ldfjac < 0){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
            }
            if (n < 0) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
            }
        }
/* Copy back to the original arrays and update the proxies	*/        
if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < ldfjac; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // With n = 3, fjac_cased[2,0] (memory offset 6) holds element (0,2) in column
                    // order and goes to fjac[0,2].
                    fjac[i1,i2] = fjac_cased[i2,i1];
                }
            }
		}
		catch (ZentaraException zentaraEx)
		{
		    // -4000 from the post-call checks replaces the native status here.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05rb";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			ifail = -9000;
			string method_name = "c05rb";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05RB
#pragma warning restore 1591

	#region C05RB: Helper Methods

	/// <summary>
	/// Converts between the native column-ordered Jacobian and the [i,j] array fcn uses. n*n
	/// doubles are copied out, element (i,j) is read from offset j*n+i, fcn runs, then fvec and the
	/// matrix are written back the same way. The ldfjac argument is not read; the stride used is n.
	/// </summary>
	private static void fcnh_c05rb_helper_delegate_method(C05RB_FCN fcn, ref int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr, ref int iflag)
    {
        // local helper class variables for C05RB
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double[] x_native = new double[n];
        double[] fvec_native = new double[n];
        // Fresh managed arrays on every callback, each sized from n.
        double[,] fjac_native = new double[n,n];
        double[] fjac_transpose_native = new double[n * n];
		
	// Copy the incoming callback data to double precision arrays to pass to the callback
        Marshal.Copy(x_ptr, x_native, 0 ,n);
        Marshal.Copy(fvec_ptr, fvec_native, 0 ,n);
        Marshal.Copy(fjac_transpose_ptr, fjac_transpose_native, 0 ,n * n);
		
		
        for (int i= 0; i <n; i++) {
            for (int j= 0; j <n; j++) {
                // With n = 3, fjac_native[2,1] comes from offset 1*3+2 = 5.
                fjac_native[i,j] = fjac_transpose_native[j * n + i];
            }
        }
	// Invoke the callback
        fcn (n, x_native, fvec_native, fjac_native, ref iflag);
		
        for (int i= 0; i <n; i++) {
            for (int j= 0; j <n; j++) {
                // Written back through the same index formula, so entries fcn leaves alone return
                // unchanged.
                fjac_transpose_native[j * n + i] = fjac_native[i,j];
            }
        }
	// Copy the callback outputs back to the original data
        Marshal.Copy(fvec_native, 0, fvec_ptr, n);
        // x is never copied back, so changes fcn makes to x do not reach the native side.
        Marshal.Copy(fjac_transpose_native, 0, fjac_transpose_ptr, n * n);
    } 

	#endregion // C05RB

#pragma warning restore 1591

	#region C05RC Return: Interface imports
	// General Access Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// A delegate representing a user-supplied method to be passed to methods.
	/// </summary>
	public delegate void C05RC_FCN (int n, double[] x, double[] fvec, double[,]  fjac, ref  int iflag);
	
	// Interface Delegates
	// ========================
#pragma warning restore 1591
	/// <summary>
	/// Delegate representing converted methods.
	/// </summary>
	private delegate void C05RC_FCNH (C05RC_FCN fcn, ref  int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref  int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr, ref  int iflag);

	#endregion // Interface
#pragma warning restore 1591

	#region C05RC: External Methods Delegates

	/// <summary>
	/// nfev and njev are out counters; r and qtf are the caller's arrays. ldfjac, maxfev, mode,
	/// factor and nprint are wrapper copies of by-value parameters.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05RCFT
	(
	  ref int sorder,
	  C05RC_FCN fcn, 
	  C05RC_FCNH fcnh,
      ref int n,
      [Out, In]
      double[] x, [Out]
      double[] fvec, 
	  [Out]
      double[,] fjac, 
      ref int ldfjac,
      ref double xtol,
      ref int maxfev,
      ref int mode,
	  [Out, In]
      double[] diag, 
      ref double factor,
      ref int nprint, out int nfev, out int njev,
	  [Out]
      double[] r, [Out]
      double[] qtf, [Out, In]
      int[] iuser, [Out, In]
      double[] ruser, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05RC

	#region C05RC: User Callable

	/// <summary>
	/// C05RC finds a solution of a system of n non-linear equations in n variables; the supplied delegate fcn evaluates the functions and the Jacobian.
	/// </summary>
	public static void c05rc
	(
	  C05RC_FCN fcn, 
      int n,
      double[] x,
      double[] fvec, 
      double[,] fjac,
      double xtol,
      int maxfev,
      int mode,
      double[] diag, 
      double factor,
      int nprint, out int nfev, out int njev,
      double[] r,
      double[] qtf, out int ifail)
	{
			// The three out parameters are set first so they are assigned even when an exception
			// skips the native call.
			nfev = 0;
			njev = 0;
			ifail = 0;
			

		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

            int []iuser = new int[1];

            double []ruser = new double[1];

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;
// ldfjac equals n, matching the stride the helper uses.
int ldfjac = n;

              if (n < 0)
              {
		// A negative n is reported as -4000 here, before the allocation would throw.
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
              }
              if (ldfjac < 0)
              {
		throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
              }

        // The local n by n buffer the native side writes; fjac is untouched until after the call.
        double[,] fjac_cased = new double[n, ldfjac];

            C05RC_FCNH fcnh = new C05RC_FCNH(fcnh_c05rc_helper_delegate_method);
		#endregion // Safe Array Allocation

			ifail = 1;
             // nfev and njev are written by the native call through out.
             C05RCFT(ref sorder, fcn, fcnh, ref n, x, fvec, fjac_cased, ref ldfjac, ref xtol, ref maxfev, ref mode, diag, ref factor, ref nprint, out nfev, out njev, r, qtf, iuser, ruser, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05rc";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// A non-integer code token becomes a -9000 failure in the general catch.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99992" && mc_count == 3 && ifail == 15)
				        {
				           err_string = String.Format("On entry, mode = 2 and diag contained a non-positive element.");
				        }
				        else if (err_code == "99993" && mc_count == 4 && ifail == 6)
				        {
				           err_string = String.Format("iflag was set negative in fcn.\n iflag = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99990" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99997" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99989" && mc_count == 4 && ifail == 4)
				        {
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} Jacobian evaluations.\nThis failure exit may indicate that the system does not have a zero, or\nthat the solution is very close to the origin\n (see the method documentation ).\nOtherwise, rerunning C05RC from a different starting point may avoid\nthe region of difficulty.",mc[3].Value);
				        }
				        else if (err_code == "99989" && mc_count == 4 && ifail == 5)
				        {
				           // 99989 serves both ifail 4 and 5. ifail decides whether mc[3] is read
				           // as Jacobian evaluations or iterations.
				           err_string = String.Format("The iteration is not making good progress,\nas measured by the improvement from the last {0}\niterations.\nThis failure exit may indicate that the system does not have a zero, or\nthat the solution is very close to the origin\n(see the method documentation ).\nOtherwise, rerunning C05RC from a different starting point may avoid\nthe region of difficulty.",mc[3].Value);
				        }
				        else if (err_code == "99995" && mc_count == 4 && ifail == 14)
				        {
				           err_string = String.Format("On entry, factor = {0}.\n Constraint: factor > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99996" && mc_count == 4 && ifail == 18)
				        {
				           err_string = String.Format("On entry, maxfev = {0}.\n Constraint: maxfev > 0.",mc[3].Value);
				        }
				        else if (err_code == "99991" && mc_count == 4 && ifail == 2)
				        {
				           err_string = String.Format("There have been at least maxfev calls to fcn:\n maxfev = {0}.\nConsider restarting the calculation from the final point held in x.",mc[3].Value);
				        }
				        else if (err_code == "1001" && mc_count == 4 && ifail == 13)
				        {
				           err_string = String.Format("On entry, mode = {0}.\n Constraint: mode = 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "-999" && mc_count == 3 && ifail == -999)
				        {
				           // Requires the literal -999 code token as well as ifail -999.
				           err_string = String.Format("Dynamic memory allocation failed.");
				        }
				}
    				// Printed for every nonzero ifail.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
/* Copy back to the original arrays and update the proxies	*/
        if (fjac.Length == 0 && n == 1) { }
        else {
            // Post-call check: fjac must be at least ldfjac by n. The empty-fjac case with n = 1
            // is exempt.
            if (fjac.GetLength(0) < ldfjac){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
            }
            if (fjac.GetLength(1) < n) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
            }
            if (ldfjac < 0){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
            }
            if (n < 0) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
            }
        }
/* Copy back to the original arrays and update the proxies	*/        
if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < ldfjac; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // Transposes the column-ordered buffer back into the caller's row-major fjac.
                    fjac[i1,i2] = fjac_cased[i2,i1];
                }
            }
		}
		catch (ZentaraException zentaraEx)
		{
		    // Dimension failures after the call report -4000 through this handler.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05rc";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// Any other exception yields -9000, with nfev and njev kept as set.
			ifail = -9000;
			string method_name = "c05rc";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05RC
#pragma warning restore 1591

	#region C05RC: Helper Methods

	/// <summary>
	/// Same conversion as the c05rb helper. The Jacobian is read from offset j*n+i, fcn is called,
	/// then fvec and the matrix are written back; x is not written back and ldfjac is not read.
	/// </summary>
	private static void fcnh_c05rc_helper_delegate_method(C05RC_FCN fcn, ref int n, IntPtr x_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr, ref int iflag)
    {
        // local helper class variables for C05RC
        int[] iuser=new int[1];


        // variables dependent on native method specification
        double[] x_native = new double[n];
        double[] fvec_native = new double[n];
        double[,] fjac_native = new double[n,n];
        double[] fjac_transpose_native = new double[n * n];
		
	// Copy the incoming callback data to double precision arrays to pass to the callback
        Marshal.Copy(x_ptr, x_native, 0 ,n);
        Marshal.Copy(fvec_ptr, fvec_native, 0 ,n);
        Marshal.Copy(fjac_transpose_ptr, fjac_transpose_native, 0 ,n * n);
		
		
        for (int i= 0; i <n; i++) {
            for (int j= 0; j <n; j++) {
                // With n = 2, fjac_native[1,0] is read from offset 0*2+1 = 1.
                fjac_native[i,j] = fjac_transpose_native[j * n + i];
            }
        }
	// Invoke the callback
        fcn (n, x_native, fvec_native, fjac_native, ref iflag);
		
        for (int i= 0; i <n; i++) {
            for (int j= 0; j <n; j++) {
                // Entries fcn does not change are written back with their original values.
                fjac_transpose_native[j * n + i] = fjac_native[i,j];
            }
        }
	// Copy the callback outputs back to the original data
        Marshal.Copy(fvec_native, 0, fvec_ptr, n);
        // Copies n*n doubles back; this relies on the native buffer holding at least that many
        // values, as ldfjac = n implies.
        Marshal.Copy(fjac_transpose_native, 0, fjac_transpose_ptr, n * n);
    } 

	#endregion // C05RC

#pragma warning restore 1591

	#region C05RD Return: Interface imports

	/// <summary>
	/// Communications structure for C05RD. An instance of this should constructed and passed to C05RD
	/// on the first call. Its members are then provided on subsequent calls.
	/// </summary>
	public class c05rdCommunications
	{
		/// <summary>
		/// Saved-state arrays. c05rd passes iwsav and rwsav to the native side on every step.
		/// </summary>
		internal int[] iwsav;
		internal double[] rwsav;
		/// <summary>
		/// leniwsav is fixed at 17; lenrwsav is set from n in the constructor.
		/// </summary>
		internal int leniwsav = 17, lenrwsav;
		/// <summary>
		/// c05rd compares this with its n and throws -3001 on a mismatch.
		/// </summary>
		internal int constructorparam_n;

		private PrintManager.MessageLogger mlogger;
		/// <summary>
		/// Static, and therefore shared by every c05rd communications instance. It is reset to
		/// PrintManager.Warning whenever one is constructed.
		/// </summary>
		private static PrintManager.MessageLogger warning;

		/// <summary>
		/// Constructor for the communications structure for C05RD
		/// </summary>
		/// <param name="n">Parameter from C05RD that was used to construct the communications structure</param>
		public  c05rdCommunications(int n)
		{
			warning = PrintManager.Warning;
			mlogger = PrintManager.Message;
			constructorparam_n = n;
			// n = 3 gives 4*3+10 = 22 doubles, ten fewer than c05qd's rwsav for the same n.
			lenrwsav = 4*n+10;
			iwsav = new int[leniwsav];
			rwsav = new double[lenrwsav];
		}

		/// <summary>
		/// Message handler for C05RD
		/// </summary>
		public  PrintManager.MessageLogger Message
		{
			get
			{
				return mlogger;
			}
			set
			{
				mlogger = value;
			}
		}

		/// <summary>
		/// Warning handler for C05RD
		/// </summary>
		public  PrintManager.MessageLogger Warning
		{
			get
			{
				return warning;
			}
			set
			{
				// Changes the shared handler for all c05rd communications instances at once.
				warning = value;
			}
		}
	}
	#endregion // Interface
#pragma warning restore 1591

	#region C05RD: External Methods Delegates

	/// <summary>
	/// fjac goes in and out as the transposed local copy. irevcm is ref. xtol, mode and factor are
	/// wrapper copies, while iwsav and rwsav carry the saved state between steps.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05RDFT
	(
	  ref int sorder,
      ref int irevcm,
      ref int n,
      [Out, In]
      double[] x,
      [Out, In]
      double[] fvec, 
	  [Out, In]
      double[,] fjac, 
      ref double xtol,
      ref int mode,
	  [Out, In]
      double[] diag, 
      ref double factor,
      [Out, In]
      double[] r, [Out, In]
      double[] qtf, [Out, In]
      int[] iwsav, [Out, In]
      double[] rwsav, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05RD

	#region C05RD: User Callable

	/// <summary>
	/// C05RD is a reverse communication method that finds a solution of a system of n non-linear equations in n variables, with the functions and the Jacobian supplied by the caller.
	/// </summary>
	public static void c05rd
	(
      ref int irevcm,
      int n,
      double[] x,
      double[] fvec, 
      double[,] fjac,
      double xtol,
      int mode,
      double[] diag, 
      double factor,
      double[] r,
      double[] qtf, c05rdCommunications communications, out int ifail)
	{
			// Only ifail needs a start value; the rest are ref parameters or caller arrays.
			ifail = 0;
			

		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;

              // Rejects a communications object built for a different n with -3001 before any
              // array work.
              if (n != communications.constructorparam_n)
              {
		throw new ZentaraException("parameter n passed into the    options/communications class constructor is invalid", -3001);
              }

              if (fjac.Length == 0 && n == 1) 
              {          
              }
              else {
                  // fjac is checked before the call because its contents are sent in. Both sides
                  // must be at least n unless fjac is empty and n is 1.
                  if (fjac.GetLength(0)<n ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                  }
                  if (fjac.GetLength(1)<n ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                  }
                  if (n < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                  }
                  if (n < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                  }
              }
        // Rebuilt from the caller's fjac on every step. The caller's array is where the Jacobian
        // is kept between steps.
        double[,] fjac_cased = new double[n, n];

        if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < n; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // Lays fjac out column by column: for n = 3, fjac(1,2) goes to
                    // fjac_cased[2,1], memory offset 7.
                    fjac_cased[i1,i2] = fjac[i2,i1];
                }
            }
		#endregion // Safe Array Allocation

			ifail = 1;
             // Only the two saved-state arrays come from the communications object.
             C05RDFT(ref sorder, ref irevcm, ref n, x, fvec, fjac_cased, ref xtol, ref mode, diag, ref factor, r, qtf, communications.iwsav, communications.rwsav, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05rd";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				// Tokens come from the whole buffer, so extra text changes mc_count.
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// A non-integer code token leads to -9000 through the general catch.
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "99992" && mc_count == 3 && ifail == 15)
				        {
				           err_string = String.Format("On entry, mode = 2 and diag contained a non-positive element.");
				        }
				        else if (err_code == "99994" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("No further improvement in the solution is possible.\n xtol is too small: xtol = {0}.",mc[3].Value);
				        }
				        else if (err_code == "99997" && mc_count == 4 && ifail == 12)
				        {
				           err_string = String.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99999" && mc_count == 4 && ifail == 11)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.",mc[3].Value);
				        }
				        else if (err_code == "99990" && mc_count == 4 && ifail == 5)
				        {
				           err_string = String.Format("The iteration is not making good progress,\nas measured by the improvement from the last {0}\niterations.\nThis failure exit may indicate that the system does not have a zero, or\nthat the solution is very close to the origin\n(see the method documentation ).\nOtherwise, rerunning C05RD from a different starting point may avoid\nthe region of difficulty.",mc[3].Value);
				        }
				        else if (err_code == "99991" && mc_count == 4 && ifail == 4)
				        {
				           err_string = String.Format("The iteration is not making good progress, as measured by the improvement\n from the last {0} Jacobian evaluations.\nThis failure exit may indicate that the system does not have a zero, or\nthat the solution is very close to the origin\n (see the method documentation ).\nOtherwise, rerunning C05RD from a different starting point may avoid\nthe region of difficulty.",mc[3].Value);
				        }
				        else if (err_code == "99996" && mc_count == 4 && ifail == 14)
				        {
				           err_string = String.Format("On entry, factor = {0}.\n Constraint: factor > 0.0.",mc[3].Value);
				        }
				        else if (err_code == "99993" && mc_count == 4 && ifail == 2)
				        {
				           // The allowed irevcm values listed here include 3, one more than in the
				           // c05qd text.
				           err_string = String.Format("On entry, irevcm = {0}.\n Constraint: irevcm = 0 , 1 , 2 , 3.",mc[3].Value);
				        }
				        else if (err_code == "1001" && mc_count == 4 && ifail == 13)
				        {
				           err_string = String.Format("On entry, mode = {0}.\n Constraint: mode = 1 , 2.",mc[3].Value);
				        }
				}
        // A warning appears only when the returned irevcm is 0. Intermediate steps report through
        // ifail alone.
        if ( irevcm == 0 )
				communications.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
/* Copy back to the original arrays and update the proxies	*/
        if (fjac.Length == 0 && n == 1) { }
        else {
            // The checks repeat after the call, before the copy back.
            if (fjac.GetLength(0) < n){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
            }
            if (fjac.GetLength(1) < n) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
            }
            if (n < 0){
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
            }
            if (n < 0) {
                throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
            }
        }
/* Copy back to the original arrays and update the proxies	*/        
if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < n; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    // Inverse of the copy made before the call, so the caller's fjac ends up
                    // holding the native result in row-major form.
                    fjac[i2,i1] = fjac_cased[i1,i2];
                }
            }
		}
		catch (ZentaraException zentaraEx)
		{
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05rd";
			// The shared static handler receives the message.
			communications.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			ifail = -9000;
			string method_name = "c05rd";
			// -9000 fallback, also reported through the shared handler.
			communications.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}

	#endregion // C05RD
#pragma warning restore 1591

	#region C05ZD Return: Interface imports
	#endregion // Interface
#pragma warning restore 1591

	#region C05ZD: External Methods Delegates

	/// <summary>
	/// x, fvec, fjac and fvecp are marked as inputs, and xp and err as outputs. fjac is passed only
	/// as the transposed copy and is never copied back. mode, m and n are wrapper copies of
	/// by-value parameters.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void C05ZDFT
	(
	  ref int sorder,
      ref int mode,
      ref int m,
      ref int n,
      [In]
      double[] x,
      [In]
      double[] fvec,
	  [In]
      double[,] fjac,
      [Out]
      double[] xp,
      [In]
      double[] fvecp,
      [Out]
      double[] err, byte[] errbuf, int errbuf_len, ref int ifail);
	#endregion // C05ZD

	#region C05ZD: User Callable

	/// <summary>
	/// C05ZD checks the user's calculation of the first derivatives (Jacobian) of m functions in n unknowns.
	/// </summary>
	public static void c05zd
	(
      int mode,
      int m,
      int n,
      double[] x,
      double[] fvec,
      double[,] fjac,
      double[] xp,
      double[] fvecp,
      double[] err,
 out int ifail)
	{
			// ifail is the only out parameter; xp and err are arrays the caller allocates.
			ifail = 0;
			

		try
		{
		#region Safe Array Allocations
		// Dummy arguments
		// ================
				  byte[] errbuf; int errbuf_len;
		                 errbuf = new byte[200];
		                 errbuf_len= 200;

/* Compute bounds and lengths of cased arrays	*/
int sorder =  1;

              // fjac must be at least m by n. It is checked before the call because its contents
              // are sent in, and the check is skipped when fjac is empty and n is 1.
              if (fjac.Length == 0 && n == 1) 
              {          
              }
              else {
                  if (fjac.GetLength(0)<m ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                  }
                  if (fjac.GetLength(1)<n ) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                  }
                  // A negative m passes the GetLength comparison, since any length is at least a
                  // negative number, and is caught by this sign test instead.
                  if (m < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                  }
                  if (n < 0) {
			throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                  }
              }
        // The shape is n by m, the transpose of fjac. For m = 2 and n = 3, fjac(1,2) goes to
        // fjac_cased[2,1], memory offset 5, which is its column-order position in a 2 by 3 matrix.
        double[,] fjac_cased = new double[n, m];

        // If either dimension of fjac is 0, nothing is copied and the native call receives a
        // zero-filled buffer.
        if (fjac.GetLength(0)>0 && fjac.GetLength(1)>0) 
            for (int i2=0; i2 < m; i2++) {
                for (int i1=0; i1 < n; i1++) {
                    fjac_cased[i1,i2] = fjac[i2,i1];
                }
            }
		#endregion // Safe Array Allocation

			ifail = 1;
             // No copy back follows. xp and err are the caller's arrays handed to the native call.
             C05ZDFT(ref sorder, ref mode, ref m, ref n, x, fvec, fjac_cased, xp, fvecp, err, errbuf, errbuf_len, ref ifail);
			// Error handling
			// ==============
			if (ifail != 0)
			{
				string err_string="";
				
				string method_name = "c05zd";
				
				// Build the error message string from the error components
				// --------------------------------------------------------
				ASCIIEncoding encoding = new ASCIIEncoding (  );
				string temp_string = encoding.GetString (  errbuf  );
				MatchCollection mc = Regex.Matches(temp_string, @"[a-zA-Z0-9---.\+]+");
				// Tokens are runs of letters, digits, '-', '.' and '+'.
				int mc_count = mc.Count;
				
				if(ifail == -399)
					err_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				
				// Match string to decipher text segments
				else if (mc_count > 2)
				{
				// get the error code
				string err_code = mc[1].Value;

				// The single-digit codes 1, 2 and 3 pair with ifail 1, 2 and 3 and report mode, m
				// and n from mc[3].
				int err_code_dec = Int32.Parse(err_code, System.Globalization.NumberStyles.Integer);
				// match text message to error code
				        if (err_code == "1" && mc_count == 4 && ifail == 1)
				        {
				           err_string = String.Format("On entry, mode = {0}.\n Constraint: mode = 1 , 2.",mc[3].Value);
				        }
				        else if (err_code == "3" && mc_count == 4 && ifail == 3)
				        {
				           err_string = String.Format("On entry, n = {0}.\n Constraint: n >= 1.",mc[3].Value);
				        }
				        else if (err_code == "2" && mc_count == 4 && ifail == 2)
				        {
				           err_string = String.Format("On entry, m = {0}.\n Constraint: m >= 1.",mc[3].Value);
				        }
				}
    				// Every nonzero ifail is printed, matched or not.
    				PrintManager.Warning("\n  Message \n" + err_string + "\n    Call to    " + method_name + " returned with ifail = " + ifail + "\n");
			}
		}
		catch (ZentaraException zentaraEx)
		{
		    // -4000 from the dimension checks before the call arrives here.
		    ifail = zentaraEx.ErrorNumber;
			string method_name = "c05zd";
			PrintManager.Warning("\n  Message : " + zentaraEx.Message + "\n   Call to   " + method_name + " returned with ifail " + ifail + "\n");
		}
		
		catch (Exception ex)
		{
			// -9000 for any other exception, including index failures in the transpose loop.
			ifail = -9000;
			string method_name = "c05zd";
			PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + method_name + " returned with ifail -9000, execution failed. " );
		}
	}
	#endregion // C05ZD
#pragma warning restore 1591
}  // class
#pragma warning restore 1591
} // namespace
