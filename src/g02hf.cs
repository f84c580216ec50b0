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
        /// g02hf calculates a robust estimate of the correlation matrix.
        ///   
        ///  </summary>
        ///
        ///<param name="psi">
        ///     PSI must evaluate Huber's Psi function
        ///</param>
        ///
        ///<param name="psp">
        ///     PSP must evaluate the derivatives of  a ‘Psi-like’ function.
        ///If indc = 1, psi(t) = psi(t)/t and set indp = 0
        ///If indc = 2, psi(t) = (psi(t)/t - 1.0)/(t**2) if |t| &lt; 1.0e-4
        ///= (psi(t)/t - 1.0)/t**2              otherwise and set indp = 0
        ///To obtain the Maximum Likelihood estimate (indc = 3) the following two functions must be supplied.
        ///PSP is called with indp = 0 and must return the logarithmic derivatives of psi(t) i.e. psi’(t)/psi(t).
        ///PSP is then called with indp = 1 and must return the derivatives of the logarithmic derivatives of psi(t) i.e. psi’(t)/psi(t).
        ///</param>
        ///
        ///<param name="indw">
        ///     indw should be set to 1, if the estimate of sigma is to be calculated using a multiple regression on the residuals. Otherwise indw should be set to 0 and the value of sigma must be provided.
        ///Constraint:
        ///0 &lt;= indw &lt;= 1
        ///</param>
        ///
        ///<param name="indc">
        ///     The type of correction factors required.
        ///indc
        ///Action
        ///1
        ///Huber type 2
        ///2
        ///Huber type 1
        ///3
        ///Maximum likelihood
        ///Constraint: indc = 1, 2 or 3.
        ///</param>
        ///
        ///<param name="sigma">
        ///     If indw = 0, the value of sigma (standard deviation of the residuals of the normalized data).
        ///Constraint:
        ///sigma &gt;= 0.0
        ///</param>
        ///
        ///<param name="n">
        ///     n, the number of observations (cases).
        ///Constraint:
        ///n &gt;= 2
        ///</param>
        ///
        ///<param name="m">
        ///     m, the number of independent variables including the intercept if present.
        ///Constraint:
        ///1 &lt;= m &lt; n.
        ///</param>
        ///
        ///<param name="x">
        ///     Matrix of independent variables for each observation. 
        ///Constraint:
        ///(double[,], length = n, m).
        ///</param>
        ///
        ///<param name="rs">
        ///     If indw = 1, RS(i) must contain the ith weighted residual, for i = 1, 2, …, n.
        ///Constraint:
        ///(double[], length = n)
        ///</param>
        ///
        ///<param name="wgt">
        ///     The weights. If wgt[i-1] = 0.0, the ith observation is not included in the calculations.
        ///Constraint:
        ///(double[], length = n)
        ///</param>
        ///
        ///<param name="c">
        ///     If indw = 1, C(i - 1, j- 1) must contain the value of Cij as defined in Section 6, i.e., the estimate of the covariance matrix of the regression coefficients. 
        ///Constraint:
        ///(double[,], length = m, m).
        ///</param>
        ///
        ///<param name="diag_d">
        ///     Note: t he first m elements of D  will generally contain the coefficients of the independent variables up-to rounding. If this is not required, these elements of D need not be set.
        ///Constraint:
        ///(double[], length = n)
        ///</param>
        ///
        ///<param name="diag_p">
        ///     PSI calculated at each observation using the final weighted residuals.
        ///</param>

        public static void g02hf(G02HF_PSI psi, G02HF_PSP psp, int indw, int indc, double sigma, int n, int m, double[,] x, double[] rs, double[] wgt, double[,] c, double[] diag_d, double[] diag_p, out int ifail)
        {
            ifail = default(int);
            
            try
            {
                byte[] cdwork;
                int dimcdwork;
                dimcdwork = 200;
                cdwork = new byte[dimcdwork];
                int lcdwork = 200;
                lcdwork = dimcdwork;
                // The workspace holds m*(n+m+1)+2*n doubles; the first 2*n entries are later
                // copied into diag_d and diag_p. For m = 2 and n = 10 that is 2*13+20 = 46. The
                // size is not checked for overflow before allocation.
                double[] work=new double[m*(n+m+1)+2*n];
                int[] iuser=new int[1];
                double[] ruser=new double[1];
                int force_malloc = 1;
                
                // np is the second dimension given to the native routine for c; it equals m here,
                // so c is treated as an m by m matrix.
                int np = m;
                
                int indn=n;
                
                int i_,j_ ;
                if (x.Length>0 || m!=1)
                {
                    if (x.GetLength(0)<indn)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ",-4000) ;
                    }
                    if (x.GetLength(1)<m)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ",-4000) ;
                    }
                    if (indn<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000) ;
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000) ;
                    }
                }
                double[,] xtemp_2D; 
                // x is transposed into an m by n array, so x[i, j] is stored at xtemp_2D[j, i] for
                // the native column-major layout.
                xtemp_2D = new double[m,indn] ;
                if (x.Length>0 && x.GetLength(0)>0 && x.GetLength(1)>0)
                {
                    for ( i_=0; i_<indn; i_++) 
                    {
                        for ( j_=0; j_<m; j_++) 
                        {
                            xtemp_2D[j_,i_] = x[i_,j_] ;
                        }
                    }
                }
                double[,] c_wrkspace;
                if (m<0)
                {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ",-4000) ;
                }
                if (np<0)
                {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ",-4000) ;
                }
                // The native routine writes into this scratch matrix; the caller's c is filled
                // only after the call, by transposing this matrix.
                c_wrkspace = new double[m,np] ;
                G02HF_PSIH psi_helper_delegate_method = new G02HF_PSIH(psih_g02hf_helper_delegate_method)  ;
                G02HF_PSPH psp_helper_delegate_method = new G02HF_PSPH(psph_g02hf_helper_delegate_method)  ;
             
                // Call the library function
                ifail = 1;
                
                // Unlike the other wrappers, this call passes no print delegates, so no native
                // printing is possible.
                G02HFFT(ref force_malloc,psi,psi_helper_delegate_method,psp,psp_helper_delegate_method,ref indw,ref indc,ref sigma,ref n,ref m,xtemp_2D,ref indn,rs,wgt,c_wrkspace,ref np,work,iuser,ruser,cdwork,lcdwork,ref ifail);
                // Failures are only printed as warnings; the copy-back steps below still run
                // whatever value ifail holds.
                if (ifail != 0)
                {
                    string msg = "";
                    string name = "g02hf";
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
                        if (code=="99991" & mcount == 3 & ifail==4) { 
                            msg = string.Format(@"Correction factor = 0 (Huber type regression).");
                        
                        } else if (code=="99992" & mcount == 3 & ifail==3) { 
                            msg = string.Format(@"S1 matrix is singular or almost singular.");
                        
                        } else if (code=="99993" & mcount == 3 & ifail==3) { 
                            msg = string.Format(@"X^TX matrix not positive definite.");
                        
                        } else if (code=="99994" & mcount == 4 & ifail==2) { 
                            msg = string.Format(@"On entry, sigma = {0}.
 Constraint: sigma >= 0.0.", matches[3].Value);
                        
                        } else if (code=="99995" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, m = {0} and first dimension of array c = {1}.
 Constraint: first dimension of array c >= m.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99996" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and first dimension of array x = {1}.
 Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99997" & mcount == 5 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0} and m = {1}.
 Constraint: n > m.", matches[3].Value, matches[4].Value);
                        
                        } else if (code=="99998" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, m = {0}.
 Constraint: m >= 1.", matches[3].Value);
                        
                        } else if (code=="99999" & mcount == 4 & ifail==1) { 
                            msg = string.Format(@"On entry, n = {0}.
 Constraint: n >= 2.", matches[3].Value);
                        
                        }
                      }
                    PrintManager.Warning("\n  Message " + "\n" + msg + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                   }
                // c must be at least m by m for the copy-back; a smaller c throws here, after the
                // native call has already run.
                if (c.Length>0 || m!=1)
                {
                    if (c.GetLength(0)<np)
                    {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ",-4000) ;
                    }
                    if (c.GetLength(1)<m)
                    {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ",-4000) ;
                    }
                    if (np<0)
                    {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ",-4000) ;
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ",-4000) ;
                    }
                }
                if (c.Length>0 && c.GetLength(0)>0 && c.GetLength(1)>0)
                {
                    for ( i_=0; i_<np; i_++) 
                    {
                        for ( j_=0; j_<m; j_++) 
                        {
                            // The transpose is undone while copying, so c[i, j] receives
                            // c_wrkspace[j, i].
                            c[i_,j_] = c_wrkspace[j_,i_] ;
                        }
                    }
                }
                int diag_variable;
                // diag_d gets work[0..n-1] and diag_p gets work[n..2n-1]; both arrays need at
                // least n elements or the copy throws and ifail becomes -9000.
                for ( diag_variable=0; diag_variable<=n-1; diag_variable++) 
                {
                    diag_d[diag_variable] = work[diag_variable] ;
                }
                for ( diag_variable=0; diag_variable<=n-1; diag_variable++) 
                {
                    diag_p[diag_variable] = work[diag_variable+n] ;
                }
            }
            catch (ZentaraException ex)
            {
                ifail = ex.ErrorNumber;
                string name = "g02hf";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (Exception ex)
            {
                ifail = -9000;
                string name = "g02hf";
                PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
        } //end of libray function g02hf   

        /// <summary>
        /// Passes t to the user's psi and returns its value; the iuser and ruser pointers are
        /// ignored.
        /// </summary>
        private static double psih_g02hf_helper_delegate_method(G02HF_PSI psi,ref double t,IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int[] iuser=new int[1];
            double result=psi(t);
              return result;
        }
        
        /// <summary>
        /// Passes t to the user's psp and returns its value; the iuser and ruser pointers are
        /// ignored.
        /// </summary>
        private static double psph_g02hf_helper_delegate_method(G02HF_PSP psp,ref double t,IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int[] iuser=new int[1];
            double result=psp(t);
              return result;
        }


    }// end of static class G02
    
} 

              
              /* main Namespace */
