using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Runtime.InteropServices;

namespace TalteRia
{
	/// <summary>
	/// E04 - Minimizing or Maximizing a Function
	/// </summary>
	public static partial class E04
	{ 
        /// <summary>
		///  e04fy is an easy-to-use algorithm for finding an unconstrained minimum of a
		///  sum of squares of m nonlinear functions in n variables (m &gt;= n).
		///  Only the values of the functions are required.
		/// </summary>
		/// <param name="m">
		/// m, the number of functions.
		/// </param>
		/// <param name="n">
		/// n, the number of variables.
		/// </param>
		/// <param name="lsfun1">
		/// lsfun1 must calculate the vector of values f<sub>i</sub> (x) at any point x.
		/// </param>
		/// <param name="x">
		/// The n-element vector <i>x</i>.
		/// </param>
		/// <param name="fsumsq">
		/// fsumsq holds the value of the sum of squares at the final point.
		/// </param>
		/// <param name="ifail">
		///  ifail = 0 for successful exit; otherwise an error or warning flag, and a message
		///  giving further details is written to the warning output.
		///  ifail = -9000 if execution failed.
		/// </param>
		public static void e04fy(int m, int n, E04FY_LSFUN1 lsfun1, double[] x, out double fsumsq, out int ifail)
		{	// Set default outputs in case exception is thrown
			// Out parameters must be assigned before any exception path. These zeros are what the
			// caller sees if a throw happens before the native call writes them.
			fsumsq = new double();
			ifail = new int();

			try
			{ 

				#pragma warning disable 420
				// The native routine writes its message text into this fixed 200-byte buffer, and
				// lenmessage tells it the size. The two values must stay equal.
				byte[] message = new byte[200];
				int lenmessage = 200;
				int[] iuser = new int[1];
				double[] ruser = new double[1];
				// The delegate is passed as an argument to the native call, so it stays reachable
				// while that call runs and invokes it.
				E04FY_LSFN1H lsfn1h = new E04FY_LSFN1H(lsfn1h_e04fy_helper_delegate_method);

				// The workspace size depends on n. For example, with m=3 and n=2, lw = 14+4+12+9+1
				// = 40, and with n=1 and m=3, lw = 9+15 = 24. For n < 1, lw stays 0 and the native
				// routine itself reports the n >= 1 constraint.
				int lw=0;
				if (n>1)
					lw = 7*n+n*n+2*m*n+3*m+n*(n-1)/2;
				else if (n==1)
					lw = 9+5*m;

				double[] w = new double[lw];
				// ifail is passed by reference, so the value set here is what the native routine
				// reads on entry. It then holds the exit code after the call.
				ifail = 1;
				// The native routine calls lsfn1h, which forwards each evaluation to lsfun1
				// through the marshalling helper below.
				E04FYFT(ref m, ref n, lsfun1, lsfn1h, x, out fsumsq, w, ref lw, iuser, ruser, message, lenmessage, ref ifail);

				#region Error handler
				if (ifail!=0)
				{
					string errorstring = "";
					string functionName = "e04fy";
					ASCIIEncoding encoder = new ASCIIEncoding(); // if there is an error
					string errstring = encoder.GetString(message);
					// Each match is a run of letters, digits, '-', '.' or '+'. The range "---"
					// covers only '-'. Trailing zero bytes of the buffer never match, so they add
					// no tokens.
					MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstring, @"[a-zA-Z0-9---.\+]+");

					int matchCount = mc.Count;
					// This case is checked before the token parsing, so it never depends on the
					// message buffer contents.
					if (ifail==-399)
					    errorstring = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else if (matchCount > 2){
						// The second token is taken as the message code. Int32.Parse throws on a
						// non-numeric token, and that path ends in the general handler with ifail
						// -9000.
						string matchstring1 = mc[1].Value;
						int temp1 = Int32.Parse(matchstring1);

						// A branch applies only when the code, the token count and ifail all
						// agree. The count test guarantees that mc[3] and mc[4] exist before they
						// are read. When no branch matches, errorstring stays empty and only ifail
						// is reported.
						if (matchstring1 == "99996" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 9 + 5* m; that is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99997" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 7* n + ZentaraMaths.Power(n,2) + 2* m* n + 3* m + n*( n - 1) / 2;\nthat is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99998" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99999" && matchCount == 4 && ifail == 1 )
						    errorstring = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", mc[3].Value);

						else if (matchstring1 == "99995" && matchCount == 3 && ifail == 2 )
						    errorstring = string.Format("There have been 400* n calls to lsfun1.", new object[]{  });

						else if (matchstring1 == "99994" && matchCount == 3 && ifail == 3 )
						    errorstring = string.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.", new object[]{  });

						else if (matchstring1 == "99993" && matchCount == 3 && ifail == 4 )
						    errorstring = string.Format("Failure in computing SVD of estimated Jacobian matrix.", new object[]{  });

						else if (matchstring1 == "99992" && matchCount == 3 && ifail == 5 )
						    errorstring = string.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99991" && matchCount == 3 && ifail == 6 )
						    errorstring = string.Format("It is possible that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99990" && matchCount == 3 && ifail == 7 )
						    errorstring = string.Format("It is unlikely that a local minimum has been found.", new object[]{  });

						else if (matchstring1 == "99989" && matchCount == 3 && ifail == 8 )
						    errorstring = string.Format("It is very unlikely that a local minimum has been found.", new object[]{  });

						else if (matchCount == 3 && ifail == -999 )
						    errorstring = string.Format("Dynamic memory allocation failed.", new object[]{  });
					}

					// Every nonzero ifail is reported here, including positive codes that only
					// warn. The call does not throw in that case.
					PrintManager.Warning("\n  Message \n" + errorstring + "\n" +"    Call to    "+functionName+" returned with ifail = "+ ifail+"\n");
				}
            #endregion
			} 

			catch (ZentaraException nagexc)
			{
				// The exception carries its own code, for example -4000 for the dimension checks,
				// and that code becomes ifail.
				ifail = nagexc.ErrorNumber;
				string functionName = "e04fy";
				PrintManager.Warning("\n  Message : "+nagexc.Message+"\n"+"   Call to   "+functionName+" returned with ifail "+ ifail+"\n");
			}						

			catch (Exception exc)
			{
				// Any other exception, including parse or marshalling failures, is reported with
				// the fixed code -9000.
				ifail = -9000;
				string functionName = "e04fy";
				PrintManager.Warning("\n  Message : "+exc.Message+"\n"+"    Call to   "+functionName+" returned with ifail "+ ifail+", execution failed. ");
			}	
		}


