using TalteRia;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using static TalteRia.PrintManager;
using static TalteRia.G02;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        ///  g02hd is a suite of functions which fits a regression model using
        ///  an M-estimate. The user must supply a function to evaluate  the
        ///  chi and psi functions.
        ///   
        ///  </summary>
        ///
        ///<param name="chi">
        ///     Redundant parameter retained for backwards compatibility with earlier
        ///     versions of the Library. Its functionality is provided in the psi function
        ///</param>
        ///
        ///<param name="psi">
        ///     PSI must evaluate the first derivative of the chi function. In addition
        ///     if indw = 1 it must evaluate the second derivative of the chi function
        ///     and if indw = 2 it must evaluate the weight function.
        ///If PSI returns a chi or PSI that is < 0.0 then g02hdf will terminate with
        ///an error set
        ///</param>
        ///
        ///<param name="psip0">
        ///     Estimate of psi'(t) when t = 0. If indw = 2, PSI0 is not referenced.
        ///</param>
        ///
        ///<param name="beta">
        ///     The expected value of psi^2 assuming normality.
        ///Constraints:
        ///beta &gt; 0.0
        ///</param>
        ///
        ///<param name="indw">
        ///     The method of estimating the variance of the residuals.
        ///indw = 0
        ///sigma is provided as a fixed value.
        ///indw = 1
        ///sigma is estimated using Huber's algorithm.
        ///indw = 2
        ///sigma is estimated using Huber's alternative algorithm.
        ///Constraint: 0&lt;=indw&lt;=2.
        ///</param>
        ///
        ///<param name="isigma">
        ///     If isigma = 0 then the elements of rs define the initial estimates of the
        ///residuals; otherwise rs need not be set.
        ///isigma
        ///Action
        ///0
        ///Initial values of theta and sigma (if indw = 0) are provided. The estimates
        ///of theta are used to provide initial values of the residuals
        ///Elements of r are supplied.
        ///OR &lt; 0
        ///Same as 0. In addition, upon entry, theta contains an estimate of theta,
        ///sigma contains an estimate of sigma and r contains an estimate of the
        ///residuals (if indw != 0).
        ///OR &gt; 0
        ///Initial values of theta are provided and sigma (if indw != 0) is set to zero.
        ///The estimates of theta are used to provide initial values of the residuals.
        ///If indw = 0, isigma must not be &lt; 0.
        ///</param>
        ///
        ///<param name="n">
        ///     n, the number of observations (cases).
        ///Constraint:
        ///n &gt;= 2
        ///</param>
        ///
        ///<param name="m">
        ///     m, the number of variables (parameters) in the model, including the mean
        ///term if present.
        ///Constraints:
        ///m &gt;= 1;
        ///m &lt; n.
        ///</param>
        ///
        ///<param name="x">
        ///     The independent variables. Hence x must be an n by m matrix.
        ///Constraint:
        ///(double[,], length = n, m).
        ///</param>
        ///
        ///<param name="y">
        ///     y must contain the observations on the dependent variable.
        ///Constraint:
        ///(double[], length = n)
        ///</param>
        ///
        ///<param name="wgt">
        ///     If isigma = 0, wgt must contain weights to be used with each observation
        ///in computing the loss function of the residuals. Set wgt[i-1] = 1.0/w[i-1],
        ///for i = 1,2,-,n, to weight the i-th residual. As no action is taken if isigma
        ///= 0, wgt need not be set when isigma = 0.
        ///Constraint:
        ///(double[], length = n) OR length = 1).
        ///</param>
        ///
        ///<param name="theta">
        ///     If isigma = 0, theta must contain the initial values of the estimates of
        ///theta. Otherwise theta need not be set.
        ///Constraint:
        ///(double[], length = m).
        ///</param>
        ///
        ///<param name="sigma">
        ///     If isigma = 0 and indw = 0, sigma must contain the initial value of the
        ///estimate of sigma and hence sigma must be positive. Otherwise sigma need
        ///not be set.
        ///sigma is a redundant parameter.
        ///</param>
        ///
        ///<param name="rs">
        ///     If isigma = 0 then rs must contain the initial estimate of the residuals. Otherwise rs need not be set.
        ///Constraint:
        ///(double[], length = n) OR length = 1).
        ///</param>
        ///
        ///<param name="tol">
        ///     tol, the accuracy required in theta. Setting tol = 10^-d will usually mean that theta and sigma are determined to approximately d decimal places in all cases. (However, if the condition number of the design matrix is of order 10^e in magnitude, then, in extreme cases, it may only be determined to (d - e) decimal places.)
        ///Suggested value:
        ///tol = &#x221A;&epsilon; where &epsilon; is the machine precision returned by zentara_machine_precision (X02AJ).
        ///Constraint:
        ///tol &gt; 0.0.
        ///</param>
        ///
        ///<param name="eps">
        ///     eps, the relative precision of theta and sigma. Internally three iterative procedures are used in the algorithms, namely the procedure to solve the nonlinear  equations, the inner loop of solving the weighted least squares problem  and the outer loop of solving the weighted least squares problem. eps is used to terminate the inner loop. Let I and O be the maximum number  of iterations for the inner and outer loops of the weighted least squares problem. Convergence is achieved in the inner and outer loop of  the weighted least squares problem at the kth and lth iterations  respectively, if:
        ///&theta;(k+1) - &theta;k &lt; tol*max( &alpha; (&theta;k ), (1.0/m) sigma(&theta;k ))
        ///and
        ///&theta;l+1 - &theta;l &lt; tol*max<span  class="equation"><math   display="inline"><mrow><mi>α</mi><mfenced><mrow><msub><mi>θ</mi><mi>l</mi></msub></mrow></mfenced><mfenced><mrow><mn>1.0</mn><mrow><mo>/</mo></mrow><mi>m</mi></mrow></mfenced><mi>σ</mi><mfenced><mrow><msub><mi>θ</mi><mi>l</mi></msub></mrow></mfenced></mrow></math></span>
        ///respectively and either k = 1 or  &theta;k+1 - &theta;k &lt; max (eps sigma(&theta;k ), (1.0/m ) sigma(&theta;k ) tol) and either l = 1 or &theta;l+1 - &theta;k &lt; max (eps sigma(&theta;l ), (1.0/m ) sigma(&theta;l ) tol).
        ///Suggested values:
        ///if tol &gt;= 0.000005, eps = 0.01*tol,
        ///if tol &lt; 0.000005, eps =  &#x221A;&epsilon; where &epsilon;  is the machine precision returned by zentara_machine_precision (X02AJ).
        ///</param>
        ///
        ///<param name="maxit">
        ///     Maximum number of iterations allowed for estimation of theta. In the suite of functions this is used for both the main loop for the robust estimation of sigma, the estimation of theta, the inner and outer loops of the weighted least squares problem. Suggested value: a value between 10 and 50 should be
        ///adequate for most problems.
        ///Constraint:
        ///maxit &gt; 0.
        ///</param>
        ///
        ///<param name="nitmon">
        ///     Printing is carried out at every nitmon th iteration in the calculation of sigma and theta, and in the inner and outer loops of the weighted least squares routine. Thus no printing is carried out if nitmon &lt;= 0.
        ///If nitmon &gt; 0 then details of theta, sigma (for the calculation of sigma) and the objective function (for the inner and outer loops of the weighted least squares routine) are given on every nitmon th iteration. When nitmon &gt; 0 the vector theta is output on the unit defined by the output print function defined in print_recm (x04aj) or print_rech (x04ak) depending on the type of x01.
        ///</param>
        ///
        ///<param name="k">
        ///     The number of independent variables in the fitted model, excluding the mean, if present.
        ///</param>

        public static void g02hd(G02HD_CHI chi, G02HD_PSI psi, double psip0, double beta, int indw, int isigma, int n, int m, double[,] x, double[] y, double[] wgt, double[] theta, out int k, ref double sigma, double[] rs, double tol, double eps, int maxit, int nitmon, out int nit, out int ifail)
        {
            
            // The out parameters are given values first so every path, including the catch blocks,
            // leaves them assigned before return.
            k = default(int);
            nit = default(int);
            ifail = default(int);
            
            try
            {
                // The native side writes its error text into this 200-byte buffer; lcdwork passes
                // that same length so the native code knows how much room it has.
                byte[] cdwork;
                int dimcdwork;
                dimcdwork = 200;
                cdwork = new byte[dimcdwork];
                int lcdwork = 200;
                lcdwork = dimcdwork;
                // Single-element user arrays are passed because the native signature needs them;
                // the C# callbacks never read them.
                int[] iuser=new int[1];
                double[] ruser=new double[1];
                // pr_rec_type and force_malloc are passed by reference to the native call as fixed
                // settings for every call.
                int pr_rec_type = 6;
                int force_malloc = 1;
                
                int indc=n;
                int i_,j_ ;
                // The dimension checks are skipped only when x is empty and m is 1; otherwise x
                // must have at least n rows and m columns.
                if (x.Length>0 || m!=1)
                {
                    if (x.GetLength(0)<indc)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000) ;
                    }
                    if (x.GetLength(1)<m)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000) ;
                    }
                    if (indc<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000) ;
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000) ;
                    }
                }
                double[,] xtemp_2D; 
                // x is copied transposed into an m by n array, so element (row i, column j)
                // becomes xtemp_2D[j, i] for the native column-major layout. For n = 3 and m = 2,
                // x[2,1] lands in xtemp_2D[1,2].
                xtemp_2D = new double[m,indc] ;
                if (x.Length>0 && x.GetLength(0)>0 && x.GetLength(1)>0)
                {
                    for ( i_=0; i_<indc; i_++) 
                    {
                        for ( j_=0; j_<m; j_++) 
                        {
                            xtemp_2D[j_,i_] = x[i_,j_] ;
                        }
                    }
                }
                // The helper delegates adapt the user's one-argument chi and psi to the native
                // callback shape, which also carries iuser and ruser pointers.
                G02HD_CHIH chi_helper_delegate_method = new G02HD_CHIH(chih_g02hd_helper_delegate_method)  ;
                G02HD_PSIH psi_helper_delegate_method = new G02HD_PSIH(psih_g02hd_helper_delegate_method)  ;
                
                // A negative product here means the int arithmetic overflowed or m or n is
                // negative; checking first gives a clear error instead of a failed allocation. For
                // m = 3 and n = 10 the workspace holds 70 doubles.
                if ((m+4)*n<0)
                {
                    
                    throw new ZentaraException("The expression (m + 4)*n evaluates to a negative value",-8000);
                }
                double[] work_1D; 
                work_1D = new double[(m+4)*n] ;
                // Call the library function
                ifail = 1;
                
                G02HDFT(ref force_malloc,PrintManager.Message,        //Function to print the error messages
                        PrintManager.PRINT_RECH_DELEGATE_OBJECT,        //internal function to print the outputs
                        chi,chi_helper_delegate_method,psi,psi_helper_delegate_method,ref psip0,ref beta,ref indw,ref isigma,ref n,ref m,xtemp_2D,ref indc,y,wgt,theta,out k,ref sigma,rs,ref tol,ref eps,ref maxit,ref nitmon,ref pr_rec_type,out nit,work_1D,iuser,ruser,cdwork,lcdwork,ref ifail);
                // A nonzero ifail does not throw; the wrapper only prints a warning, so callers
                // must inspect ifail themselves.
                if (ifail != 0)
                {
                    string msg = "";
                    string name = "g02hd";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string s = encoding.GetString(cdwork);
                    // The error buffer is split into runs of letters, digits, dots, plus signs and
                    // hyphens; token 1 holds the message code and tokens from 3 onward hold the
                    // values to show.
                    MatchCollection matches = Regex.Matches(s, @"[a-zA-Z0-9---.\+]+");
                    int mcount = matches.Count;
                    // -399 is checked before the token count because the licence message uses none
                    // of the buffer contents.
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
                        // Each branch needs the code, the token count and ifail to agree; if none
                        // match, msg stays empty and the warning shows only the ifail value.
                        if (code=="99990" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, beta = {0}.
 Constraint: beta > 0.0.", matches[3].Value);
                        
                        } else if (code=="99982" & mcount == 5 & ifail==9) { 
                            msg = string.Format(@"On entry, n = {0} and k = {1}.
 Constraint: n - k > 0.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99991" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, sigma = {0}.
 Constraint: sigma > 0.0.", matches[3].Value);
                        
                        } else if (code=="99983" & mcount == 4 & ifail==7) { 
                            msg = string.Format(@"Weighted least squares equations not of full rank:
rank = {0}.", matches[3].Value);
                        
                        } else if (code=="99992" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and first dimension of array x = {1}.
 Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99984" & mcount == 4 & ifail==8) { 
                            msg = string.Format(@"Iterations to calculate estimates of theta failed to
converge in maxit iterations: maxit = {0}.", matches[3].Value);
                        
                        } else if (code=="99993" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and m = {1}.
 Constraint: n > m.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99985" & mcount == 3 & ifail==6) { 
                            msg = string.Format(@"Iterations to solve the weighted least squares equations failed to converge.");
                        
                        } else if (code=="99994" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, m = {0}.
 Constraint: m >= 1.", matches[3].Value);
                        
                        } else if (code=="99986" & mcount == 3 & ifail==5) { 
                            msg = string.Format(@"Estimated value of sigma is zero.");
                        
                        } else if (code=="99995" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0}.
 Constraint: n >= 2.", matches[3].Value);
                        
                        } else if (code=="99987" & mcount == 5 & ifail==4) { 
                            msg = string.Format(@"Value given by chi function < 0:
 chi({0}) = {1}.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99988" & mcount == 4 & ifail==3) { 
                            msg = string.Format(@"On entry, maxit = {0}.
 Constraint: maxit > 0.", matches[3].Value);
                        
                        } else if (code=="99989" & mcount == 4 & ifail==3) { 
                            msg = string.Format(@"On entry, tol = {0}.
 Constraint: tol > 0.0.", matches[3].Value);
                        
                        }
                      }
                    PrintManager.Warning("\n  Message " + "\n" + msg + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                   }
                // The same dimension checks run again before x is written back, because the loop
                // below indexes x up to n rows and m columns.
                if (x.Length>0 || m!=1)
                {
                    if (x.GetLength(0)<indc)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000) ;
                    }
                    if (x.GetLength(1)<m)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000) ;
                    }
                    if (indc<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000) ;
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000) ;
                    }
                }
                // Results are copied back into the caller's x with the transpose undone, so any
                // change the native routine made to the array is visible to the caller.
                if (x.Length>0 && x.GetLength(0)>0 && x.GetLength(1)>0)
                {
                    for ( i_=0; i_<indc; i_++) 
                    {
                        for ( j_=0; j_<m; j_++) 
                        {
                            x[i_,j_] = xtemp_2D[j_,i_] ;
                        }
                    }
                }
            }
            catch (ZentaraException ex)
            {
                // Dimension and size errors are reported through ifail as the exception's error
                // number, such as -4000 or -8000, instead of escaping to the caller.
                ifail = ex.ErrorNumber;
                string name = "g02hd";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including an int.Parse failure on an unexpected code token,
                // ends in ifail = -9000.
                ifail = -9000;
                string name = "g02hd";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
        } //end of libray function g02hd   

        /// <summary>
        /// Passes t to the user's chi and returns its value; the iuser and ruser pointers are
        /// ignored.
        /// </summary>
        private static double chih_g02hd_helper_delegate_method(G02HD_CHI chi,ref double t,IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int[] iuser=new int[1];
            double result = chi(t);
            return result;
        }
        
        /// <summary>
        /// Passes t to the user's psi and returns its value; the iuser and ruser pointers are
        /// ignored.
        /// </summary>
        private static double psih_g02hd_helper_delegate_method(G02HD_PSI psi,ref double t,IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int[] iuser=new int[1];
            double result=psi(t);
              return result;
        }


    }// end of static class G02
    
} 

              
              /* main Namespace */
