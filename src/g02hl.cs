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
        /// g02hl calculates a robust estimate of the variance matrix for a given set of multivariate data with structure's  impulse and trend.
        ///   
        ///  </summary>
        ///
        ///<param name="ucv">
        ///     must evaluate function u(t), w(t), ud(t) and wd(t). Where  is a positive constant supplied through the parameter bl.
        ///</param>
        ///
        ///<param name="indm">
        ///     indm specifies the estimation method to be used.
        ///indm = 1
        ///Maximum Likelihood Estimator. Computationally straight forward.
        ///indm = 2
        ///Weighting depends on distance from the center. Often a good choice.
        ///indm = 3
        ///Weighting depends on measurement values. Good with gross measurement errors.
        ///Constraint:
        ///3 &gt;= indm &gt;= 1
        ///</param>
        ///
        ///<param name="n">
        ///     The number of observations.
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
        ///<param name="a">
        ///     Initial values of A =A^(1/2). On entry, only the diagonal of A will with diagonal elements positive as constrained, other elements will be disregarded.
        ///Constraint:
        ///(double[], length = m)
        ///</param>
        ///
        ///<param name="cov">
        ///     cov, on exit: the lower triangular part of the covariance matrix of the parameter estimates, i.e., elements to the right of and above the first diagonal are not referenced.
        ///</param>
        ///
        ///<param name="theta">
        ///     theta[j-1] must contain a first estimate of &theta;j, for j = 1,2,...,m.
        ///Constraint:
        ///(double[], length = m)
        ///</param>
        ///
        ///<param name="wt">
        ///     wt[i-1], on exit: the weight attributed to the ith row of data, wi, for i = 1,2,...,n.
        ///Constraint:
        ///(double[], length = m)
        ///</param>
        ///
        ///<param name="bl">
        ///     bl, determines how strongly impulses and influential observations are suppressed.
        ///Constraint:
        ///bl &gt; 0.0
        ///</param>
        ///
        ///<param name="bd">
        ///     bd, the level of trend.
        ///Constraint:
        ///bd &gt; 0.0
        ///</param>
        ///
        ///<param name="maxit">
        ///     The maximum number of iterations to solve the non-liner equations.
        ///Constraint:
        ///maxit &gt; 0
        ///</param>
        ///
        ///<param name="nitmon">
        ///     The amount of printing to be carried out by zentara_robust_m_estim_var_mat (g02hl).
        ///Constraint:
        ///nitmon &lt;= 0
        ///</param>
        ///
        ///<param name="tol">
        ///     tol, must be set to control the iterative process to calculate theta and a. Setting tol = 10-d will usually mean that theta and A are determined to approximately d decimal places in all cases. For the choice of tol , see Section 9.
        ///Constraint:
        ///tol &gt; 0.0.
        ///</param>
        ///
        ///<param name="nit">
        ///     The number of iterations performed to solve the non-linear equations.
        ///</param>

        public static void g02hl(G02HL_UCV ucv, int indm, int n, int m, double[,] x, double[] cov, double[] a, double[] wt, double[] theta, double bl, double bd, int maxit, int nitmon, double tol, out int nit, out int ifail)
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
                // Single-element user arrays fill the native signature; the ucv callback adapter
                // never reads them.
                int[] iuser=new int[1];
                double[] ruser=new double[1];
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
                // x is transposed into an m by n array so x[i, j] sits at xtemp_2D[j, i] for the
                // native column-major layout.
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
                // The helper adapts the user's ucv to the native callback shape, which also
                // carries iuser and ruser pointers.
                G02HL_UCVH ucv_helper_delegate_method = new G02HL_UCVH(ucvh_g02hl_helper_delegate_method)  ;
                // A negative 2*m means m is negative or the product overflowed; for m = 4 the
                // workspace holds 8 doubles.
                if (2*m<0)
                {
                    throw new ZentaraException("The expression 2*m evaluates to a negative value",-8000);
                }
                double[] work=new double[2*m];
                // Call the library function
                ifail = 1;
                
                // cov, a, wt and theta are handed straight to the native routine, so their sizes
                // are not checked on this side.
                G02HLFT(ref force_malloc,PrintManager.Message,        //Function to print the error messages
                       PrintManager.PRINT_RECH_DELEGATE_OBJECT,ucv,ucv_helper_delegate_method, ref indm,ref n,ref m,xtemp_2D,ref indx,cov,a,wt,theta,ref bl,ref bd,ref maxit,ref nitmon,ref pr_rec_type,ref tol,out nit,work,iuser,ruser,cdwork,lcdwork,ref ifail);
                // Only a warning is printed on failure; x is never copied back in this wrapper.
                if (ifail != 0)
                {
                    string msg = "";
                    string name = "g02hl";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    string s = encoding.GetString(cdwork);
                    // Token 1 of the error buffer is the message code and tokens from 3 onward
                    // fill the message; several codes share ifail 2 or 6, so the code decides
                    // which text is used.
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
                        // With no matching branch msg stays empty and the warning shows only
                        // ifail.
                        if (code=="99980" & mcount == 3 & ifail==6) { 
                            msg = string.Format(@"The sum D3 is zero.");
                        
                        } else if (code=="99990" & mcount == 5 & ifail==4) { 
                            msg = string.Format(@"u value returned by ucv < 0.0:
u({0}) = {1}.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99981" & mcount == 5 & ifail==4) { 
                            msg = string.Format(@"w value returned by ucv < 0.0:
w({0}) = {1}.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99991" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, bd = {0}.
 Constraint: bd > 0.0.", matches[3].Value);
                        
                        } else if (code=="99992" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, bl = {0}.
 Constraint: bl > 0.0.", matches[3].Value);
                        
                        } else if (code=="99993" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, maxit = {0}.
 Constraint: maxit > 0.", matches[3].Value);
                        
                        } else if (code=="99994" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, tol = {0}.
 Constraint: tol > 0.0.", matches[3].Value);
                        
                        } else if (code=="99977" & mcount == 3 & ifail==6) { 
                            msg = string.Format(@"The sum D2 is zero.");
                        
                        } else if (code=="99995" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, diagonal element {0} of a is 0.0.", matches[3].Value);
                        
                        } else if (code=="99978" & mcount == 3 & ifail==6) { 
                            msg = string.Format(@"The sum D1 is zero.");
                        
                        } else if (code=="99996" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, first dimension of array x = {0} and n = {1}.
 Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99979" & mcount == 4 & ifail==3) { 
                            msg = string.Format(@"Column {0} of x has constant value.", matches[3].Value);
                        
                        } else if (code=="99997" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and m = {1}.
 Constraint: n >= m.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99989" & mcount == 3 & ifail==5) { 
                            msg = string.Format(@"Iterations to calculate weights failed to converge.");
                        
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
                string name = "g02hl";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                // Any other exception, including an int.Parse failure on the code token, ends in
                // ifail = -9000.
                ifail = -9000;
                string name = "g02hl";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
        } //end of libray function g02hl   

        /// <summary>
        /// Forwards t to the user's ucv, whose four outputs go straight back to the native caller
        /// through the out parameters; the iuser and ruser pointers are ignored.
        /// </summary>
        private static void ucvh_g02hl_helper_delegate_method(G02HL_UCV ucv,ref double t, out double u, out double ud, out double w, out double wd,IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int[] iuser=new int[1];
            ucv(t,out u,out ud,out w,out wd);
        }


    }// end of static class G02
    
} 

              
              /* main Namespace */