		/// <summary>
		/// This is called from native code for each function evaluation. It copies xc and fvec in,
		/// runs lsfun1, and copies only fvec back, so any change lsfun1 makes to xc is not seen by
		/// the solver.
		/// </summary>
		static unsafe void lsfn1h_e04fy_helper_delegate_method(E04.E04FY_LSFUN1 lsfun1, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{	//This function marshal parameters (of type pointer to a C# data type) passed by the ZENTARA 
			//Fortran Library function to the call back function in C# with the right data type.

         //Instantiate the array for iuser
         int [] iuser = new int[1];

			// Declare variables to be passed 
			double[] xc = new double[n]; 
			// n and m come from the native caller, and the buffers behind the pointers must hold
			// at least that many doubles.
			Marshal.Copy ( xc_ptr, xc, 0, n); //copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array
			double[] fvec = new double[m]; //create the array
			Marshal.Copy ( fvec_ptr, fvec, 0, m);//copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array

			// Call the delegated function (specified by the user)
			lsfun1(m,n,xc,fvec);
 
			// Only the first m values are returned to the native buffer.
			Marshal.Copy(fvec, 0, fvec_ptr, m); //copy the results back to the native buffer 
			 
		}	
		/// <summary>
		///  e04gd is an easy-to-use algorithm for finding an unconstrained minimum of a
		///  sum of squares of m nonlinear functions in n variables (m &gt;= n).
		///  First derivatives are required.
		/// </summary>
		/// <param name="m">
		/// The number of functions, fi(x), m.
		/// </param>
		/// <param name="n">
		/// the number of variables, n.
		/// </param>
		/// <param name="lsqfun">
		/// lsqfun must calculate the vector of values fi(x) at any point x.
		/// <para>
		/// It should also return the elements of the Jacobian matrix, i.e., the first derivatives of the functions in fvec.
		/// </para>
		/// </param>
		/// <param name="lsqmon">
		/// lsqmon is the monitoring function.
		/// </param>
		/// <param name="iprint">
		/// The frequency of monitoring output.
		/// </param>
		/// <param name="maxcal">
		/// maxcal holds an upper limit to the number of evaluations of the residuals; maxcal &gt;= 1.
		/// </param>
		/// <param name="eta">
		/// eta specifies the accuracy of the linear searches; 0.0 &lt;= eta &lt; 1.0.
		/// </param>
		/// <param name="xtol">
		/// xtol is the accuracy in x to which the solution is required; xtol &gt;= 0.0.
		/// </param>
		/// <param name="stepmx">
		/// an estimate of the distance from the starting point to the solution; stepmx &gt;= xtol.
		/// </param>
		/// <param name="x">
		/// The vector of variables x.
		/// </param>
		/// <param name="fsumsq">
		/// fsumsq holds the value of the sum of squares at the final point.
		/// </param>
		/// <param name="fvec">
		/// The computed values of the functions at the final point x.
		/// </param>
		/// <param name="fjac">
		/// The Jacobian matrix at the final point x.
		/// </param>
		/// <param name="s">
		/// The singular values of the final Jacobian matrix.
		/// </param>
		/// <param name="v">
		/// The matrix of right singular vectors, v, of the final Jacobian matrix.
		/// </param>
		/// <param name="niter">
		/// number of iterations.
		/// </param>
		/// <param name="nf">
		/// number of evaluations of the residuals.
		/// </param>
		/// <param name="ifail">
		///  ifail = 0 for successful exit; otherwise an error or warning flag, and a message
		///  giving further details is written to the warning output.
		///  ifail = -4000 for invalid array dimensions and -9000 if execution failed.
		/// </param>
		public static void e04gd(int m, int n, E04GD_LSQFUN lsqfun, E04GD_LSQMON lsqmon, int iprint, int maxcal, double eta, double xtol, double stepmx, double[] x, out double fsumsq, double[] fvec, double[,] fjac, double[] s, double[,] v, out int niter, out int nf, out int ifail)
		{	// Set default outputs in case exception is thrown
			// All out values start at zero, so the catch paths can return without assigning them.
			fsumsq = new double();
			niter = new int();
			nf = new int();
			ifail = new int();

			try
			{ 

				#pragma warning disable 420
				byte[] message = new byte[200];
				int lenmessage = 200;
				int[] iuser = new int[1];
				double[] ruser = new double[1];
				int _intthis_e04gd = 1;
            	 // These are the leading dimensions passed to the native code for the fjac and v
            	 // work arrays. They must equal the second extents of workarrayfjac and
            	 // workarrayv.
            	 int wk0dim_e04gd = m;
            	 int wk1dim_e04gd = n;

            int e04gd_v_d1 = n;
            // A negative m or n is reported as -4000 before any allocation, since creating an
            // array with a negative size would throw instead.
            if (e04gd_v_d1<0)
					  throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the first dimension is negative "+" ",-4000);
						int e04gd_fjac_d1 = m;
            if (e04gd_fjac_d1<0)
					  throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the second dimension is negative "+" ",-4000);
						
						int e04gd_s_d1 = n;
            if (e04gd_s_d1<0)
					  throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the first dimension is negative "+" ",-4000);
						int e04gd_v_d2 = n;
            if (e04gd_v_d2<0)
					  throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the second dimension is negative "+" ",-4000);
						

            	 // The shape [n, m] is the transpose of the m-by-n result. A C# row-major [n, m]
            	 // block has the same memory order as a column-major m-by-n matrix with leading
            	 // dimension m (wk0dim_e04gd), so the native code can fill it directly.
            	 double[,] workarrayfjac = new double[n,wk0dim_e04gd];

            	 double[,] workarrayv = new double[n,wk1dim_e04gd];
            	 // Both helper delegates stay reachable as arguments for the duration of E04GDFT,
            	 // during which the native code calls back through them.
            	 E04GD_LSQFNH lsqfnh = new E04GD_LSQFNH(lsqfnh_e04gd_helper_delegate_method);
            	 E04GD_LSQMNH lsqmnh = new E04GD_LSQMNH(lsqmnh_e04gd_helper_delegate_method);

// The integer workspace has a single element, matching the liw >= 1 constraint reported by code
// 99900.
int liw=0;
					 liw = 1;

					 int[] iw = new int[liw];

int lw=0;
					 // For example, with m=3 and n=2, lw = 14+6+6+4 = 30, and with n=1 and m=3, lw
					 // = 9+9 = 18. The formulas must match the constraints quoted in the lw
					 // messages below, or the native routine will reject the call.
					 if (n > 1)
					 	lw = 7 * n + m * n + 2 * m + n * n;
					 else if (n == 1)
					   lw = 9 + 3 * m;

					 double[] w = new double[lw];

            	 // ifail is passed by reference, so this entry value is read by the native routine
            	 // before it is overwritten with the exit code.
            	 ifail = 1;
            	 E04GDFT(ref _intthis_e04gd, ref m, ref n, lsqfun, lsqfnh, lsqmon, lsqmnh, ref iprint, ref maxcal, ref eta, ref xtol, ref stepmx, x, out fsumsq, fvec, workarrayfjac, ref wk0dim_e04gd, s, workarrayv, ref wk1dim_e04gd, out niter, out  nf, iw, ref liw, w, ref lw,iuser,ruser, message,lenmessage, ref ifail);

            #region Error handler
            if (ifail!=0)
            {
            	 string errorstring = "";
            	 string functionName = "e04gd";
            	 ASCIIEncoding encoder = new ASCIIEncoding();
            	 string errstring = encoder.GetString(message);
					// Get the matches
					MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstring, @"[a-zA-Z0-9---.\+]+");
					int matchCount = mc.Count;
					if (ifail==-399) 
 					     errorstring=string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else if (matchCount > 2)
 					{
							string matchstring1 = mc[1].Value;
							int temp1 = Int32.Parse(matchstring1);
    				if (matchstring1== "99900" && matchCount==4 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.",mc[3].Value);
					   }
    				else if (matchstring1== "99989" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 9 + 3* m; that is, {1}.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99990" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 7* n + m* n + 2* m + ZentaraMaths.Power(n,2); that is,\n{1}.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99992" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, first dimension of array v = {0} and\n n = {1}.\n Constraint: first dimension of array v >= n.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99993" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, first dimension of array fjac = {0} and\n m = {1}.\n Constraint: first dimension of array fjac >= m.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99994" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, stepmx = {0} and\n xtol = {1}.\n Constraint: stepmx >= xtol.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99995" && matchCount==4 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",mc[3].Value);
					   }
    				else if (matchstring1== "99996" && matchCount==4 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, eta = {0}.\n Constraint: 0.0 <= eta < 1.0.",mc[3].Value);
					   }
    				else if (matchstring1== "99997" && matchCount==4 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.",mc[3].Value);
					   }
    				else if (matchstring1== "99998" && matchCount==5 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.",mc[3].Value,mc[4].Value);
					   }
    				else if (matchstring1== "99999" && matchCount==4 && ifail==1 ) 
					   {
 					     errorstring=string.Format("On entry, n = {0}.\n Constraint: n >= 1.",mc[3].Value);
					   }
    				else if (matchstring1== "99988" && matchCount==4 && ifail==2 ) 
					   {
 					     errorstring=string.Format("There have been maxcal = {0} evaluations\nof the residuals.",mc[3].Value);
					   }
    				else if (matchstring1== "99986" && matchCount==3 && ifail==3 ) 
					   {
 					     errorstring=string.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.",new Object[]{ });
					   }
    				else if (matchstring1== "99985" && matchCount==3 && ifail==4 ) 
					   {
 					     errorstring=string.Format("Failure in computing SVD of Jacobian matrix.",new Object[]{ });
					   }
					   else if (matchCount==3 && ifail ==-999)
					   	errorstring = string.Format("Dynamic memory allocation failed."); 
					   	
					}
 				// The warning is printed before the fjac and v copies, so a later dimension
 				// failure adds a second message.
 				PrintManager.Warning("\n  Message \n"+errorstring+"\n"+"    Call to    "+functionName+" returned with ifail = "+ ifail+"\n");
			}
			// check the dimensions of the 2d array that the user provided, then copy the 
			// column-ordered result into it.
			if(fjac.Length == 0 && n == 1){}
			else {
				// These checks run only after the native call has returned. A throw here reaches
				// the ZentaraException handler with ifail -4000, after x and fsumsq have already been
				// written by the native code.
				if(fjac.GetLength(0) < e04gd_fjac_d1)
				  throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the first dimension is less than the required value ",-4000);
				if(fjac.GetLength(1) < n)
				  throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the second dimension is less than the required value ",-4000);
 				if (e04gd_fjac_d1< 0)
 					throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the first dimension is negative "+" ",-4000);
 				if (n< 0)
 					throw new ZentaraException("Invalid dimension for array fjac"+" : "+"Supplied value for the second dimension is negative "+" ",-4000);
			}
		// The copy runs only when both dimensions of fjac are nonzero. The checks above already
		// guarantee that it is at least m by n when it is not skipped.
		if (fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
     {
		      // This reverses the layout trick of the work array. For example, with m=3 and n=2,
		      // workarrayfjac[1,2] lands in fjac[2,1]. Only the first m rows and n columns are
		      // filled, so a larger user array keeps its extra elements.
		      for (int mm = 0; mm < e04gd_fjac_d1; mm++)
		        for (int jj = 0; jj < n; jj++)
		          fjac[mm,jj]     = workarrayfjac[jj,mm];

     }
			// check the dimensions of the 2d array that the user provided, then copy the 
			// column-ordered result into it.
			if(v.Length == 0 && n == 1){}
			else {
				if(v.GetLength(0) < e04gd_v_d1)
				  throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the first dimension is less than the required value ",-4000);
				if(v.GetLength(1) < e04gd_v_d2)
				  throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the second dimension is less than the required value ",-4000);
 				if (e04gd_v_d1< 0)
 					throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the first dimension is negative "+" ",-4000);
 				if (e04gd_v_d2< 0)
 					throw new ZentaraException("Invalid dimension for array v"+" : "+"Supplied value for the second dimension is negative "+" ",-4000);
			}
		if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
     {
		      // This is the same transpose-back as for fjac, with leading dimension wk1dim_e04gd =
		      // n, so v receives an n-by-n block.
		      for (int mm = 0; mm < e04gd_v_d1; mm++)
		        for (int jj = 0; jj < n; jj++)
		          v[mm,jj]     = workarrayv[jj,mm];

     }
            #endregion
			} 

			catch (ZentaraException nagexc)
			{
				ifail = nagexc.ErrorNumber;
				string functionName = "e04gd";
				PrintManager.Warning("\n  Message : "+nagexc.Message+"\n"+"   Call to   "+functionName+" returned with ifail "+ ifail+"\n");
			}						

			catch (Exception exc)
			{
				ifail = -9000;
				string functionName = "e04gd";
				PrintManager.Warning("\n  Message : "+exc.Message+"\n"+"    Call to   "+functionName+" returned with ifail "+ ifail+", execution failed. ");
			}	
		}


