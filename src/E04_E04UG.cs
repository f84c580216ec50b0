/*
 * Bridges managed code to a native constrained-minimization routine. e04ug takes the user's
 * constraint and objective callbacks, problem arrays and options. It reduces start to one
 * upper-case character and packs start, names and the routine name into fixed-width byte arrays.
 * It then calls the native entry point together with two helper delegates. During the solve, the
 * native code calls back through the helpers, which copy unmanaged buffers into managed arrays,
 * run confun or objfun, and copy the results back. When ifail comes back non-zero, the wrapper
 * tokenizes the native message buffer, maps it to readable text and sends that text to
 * options.Warning.
 */
namespace TalteRia
{
	public static partial class E04
	{
		/// <summary>
		/// Native entry point. Arguments passed by ref, and arrays marked Out, can be rewritten by
		/// the native code, and the caller sees those changes. Each byte array for character data
		/// travels with an explicit length, because the native side reads fixed-width text rather
		/// than terminated strings. The saved-workspace arrays from the options object are passed
		/// straight through, so solver state held there belongs to that options instance.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "E04UGFT")]
		private static extern void E04UGFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, E04.E04UG_CONFUN confun, E04.E04UG_CONFNH confnh, E04.E04UG_OBJFUN objfun, E04.E04UG_OBJFNH objfnh, ref int n, ref int m, ref int ncnln, ref int nonln, ref int njnln, ref int iobj, ref int nnz, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] double[] a, [System.Runtime.InteropServices.In] int[] ha, [System.Runtime.InteropServices.In] int[] ka, [System.Runtime.InteropServices.In] double[] bl, [System.Runtime.InteropServices.In] double[] bu, byte[] start, int start_len, ref int nname, [System.Runtime.InteropServices.In] byte[] names_byteArray, int names_element_len, ref int ns, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] double[] xs, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] int[] istate, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] double[] clamda, out int miniz, out int minz, out int ninf, out double sinf, out double obj, [System.Runtime.InteropServices.Out] int[] iz, ref int leniz, [System.Runtime.InteropServices.Out] double[] z, ref int lenz, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] int[] iuser, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] double[] ruser, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] int[] lwsav_boolean_int_array, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] int[] iwsav, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] double[] rwsav, byte[] routine_name, int routine_name_len, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// E04UGF minimizes an arbitrary smooth function subject to constraints (which may include simple bounds on the variables,
		/// linear constraints and nonlinear constraints).
		/// <para>
		/// The user must provide a subroutine (confun) to calculate the values of the nonlinear constraint functions and an
		/// objective subroutine (objfun) to calculate the value of the nonlinear objective function.
		/// </para>
		/// <para>
		/// ifail will be returned as zero if E04UGF terminates successfully; otherwise error messages are issued.
		/// </para>
		/// </summary>
		public static void e04ug(E04UG_CONFUN confun, E04UG_OBJFUN objfun, int n, int m, int ncnln, int nonln, int njnln, int iobj, int nnz, double[] a, int[] ha, int[] ka, double[] bl, double[] bu, string start, int nname, string[] names, ref int ns, double[] xs, int[] istate, double[] clamda, out int miniz, out int minz, out int ninf, out double sinf, out double obj, int[] iz, double[] z, e04ugOptions options, out int ifail)
		{
			// The out parameters are assigned before the try block. C# requires them to be
			// definitely assigned on every exit path, including the two catch blocks, which return
			// without calling the native routine.
			miniz = 0;
			minz = 0;
			ninf = 0;
			sinf = 0.0;
			obj = 0.0;
			ifail = 0;

			try
			{
			// The native routine writes its diagnostic text into this 200-byte buffer. The
			// buffer's capacity is passed alongside it as messageLength.
			byte[] message = new byte[200];
			int messageLength = 200;
			// leniz is taken from the real length of iz, so the native code always receives the
			// true capacity of the caller's array. Error code 12 reports the case where this
			// length is too small.
			int lenizInt = iz.GetLength(0);
			// These one-element arrays fill the iuser and ruser positions of the native call. The
			// helper methods below receive pointers for these positions as well.
			int[] ifailpointer = new int[1];
			double[] derrorPointer = new double[1];

			// An empty start becomes a single blank. Otherwise only the first character is kept,
			// upper-cased, so "warm" becomes "W". This matches the one-byte width given as
			// start_len.
			if (start.Length == 0)
			{
				start = " ";
			}
			else
			{
				start = start.Substring(0, 1).ToUpper();
			}

			string zentaraRoutineName = "E04UGF";
			
			#region Initialise variables for marhalling data
			byte[] Temp_start = new byte[1];
			// Encodes the normalized start into a one-byte buffer for the native call.
			byte[] start_byteArray = ZentaraUtils.GetByteArrayFromString(start, 1, Temp_start);

			byte[] Temp_routine_name = new byte[6];
			byte[] routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(zentaraRoutineName, 6, Temp_routine_name);

			// lenz is derived from the actual length of z, just as leniz is. Error code 13 reports
			// when z is too short.
			int lenzInt = z.GetLength(0);
			int start_len = 1;
			// Each name takes exactly 8 bytes, so the packed buffer holds nname * 8 bytes; for
			// example, nname = 3 gives 24 bytes.
			int names_element_len = 8;
			int routine_name_len = 6;

			byte[] Temp_names = new byte[nname * 8];
			byte[] names_byteArray = ZentaraUtils.GetByteArrayFromStringArray(names, nname, 8, Temp_names);

			#endregion

			#region
			// The helper delegates adapt the native callback signature, which uses raw pointers,
			// to the managed confun and objfun delegates. The native routine receives both each
			// user callback and its matching helper.
			E04UG_CONFNH confnh_e04ug_helper_delegate = new E04UG_CONFNH(confnh_e04ug_helper_delegate_method);
			E04UG_OBJFNH objfnh_e04ug_helper_delegate = new E04UG_OBJFNH(objfnh_e04ug_helper_delegate_method);
			#endregion

				// ifail is passed by ref, so the value 1 set here is what the native routine sees
				// as its incoming ifail. The native routine overwrites it with the exit status.
				ifail = 1;
E04UGFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, confun,confnh_e04ug_helper_delegate, objfun,objfnh_e04ug_helper_delegate, ref n, ref m, ref ncnln, ref nonln, ref njnln, ref iobj, ref nnz, a, ha, ka, bl, bu, start_byteArray, start_len, ref nname, names_byteArray, names_element_len, ref ns, xs, istate, clamda, out miniz, out minz, out ninf, out sinf, out obj, iz, ref lenizInt, z, ref lenzInt, ifailpointer, derrorPointer, options.lwsav, options.iwsav, options.rwsav, routine_name_byteArray, routine_name_len, message, messageLength, ref ifail);
				if (ifail != 0)
				{
					string errorMessage = "";
					string zentaraRoutineCallingString = "e04ug";
					System.Text.ASCIIEncoding asciiEnc = new System.Text.ASCIIEncoding();
					// The whole 200-byte buffer is decoded, including any trailing bytes the
					// native code did not fill. The regex below keeps only the runs of characters
					// it accepts.
					string message_splitting_on_whitespace = asciiEnc.GetString(message);
					// Splits the message into tokens. The second token, mc[1], is treated as the
					// error code, and tokens from mc[3] onward are the values substituted into the
					// text. Each branch below also requires an exact token count, so a message
					// with an unexpected shape leaves errorMessage empty.
					System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(message_splitting_on_whitespace, @"[a-zA-Z0-9---.\+]+");
					int sizeOfMc = mc.Count;
					// -399 is checked first, using ifail alone, before any token is read.
					if ( ifail == -399 ) 
					  { errorMessage = string.Format( "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Quorvex|Quorvex Toolkit for .NET in the program files menu.\n The Quorvex Toolkit for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");  } else
					if ((sizeOfMc > 2))
					{
					// The code is compared as a string, so "1" and "10" never match each other.
					// The same code means different things under different ifail values.
					string errorCode = mc[1].Value;

					// If the second token is not an integer, int.Parse throws, and the general
					// catch below then sets ifail to -9000.
					int Number=int.Parse(errorCode);
					// Example: ifail = 7 with six tokens and code "10" selects the iobj message,
					// filled from mc[3], mc[4] and mc[5]. Code "10" with five tokens matches no
					// branch.
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==1) {  errorMessage = string.Format( "Infeasible problem, nonlinear infeasibilities minimized."); } else
					if ((errorCode) == "2"&&sizeOfMc==3 &&ifail==1) {  errorMessage = string.Format( "No feasible point for the nonlinear constraints."); } else
					if ((errorCode) == "3"&&sizeOfMc==3 &&ifail==1) {  errorMessage = string.Format( "No feasible point for the linear constraints."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==2) {  errorMessage = string.Format( "The problem is unbounded (or badly scaled)."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==3) {  errorMessage = string.Format( "Violation Limit exceeded. The problem may be unbounded."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==4) {  errorMessage = string.Format( "Major Iteration Limit exceeded."); } else
					if ((errorCode) == "2"&&sizeOfMc==3 &&ifail==4) {  errorMessage = string.Format( "Minor Iteration Limit exceeded."); } else
					if ((errorCode) == "3"&&sizeOfMc==3 &&ifail==4) {  errorMessage = string.Format( "Iteration Limit exceeded."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==5) {  errorMessage = string.Format( "Feasible solution, but requested accuracy could not be achieved."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==6) {  errorMessage = string.Format( "The value of the optional parameter Superbasics Limit is too small."); } else
					if ((errorCode) == "1"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, start = '{0}'.\n Constraint: start = C , W." ,mc[3].Value); } else
					if ((errorCode) == "10"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, iobj = {0}, ncnln = {1}\nand m = {2}.\n Constraint: ncnln < iobj <= m.", mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "11"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, nname = {0}, n = {1}\nand m = {2}.\n Constraint: nname = 1 or nname = n + m." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "12"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, leniz = {0}, n = {1}\nand m = {2}.\n Constraint: leniz >= Math.Max(500,( m + n))." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "13"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, dimension of array z = {0}.\n Constraint: dimension of array z >= 500." ,mc[3].Value); } else
					if ((errorCode) == "14"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, m = {0} and\n ha[({1})-1] = {2}.\n Constraint: 1 <= ha[j] <= m for all j." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "15"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, ka[(1)-1] = {0}.\n Constraint: ka[(1)-1] = 1." ,mc[3].Value); } else
					if ((errorCode) == "16"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, n + 1 = {0}, ka[( n + 1)-1] = {1}\nand nnz + 1 = {2}.\n Constraint: ka[( n + 1)-1] = nnz + 1." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "17"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, ka[({0})-1] = {1}.\n Constraint: ka[j] >= 1 for all j." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "18"&&sizeOfMc==7 &&ifail==7) {  errorMessage = string.Format( "On entry, m = {0}, ka[(j + 1)-1] = {1} and\n ka[(j)-1] = {2}, for j = {3}.\n Constraint: 0 <= ka[j + 1] - ka[j] <= m for all j.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); } else
					if ((errorCode) == "19"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, duplicate element found in row {0},\ncolumn {1}.", mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "2"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, n = {0}.\n Constraint: n >= 1." ,mc[3].Value); } else
					if ((errorCode) == "20"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, start = C and\n istate[({0})-1] = {1}.\n Constraint: if start = C then istate[i] >= 0 for all i." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "21"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, start = C and\n istate[({0})-1] = {1}.\n Constraint: if start = C then istate[i] <= 5 for all i." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "22"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, start = W and\n istate[({0})-1] = {1}.\n Constraint: if start = W then istate[i] >= 0 for all i." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "23"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, start = W and\n istate[({0})-1] = {1}.\n Constraint: if start = W then istate[i] <= 3 for all i." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "24"&&sizeOfMc==7 &&ifail==7) {  errorMessage = string.Format( "On entry, n = {0},\n iobj = {1},\n bl[( n + Math.Abs( iobj) )-1] = {2} and\nbigbnd = {3}.\n Constraint: bl[( n + Math.Abs( iobj) )-1] <= ( - bigbnd).", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); } else
					if ((errorCode) == "25"&&sizeOfMc==7 &&ifail==7) {  errorMessage = string.Format( "On entry, n = {0},\n iobj = {1},\n bu[( n + Math.Abs( iobj) )-1] = {2} and\nbigbnd = {3}.\n Constraint: bu[( n + Math.Abs( iobj) )-1] >= bigbnd.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); } else
					if ((errorCode) == "26"&&sizeOfMc==8 &&ifail==7) {  errorMessage = string.Format( "On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value); } else
					if ((errorCode) == "27"&&sizeOfMc==8 &&ifail==7) {  errorMessage = string.Format( "On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value); } else
					if ((errorCode) == "3"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, m = {0}.\n Constraint: m >= 1." ,mc[3].Value); } else
					if ((errorCode) == "4"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, nnz = {0}, n = {1}\nand m = {2}.\n Constraint: 1 <= nnz <= n* m." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "5"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, ncnln = {0} and\n m = {1}.\n Constraint: 0 <= ncnln <= m." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "6"&&sizeOfMc==5 &&ifail==7) {  errorMessage = string.Format( "On entry, nonln = {0} and\n n = {1}.\n Constraint: 0 <= nonln <= n." ,mc[3].Value, mc[4].Value); } else
					if ((errorCode) == "7"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, ncnln = 0 and njnln = {0}.\n Constraint: if ncnln = 0 then nonln = 0." ,mc[3].Value); } else
					if ((errorCode) == "8"&&sizeOfMc==6 &&ifail==7) {  errorMessage = string.Format( "On entry, njnln = {0}, n = {1}\nand ncnln = {2}.\n Constraint: if ncnln > 0 then 1 <= njnln <= n." ,mc[3].Value, mc[4].Value, mc[5].Value); } else
					if ((errorCode) == "9"&&sizeOfMc==4 &&ifail==7) {  errorMessage = string.Format( "On entry, iobj = {0}.\n Constraint: iobj >= ( - 1)." ,mc[3].Value); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==8) {  errorMessage = string.Format( "Method objfun appears to be giving incorrect gradients."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==9) {  errorMessage = string.Format( "Method confun appears to be giving incorrect gradients."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==10) {  errorMessage = string.Format( "Current point cannot be improved upon."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==11) {  errorMessage = string.Format( "Numerical error in trying to satisfy the linear constraints."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==12) {  errorMessage = string.Format( "Not enough integer workspace for the basis factors."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==13) {  errorMessage = string.Format( "Not enough real workspace for the basis factors."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==14) {  errorMessage = string.Format( "The basis is singular after 15 factorization attempts."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==15) {  errorMessage = string.Format( "Not enough integer workspace to start solving the problem."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==16) {  errorMessage = string.Format( "Not enough real workspace to start solving the problem."); } else
					if ((errorCode) == "1"&&sizeOfMc==3 &&ifail==-1) {  errorMessage = string.Format( "Constraint and objective values could not be calculated."); } else
					if (sizeOfMc == 3 && ifail == -999) {  errorMessage = string.Format( "Dynamic memory allocation failed."); } 
					}
					// The report goes to the options' warning logger even when no branch matched.
					// In that case the text carries only the ifail value.
					PrintManager.MessageLogger print_rec = options.Warning;
					print_rec("\n  Message \n" + errorMessage + "\n    Call to    " + zentaraRoutineCallingString + " returned with ifail = " + ifail + "\n");
				}
			}
			catch (ZentaraException zentaraExp)
			{
				// A ZentaraException supplies its own error number, which becomes the returned
				// ifail.
				ifail = zentaraExp.ErrorNumber;
				string zentaraRoutineCallingString;
				zentaraRoutineCallingString = "e04ug";
				PrintManager.MessageLogger print_rec = options.Warning;
				print_rec("\n  Message : " + zentaraExp.Message + "\n   Call to   " + zentaraRoutineCallingString + " returned with ifail " + ifail + "\n");
			}
			catch (System.Exception e)
			{
				// Any other exception, such as a parse or marshalling failure, is reported with
				// ifail fixed at -9000.
				ifail = -9000;
				string zentaraRoutineCallingString;
				zentaraRoutineCallingString = "e04ug";
				PrintManager.MessageLogger print_rec = options.Warning;
				print_rec("\n  Message : " + e.Message + "\n    Call to   " + zentaraRoutineCallingString + " returned with ifail -9000, execution failed. ");
			}
		}
		

	/// <summary>
	/// Callback for the nonlinear constraints. The native code supplies the counts and pointers.
	/// The method copies x (njnln values), f (ncnln) and fjac (nnzjac) into managed arrays, then
	/// calls confun. mode is passed by ref, so confun can change it and the native side sees the
	/// new value.
	/// </summary>
	private static void confnh_e04ug_helper_delegate_method ( E04.E04UG_CONFUN confun, ref int mode, ref int ncnln , ref int njnln , ref int nnzjac , System.IntPtr x_ptr, System.IntPtr f_ptr, System.IntPtr fjac_ptr, ref int nstate, System.IntPtr iuser_ptr, System.IntPtr ruser_ptr)
	{
// Array sizes come from the counts the native code passes in. A count of zero gives an empty
// array, and the matching Copy then transfers nothing.
double[] x = new double[njnln];
double[] f = new double[ncnln];
double[] fjac = new double[nnzjac];

// The incoming contents of f and fjac are copied as well as x, so confun starts from the values
// the native buffers already hold.
System.Runtime.InteropServices.Marshal.Copy( x_ptr, x, 0, njnln);
System.Runtime.InteropServices.Marshal.Copy( f_ptr, f, 0, ncnln);
System.Runtime.InteropServices.Marshal.Copy( fjac_ptr, fjac, 0, nnzjac);

			confun(ref mode,ncnln,njnln,nnzjac,x,f,fjac,nstate);

// Only f and fjac are written back. Any change confun makes to x stays in the managed copy.
System.Runtime.InteropServices.Marshal.Copy( f, 0, f_ptr, ncnln);
System.Runtime.InteropServices.Marshal.Copy( fjac, 0, fjac_ptr, nnzjac);
}

	/// <summary>
	/// Callback for the nonlinear objective. x and objgrd both have nonln elements. objf is a ref
	/// double, so objfun writes the objective value straight through to the native caller.
	/// </summary>
	private static void objfnh_e04ug_helper_delegate_method ( E04.E04UG_OBJFUN objfun, ref int mode, ref int nonln , System.IntPtr x_ptr, ref double objf, System.IntPtr objgrd_ptr, ref int nstate, System.IntPtr iuser_ptr, System.IntPtr ruser_ptr)
	{
double[] x = new double[nonln];
double[] objgrd = new double[nonln];

// objgrd is copied in before the call so that objfun receives the gradient buffer's current
// contents.
System.Runtime.InteropServices.Marshal.Copy( x_ptr, x, 0, nonln);
System.Runtime.InteropServices.Marshal.Copy( objgrd_ptr, objgrd, 0, nonln);

			objfun(ref mode,nonln,x,ref objf,objgrd,nstate);

// Only the gradient is copied back to native memory. objf has already been updated by reference,
// and x is not returned.
System.Runtime.InteropServices.Marshal.Copy( objgrd, 0, objgrd_ptr, nonln);
}
	}
}
