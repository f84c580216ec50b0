using TalteRia;
using System;
using System.Text;
using System.Text.RegularExpressions;
using static TalteRia.PrintManager;
using static TalteRia.G02;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        /// g02hk calculates robust estimates of location and dispersion.
        ///   
        ///  </summary>
        ///
        ///<param name="n">
        ///     n, the number of observations.
        ///Constraint:
        ///n &gt;= 2.
        ///</param>
        ///
        ///<param name="m">
        ///     m, the number of variables.
        ///Constraint:
        ///1 &lt;= m &lt;= n.
        ///</param>
        ///
        ///<param name="x">
        ///     
        ///Constraint:
        ///(double[,], length = n, m).
        ///</param>
        ///
        ///<param name="eps">
        ///     eps, a relative tolerance used to determine convergence of the iterative procedure. The ith element of T(X) and of the ith row of C are considered to have converged if:
        ///Ti(Xk+1) - Ti(Xk) &lt; eps * (Ti(Xk) + 10 * max(Ti(Xk),eps) ) and max |Cij(Xk+1) - Cij(Xk-1)| &lt; sqrt(eps) * max |Cij(Xk)| + eps
        ///k = 0,1,2,...,maxit-1
        ///Constraint:
        ///eps &gt;= 0.0 and eps &lt; 1.0.
        ///</param>
        ///
        ///<param name="maxit">
        ///     maxit, the maximum number of iterations that should be used during the solution process. 
        ///Suggested value:
        ///maxit = 100. Larger values will often be necessary when eps and/or tol is small.
        ///Constraint:
        ///maxit &gt; 0.
        ///</param>
        ///
        ///<param name="nitmon">
        ///     nitmon, indicates whether and how often printing should occur. 
        ///If nitmon &gt; 0 the value of nit and theta will be printed by the output print function defined in print_recm (x04aj) or print_rech (x04ak) depending on the type of x01
        ///</param>
        ///
        ///<param name="tol">
        ///     tol, the accuracy required in theta. Setting tol = 10-d will usually mean that theta is determined to approximately d decimal places in all cases.
        ///Suggested value:
        ///tol = &#x221A;&epsilon; where &epsilon; is the machine precision returned by zentara_machine_precision (X02AJ).
        ///Constraint:
        ///tol &gt; 0.0.
        ///</param>
        ///
        ///<param name="nit">
        ///     The number of iterations performed.  If ifail = 3, then nit = maxit.
        ///</param>
        ///
        ///<param name="cov">
        ///     cov, on exit, if ifail = 0, 2 or 3 then contains the lower triangular part of the covariance matrix of the parameter estimates, i.e., elements to the right of and above the first diagonal are not referenced. 
        ///</param>
        ///
        ///<param name="theta">
        ///     theta[j-1] must contain a first estimate of &theta;j, for j = 1,2,...,m.
        ///Constraint:
        ///(double[], length = m)
        ///</param>

        public static void g02hk(int n, int m, double[,] x, double eps, double[] cov, double[] theta, int maxit, int nitmon, double tol, out int nit, out int ifail)
        {
            // The out parameters are given values first so every exit path leaves them assigned.
            nit = default(int);
            ifail = default(int);
            
            try
            {
                byte[] cdwork;
                int dimcdwork;
                dimcdwork = 200;
                cdwork = new byte[dimcdwork];
                int lcdwork = 200;
                lcdwork = dimcdwork;
                int pr_rec_type = 6;
                int force_malloc = 1;
                
                int indx=n;
                int i_,j_ ;
                // The x dimension checks are skipped only when x is empty and m is 1.
                if (x.Length>0 || m!=1)
                {
                    if (x.GetLength(0)<indx)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000) ;
                    }
                    if (x.GetLength(1)<m)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000) ;
                    }
                    if (indx<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000) ;
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000) ;
                    }
                }
                double[,] xtemp_2D; 
                // x is transposed into an m by n array for the native column-major layout; x[i, j]
                // lands at xtemp_2D[j, i].
                xtemp_2D = new double[m,indx] ;
                if (x.Length>0 && x.GetLength(0)>0 && x.GetLength(1)>0)
                {
                    for ( i_=0; i_<indx; i_++) 
                    {
                        for ( j_=0; j_<m; j_++) 
                        {
                            xtemp_2D[j_,i_] = x[i_,j_] ;
                        }
                    }
                }
                // Integer division happens after the multiply; m*(m+5) is always even, so nothing
                // is lost. For n = 10 and m = 3 the workspace is 10 + 24/2 = 22 doubles.
                if (n + m*(m + 5) / 2<0)
                {
                    throw new ZentaraException("The expression n + m*(m + 5) / 2 evaluates to a negative value",-8000);
                }
                double[] work=new double[n + m*(m + 5) / 2];
                // Call the library function
                ifail = 1;
                
                // cov and theta are handed straight to the native routine, so their sizes are not
                // checked on this side.
                G02HKFT(ref force_malloc,PrintManager.Message,        //Function to print the error messages
                       PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n,ref m,xtemp_2D,ref indx,ref eps,cov,theta,ref maxit,ref nitmon,ref pr_rec_type,ref tol,out nit,work,cdwork,lcdwork,ref ifail);
                // Only a warning is printed; ifail is left for the caller to inspect, and x is
                // never copied back in this wrapper.
                if (ifail != 0)
                {
                    string msg = "";
                    string name = "g02hk";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string s = encoding.GetString(cdwork);
                    // Token 1 of the error buffer is the message code and tokens from 3 onward are
                    // the values put into the message.
                    MatchCollection matches = Regex.Matches(s, @"[a-zA-Z0-9---.\+]+");
                    int mcount = matches.Count;
                    if (ifail == -399) {
                        msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (mcount > 2) {
                        string code = matches[1].Value;
                        int ncode = int.Parse(code);
                        if (code=="99990" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"Column {0} of x has constant value.", matches[3].Value);
                        
                        } else if (code=="99991" & mcount == 3 & ifail==4) { 
                            msg = string.Format(@"Iterations have become unstable.");
                        
                        } else if (code=="99992" & mcount == 3 & ifail==3) { 
                            msg = string.Format(@"Iterations have failed to converge.");
                        
                        } else if (code=="99993" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, maxit = {0}.
 Constraint: maxit > 0.", matches[3].Value);
                        
                        } else if (code=="99994" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, tol = {0}.
 Constraint: tol > 0.0.", matches[3].Value);
                        
                        } else if (code=="99995" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, eps < 0.0 or eps >= 1.0: eps = {0}.", matches[3].Value);
                        
                        } else if (code=="99996" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, first dimension of array x = {0} and n = {1}.
 Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99997" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and m = {1}.
 Constraint: n >= m.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99998" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0}.
 Constraint: n >= 2.", matches[3].Value);
                        
                        } else if (code=="99999" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, m = {0}.
 Constraint: m >= 1.", matches[3].Value);
                        
                        }
                      }
                    PrintManager.Warning("\n  Message " + "\n" + msg + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                   }
            }
            catch (ZentaraException ex)
            {
                // Dimension and size errors come back as ifail equal to the exception's number,
                // such as -4000 or -8000.
                ifail = ex.ErrorNumber;
                string name = "g02hk";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including an int.Parse failure on the code token, ends in
                // ifail = -9000.
                ifail = -9000;
                string name = "g02hk";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
        } //end of libray function g02hk   

        
    }// end of static class G02
    
} 

              
              /* main Namespace */
