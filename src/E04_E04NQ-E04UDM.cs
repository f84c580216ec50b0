using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TalteRia
{
/// <summary>
/// E04 : Minimizing or Maximizing a Function
/// </summary>
public static partial class E04
{
	/// <summary>
	/// e04nqf solves linear and quadratic programming problems including sparse problems of the form
	/// </summary>
	/// <param name="start">Indicates whether a basis file was loaded by the calling program before calling e04nq with start =  'B'.</param>
	/// <param name="qphx">qphx must return <i>Qx</i>for a given vector <i>x</i>, where <i>Q</i>is the matrix of second derivatives of a positive semi-definite quadratic objective function<i>f</i>. If there is no quadratic objective, e04nqf.pyf includes a dummy routine qphx which can be used as the actual argument.See below for more details.</param>
	/// <param name="m">The number <i>m</i>of general constraints (linear or quadratic). Note that this includes the linear objective row (the <i>n</i>-vector <i>c^Tx</i>), if any, and the quadratic objective <i>q(x)</i>, if any. If the objective function is non-linear, it is treated as a non-linear constraint, since it is involved in the definition of the gradient.</param>
	/// <param name="n">The number <i>n</i>of decision variables <i>x_j</i> Constraint: n \geq 1 .</param>
	/// <param name="ne">The number of nonzero elements in acol. Constraint: 1 \leq ne \leq n (m+1) .</param>
	/// <param name="nname">The number of column names provided (the value 1 is allowed for convenience when there are no names). Constraint: nname =  1  or  n+m .</param>
	/// <param name="lenc">Define L as the length of the character array ccon that is passed into the routine. L must be at least  max(1,nname+(n+m)*lenc)  . Then ccon should contain, in positions 1 to  nname  of ccon, the column names and, in positions  nname+1  to L, the names of the rows. The value of lenc must be such that no name contains more than lenc  nonblank characters.</param>
	/// <param name="ncolh">Indicates that the first ncolh  columns of the Jacobian make a non-zero contribution to the Hessian of the Lagrangian. ncolh  must be an upper bound on the number of nonzero rows in the Q associated with qphx. If there are non-linearities in the constraints, ncolh  should be as large as possible. Otherwise, ncolh  may usually be set to zero.</param>
	/// <param name="iobj">If the <i>i</i>th row is a free row containing the nonlinear terms of the objective function, iobj =  i   0 \leq iobj \leq m . For example, if the objective row is free, set iobj =  1 . If there is no nonlinear term in the objective function, set iobj = 0 . Note: e04nq assumes that the <i>i</i>th row of the Jacobian is nonlinear.</param>
	/// <param name="objadd">The constant added to the objective to give the internal objective. (Often 0.0 is appropriate.)</param>
	/// <param name="prob">A character string. A name used for the problem. (Padded with blanks, if necessary, internally to e04nq before calling the e04nqf.pyf routine.)</param>
	/// <param name="acol">The nonzeros in the columns of the linear constraint matrix and the linear part of the objective function vector c, i.e., the vector of coefficients of the linear terms in the objective function)(ignoring the objective row). Thus a nonlinear objective row in the constraints may contain both nonlinear and linear terms. Length is ne .</param>
	/// <param name="inda">If k=loca(j), loca(j)+1, \ldots, loca(j + 1)-1 the entries acol(k) and inda(k) are the coefficient and row index of the nonzero in the <i>j</i>th column. The row index for an element of the objective function vector c should be given as  0  or  iobj ; in either case it will be ignored. Constraint: 1 \leq inda(k) \leq m+1, k = 1, 2, \ldots, ne .</param>
	/// <param name="loca">A set of pointers to the beginning of each column. The number of nonzeros in the <i>j</i>th column, for  j=1,2, \ldots, n  is given by loca(j+1)-loca(j), where loca(n+1)  must be set equal to  ne+1 . You need only supply the leading n elements of the array loca, from loca  (1)  to loca  (n)  (for consistency with previous specifications, loca(n +1) must also be defined as above, although it is not used). Constraint: loca(1)=1 and loca(j+1) \ge loca(j), j =  1,2, \ldots, n .</param>
	/// <param name="bl">The lower bounds  l_j  on the variables and slacks. To specify a nonexistent lower bound (i.e.,  l_j= -\infty ), set bl  (j)  \leq encode(2.0E+20 , infbnd,cw) , where infbnd is the value of the optional parameter Infinite_bound . Constraint: bl  (j)  \leq bu  (j) .</param>
	/// <param name="bu">The upper bounds  u_j  on the variables and slacks. To specify a nonexistent upper bound (i.e.,  u_j=\infty ), set bu  (j)  \geq encode(2.0E+20 , infbnd,cw) , where infbnd is the value of the optional parameter Infinite_bound . Constraint: bu  (j)  \geq bl  (j) .</param>
	/// <param name="c">The non-zero elements of the linear part of the objective row. ( c  is not normally used when sixm  is specified through a call to qphx For  j = 1,2,...,n , c_j must specify an element of the objective function gradient vector associated with the variable x  (j) .  Constraint: if iobj  = 0 on entry, c_j  defines the linear part of the objective row.Otherwise c_iobj  defines the linear part of the non-linear objective row.</param>
	/// <param name="names">An optional array of character strings to be used to identify the problem in the solution output.Each name must be at most lenc characters long . Only one character should be used to pad each name, and then only if lenc exceeds the length of the name. (By default, internally to e04nq, if nname has its default value of 1, the array x is printed with the tags 'V' and 'C'. If nname=n+m, each entry of x is printed with the appropriate name from names.)</param>
	/// <param name="helast">See hs .</param>
	/// <param name="hs">helast  is an array of length  n+m  which is used ony when start  = 'W' . hs must be an array of length  n+m . The status of the variables when a feasible solution is available. If start=  'B' , the values in the array hs give the internal value of the state of the problem. If x_j (a variable or slack) is basic, hs  (j)=0 , while if it is at its lower or upper bound, hs  (j)=1  or 2 respectively. Note that this order is different from other routines in e04. e04nq uses zero based arrays with origin zero. Constraints:hs  (j)=0, 1  or  2  (j=1,2, \ldots,n+m) . If start = 'B' ,  only the first m  entries in the array hs are used. If start  =  'W' , helast  and hs are not required.  However, they must still be supplied since they are arguments to the e04nq.pyf routine.</param>
	/// <param name="x">If start = 'W' , then the array  x must contain an initial estimate of the solution. On exit, the array x contains the final solution.</param>
	/// <param name="pi">pi is not  referenced if start= 'C' .  It is an array of length m  which contains, on exit, the values of the dual variables, such that pi  (i)  is the multiplier for the constraint whose value is contained in  rc(i), for  i = 1,2, \ldots, m . (See rc .)</param>
	/// <param name="rc">rc  is not  referenced if start =  'C' .  It is an array of length n+m which contains, on exit, the reduced costs i.e., the differences between the gradient of the objective function associated with variable x_j and the dual variable value), for  j = 1,2, \ldots, n+m . The ordering of the rc  contents corresponds to the order in which you provided the bounds in the array bl and bu . (See pi .)</param>
	/// <param name="ns">Set ns = 0 ,  unless options.e04nqoptions.Major_Iteration_Limit was set before calling e04nq, in which case set ns  equal to the value of that parameter's value. The iteration at which the optimum is reached (the number of iterations performed). Or the iteration of the last feasible BS factorization.</param>
	/// <param name="ninf">Contains the number of constraints still violated at the solution, and hence the number of indices <i>j</i>, for <i>j=1,2,\ldots, n+m</i>, such that bl(j) is violated by more than the value of the optional parameter Feasibility_Tolerance .</param>
	/// <param name="sinf">Gives the sum of the infeasibilities at the final solution.</param>
	/// <param name="obj">Gives the value of the quadratic program objective function at the final iterate.</param>
	/// <param name="ifail">Before entry ifail  must be assigned a value. For users not familiar with this parameter (described in the specifications  of the routine in the library manual), the recommended value is  -1  for e04nq.pyf. On successful exit ifail  provides more detailed information about the exit condition (see Errors and Warnings below). On exit unless the routine detects an error and sets ifail  \neq 0 . See document.</param>
	public static void e04nq(String start, E04.E04NQ_QPHX qphx, Int32 m, Int32 n, Int32 ne, Int32 nname, Int32 lenc, Int32 ncolh, Int32 iobj, Double objadd, String prob, double[] acol, Int32[] inda, Int32[] loca, double[] bl, double[] bu, double[] c, string[] names, Int32[] helast, Int32[] hs, double[] x, double[] pi, double[] rc, ref int ns, out int ninf, out Double sinf, out Double obj, E04.e04nqOptions options, out int ifail)
	{
		ninf = 0;
		sinf = 0.0;
		obj = 0.0;
		ifail = 0;

		//--------Consolidate the temporary variables--------//
		byte[] errbuf;
		Int32 errbuf_len;
		byte[] start_byteArray;
		Int32 start_element_len;
		int lencu; 
		int leniu; 
		int lenru; 
		int lencw; 
		int leniw; 
		int lenrw; 
		Int32 cuser_element_len;
		byte[] cuser;
		Int32[] iuser;
		Double[] ruser;
		Int32 cw_element_len;
		byte[] prob_byteArray;
		Int32 prob_element_len;
		byte[] names_byteArray;
		Int32 names_element_len;
		//--------Consolidate the temporary variables--------//


		//--------Consolidate the delegate helpers--------//
		E04.E04NQ_QPHXH qphxh_temp;
		//--------Consolidate the delegate helpers--------//


		try
		{
			// Native code writes its diagnostic text into this fixed 200-byte buffer; the text is
			// decoded and split into tokens further down to build the warning message.
			errbuf = new byte[200];
			errbuf_len = 200;
			// The native routine reads start as a single character, so only a one-byte buffer is
			// passed.
			start_byteArray = new byte[1];
			start_element_len = 1; 
			// The user workspaces cuser, iuser and ruser are one-element placeholders with
			// matching lengths of 1; the managed callback never forwards them to qphx.
			cuser_element_len = 8; 
			cuser = new byte[8]; 
			iuser = new Int32[1]; 
			ruser = new Double[1]; 
			// Each element of options.cw is an 8-byte character item, which is why lencw below
			// divides the byte length by 8.
			cw_element_len = 8; 
			prob_byteArray = new byte[8];
			prob_element_len = 8; 
			// Names are packed as fixed 8-byte slots, so the buffer holds nname of them; with
			// nname = 1 it is a single 8-byte slot.
			names_byteArray = new byte[nname*8];
			names_element_len = 8; 
			// An empty start becomes a blank instead of failing in Substring; the native side then
			// rejects it with its own start-value error.
			if(start.Length == 0)
			{
				start = " ";
			}
			else
			{
				// Only the first character counts, and it is upper-cased so that "b", "c" and "w"
				// are accepted like "B", "C" and "W".
				start =  start.Substring(0,1).ToUpper();
			}
			start_byteArray = ZentaraUtils.GetByteArrayFromString(start, 1, start_byteArray);
			// The problem name is cut or padded to exactly 8 bytes to fit the fixed-width
			// character argument.
			prob_byteArray = ZentaraUtils.GetByteArrayFromString(prob, 8, prob_byteArray);
			lencu = 1; 
			leniu = 1; 
			lenru = 1; 
			// Workspace lengths are taken from the option arrays at call time, so they always
			// match what is actually passed.
			lencw = options.cw.Length/8; 
			leniw = options.iw.Length; 
			lenrw = options.rw.Length; 
			names_byteArray = ZentaraUtils.GetByteArrayFromStringArray(names, nname, 8, names_byteArray);
			// The native side calls this helper, which turns raw pointers into managed arrays
			// before calling the user's qphx.
			qphxh_temp = new E04.E04NQ_QPHXH(qphxh_e04nq_helper_delegate_method);
			// ifail is in/out: the native routine reads this entry value and overwrites it on
			// exit.
			ifail = 1;



			E04NQFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, start_byteArray, start_element_len, qphx, qphxh_temp, ref m, ref n, ref ne, ref nname, ref lenc, ref ncolh, ref iobj, ref objadd, prob_byteArray, prob_element_len, acol, inda, loca, bl, bu, c, names_byteArray, names_element_len, helast, hs, x, pi, rc, ref ns, out ninf, out sinf, out obj, cuser, cuser_element_len, ref lencu, iuser, ref leniu, ruser, ref lenru, options.cw, cw_element_len, ref lencw, options.iw, ref leniw, options.rw, ref lenrw, errbuf, errbuf_len, ref ifail);

			if(ifail != 0)
			{
				String message = "";
				String function = "e04nq";
				ASCIIEncoding encoding = new ASCIIEncoding();
				string tempstring = encoding.GetString(errbuf);
				// The buffer is split into tokens. Token 1 holds the native message code and
				// tokens 3 onward hold its arguments, so the token count tells which message
				// layout was produced.
				MatchCollection matches  = Regex.Matches(tempstring,"[a-zA-Z0-9---.\\+]+");
				int cntr = matches.Count;	
				// The licence case is tested before the token count, because its text does not
				// follow the code-and-arguments layout.
				if(ifail == -399)
				{
					message = String.Format("Licence Key not found :\n"+ 
						" The installation creates a 'Request or install license key' menu item \n"+
						" under ZENTARA|TalteRia for .NET in the program files menu.\n"+
						" The TalteRia for .NET requires you to get the licence before you start using it.\n"+
						" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else
					if(cntr > 2)
				{
					String tempstr = matches[1].Value;
					// Parsing the code throws if token 1 is not an integer; the general catch
					// below then reports ifail = -9000.
					Int32 errornumber = Int32.Parse(tempstr);

					// Each branch requires the code, the token count and ifail together. If any
					// one differs, no branch matches and the message stays empty, but the warning
					// is still raised.
					if(tempstr == "1000" && cntr == 3 && ifail==1)
					{
						message = String.Format("Initialization method the method rtnrefs1 has not been called.");
					}
					else
						if(tempstr == "10011"&& cntr == 4 && ifail == 1)
					{
						// For a code with one argument, cntr is 4 and the value is matches[3]. For
						// example, the tokens code, sep and 12 would report a cw dimension of 12.
						message = String.Format("On entry, dimension of array cw = {0}.\n Constraint: dimension of array cw >= 600.", matches[3].Value);
					}
					else
						if(tempstr == "10012"&& cntr == 4 && ifail == 1)
					{
						message = String.Format("On entry, dimension of array iw = {0}.\n Constraint: dimension of array iw >= 600.", matches[3].Value);
					}
					else
						if(tempstr == "10013"&& cntr == 4 && ifail == 1)
					{
						message = String.Format("On entry, dimension of array rw = {0}.\n Constraint: dimension of array rw >= 600.", matches[3].Value);
					}
					else
						if(tempstr == "997"&& cntr == 4 && ifail == 2)
					{
						message = String.Format("On entry, start = '{0}'.\n Constraint: start = B , C , W.", matches[3].Value);
					}
					else
						if(tempstr == "10031"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, m = {0}.\n Constraint: m >= {1}.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "10032"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, n = {0}.\n Constraint: n >= {1}.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "1004"&& cntr == 6 && ifail == 2)
					{
						message = String.Format("On entry, ne = {0}, n = {1} and\n m = {2}.\n Constraint: 1 <= ne <= n* m.", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "1005"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, lenc = {0} and\n n = {1}.\n Constraint: 0 <= lenc <= n.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "1006"&& cntr == 3 && ifail == 2)
					{
						message = String.Format("An error has occurred in the basis package, perhaps indicating incorrect\n"+
							"setup of arrays inda and loca.\n"+
							"Set the optional parameter Print File and examine the output carefully for\n"+
							"further information.");
					}
					else
						if(tempstr == "1007"&& cntr == 3 && ifail == 2)
					{
						message = String.Format("An error has occurred in the basis package, perhaps indicating incorrect\n"+
							"setup of arrays inda and loca.\n"+
							"Set the optional parameter Print File and examine the output carefully for\n"+
							"further information.");
					}
					else
						if(tempstr == "1008"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, ncolh = {0} and\n n = {1}.\n Constraint: 0 <= ncolh <= n.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "1010"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, iobj = {0} and\n m = {1}.\n Constraint: 0 <= iobj <= m.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "1009"&& cntr == 6 && ifail == 2)
					{
						message = String.Format("On entry, nname = {0}, n = {1} and\n m = {2}.\n Constraint: nname = 1 or n + m.", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "1011"&& cntr == 8 && ifail == 2)
					{
						message = String.Format("On entry, loca[(1)-1] = {0},\n loca[({1})-1] = {2},\n ne = {3}.\n Constraint: loca[(1)-1] = 1 or loca[({4})-1] = ne + 1.",  matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value, matches[7].Value);
					}
					else
						if(tempstr == "1012"&& cntr == 6 && ifail == 2)
					{
						message = String.Format("On entry, row index {0} in inda[({1})-1]\nis outside the range 1 to m = {2}.", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "1013"&& cntr == 5 && ifail == 2)
					{
						message = String.Format("On entry, ne is not equal to the number of nonzeros in acol.\n ne = {0}, nonzeros in acol = {1}.", matches[3].Value, matches[4].Value);
					}
					else
						if(tempstr == "1014"&& cntr == 6 && ifail == 2)
					{
						message = String.Format("On entry, bounds bl and bu for {0} are equal and infinite:\n bl = bu = {1} and infbnd = {2}.", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "1015"&& cntr == 6 && ifail == 2)
					{
						message = String.Format("On entry, bounds for {0} are inconsistent.\n bl = {1} and bu = {2}.", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "1016"&& cntr == 7 && ifail == 2)
					{
						message = String.Format("On entry, bounds bl and bu for {0}{1} are\nequal and infinite.\n bl = bu = {2} and infbnd = {3}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value);
					}
					else
						if(tempstr == "1017" && cntr == 7 && ifail == 2)
					{
						message = String.Format("On entry, bounds for {0}{1} are\ninconsistent.\n bl = {2} and bu = {3}.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value);
					}
					else
						if(tempstr == "1018" && cntr == 3 && ifail == 2)
					{
						message = String.Format("Basis file dimensions do not match this problem.");
					}
					else
						if(cntr == 3 && ifail == 3)
					{
						message = String.Format("The requested accuracy could not be achieved.");
					}
					else
						if(cntr == 3 && ifail == 4)
					{
						message = String.Format("Weak solution found – the solution is not unique.");
					}
					else
						if(tempstr == "11" && cntr == 3 && ifail == 5)
					{
						message = String.Format("The linear constraints appear to be infeasible.");
					}
					else
						if(tempstr == "12" && cntr == 3 && ifail == 5)
					{
						message = String.Format("The problem appears to be infeasible.\n"+
							"The linear equality constraints could not be satisfied.");
					}
					else
						if(tempstr == "13" && cntr == 3 && ifail == 5)
					{
						message = String.Format("The problem appears to be infeasible.\n"+
							"Nonlinear infeasibilites have been minimized.");
					}
					else
						if(cntr == 3 && ifail == 5)
					{
						message = String.Format("The problem appears to be infeasible.\n"+
							"Infeasibilites have been minimized.");
					}
					else
						if(tempstr == "21" && cntr == 3 && ifail == 6)
					{
						message = String.Format("The problem appears to be unbounded.\n"+
							"The objective function is unbounded.");
					}
					else
						if(cntr == 3 && ifail == 6)
					{
						message = String.Format("The problem appears to be unbounded.\n"+
							"The constraint violation limit has been reached.");
					}
					else
						if(tempstr == "31" && cntr == 3 && ifail == 7)
					{
						message = String.Format("Iteration limit reached.");
					}
					else
						if(cntr == 3 && ifail == 7)
					{
						message = String.Format("Major iteration limit reached.");
					}
					else
						if(cntr == 3 && ifail == 8)
					{
						message = String.Format("The value of the optional parameter Superbasics Limit is too small.");
					}
					else
						if(cntr == 3 && ifail == 9)
					{
						message = String.Format("The basis is singular after several attempts to factorize it\n(and add slacks where necessary).");
					}
					else
						if(cntr == 3 && ifail == 10)
					{
						message = String.Format("Numerical difficulties have been encountered and no further progress\n"+
							"can be made.");
					}
					else
						if(cntr == 3 && ifail == 11)
					{
						message = String.Format("Error in qphx: the QP Hessian is indefinite.");
					}
					else
						if(cntr == 6 && ifail == 12)
					{
						// This is the only solver-failure message with three arguments, so cntr
						// must be 6.
						message = String.Format("Internal memory allocation failed when attempting to obtain workspace sizes\n{0}, {1} and\n{2}. Please contact Orvane .", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(cntr == 3 && ifail == 13)
					{
						message = String.Format("Internal memory allocation was insufficient. Please contact Orvane .");
					}
					else
						if(cntr == 3 && ifail == 14)
					{
						message = String.Format("An error has occurred in the basis package, perhaps indicating incorrect\n"+
							"setup of arrays inda and loca.\n"+
							"Set the optional parameter Print File and examine the output carefully for\n"+
							"further information.");
					}
					else
						if(cntr == 3 && ifail == 15)
					{
						message = String.Format("An unexpected error has occurred.\n"+
							"Set the optional parameter Print File and examine the output carefully for\n"+
							"further information.");
					}
				}
				// A warning goes through the options object for any nonzero ifail, whether or not
				// a matching message was found.
				options.Warning("\n  Message \n"+message+"\n    Call to    "+ function+ " returned with ifail = "+ifail+"\n");
			}

		}
		catch(ZentaraException ex)
		{
			// Wrapper-raised errors keep their own error number as ifail; any other exception is
			// reported as -9000.
			ifail = ex.ErrorNumber;
			String function = "e04nq";
			options.Warning("\n  Message : "+ex.Message +"\n   Call to   "+function+ " returned with ifail "+ifail +"\n");
		}
		catch(System.Exception sex)
		{
			ifail = -9000;
			String function = "e04nq";
			options.Warning("\n  Message : "+sex.Message +"\n    Call to   "+function+ " returned with ifail -9000, execution failed. " );
		}
	}

	/// <summary>
	/// This is the bridge between native and managed code. Exactly ncolh doubles are copied in each
	/// way, so the native vectors must hold at least ncolh elements.
	/// </summary>
	private static void qphxh_e04nq_helper_delegate_method(E04.E04NQ_QPHX qphx, ref int ncolh, IntPtr x_ptr, IntPtr hx_ptr, ref int nstate, IntPtr cuser_ptr, int cuser_element_len, ref int lencu, IntPtr iuser_ptr, ref int leniu, IntPtr ruser_ptr, ref int lenru) 
	{
		// Copy from pointers to temporary arrays
		double[] x_temp = new double [ncolh];
		double[] hx_temp = new double [ncolh];
		// hx is copied in as well as x, so qphx sees the current native contents of hx before it
		// overwrites them.
		System.Runtime.InteropServices.Marshal.Copy(x_ptr, x_temp, 0, ncolh);
		System.Runtime.InteropServices.Marshal.Copy(hx_ptr, hx_temp, 0, ncolh);

		// Call the function. Note that you can overwrite the
		// values in the temporary arrays.
		qphx(ncolh, x_temp, hx_temp, nstate);

		// Copy the temporary arrays back to the pointers on exit
		System.Runtime.InteropServices.Marshal.Copy(hx_temp, 0, hx_ptr, ncolh);
	}

	/// <summary>
	/// e04pcf solves the linear least-squares problem with bounds on the variables and general constraints where <i>A</i> is an <i>m</i> by <i>n</i> matrix, <i>b</i> is an <i>m</i>-vector and <i>x</i> is an <i>n</i>-vector. <i>x</i> can either be a vector of <i>arbitrary</i> variables, each component of which may be free, fixed, have one or two bounds on its value; or a vector of <i>nonnegative</i> variables, each component of which has at least an explicit lower bound of zero.<br />
	/// It is possible to recover dual variables only when problem is feasible (i.e., when <i>inform</i> is returned at <i>0</i> or <i>4</i>)
	/// </summary>
	/// <param name="itype">If <i>A</i> is to be treated as dense, <i>itype</i> should be set to <i>0</i>.
	/// If there are zeros in the matrix that you wish to exploit by using special linear algebra techniques in the routine, <i>itype</i> should be set to <i>1</i>. 
	/// If <i>A</i> is the null matrix (for example, if your problem has no general constraints), <i>itype</i> should be set to <i>2</i>. 
	/// If the problem is to find a nonnegative solution <i>x</i> of <i>Ax≈b</i>, <i>itype</i> should be set to <i>-1</i> and all arrays relating to variable bounds (<i>bl</i>, <i>bu</i>, <i>w</i>) are dummy arrays and need not be set. 
	/// </param>
	/// <param name="m">The number of rows of the matrix <i>A</i>. </param>
	/// <param name="n">The number of columns of the matrix <i>A</i>. 
	/// </param>
	/// <param name="a">If itype = 0 , lda  must be at least m , and  a  must be a two-dimensional array the first dimension of which is lda . In this case, the  (i,j) th element of  A  must be stored in  a  (i,j) , for  i = 1,2, \ldots, m  and  j = 1,2, \ldots, n .</param>
	/// <param name="b">The right-hand side  b  of the general constraints.</param>
	/// <param name="bl">If   itype=0 ,1 , or 2 , bl must be a one-dimensional array of dimension at least  (n+m) . In this case,  bl  (j)  must be set to the lower bound for  x_j , for  j = 1,2, \ldots, n ; if there are no bounds beforehand. To specify a nonexistent lower bound (i.e., l_j = - \infty ), set  bl  (j)  \leq -bigbnd , where bigbnd is the value of the optional parameter Infinite Bound  .If  itype=2 ,  bl(n+i)  must be set to the lower bound for the  i th general constraint (i.e., the  i th row), for  i = 1,2, \ldots, m ; if there are no bounds beforehand. To specify a nonexistent lower bound (i.e.,  l_{n+i} = - \infty ), set  bl(n+i) \leq -bigbnd .If itype = -1 ,  bl  is a dummy parameter: it is not referenced and a note to that effect should be written where the actual or assumed argument is substituted for the introduction of the library.
	/// </param>
	/// <param name="bu">If   itype=0 ,1 , or 2 , bl must be a one-dimensional array of dimension at least  (n+m) . In this case,  bu  (j)  must be set to  the upper bound for  x_j , for  j = 1,2, \ldots, n ; if there are no bounds beforehand. To specify a nonexistent upper bound (i.e.,  u_j= \infty ), set  bu  (j)  \geq bigbnd , where bigbnd is the value of the optional parameter Infinite Bound . There are four other cases worth note.
	/// 1.  If a variable is fixed,  bl  (j) = bu  (j) ;
	/// 2. If a variable has no lower bound (bl  (j)  \leq -bigbnd ) and no upper bound (bu  (j)  \geq bigbnd ), it may be treated as a variable having no nonnegativity bound;
	/// 3. If a variable is a slack that has been added to a row of the matrix  A  (see note below on equality constraints),  bl  (j)  must be set to zero, and  bu  (j)  to  bigbnd , or bu  (j)  equal to zero and bl  (j)  to -bigbnd (for a  \geq  or  \leq  inequality respectively);
	/// 4. If a variable is an artificial variable used ony to help start the solution process,  bl  (j)  and  bu  (j)  must both be set to zero. In this release of the library, all problems must contain at least one general constraint, and the routine always adds  m  slack variables and start-up artificial variables as necessary.If  itype=2 ,  bu(n+i)  must be set to the upper bound for the  i th general constraint (i.e., the  i th row), for  i = 1,2, \ldots, m ; if there are no bounds beforehand. To specify a nonexistent upper bound (i.e.,  u_j^' = \infty ), set  bu(n+i) \geq bigbnd .If itype = -1 ,  bu  is a dummy parameter: it is not referenced and a note to that effect should be written where the actual or assumed argument is substituted for the introduction of the library.
	/// </param>
	/// <param name="tol">The tolerance  \tau  to be used in assessing the feasibility of the constraints at the solution. A summary of the weightings used in the convergence tests is given in the routine description. For the initial choice of  \tau , moderately stringent accuracy requirements are suggested; one possibility is
	/// tol =  \sqrt{\epsilon}  , for problems whose function values are believed not to be sensitive to perturbations in the variables in the neighbourhood of values satisfying the constraints, and
	/// =  \epsilon^{\frac{2}{3}}  otherwise, where  \epsilon  is the machine precision. 
	/// 
	/// Users requiring less refined answers should specify  \tau  as some larger value.
	/// </param>
	/// <param name="x">If   itype=0 ,1 , or 2 ,the array x is  not referenced on entry.The final solution [sets of values of  x  (j)  for  j = 1,2, \ldots, n+m , i.e., sets of values of both the original and the general (slack) problem variables].If  itype= -1 ,  x  must be a one-dimensional array of dimension at least m .  x_i  must be set to an estimate of the solution of the problem for  i = 1,2, \ldots, m .You are advised to set the elements of  x  in such a way that they are non-negative and  Ax \approx b , if possible.The final solution [sets of values of  x  (j)   i.e., sets of values of both the original and the general (slack) problem variables]. </param>
	/// <param name="ifail">A positive value of ifail  indicates an exit from e04pcf than one due to a failure to satisfy the constraints (see Section 6). Users unfamiliar with this parameter should refer to Chapter P01 for details. Before entry ifail  must be assigned a value. Unless the routine detects an error, ifail is returned as  0 on successful exit.Value Explanation1No constraints are satisfied: the problem is infeasible.2The problem cannot be satisfied: regardless of the values of the variables, the bounds on the slacks cannot be satisfied.3No further progress can be made: there are no degrees of freedom associated with the current working set. See Section 4.2 of the routine description for further details.4Constraints are not satisfied: the problem is regarded as infeasible, and some nonzero residuals remain. See Section 6 for further explanation of this behaviour.6The maximum number of LU file updates has been reached before the routine has converged to the solution.
	///  
	/// All other values are faults.</param>
	public static void e04pc(Int32 itype, Int32 m, Int32 n, Double[,] a, Double[] b, Double[] bl, Double[] bu, Double tol, Double[] x, out Double rnorm, out Int32 nfree, Double[] w, Int32[] indx, out Int32 ifail)
	{
		// The outputs are zeroed first, so they have defined values even when an exception occurs
		// before the native call.
		rnorm = 0;
		nfree = 0;
		ifail = 0;

		//--------Consolidate the temporary variables--------//
		byte[] errbuf;
		Int32 errbuf_len;
		byte[] routine_name_byteArray;
		Int32 routine_name_element_len;
		int j, k;
		double[,] a_temp;
		int temp_lda;
		//--------Consolidate the temporary variables--------//

		try {
			errbuf = new byte[200];
			errbuf_len = 200;
			String function = "E04PCF";
			// The native routine receives its own name as a fixed 6-character field.
			routine_name_byteArray = new byte[6 ];
			routine_name_element_len = 6; 
			routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(function, 6, routine_name_byteArray);
			// The leading dimension handed to native code is m, so a must have at least m rows.
			temp_lda = m;
			// An empty a with n = 1 skips the shape checks. The copy loops below are also guarded
			// on both dimensions being nonzero, so no element is then read.
			if (a.Length == 0 && n == 1)
				; /* No action, length of 'a' is 0 and 'a' is referenced in n */
			else
			{
				if(a.GetLength(0) < temp_lda)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				};
				if(a.GetLength(1) < n)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				};
				if(temp_lda < 0)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				};
				if (n < 0)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				};
			};
			// The native routine expects column-major storage, so a is transposed into a_temp of
			// shape n by m. For example, with m = 2 and n = 3, a[1,2] is stored in a_temp[2,1].
			a_temp = new double[n,temp_lda];
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
			{
				for(k = 0; k<temp_lda; k++)
				{
					for(j =0 ; j < n; j++)
					{
						a_temp[j,k] = a[k,j];
					}
				}
			}
			// As in e04nq, ifail is passed in by reference and holds the native exit code
			// afterwards.
			ifail = 1;

			E04PCFT(ref itype, ref m, ref n, a_temp, ref temp_lda, b, bl, bu, ref tol, x, out rnorm, out nfree, w, indx, routine_name_byteArray, routine_name_element_len, errbuf, errbuf_len, ref ifail);

			if(ifail != 0)
			{
				String message = "";
				String function1 = "e04pc";
				ASCIIEncoding encoding = new ASCIIEncoding();
				string tempstring = encoding.GetString(errbuf);
				MatchCollection matches  = Regex.Matches(tempstring,"[a-zA-Z0-9---.\\+]+");
				int cntr = matches.Count;
				// The licence case is checked before the token count, just as in e04nq.
				if(ifail == -399)
				{
					message = String.Format("Licence Key not found :\n"+ 
						" The installation creates a 'Request or install license key' menu item \n"+
						" under ZENTARA|TalteRia for .NET in the program files menu.\n"+
						" The TalteRia for .NET requires you to get the licence before you start using it.\n"+
						" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else
					if(cntr > 2)
				{
					String tempstr = matches[1].Value;
					// A non-numeric token 1 makes Parse throw, which ends up as ifail = -9000 in
					// the catch below.
					Int32 errornumber = Int32.Parse(tempstr);

					// The message is chosen only when the code, the token count and ifail all
					// agree; otherwise it stays empty.
					if(tempstr == "-999" && cntr == 3 && ifail==-999)
					{
						message = String.Format("Dynamic memory allocation failed.");
					}
					else
						if(tempstr == "99995" && cntr == 3 && ifail == 2)
					{
						message = String.Format("The method failed to converge in 3*n iterations. This is not expected.\n"+
							"Please contact Orvane .");
					}
					else
						if(tempstr == "99993" && cntr == 4 && ifail == 1)
					{
						message = String.Format("On entry, m = {0}.\n Constraint: m >= 0.", matches[3].Value);
					}
					else
						if(tempstr == "99992" && cntr == 4 && ifail == 1)
					{
						message = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", matches[3].Value);
					}
					else
						if(tempstr == "99994"&& cntr == 6 && ifail == 1)
					{
						message = String.Format("On entry, when i = {0},\n bl[(i)-1] = {1} and\n bu[(i)-1] = {2}.\n Constraint: bl[(i)-1] <= bu[(i)-1].", matches[3].Value, matches[4].Value, matches[5].Value);
					}
					else
						if(tempstr == "99998"&& cntr == 5 && ifail == 1)
					{
						message = String.Format("On entry, m = {0} and\nfirst dimension of array a = {1}.\n Constraint: first dimension of array a >= m.", matches[3].Value, matches[4].Value);
					};
				}
				// The e04pc warnings go through the global PrintManager, because this routine
				// takes no options object.
				PrintManager.Warning("\n  Message \n"+message+"\n    Call to    "+ function1+ " returned with ifail = "+ifail+"\n");
			}
			// The shape checks are repeated before the copy-back, so a is only written when it can
			// hold m by n elements.
			if (a.Length == 0 && n == 1)
				; /* No action, length of 'a' is 0 and 'a' is referenced in n */
			else
			{
				if(a.GetLength(0) < temp_lda)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				};
				if(a.GetLength(1) < n)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				};
				if(temp_lda < 0)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				};
				if (n < 0)
				{
					throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				};
			};
			// Transposing back copies the native results into the caller's row-major array a.
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
			{
				for(k = 0; k<temp_lda; k++)
				{
					for(j =0 ; j < n; j++)
					{
						a[k,j] = a_temp[j,k];
					}
				}
			}
		}
		catch(ZentaraException ex)
		{
			// Any error raised by the wrapper keeps its own number; every other exception becomes
			// -9000.
			ifail = ex.ErrorNumber;
			String function = "e04pc";
			PrintManager.Warning("\n  Message : "+ex.Message +"\n   Call to   "+function+ " returned with ifail "+ifail +"\n");
		}
		catch(System.Exception sex)
		{
			ifail = -9000;
			String function = "e04pc";
			PrintManager.Warning("\n  Message : "+sex.Message +"\n    Call to   "+function+ " returned with ifail -9000, execution failed. " );
		}
	}

	/// <summary>
	/// e04udm is a user-supplied routine for e04ucf.  If there are nonlinear constraints then e04udm must compute: 
	/// <blockquote><p>The value of  <i>c_i(x)</i> for each value of  <i>i</i>.</p>
	/// <p>The prescribed gradients of  <i>c_i(x)</i> for each value of <i>i</i>.</p></blockquote>
	/// </summary>
	/// <param name="mode">e04udm  must evaluate whichever of  <i>c_i(x)</i>, or its first derivatives, are specified by  <i>needc</i> (or all of them if needc is not referenced).
	/// 
	/// <i>mode</i>=2
	/// </param>
	/// <param name="ncnln">The number of nonlinear constraints defined by e04udm ; typically, some subset of the  <i>m</i>general constraints of the problem (e04ugs and e04uhs specify the general constraints as a whole). Constraint: 1 \leq ncnln \leq m .</param>
	/// <param name="n">The number of variables of the problem. Constraint:  n \geq 1 .</param>
	/// <param name="needc">Elements of needc  specify the values  i for which  c_i(x) and/or its first derivatives (depending on the value of mode ) must be evaluated at  x . e04udm should evaluate only those which are specified, and may evaluate the others if this is more convenient. If mode=2  only the specified first derivatives need be assigned.</param>
	/// <param name="x"> x_j , for  j = 1,2, \ldots, n , the variables at which the problem functions are to be evaluated.</param>
	/// <param name="c">The value of  c_i , for  i = 1,2,...,ncnln .</param>
	/// <param name="cjac">The vectors  \nabla c_i(x) stored by rows in cjac . Thus  c_{\mbox{i,j}} =\frac{\partial  c_i}{\partial x_j} (x), for i = 1,2, \ldots, ncnln and j = 1,2, \ldots, n .</param>
	/// <param name="nstate">nstate  allows the user to communicate to e04udm  whether it is being called from e04ucf  or elsewhere. Optionally the routine may use this information.</param>
	public static void e04udm(ref Int32 mode, Int32 ncnln, Int32 n, Int32[] needc, Double[] x, Double[] c, Double[,] cjac, Int32 nstate)
	{
		// This assignment only rebinds the local parameter, so the caller's c, cjac and mode are
		// left as they were passed in.
		c = new double[1];
		return;
	}
}
}
