using System;
using System.Text;
using TalteRia;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TalteRia
{
	/// <summary>
	/// ZENTARA CLS interface class for Minimizing or Maximizing a Function
	///   E04: Minimizing or Maximizing a Function
	/// </summary>
        public static partial class E04
	{

                /// <summary>
                ///  E04AB attempts to locate a minimum of a continuous function of one variable using function
                ///  values only, by means of a bracketing algorithm combining function interpolation with a binary
                ///  chop.
                ///  It is intended for functions which have a well-defined minimum, and does not attempt to
                ///  find all the local minima of a function which has more than one.
                /// </summary>
                /// <param name="funct">
                ///   funct evaluates the function at the point xc and returns its value in fc.
                /// </param>
                /// <param name="e1">
                ///   double e1
                /// </param>
                /// <param name="e2">
                ///   double e2
                /// </param>
                /// <param name="a">
                ///   double a
                /// </param>
                /// <param name="b">
                ///   double b
                /// </param>
                /// <param name="maxcal">
                ///   int maxcal
                /// </param>
                /// <param name="x">
                ///   double x
                ///   On exit : the best point found.
                /// </param>
                /// <param name="f">
                ///   double f
                ///   On exit : the function value at x.
                /// </param>
                /// <param name="ifail">
                /// 
                ///   int  ifail
                ///  Error Outputs:
                ///  ifail = 1
                ///  
                ///	  On entry, maxcal = 0 .
                ///  Constraint: maxcal >= 3 .
                /// ifail = 2
                /// 
                ///  On entry, a = 0.0 ,  e2 = 0.0 and
                ///      b = 0.0 .
                ///  Constraint: a + e2 < b .
                /// ifail = 3
                ///  The maximum number of function calls, value , have been
                /// 	performed. This may have happened simply because maxcal was set
                /// 	too small for the particular problem, or may be due to a mistake in the
                /// 	user-supplied function funct. If no mistake can be found in funct,
                /// 	restart E04AB (preferably with the values of a and b
                /// 	given on exit from the previous call to E04AB).
                /// 
                /// </param>

                public static void e04ab(E04AB_FUNCT funct,ref double e1,ref double e2,ref double a,ref double b,ref  int maxcal,out double x,out double f,out  int ifail)
		    {
                    x = 0.0;
                    f = 0.0;
                    ifail = 0;
                  
                   
                    //for exception handling
                    byte [] messagestring;
                    int lenmessagestring;
                    int[] iuser_container = new int[1];
                    double[] ruser_container = new double[1];
                    E04AB_FUNCTH functh_e04ab_helper_delegate_var;
                    string message,function_name;
               
                
                    lenmessagestring = 200;
                    messagestring = new byte[lenmessagestring];//allocating memory for error message
                    try
                    {
				
		    {
                         functh_e04ab_helper_delegate_var = new E04AB_FUNCTH(functh_e04ab_helper_delegate_method);
                        
			 // ifail is passed by reference, so the native routine sees 1 on entry and overwrites
			 // it with its result. A nonzero value on return triggers the message decoding below.
			 ifail = 1;
                         // The native side calls back through the helper delegate and gets the
                         // user's funct as its first argument, which lets the helper forward each
                         // evaluation. Error text is written into messagestring, bounded by
                         // lenmessagestring.
                         E04ABFT(funct,functh_e04ab_helper_delegate_var, ref  e1, ref  e2, ref a, ref b, ref maxcal, out x, out f, iuser_container, ruser_container, messagestring, lenmessagestring, ref ifail);
		    }
                      
                        if(ifail != 0)
                        {
                         //Initialize the variables to print messages
				message = "";
				function_name = "e04ab";
				
				//Converting the byte[] to string array
				ASCIIEncoding enc = new ASCIIEncoding();
				String str = enc.GetString(messagestring);			
				
				//Using regular expressions to get error codes and values from error message
				MatchCollection values = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
				int length = values.Count;			
				
				// -399 is checked before the token count, so the licence text is used whatever the
				// buffer holds.
				if((ifail == -399))
				{
					 message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					 
				}
				else if(length > 2)
				{
				
					// Every branch below also requires an exact token count; any other count
					// leaves message empty, and the warning is still printed with an empty body.
					string errorlevel = values[1].Value;
					// int.Parse throws FormatException if token 1 is not an integer. The general
					// catch turns that into ifail = -9000.
					int currentinfo = int.Parse(errorlevel);
					
					//to handle the error messages with errorlevel 1
					if(errorlevel=="1" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 3.", values[3].Value);
					
					}
				
					//to handle the error messages with errorlevel 2
					else if(errorlevel=="2" && length == 6 && ifail == 2)
					{
						message = string.Format("On entry, a = {0}, e2 = {1} and\n b = {2}.\n Constraint: a + e2 < b.", values[3].Value, values[4].Value, values[5].Value);
					
					}
				
					//to handle the error messages with errorlevel 3
					else if(errorlevel=="3" && length == 4 && ifail == 3)
					{
						message = string.Format("The maximum number of function calls, {0}, have been\nperformed. This may have happened simply because maxcal was set\ntoo small for the particular problem, or may be due to a mistake in the\nuser-supplied function funct. If no mistake can be found in funct,\nrestart E04AB (preferably with the values of a and b\ngiven on exit from the previous call to E04AB).", values[3].Value);
					
					}
				}
				
				//Printing the error message
				PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
                        }
                    

                    }
                   
		
					
			
		catch (ZentaraException ne){
				//Handels the  exceptions thrown by chapter
				ifail = ne.ErrorNumber;
				const string function_name_catch_exception = "e04ab";
				PrintManager.Warning("\n  Message : " + ne.Message +  "\n   Call to   " + function_name_catch_exception + " returned with ifail " + ifail + "\n");
		}	
		catch (Exception e){
				//Handels genral exceptions
				ifail = -9000;
				const string function_name_catch_exception = "e04ab";
				PrintManager.Warning("\n  Message : " + e.Message +  "\n    Call to   " + function_name_catch_exception + " returned with ifail -9000, execution failed. " );
		}

		}//end method
	/// <summary>
	/// Adapter invoked by the native code. It ignores the user-data pointers and forwards only xc,
	/// with fc returned through the out parameter.
	/// </summary>
	private static void functh_e04ab_helper_delegate_method(E04AB_FUNCT funct, ref double xc, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
	funct(xc, out fc);
	}

                /// <summary>
                /// E04BB attempts to locate a minimum of a continuous function of one variable, using
                ///  function and first derivative values, by means of a safeguarded linear interpolation and
                ///	 extrapolation technique. It is intended for functions which have a well defined minimum,
                ///  and will not usually be efficient at locating a mid-interval minimum on a function having more than
                /// one.
                /// 
                /// </summary>
                ///<param name="funct">
                ///   funct evaluates the function and its first derivative at the point xc,
                ///   returning them in fc and gc.
                /// </param>
                /// <param name="e1">
                ///   double e1
                /// </param>
                /// <param name="e2">
                ///  double e2
                /// </param>
                /// <param name="a">
                ///  double a
                /// </param>
                /// <param name="b">
                ///  double b
                /// </param>
                /// <param name="maxcal">
                /// int maxcal
                /// </param>
                /// <param name="x">
                /// double x
                /// On exit : the best point found.
                /// 
                /// </param>
                /// <param name="f">
                /// double f
                /// On exit : the function value at x.
                /// </param>
                /// <param name="g">
                /// double g
                /// On exit : the gradient at x.
                /// 
                /// </param>
                /// <param name="ifail">
                /// int ifail
                /// Error Outputs:
                /// ifail = 1
                /// On entry, a + e2 = 0.0 and
                /// b = 0.0.
                /// Constraint: a + e2 < b.
                /// On entry, maxcal = 0.
                /// Constraint: maxcal >= 2.
                /// ifail = 2
                /// The maximum number of function calls, value , have been
                /// performed. This may have happened simply because maxcal was set
                /// too small for the particular problem, or may be due to a mistake in the
                /// user-supplied function funct. If no mistake can be found in funct,
                /// restart E04BB (preferably with the values of a and b
                /// given on exit from the previous call to E04BB).			
                /// </param>
                public static void e04bb(E04BB_FUNCT funct,ref double e1,ref double e2,ref double a,ref double b,ref  int maxcal,out double x,out double f,out  double g,out  int ifail)
		    {

                        x = 0.0;
                        f = 0.0;
                        g = 0.0;
                        ifail = 0;
			
			//for exception handling
			byte [] messagestring;
                        int lenmessagestring;
                        int[] iuser_container = new int[1];
                        double[] ruser_container = new double[1];
			E04BB_FUNCTH functh_e04bb_helper_delegate_var;
                        string message,function_name;
			
				
                        lenmessagestring = 200;
                        messagestring = new byte[lenmessagestring];//allocating memory for error message
                        try
                        {
                    
					{
                            functh_e04bb_helper_delegate_var = new E04BB_FUNCTH(functh_e04bb_helper_delegate_method);
                            // Set to 1 before the call so the native routine receives it on entry;
                            // the returned value decides whether the message is decoded.
                            ifail = 1;
                            E04BBFT(funct,functh_e04bb_helper_delegate_var, ref  e1, ref  e2, ref  a, ref  b, ref  maxcal, out x, out f, out g, iuser_container, ruser_container, messagestring, lenmessagestring, ref ifail);
					
					}
                        if(ifail != 0)
                        {
                         //Initialize the variables to print messages
				message = "";
				function_name = "e04bb";
				
				//Converting the byte[] to string array
				ASCIIEncoding enc = new ASCIIEncoding();
				String str = enc.GetString(messagestring);			
				
				//Using regular expressions to get error codes and values from error message
				MatchCollection values = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
				int length = values.Count;			
				
		// For E04BB both input-check messages come back with ifail = 1. They are told apart only
		// by the error level and the token count: level 1 with 5 tokens, level 2 with 4 tokens.
		if((ifail == -399))
				{
                  message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                        
				}
				else if(length > 2)
				{
				
					string errorlevel = values[1].Value;
					int currentinfo = int.Parse(errorlevel);
					
					//to handle the error messages with errorlevel 1
					if(errorlevel=="1" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, a + e2 = {0} and\n b = {1}.\n Constraint: a + e2 < b.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="2" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 2.", values[3].Value);
					
					}
				
					//to handle the error messages with errorlevel 2
					else if(errorlevel=="1" && length == 4 && ifail == 2)
					{
						message = string.Format("The maximum number of function calls, {0}, have been\nperformed. This may have happened simply because maxcal was set\ntoo small for the particular problem, or may be due to a mistake in the\nuser-supplied function funct. If no mistake can be found in funct,\nrestart E04BB (preferably with the values of a and b\ngiven on exit from the previous call to E04BB).", values[3].Value);
					
					}
				}
				
				//Printing the error message
				PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
                        }
                    }
                    catch (ZentaraException ne){
				//Handels the  exceptions thrown by chapter
				ifail = ne.ErrorNumber;
				const string function_name_catch_exception = "e04bb";
				PrintManager.Warning("\n  Message : " + ne.Message +  "\n   Call to   " + function_name_catch_exception + " returned with ifail " + ifail + "\n");
            }	
            catch (Exception e){
				//Handels genral exceptions
				ifail = -9000;
				const string function_name_catch_exception = "e04bb";
				PrintManager.Warning("\n  Message : " + e.Message +  "\n    Call to   " + function_name_catch_exception + " returned with ifail -9000, execution failed. " );
            }
			
		}
	/// <summary>
	/// Adapter that forwards one point to the user function, which returns the value in fc and the
	/// derivative in gc.
	/// </summary>
	private static void functh_e04bb_helper_delegate_method(E04BB_FUNCT funct, ref double xc, out double fc, out double gc, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
	funct(xc, out fc, out gc);
		    }

                /// <summary>
                ///  Default monitoring routine for E04CB; it does nothing.
                /// </summary>
                /// <param name="fmin"></param>
                /// <param name="fmax"></param>
                /// <param name="sim"></param>
                /// <param name="n"></param>
                /// <param name="ncall"></param>
                /// <param name="serror"></param>
                /// <param name="vratio"></param>
            public static void e04cbk(double fmin,double fmax,double[,] sim,int n,int ncall,double serror,double vratio)
                {
            }

                /// <summary>
                /// E04CB uses a simplex method to find a minimum of a real function, using only function
                /// evaluations.
                /// 
                /// Progress of the minimization may be monitored using the
                /// supplied function monit.
                /// </summary>
                /// <param name="n">
                /// int n, the number of variables.
                /// </param>
                /// <param name="x">
                /// double[] x
                /// </param>
                /// <param name="f">
                /// double f
                /// </param>
                /// <param name="tolf">
                /// double tolf
                /// </param>
                /// <param name="tolx">
                /// double tolx
                /// </param>
                /// <param name="funct">
                /// funct evaluates the function at the point xc of n variables and returns its value in fc.
                /// </param>
                /// <param name="monit">
                /// monit receives information about the progress of the minimization.
                /// </param>
                /// <param name="maxcal">
                /// int maxcal
                /// </param>
                /// <param name="ifail">
                /// int ifail
                /// </param>
                public static void e04cb(int n, double[] x, out double f, double tolf, double tolx, E04CB_FUNCT funct, E04CB_MONIT monit, int maxcal, out int ifail)
		    {
			f=0.0;
			ifail = 0;
			//for exception handling
			byte [] messagestring;
                     int lenmessagestring;
                     int[] iuser_container = new int[1];
                     double[] ruser_container = new double[1];
                     // Passed by reference to the native routine as the user-data initialisation
                     // flag.
                     int inituser = 1; 
                     E04CB_FUNCTH functh_e04cb_helper_delegate_var;//temporary initializer used to access iuser and ruser
                     E04CB_MONITH monith_e04cb_helper_delegate_var;//temporary initializer used to access iuser and ruser
                         string message,function_name;
			 
				
				      lenmessagestring = 200;
                       messagestring = new byte[lenmessagestring];//allocating memory for error message
                     try
                     {
					
					{
						functh_e04cb_helper_delegate_var = new E04CB_FUNCTH(functh_e04cb_helper_delegate_method);
						monith_e04cb_helper_delegate_var = new E04CB_MONITH(monith_e04cb_helper_delegate_method);
						// Set to 1 on entry; the native routine overwrites it with the result
						// code.
						ifail = 1;
						// x is handed over directly and receives the final point. funct and monit
						// are passed next to their helper adapters so the native code can call
						// back into managed code.
						E04CBFT(ref inituser, ref n, x, out f, ref tolf, ref tolx, funct, functh_e04cb_helper_delegate_var, monit, monith_e04cb_helper_delegate_var, ref maxcal, iuser_container, ruser_container, messagestring, lenmessagestring, ref ifail);
					}
                    if(ifail != 0)
                        {
                         //Initialize the variables to print messages
				message = "";
				function_name = "e04cb";
				
				//Converting the byte[] to string array
				ASCIIEncoding enc = new ASCIIEncoding();
				String str = enc.GetString(messagestring);			
				
				//Using regular expressions to get error codes and values from error message
				MatchCollection values = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
				int length = values.Count;			
				
				if((ifail == -399))
				{
					 message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					
				}
				else if(length > 2)
				{
				
					string errorlevel = values[1].Value;
					int currentinfo = int.Parse(errorlevel);
					
					//to handle the error messages with errorlevel 1
					if(errorlevel=="1001" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", values[3].Value);
					
					}
					else if(errorlevel=="1002" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, tolx = 0.0 and\n tolf = {0}.\n Constraint: if tolx = 0.0 then tolf is greater than or equal to\nthe machine precision value as defined by the routine x02aj .", values[3].Value);
					
					}
					else if(errorlevel=="1003" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, tolf = 0.0 and tolx = {0}.\n Constraint: if tolf = 0.0 then tolx is greater than or equal to\nthe machine precision value as defined by the routine x02aj .", values[3].Value);
					
					}
					else if(errorlevel=="1004" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, tolf = {0} and\n tolx = {1}.\n Constraint: if tolf != 0.0 and tolx != 0.0 then both should be\ngreater than or equal to the machine precision value as defined by the routine x02aj .", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="1005" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.", values[3].Value);
					
					}
				
					//to handle the error messages with errorlevel 2
					else if(errorlevel=="1006" && length == 3 && ifail == 2)
					{
						message = string.Format("maxcal function evaluations have been completed without\nany other termination test passing.\nCheck the coding of funct before\nincreasing the value of maxcal.");
					
					}
					else if(length == 3 && ifail == -999)
					{
						message = string.Format("Dynamic memory allocation failed.");
					
					}				
				}
				
				//Printing the error message
				PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
                        }
                     }
                     catch (ZentaraException ne){
				//Handels the  exceptions thrown by chapter
				ifail = ne.ErrorNumber;
				const string function_name_catch_exception = "e04cb";
				PrintManager.Warning("\n  Message : " + ne.Message +  "\n   Call to   " + function_name_catch_exception + " returned with ifail " + ifail + "\n");
            }	
            catch (Exception e){
				//Handels genral exceptions
				ifail = -9000;
				const string function_name_catch_exception = "e04cb";
				PrintManager.Warning("\n  Message : " + e.Message +  "\n    Call to   " + function_name_catch_exception + " returned with ifail -9000, execution failed. " );
					
            }
			
		}//end method
	    /// <summary>
	    /// Copies the current point out of native memory into a fresh array of length n on every
	    /// call. Changes that funct makes to xc are not copied back.
	    /// </summary>
	    private static void functh_e04cb_helper_delegate_method(E04CB_FUNCT funct, ref int n, IntPtr xc_ptr, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
		{
			double[] xc = new double[n];

			Marshal.Copy(xc_ptr, xc, 0, n);
			
		funct(n,xc, out fc);
		}
	}
	private static void monith_e04cb_helper_delegate_method(E04CB_MONIT monit, ref double fmin, ref double fmax, IntPtr sim_transpose_ptr, ref int n, ref int ncall, ref double serror, ref double vratio, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
                {
                     // The native simplex is stored column by column with n + 1 rows of n columns.
                     // It is copied flat, then re-indexed into a row-major [n + 1, n] array.
                     double[,] sim = new double[n+1,n];
                     double[] sim_copy = new double[(n+1)*n];
                     Marshal.Copy(sim_transpose_ptr, sim_copy, 0, (n+1)*n);
                     for(int i = 0 ; i < n+1 ; ++i)
                     {
                           for(int j = 0 ; j < n ; ++j)
                           {
                              // Column-major index j*(n + 1) + i; for example, with n = 2, element
                              // (i = 1, j = 0) is read from flat index 1 and (i = 0, j = 1) from
                              // flat index 3.
                              sim[i,j] = sim_copy[j*(n+1)+i];
                           }
                    }
                    
                   // monit receives fresh copies, so changes it makes to sim are not seen by the
                   // native routine.
                   monit(fmin, fmax, sim, n, ncall, serror, vratio);
                  
                }
                
		}//end method

                /// <summary>
                /// E04DG is designed to minimize an arbitrary smooth function F(x) of n variables, using
                ///  function values and first derivatives.
                /// 
                /// </summary>
                /// <param name="n">
                /// int n
                ///  On entry : the number of variables n .
                /// </param>
                /// <param name="objfun">
                /// objfun calculates the objective function F(x) at the point x and, depending on mode,
                /// its gradient in objgrd. A negative value assigned to mode requests termination.
                /// </param>
                /// <param name="iter">
                ///  int iter
                ///  
                /// On exit : the number of iterations which have been performed.
                /// 
                /// </param>
                /// <param name="objf">
                /// double objf
                /// On exit : the value of the objective function F ( x ) at the final point given in x .
                /// 
                /// </param>
                /// <param name="objgrd">
                /// double[] objgrd
                /// On exit : the gradient at the final point.
                /// 
                /// </param>
                /// <param name="x">
                /// double[] x
                /// On entry : an initial estimate of the minimum of F(x).
                /// On exit : contains the final estimate of the solution point x .
                /// 
                /// </param>
                /// <param name="options">
                /// the optional settings and the message logger for this call.
                /// </param>
                /// <param name="ifail">
                /// 
                /// int ifail
                /// 
                ///  Error Outputs:
                ///  ifail= 3
                ///  Too many iterations.
                ///  ifail= 4
                ///  Computed upper bound on step length is too small.
                ///  ifail= 6
                ///  Current point cannot be improved upon.
                ///  ifail= 7
                ///  Large errors found in the derivatives.
                ///  ifail= 8
                ///  Gradient at the starting point is too small.
                ///  ifail= 9
                ///  On entry, n = 0.
                /// 	 Constraint: n > 0.
                ///  ifail< 0
                ///  User requested termination.
                /// 
                /// </param>
                public static void e04dg(int n, E04DG_OBJFUN objfun, out int iter, out double objf, double[] objgrd, double[] x, e04dgOptions options, out int ifail)
		    {
			   iter = 0;
			   objf = 0.0;
			   ifail = 0;
			   //for exception handling
			    byte [] messagestring;
                     int lenmessagestring;
                     int[] iuser_container = new int[1];
                     double[] ruser_container = new double[1];
                            string tmp_e04dg_cwrap;
                     byte [] tmp_e04dg_cwrap_container;
                     int tmp_e04dg_cwrap_container_length;
                     E04DG_OBJFNH objfnh_e04dg_helper_delegate_var;//temporary initializer used to access iuser and ruser
                      int[] iw;
                      double[] rw;
                      string message,function_name;
			 
			
                       lenmessagestring = 200;
                       messagestring = new byte[lenmessagestring];//allocating memory for error message
                     try
                     {

					{

						// Routine name passed to the native code as a fixed 6-byte field; the
						// length handed over alongside it must stay 6 to match.
						tmp_e04dg_cwrap = "E04DGF";
					   tmp_e04dg_cwrap_container = new byte[6];
                                           tmp_e04dg_cwrap_container = ZentaraUtils.GetByteArrayFromString(tmp_e04dg_cwrap, 6, tmp_e04dg_cwrap_container);
                                          tmp_e04dg_cwrap_container_length = 6;
				        /*Initialising variables*/
						objfnh_e04dg_helper_delegate_var = new E04DG_OBJFNH(objfnh_e04dg_helper_delegate_method);
                                                
							  // Guards the workspace size before allocation. A negative size
							  // throws ZentaraException -8000 and the native routine is never called.
							  if(n + 1 < 0) { 
                                    throw new ZentaraException("The expression n + 1 evaluates to a negative value", -8000); 
                                }

							  // Integer workspace of n + 1 entries; for n = 4 that is 5.
							  iw =  new int[n+1];
							
							  // 13*n is computed in unchecked int arithmetic. A negative n, or an
							  // n large enough to wrap, gives a negative size and raises -8000
							  // here.
							  if(13*n < 0) { 
                                    throw new ZentaraException("The expression 13*n evaluates to a negative value", -8000); 
                                }

							  // Real workspace of 13*n entries; for n = 4 that is 52.
							  rw =  new double[13*n];
										
						
						ifail = 1;
						 //Calling fortran function
						E04DGFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, objfun, objfnh_e04dg_helper_delegate_var, out iter, out objf, objgrd, x, iw, rw, iuser_container, ruser_container, options.lwsav, options.iwsav, options.rwsav, tmp_e04dg_cwrap_container, tmp_e04dg_cwrap_container_length, messagestring, lenmessagestring, ref ifail);
					}
					
                          if(ifail != 0)
                        {
                         //Initialize the variables to print messages
				message = "";
				function_name = "e04dg";
				
				//Converting the byte[] to string array
				ASCIIEncoding enc = new ASCIIEncoding();
				String str = enc.GetString(messagestring);			
				
				//Using regular expressions to get error codes and values from error message
				MatchCollection values = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
				int length = values.Count;			
				
		if((ifail == -399))
				{
                  message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                        
				}
				else if(length > 2)
				{
				
					string errorlevel = values[1].Value;
					int currentinfo = int.Parse(errorlevel);
					
					//to handle the error messages with errorlevel 1
					if(errorlevel=="1" && length == 3 && ifail == 3)
					{
						message = string.Format("Too many iterations.");
					
					}
					else if(errorlevel=="1" && length == 3 && ifail == 4)
					{
						message = string.Format("Computed upper bound on step length is too small.");
					
					}
					else if(errorlevel=="1" && length == 3 && ifail == 6)
					{
						message = string.Format("Current point cannot be improved upon.");
					
					}
					else if(errorlevel=="1" && length == 3 && ifail == 7)
					{
						message = string.Format("Large errors found in the derivatives.");
					
					}
					else if(errorlevel=="1" && length == 3 && ifail == 8)
					{
						message = string.Format("Gradient at the starting point is too small.");
					
					}
					else if(errorlevel=="1" && length == 4 && ifail == 9)
					{
						message = string.Format("On entry, n = {0}.\n Constraint: n > 0.", values[3].Value);
					
					}
				
					//to handle the error messages with errorlevel 2
					else if(length == 3 && ifail < 0)
					{
						message = string.Format("User requested termination.");
					
					}
				}
				
				//Printing the error message
				options.Warning("\n  Message \n" + message + "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
                        }
                     }
                     catch (ZentaraException ne){
				//Handels the  exceptions thrown by chapter
				ifail = ne.ErrorNumber;
				const string function_name_catch_exception = "e04dg";
				options.Warning("\n  Message : " + ne.Message +  "\n   Call to   " + function_name_catch_exception + " returned with ifail " + ifail + "\n");
                      }	
                      catch (Exception e){
				//Handels genral exceptions
				ifail = -9000;
				const string function_name_catch_exception = "e04dg";
				options.Warning("\n  Message : " + e.Message +  "\n    Call to   " + function_name_catch_exception + " returned with ifail -9000, execution failed. " );
                         }
			
		}//end method

/// <summary>
/// Adapter for objfun. mode is passed by reference, so a negative value set by the user reaches the
/// native routine and ends the minimization.
/// </summary>
private static void objfnh_e04dg_helper_delegate_method(E04DG_OBJFUN objfun, ref int mode, ref int n, IntPtr x_ptr, out double objf, IntPtr objgrd_ptr, ref int nstate, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
                {
					double[] x_container = new double[n];
					double[] objgrd_container = new double[n];

					// x is copied in only, so changes objfun makes to x are not returned.
					Marshal.Copy(x_ptr, x_container, 0, n);

					// The gradient array is copied in before the call and copied back after it, so
					// entries objfun does not set keep the values the native routine passed.
					Marshal.Copy(objgrd_ptr, objgrd_container, 0, n);
					objfun(ref mode, n, x_container, out objf, objgrd_container, nstate);
					Marshal.Copy(objgrd_container, 0, objgrd_ptr, n);

				}
				}//end method

                /// <summary>
                /// 
                /// Default monitoring routine for E04FC; it does nothing.
                /// 
                /// </summary>
                /// <param name="m">
                /// 
                /// </param>
                /// <param name="n">
                /// 
                /// </param>
                /// <param name="xc">
                /// 
                /// </param>
                /// <param name="fvec">
                /// 
                /// </param>
                /// <param name="fjac">
                /// 
                /// </param>
                /// <param name="s">
                /// 
                /// </param>
                /// <param name="igrade">
                /// 
                /// </param>
                /// <param name="niter">
                /// 
                /// </param>
                /// <param name="nf">
                /// 
                /// </param>
            public static void e04fdz(int m,int n,double[] xc,double[] fvec,double[,] fjac,double[] s,int igrade,int niter,int nf)
		    {
		    }

                /// <summary>
                /// E04FC is used to find a minimum of a sum of squares of m nonlinear functions in
                ///  n variables (m >= n). No derivatives are required. The routine is intended for functions
                ///  which have continuous first and second derivatives (although it will usually work even if
                ///  the derivatives have occasional discontinuities).  
                /// </summary>
                /// <param name="m">
                /// int m, the number of functions
                /// </param>
                /// <param name="n">
                /// int n, the number of variables
                /// </param>
                public static void e04fc(int m,int n,E04FC_LSQFUN lsqfun,E04FC_LSQMON lsqmon,int iprint,int maxcal,double eta,double xtol,double stepmx,double[] x,out double fsumsq,double[] fvec,double[,] fjac,double[] s,double[,] v,out int niter,out int nf,out int ifail)
		    {

                        fsumsq = 0.0;
                        niter = 0;
			nf =0;
			ifail = 0;//default value
			//for exception handling
			byte [] messagestring;
                        int lenmessagestring;
                        int[] iuser_container = new int[1];
                        double[] ruser_container = new double[1];
                        int inituser;
                        int io_manager_local_ldfjac;
                        int io_manager_local_ldv;
                        double[,] io_manager_local_fjac;
                        double[,] io_manager_local_v;
                       E04FC_LSQFNH lsqfnh_e04fc_helper_delegate_var;//temporary initializer used to access iuser and ruser
                       E04FC_LSQMNH lsqmnh_e04fc_helper_delegate_var;//temporary initializer used to access iuser and ruser
                       int liw;
                       int[] iw;
                       int lw;
                       double[] w;
                       string message,function_name;
			
			   

				inituser = 1;
                                lenmessagestring = 200;
                                messagestring = new byte[lenmessagestring];//allocating memory for error message
                          try
                           {
					
						// The leading dimensions are taken from m and n: fjac needs m rows and v
						// needs n rows.
						io_manager_local_ldfjac = m;
						io_manager_local_ldv = n;
						if(n < 0){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                                }
						if(io_manager_local_ldfjac < 0){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                                }
						if(n < 0){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
                                }
						if(io_manager_local_ldv < 0){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
                                }
						// The local arrays are allocated with the dimensions swapped, [n, m] and
						// [n, n], so their row-major layout matches the column-major layout the
						// native routine fills. They are transposed into the caller's arrays after
						// the call.
						io_manager_local_fjac =  new double[n,io_manager_local_ldfjac];
						io_manager_local_v =  new double[n,io_manager_local_ldv];
						lsqfnh_e04fc_helper_delegate_var = new E04FC_LSQFNH(lsqfnh_e04fc_helper_delegate_method);
						lsqmnh_e04fc_helper_delegate_var = new E04FC_LSQMNH(lsqmnh_e04fc_helper_delegate_method);

						//Initialisation of variables
						
							  liw = 1;

							  iw =  new int [liw];

							  lw = 0;
							  // Real workspace length follows the size rule quoted in the lw error
							  // messages. For example, n = 3 and m = 5 gives 18 + 15 + 10 + 3 =
							  // 46.
							  if( n > 1 )
							    {
							      lw = 6*n + m*n + 2*m + n*(n-1)/2;
							    }
							  else if( n == 1 )
							    {
							      // For n = 1 the rule reduces to 7 + 3m; m = 5 gives 22. For n <=
							      // 0, lw stays 0 and the native input check reports n.
							      lw = 7 + 3*m;
							    }

							  w =  new double [lw];

							
							
						// Set to 1 on entry; the native routine overwrites it with the result
						// code.
						ifail = 1;
						// x, fvec and s are filled directly. fjac and v are returned in the local
						// transposed arrays. ldfjac and ldv are passed by reference next to them.
						E04FCFT(ref inituser, ref m, ref n, lsqfun, lsqfnh_e04fc_helper_delegate_var, lsqmon, lsqmnh_e04fc_helper_delegate_var, ref iprint, ref maxcal, ref eta, ref xtol, ref stepmx, x, out fsumsq, fvec, io_manager_local_fjac, ref io_manager_local_ldfjac, s, io_manager_local_v, ref io_manager_local_ldv, out niter, out nf, iw, ref liw, w, ref lw, iuser_container, ruser_container, messagestring, lenmessagestring, ref ifail);
					
                        if(ifail != 0)
                        {
                         //Initialize the variables to print messages
				message = "";
				function_name = "e04fc";
				
				//Converting the byte[] to string array
				ASCIIEncoding enc = new ASCIIEncoding();
				String str = enc.GetString(messagestring);			
				
				//Using regular expressions to get error codes and values from error message
				MatchCollection values = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
				int length = values.Count;			
				
				if((ifail == -399))
				{
					 message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
					
				}
				else if(length > 2)
				{
				
					string errorlevel = values[1].Value;
					int currentinfo = int.Parse(errorlevel);
					
					//to handle the error messages with errorlevel 1
					if(errorlevel=="99999" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", values[3].Value);
					
					}
					else if(errorlevel=="99998" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99997" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.", values[3].Value);
					
					}
					else if(errorlevel=="99996" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, eta = {0}.\n Constraint: 0.0 <= eta < 1.0.", values[3].Value);
					
					}
					else if(errorlevel=="99995" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.", values[3].Value);
					
					}
					else if(errorlevel=="99994" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, stepmx = {0} and\n xtol = {1}.\n Constraint: stepmx >= xtol.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99993" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, first dimension of array fjac = {0} and\n m = {1}.\n Constraint: first dimension of array fjac >= m.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99992" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, first dimension of array v = {0} and\n n = {1}.\n Constraint: first dimension of array v >= n.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99990" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >= 6* n + m* n + 2* m + n*( n - 1) / 2;\nthat is, {1}.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99989" && length == 5 && ifail == 1)
					{
						message = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 7 + 3* m; that is, {1}.", values[3].Value, values[4].Value);
					
					}
					else if(errorlevel=="99985" && length == 4 && ifail == 1)
					{
						message = string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.", values[3].Value);
					
					}
				
					//to handle the error messages with errorlevel 2
					else if(errorlevel=="99988" && length == 4 && ifail == 2)
					{
						message = string.Format("There have been maxcal = {0} calls to lsqfun.", values[3].Value);
					
					}
					else if(errorlevel=="99987" && length == 3 && ifail == 3)
					{
						message = string.Format("The conditions for a minimum have not all been satisfied,\nbut a lower point could not be found.");
					
					}
					else if(errorlevel=="99986" && length == 3 && ifail == 4)
					{
						message = string.Format("Failure in computing SVD of estimated Jacobian matrix.");
					
					}
					else if(errorlevel=="99985" && length == 3 && ifail < 0)
					{
						message = string.Format("Negative value of iflag set in lsqfun by user.");
					
					}
					else if(length == 3 && ifail == -999)
					{
						message = string.Format("Dynamic memory allocation failed.");
					
					}
				}
				
				//Printing the error message
				PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
                        }
                     // This copy-back runs even when ifail is nonzero. If the caller's arrays are
                     // too small it throws -4000, which replaces the native ifail; x, fvec and s
                     // have already been written by then.
                     if (fjac.Length == 0 && n == 1)
							{
							}
						else
							{
								// The caller's fjac must be at least [m, n]. An empty fjac is
								// accepted only when n is 1, and then nothing is copied.
								if (fjac.GetLength(0) < io_manager_local_ldfjac){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                                }
								if (fjac.GetLength(1) < n){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                                }
								if (io_manager_local_ldfjac < 0){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                                }
								if (n < 0){
                                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                                }
							}//end else
							
						if(fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
						{
						for (int i = 0; i < io_manager_local_ldfjac; i++)
						{
							for (int j = 0; j < n; j++)
							{
								// Transposes the native column-major result into the caller's
								// row-major [m, n] layout.
								fjac[i, j] = io_manager_local_fjac[j, i];
							}
						}  
						}
					if (v.Length == 0 && n == 1)
							{
							}
						else
							{
								// The caller's v must be at least [n, n]. An empty v is accepted
								// only when n is 1.
								if (v.GetLength(0) < io_manager_local_ldv){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
                                }
								if (v.GetLength(1) < n){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
                                }
								if (io_manager_local_ldv < 0){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
                                }
								if (n < 0){
                                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
                                }
							}//end else
							
						if(v.GetLength(0) > 0 && v.GetLength(1) > 0)
						{
						for (int i = 0; i < io_manager_local_ldv; i++)
						{
							for (int j = 0; j < n; j++)
							{
								// Transposes v in the same way as fjac.
								v[i, j] = io_manager_local_v[j, i];
							}
						}  
						}
                     }
                     catch (ZentaraException ne){
				//Handels the  exceptions thrown by chapter
				ifail = ne.ErrorNumber;
				const string function_name_catch_exception = "e04fc";
				PrintManager.Warning("\n  Message : " + ne.Message +  "\n   Call to   " + function_name_catch_exception + " returned with ifail " + ifail + "\n");
                        }
                         catch (Exception e){
				//Handels genral exceptions
				ifail = -9000;
				const string function_name_catch_exception = "e04fc";
				PrintManager.Warning("\n  Message : " + e.Message +  "\n    Call to   " + function_name_catch_exception + " returned with ifail -9000, execution failed. " );
                      }
					
		}//end method
	    /// <summary>
	    /// Adapter for lsqfun. iflag is passed by reference, so a negative value set by the user
	    /// reaches the native routine and is reported as a termination requested in lsqfun.
	    /// </summary>
	    private static void lsqfnh_e04fc_helper_delegate_method(E04FC_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr dum_ptr, ref int ldum, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
                {
					double[] xc_container = new double[n];
					double[] fvec_container = new double[m];

					Marshal.Copy(xc_ptr, xc_container, 0, n);

					// fvec is copied in and back out, so entries lsqfun leaves unset keep the
					// values from native memory. xc is copied in only.
					Marshal.Copy(fvec_ptr, fvec_container, 0, m);
					lsqfun(ref iflag, m, n, xc_container, fvec_container);
					Marshal.Copy(fvec_container, 0, fvec_ptr, m);

				}
				}//end method

	private static void lsqmnh_e04fc_helper_delegate_method(E04FC_LSQMON lsqmon, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr s_ptr, ref int igrade, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr)
	{
                {
					double[] xc_container = new double[n];
					double[] fvec_container = new double[m];
					// The Jacobian arrives column-major with leading dimension ldfjac and is
					// rebuilt as a row-major [ldfjac, n] array for lsqmon.
					double[,] fjac_matrix = new double[ldfjac,n];
					double[] s_container = new double[n];
					double[] fjac_container = new double[ldfjac*n];

					Marshal.Copy(xc_ptr, xc_container, 0, n);

					Marshal.Copy(fvec_ptr, fvec_container, 0, m);

					Marshal.Copy(fjac_transpose_ptr, fjac_container, 0, ldfjac*n);
					for(int i = 0 ; i < ldfjac ; ++i)
					{
							for(int j = 0 ; j < n ; ++j)
							{
						// Element (i, j) is at flat index j*ldfjac + i; for example, with ldfjac =
						// 5, element (2, 1) is read from index 7.
						fjac_matrix[i,j] = fjac_container[j*ldfjac+i];
					}

					}
					Marshal.Copy(s_ptr, s_container, 0, n);
					// lsqmon receives copies only; nothing it changes is passed back to the native
					// routine.
					lsqmon(m, n, xc_container, fvec_container, fjac_matrix, s_container, igrade, niter, nf);

				}
				
				}//end method
	}//end class
                }//end namespace