		/// <summary>
		/// This copies x, fvec and the Jacobian in, runs lsqfun, and returns fvec and the Jacobian.
		/// iflag is passed by reference, so a value set by lsqfun reaches the native caller.
		/// </summary>
		static unsafe void lsqfnh_e04gd_helper_delegate_method(E04.E04GD_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{	//This function marshal parameters (of type pointer to a C# data type) passed by the ZENTARA 
			//Fortran Library function to the call back function in C# with the right data type.

         //Instantiate the array for iuser
         int [] iuser = new int[1];

			// Declare variables to be passed 
			double[] xc = new double[n]; 
			Marshal.Copy ( xc_ptr, xc, 0, n); //copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array
			double[] fvec = new double[m]; //create the array
			Marshal.Copy ( fvec_ptr, fvec, 0, m);//copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array

			double[,] fjac = new double[ldfjac,n]; //create the array
			double[] local_fjac = new double[ldfjac*n]; //create the array
			Marshal.Copy ( fjac_transpose_ptr, local_fjac, 0, ldfjac*n);
 			// The native Jacobian is column-major with leading dimension ldfjac, so element (j,jj)
 			// sits at jj*ldfjac+j. For example, with ldfjac=3 and n=2, fjac[1,1] comes from
 			// local_fjac[4].
 			for (int j=0; j<ldfjac; ++j) for (int jj=0; jj<n; ++jj ) fjac[j,jj] = local_fjac[jj*ldfjac+j];
 	
			// Call the delegated function (specified by the user)
		  lsqfun(ref iflag,m,n,xc,fvec,fjac);
 
			Marshal.Copy(fvec, 0, fvec_ptr, m); //copy the results back to the native buffer 
  			
			// The user's Jacobian is written back in the same column-major layout, and the whole
			// ldfjac*n block is copied out, so the native side sees every element lsqfun set,
			// including rows beyond m when ldfjac > m.
			for (int j=0; j<ldfjac; ++j) for (int jj=0; jj<n; ++jj ) local_fjac[jj*ldfjac+j] = fjac[j,jj];
	 		Marshal.Copy(local_fjac, 0, fjac_transpose_ptr, ldfjac*n);

		}	
		/// <summary>
		/// The monitor gets copies of every array and nothing is written back, so any change lsqmon
		/// makes has no effect on the solver.
		/// </summary>
		static unsafe void lsqmnh_e04gd_helper_delegate_method(E04.E04GD_LSQMON lsqmon, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr s_ptr, ref int igrade, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{	//This function marshal parameters (of type pointer to a C# data type) passed by the ZENTARA 
			//Fortran Library function to the call back function in C# with the right data type.

         //Instantiate the array for iuser
         int [] iuser = new int[1];

			// Declare variables to be passed 
			double[] xc = new double[n]; 
			Marshal.Copy ( xc_ptr, xc, 0, n); //copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array
			double[] fvec = new double[m]; //create the array
			Marshal.Copy ( fvec_ptr, fvec, 0, m);//copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array

			double[,] fjac = new double[ldfjac,n]; //create the array
			double[] s = new double[n]; //create the array
			double[] local_fjac = new double[ldfjac*n]; //create the array
			Marshal.Copy ( fjac_transpose_ptr, local_fjac, 0, ldfjac*n);
 			for (int j=0; j<ldfjac; ++j) for (int jj=0; jj<n; ++jj ) fjac[j,jj] = local_fjac[jj*ldfjac+j];
  			// The singular values are copied after the Jacobian conversion. Each copy is
  			// independent, so the order does not matter.
  			Marshal.Copy ( s_ptr, s, 0, n);//copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array

			// Call the delegated function (specified by the user)
			lsqmon(m,n,xc,fvec,fjac,s,igrade,niter,nf);

		}	
		/// <summary>
		///  e04gy is an easy-to-use algorithm for finding an unconstrained minimum of a
		///  sum of squares of m nonlinear functions in n variables (m &gt;= n).
		///  First derivatives are required.
		/// </summary>
		/// <param name="m">
		/// The number of functions, <italic>fi</italic>(x), <italic>m</italic>.
		/// </param>
		/// <param name="n">
		/// the number of variables, n.
		/// </param>
		/// <param name="lsfun2">
		/// lsfun2 calculates the vector of values f<sub>i</sub> (x) and the matrix of
		///  first derivatives of f<sub>i</sub> (x) at the point x.
		/// </param>
		/// <param name="x">
		/// The vector of variables x.
		/// </param>
		/// <param name="fsumsq">
		/// fsumsq holds the value of the sum of squares f(x) evaluated at the final point x∗.
		/// </param>
		/// <param name="ifail">
		///  ifail = 0 for successful exit; otherwise an error or warning flag, and a message
		///  giving further details is written to the warning output.
		///  ifail = -9000 if execution failed.
		/// </param>
		public static void e04gy(int m, int n, E04GY_LSFUN2 lsfun2, double[] x, out double fsumsq, out int ifail)
		{	// Set default outputs in case exception is thrown
			fsumsq = new double();
			ifail = new int();

			try
			{ 

				#pragma warning disable 420
				byte[] message = new byte[200];
				int lenmessage = 200;
				int[] iuser = new int[1];
				double[] ruser = new double[1];
				int _intthis_e04gy = 1;

				E04GY_LSFN2H lsfn2h = new E04GY_LSFN2H(lsfn2h_e04gy_helper_delegate_method);

				int lw=0;
				// For example, with m=3 and n=2, lw = 16+8+12+9 = 45, and with n=1 and m=3, lw =
				// 11+15 = 26. These match the lw constraint texts in the error handler.
				if (n>1)
					lw = 8*n + 2*n*n + 2*m*n + 3*m;
				else if (n==1)
					lw = 11+5*m;

				double[] w = new double[lw];
				ifail = 1;
				E04GYFT(ref _intthis_e04gy, ref m, ref n, lsfun2, lsfn2h, x, out fsumsq, w, ref lw, iuser, ruser, message, lenmessage, ref ifail);

				#region Error handler
				if (ifail!=0)
				{
					string errorstring = "";
					string functionName = "e04gy";
					ASCIIEncoding encoder = new ASCIIEncoding(); // if there is an error
					string errstring = encoder.GetString(message);
					MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstring, @"[a-zA-Z0-9---.\+]+");

					int matchCount = mc.Count;
					if (ifail==-399)
					    errorstring = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else if (matchCount > 2){
						string matchstring1 = mc[1].Value;
						int temp1 = Int32.Parse(matchstring1);

						if (matchstring1 == "99996" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 11 + 5* m; that is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99997" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 8* n + 2*ZentaraMaths.Power(n,2) + 2* m* n + 3* m;\nthat is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99998" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99999" && matchCount == 4 && ifail == 1 )
						    errorstring = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", mc[3].Value);

						else if (matchstring1 == "99995" && matchCount == 3 && ifail == 2 )
						    errorstring = string.Format("There have been 50* n calls to lsfun2.", new object[]{  });

						else if (matchstring1 == "99994" && matchCount == 3 && ifail == 3 )
						    errorstring = string.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.", new object[]{  });

						else if (matchstring1 == "99993" && matchCount == 3 && ifail == 4 )
						    errorstring = string.Format("Failure in computing SVD of Jacobian matrix.", new object[]{  });

						else if (matchstring1 == "99992" && matchCount == 3 && ifail == 5 )
						    errorstring = string.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99991" && matchCount == 3 && ifail == 6 )
						    errorstring = string.Format("It is possible that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99990" && matchCount == 3 && ifail == 7 )
						    errorstring = string.Format("It is unlikely that a local minimum has been found.", new object[]{  });

						else if (matchstring1 == "99989" && matchCount == 3 && ifail == 8 )
						    errorstring = string.Format("It is very unlikely that a local minimum has been found.", new object[]{  });

						else if (matchstring1 == "99988" && matchCount == 3 && ifail == 9 )
						    errorstring = string.Format("It is very likely that you have made an error in\nforming the derivatives in lsfun2.", new object[]{  });

						else if (matchCount == 3 && ifail == -999 )
						    errorstring = string.Format("Dynamic memory allocation failed.", new object[]{  });
					}

					PrintManager.Warning("\n  Message \n" + errorstring + "\n" +"    Call to    "+functionName+" returned with ifail = "+ ifail+"\n");
				}
            #endregion
			} 

			catch (ZentaraException nagexc)
			{
				ifail = nagexc.ErrorNumber;
				string functionName = "e04gy";
				PrintManager.Warning("\n  Message : "+nagexc.Message+"\n"+"   Call to   "+functionName+" returned with ifail "+ ifail+"\n");
			}						

			catch (Exception exc)
			{
				ifail = -9000;
				string functionName = "e04gy";
				PrintManager.Warning("\n  Message : "+exc.Message+"\n"+"    Call to   "+functionName+" returned with ifail "+ ifail+", execution failed. ");
			}	
		}


		/// <summary>
		/// The Jacobian is handled as in the e04gd helper. Only fvec and fjac are written back
		/// after lsfun2 returns.
		/// </summary>
		static unsafe void lsfn2h_e04gy_helper_delegate_method(E04.E04GY_LSFUN2 lsfun2, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr)
		{	//This function marshal parameters (of type pointer to a C# data type) passed by the ZENTARA 
			//Fortran Library function to the call back function in C# with the right data type.

         //Instantiate the array for iuser
         int [] iuser = new int[1];

			// Declare variables to be passed 
			double[] xc = new double[n]; 
			Marshal.Copy ( xc_ptr, xc, 0, n); //copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array
			double[] fvec = new double[m]; //create the array
			Marshal.Copy ( fvec_ptr, fvec, 0, m);//copy the pointer to the array with the appropriate 
			                                  //start index and length to the declared, created array

			double[,] fjac = new double[ldfjac,n]; //create the array
			double[] local_fjac = new double[ldfjac*n]; //create the array
			Marshal.Copy ( fjac_transpose_ptr, local_fjac, 0, ldfjac*n);
 			// The layout is column-major with leading dimension ldfjac. For example, with
 			// ldfjac=3, fjac[2,1] is local_fjac[5].
 			for (int j=0; j<ldfjac; ++j) for (int jj=0; jj<n; ++jj ) fjac[j,jj] = local_fjac[jj*ldfjac+j];
 	
			// Call the delegated function (specified by the user)
		  lsfun2(m,n,xc,fvec,fjac);
 
			Marshal.Copy(fvec, 0, fvec_ptr, m); //copy the results back to the native buffer 
  			
			// The Jacobian is stored back in the same column-major order so the native side reads
			// the derivatives lsfun2 wrote.
			for (int j=0; j<ldfjac; ++j) for (int jj=0; jj<n; ++jj ) local_fjac[jj*ldfjac+j] = fjac[j,jj];
	 		Marshal.Copy(local_fjac, 0, fjac_transpose_ptr, ldfjac*n);

		}	
		/// <summary>
		///  e04gz is an easy-to-use algorithm for finding an unconstrained minimum of a
		///  sum of squares of m nonlinear functions in n variables (m &gt;= n).
		///  First derivatives are required.
		/// </summary>
		/// <param name="m">
		/// The number of functions, <italic>fi</italic>(x), <italic>m</italic>.
		/// </param>
		/// <param name="n">
		/// the number of variables, n.
		/// </param>
		/// <param name="lsfun2">
		/// lsfun2 calculates the vector of values f<sub>i</sub> (x) and the matrix of
		///  first derivatives of f<sub>i</sub> (x) at the point x.
		/// </param>
		/// <param name="x">
		/// The vector of variables x.
		/// </param>
		/// <param name="fsumsq">
		/// fsumsq holds the value of the sum of squares f(x) evaluated at the final point x∗.
		/// </param>
		/// <param name="ifail">
		///  ifail = 0 for successful exit; otherwise an error or warning flag, and a message
		///  giving further details is written to the warning output.
		///  ifail = -9000 if execution failed.
		/// </param>
		public static void e04gz(int m, int n, E04GZ_LSFUN2 lsfun2, double[] x, out double fsumsq, out int ifail)
		{	// Set default outputs in case exception is thrown
			fsumsq = new double();
			ifail = new int();

			try
			{ 

				#pragma warning disable 420
				byte[] message = new byte[200];
				int lenmessage = 200;
				int[] iuser = new int[1];
				double[] ruser = new double[1];
				int _intthis_e04gz = 1;

				E04GZ_LSFN2H lsfn2h = new E04GZ_LSFN2H(lsfn2h_e04gz_helper_delegate_method);

				int lw=0;
				// The sizing is the same as in e04gy. For example, with m=3 and n=2, lw = 45, and
				// with n=1 and m=3, lw = 26.
				if (n>1)
					lw = 8*n + 2*n*n + 2*m*n + 3*m;
				else if (n==1)
					lw = 11+5*m;

				double[] w = new double[lw];
				ifail = 1;
				// This follows the same path as e04gy, with the e04gz entry point and delegate
				// types.
				E04GZFT(ref _intthis_e04gz, ref m, ref n, lsfun2, lsfn2h, x, out fsumsq, w, ref lw, iuser, ruser, message, lenmessage, ref ifail);

				#region Error handler
				if (ifail!=0)
				{
					string errorstring = "";
					string functionName = "e04gz";
					ASCIIEncoding encoder = new ASCIIEncoding(); // if there is an error
					string errstring = encoder.GetString(message);
					MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errstring, @"[a-zA-Z0-9---.\+]+");

					int matchCount = mc.Count;
					if (ifail==-399)
					    errorstring = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					else if (matchCount > 2){
						string matchstring1 = mc[1].Value;
						int temp1 = Int32.Parse(matchstring1);

						if (matchstring1 == "99996" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 11 + 5* m; that is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99997" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 8* n + 2*ZentaraMaths.Power(n,2) + 2* m* n + 3* m;\nthat is, {1}.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99998" && matchCount == 5 && ifail == 1 )
						    errorstring = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.", mc[3].Value, mc[4].Value);

						else if (matchstring1 == "99999" && matchCount == 4 && ifail == 1 )
						    errorstring = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", mc[3].Value);

						else if (matchstring1 == "99995" && matchCount == 3 && ifail == 2 )
						    errorstring = string.Format("There have been 50* n calls to lsfun2.", new object[]{  });

						else if (matchstring1 == "99994" && matchCount == 3 && ifail == 3 )
						    errorstring = string.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.", new object[]{  });

						else if (matchstring1 == "99993" && matchCount == 3 && ifail == 4 )
						    errorstring = string.Format("Failure in computing SVD of Jacobian matrix.", new object[]{  });

						else if (matchstring1 == "99992" && matchCount == 3 && ifail == 5 )
						    errorstring = string.Format("It is probable that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99991" && matchCount == 3 && ifail == 6 )
						    errorstring = string.Format("It is possible that a local minimum has been found,\nbut it cannot be guaranteed.", new object[]{  });

						else if (matchstring1 == "99990" && matchCount == 3 && ifail == 7 )
						    errorstring = string.Format("It is unlikely that a local minimum has been found.", new object[]{  });

						else if (matchstring1 == "99989" && matchCount == 3 && ifail == 8 )
						    errorstring = string.Format("It is very unlikely that a local minimum has been found.", new object[]{  });

						else if (matchstring1 == "99988" && matchCount == 3 && ifail == 9 )
						    errorstring = string.Format("It is very likely that you have made an error in\nforming the derivatives in lsfun2.", new object[]{  });

						else if (matchCount == 3 && ifail == -999 )
						    errorstring = string.Format("Dynamic memory allocation failed.", new object[]{  });
					}

					PrintManager.Warning("\n  Message \n" + errorstring + "\n" +"    Call to    "+functionName+" returned with ifail = "+ ifail+"\n");
				}
            #endregion
			} 

			catch (ZentaraException nagexc)
			{
				ifail = nagexc.ErrorNumber;
				string functionName = "e04gz";
				PrintManager.Warning("\n  Message : "+nagexc.Message+"\n"+"   Call to   "+functionName+" returned with ifail "+ ifail+"\n");
			}						

			catch (Exception exc)
			{
				ifail = -9000;
				string functionName = "e04gz";
				PrintManager.Warning("\n  Message : "+exc.Message+"\n"+"    Call to   "+functionName+" returned with ifail "+ ifail+", execution failed. ");
			}	
		}

	} // partial class E04
} // namespace TalteRia
