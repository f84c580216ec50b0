/*
 * Runs E04HEFT on m residuals in n variables, with callbacks for the residuals and Jacobian
 * (lsqfun), the array b (lsqhes) and progress reports (lsqmon). e04he checks dimensions, allocates
 * transposed n-by-m and n-by-n buffers for the Jacobian and v, sizes the workspace from m and n,
 * requests a quiet soft exit, calls E04HEFT, prints a decoded warning on nonzero ifail, then
 * validates fjac and v and copies the transposed buffers into them. Three helpers move data
 * between unmanaged column-major buffers and managed arrays around each callback. Exceptions,
 * including the -4000 dimension errors raised here, end as an ifail value plus a warning.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using TalteRia;

namespace TalteRia
{
    public static partial class E04
    {
        
        public static void e04he(Int32 m, Int32 n, E04HE_LSQFUN lsqfun, E04HE_LSQHES lsqhes, E04HE_LSQMON lsqmon, Int32 iprint, Int32 maxcal, double eta , double xtol , double stepmx, double[] x, out double fsumsq, double[] fvec, double[,] fjac , double[] s , double[,] v , out Int32 niter, out Int32 nf, out Int32 ifail)
        {
            // The out values start at zero so they are defined even when an exception skips
            // E04HEFT.
            fsumsq = 0.0; niter = 0; nf = 0;
            // ifail: behaviour on error exit
            //  =0 for hard exit, =1 for quiet-soft, =-1 for noisy-soft
            ifail = 0;

            try
            {
            
                byte[] cwrk = new byte[200];
                int clen_cwrk = 200;

              
                // iuser and ruser are one-element arrays handed to E04HEFT; no caller data is put
                // in them here.
                Int32[] iuser = new Int32[1];
                double[] ruser = new double[1];

                // Dynamic array checks
            Int32 sorder = 1;
            // Leading dimensions come from the problem size, not from the caller's arrays: ldfjac
            // is m and ldv is n. A negative m or n throws here with error number -4000 before
            // anything is allocated.
            Int32 ldfjac = m;
            Int32 ldv = n;
            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the first dimension is negative  ", -4000);
            }
            if (ldfjac < 0)
            {
                throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the second dimension is negative  ", -4000);
            }

            if (n < 0)
            {
                throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the first dimension is negative  ", -4000);
            }
            if (ldv < 0)
            {
                throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the second dimension is negative  ", -4000);
            }

            // Both buffers hold results in transposed order: for m = 3, n = 2, fjac_c is 2 by 3
            // and its element [1,2] later becomes fjac[2,1].
            double[,] fjac_c = new double[n, ldfjac];
            double[,] v_c = new double[n, ldv];

                // Each helper receives the matching user delegate as its first argument, which is
                // why lsqfun, lsqhes and lsqmon are passed to E04HEFT next to lsqfnh, lsqhsh and
                // lsqmnh.
                E04HE_LSQFNH lsqfnh = new E04HE_LSQFNH(lsqfnh_e04he_helper_delegate_method);
                E04HE_LSQHSH lsqhsh = new E04HE_LSQHSH(lsqhsh_e04he_helper_delegate_method);
                E04HE_LSQMNH lsqmnh = new E04HE_LSQMNH(lsqmnh_e04he_helper_delegate_method);
                Int32  liw=0; liw=1;

                Int32[] iw = new Int32[liw];

                
                // For n > 1, lw is 7n + 2mn + m + n^2, so m = 5, n = 2 gives 14 + 20 + 5 + 4 = 43;
                // for n = 1 it is 9 + 3m, so m = 5 gives 24. For n below 1 neither branch runs, lw
                // stays 0 and w is empty.
                Int32  lw=0;
                if( n>1 )
                {
                    lw=7*n + 2*m*n + m + n*n ;
                }
                else if( n==1 )
                {
                    lw=9 + 3*m ;
                }
                double[] w = new double[lw]; 

                //ifail specifies the behaviour on error exit.
                ifail = 1;
                // ldfjac and ldv are passed as the leading dimensions of fjac_c and v_c.
                E04HEFT(ref sorder, ref m, ref n, lsqfun, lsqfnh, lsqhes, lsqhsh, lsqmon, lsqmnh, ref iprint, ref maxcal, ref eta, ref xtol, ref stepmx, x, out fsumsq, fvec, fjac_c, ref ldfjac, s, v_c, ref ldv, out niter, out nf, iw, ref liw, w, ref lw, iuser, ruser, cwrk, clen_cwrk, ref ifail);

                if ((ifail != 0) ) 
                {
                    string Outerr = "";

                    string methodname = "e04he";

                    ASCIIEncoding  encoding_obj = new ASCIIEncoding();

                    string error_message = encoding_obj.GetString(cwrk);

                    // Tokens of letters, digits, '-', '.' and '+' are pulled from the whole
                    // 200-byte buffer; code[1] is the code, and code[3] and code[4] are the values
                    // quoted in the message.
                    MatchCollection code = Regex.Matches(error_message, @"[a-zA-Z0-9---.\+]+");
                    int matchCount = code.Count;

                    // -399 is tested before any token decoding, so that code prints the fixed
                    // licence text whatever cwrk holds.
                    if (ifail == -399)
                    {
                       Outerr = string.Format("Licence Key not found :\n"+ 
                         " The installation creates a 'Request or install license key' menu item \n"+ 
                         " under ZENTARA|TalteRia for .NET in the program files menu.\n"+
                         " The TalteRia for .NET requires you to get the licence before you start using it.\n"+
                         " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                                                                    }
                    else
                    {
                        if (matchCount > 2)
                        {
                            string sCode = code[1].Value;
                            int code_word = int.Parse(sCode);
                        
                            // Code 99900 and codes 99989 to 99999 with ifail 1 report a violated
                            // entry constraint, each quoting one or two values; 99988, 99986 and
                            // 99985 match ifail 2, 3 and 4. The -999 branch is keyed only on ifail
                            // and a three-token report, not on the code.
                            if (sCode == "99900" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.",code[3].Value);
                            }
                            else if (sCode == "99989" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 9 + 3* m; that is, {1}.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99990" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >="+
                              " 7* n + m* n + 2* m + ZentaraMaths.Power(n,2); that is,\n{1}.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99992" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, first dimension of array v = {0} and\n n = {1}.\n Constraint: first dimension of array v >= n.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99993" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, first dimension of array fjac = {0} and\n m = {1}.\n Constraint: first dimension of array fjac >= m.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99994" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, stepmx = {0} and\n xtol = {1}.\n Constraint: stepmx >= xtol.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99995" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, xtol = {0}.\n Constraint: xtol >= 0.0.",code[3].Value);
                            }
                            else if (sCode == "99996" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, eta = {0}.\n Constraint: 0.0 <= eta < 1.0.",code[3].Value);
                            }
                            else if (sCode == "99997" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, maxcal = {0}.\n Constraint: maxcal >= 1.",code[3].Value);
                            }
                            else if (sCode == "99998" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99999" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = {0}.\n Constraint: n >= 1.",code[3].Value);
                            }
                            else if (sCode == "99988" && matchCount == 4 &&ifail == 2)
                            {
                                Outerr = string.Format("There have been maxcal = {0} calls to lsqfun.",code[3].Value);
                            }
                            else if (sCode == "99986" && matchCount == 3 &&ifail == 3)
                            {
                                Outerr = string.Format("The conditions for a minimum have not all been satisfied,\n"+
                              "but a lower point could not be found.");
                            }
                            else if (sCode == "99985" && matchCount == 3 &&ifail == 4)
                            {
                                Outerr = string.Format("Failure in computing SVD of Jacobian matrix.");
                            }
                            else if (matchCount == 3 &&ifail == -999)
                            {
                                Outerr = string.Format("Dynamic memory allocation failed.");
                            }
                        }
                    }
                    // The warning prints even when no branch matched, in which case only the
                    // method name and ifail appear.
                    PrintManager. Warning ( "\n  Message \n" +Outerr   + "\n    Call to    " +methodname+" returned with ifail = " + ifail  + "\n");
                }
                // These checks run after E04HEFT and after the warning, whatever ifail is. An
                // empty fjac is accepted only when n is 1; otherwise fjac must be at least m by n,
                // and a shortfall throws -4000, replacing ifail and skipping both copies below.
                if( fjac.Length == 0 && n == 1)
                {
                }
                else
                {
                    if( fjac.GetLength(0) < ldfjac)
                    {
                        throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the first dimension is less than the required value " , -4000);
                    }   
                    if( fjac.GetLength(1) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the second dimension is less than the required value " , -4000);
                    }   

                    if (ldfjac < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the first dimension is negative  ", -4000);
                    }   
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array fjac : " +
                                       "Supplied value for the second dimension is negative  ", -4000);
                    }
   
                }

                // Copy from C 2D array to Managed 2D array

                if( fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0)
                {
                    Int32 _d1, _d2;
                    // Unpacks the transposed buffer as fjac[i,j] = fjac_c[j,i] for i < m and j <
                    // n, so extra rows or columns of a larger fjac are left as they were. The copy
                    // also runs after a nonzero ifail, giving whatever E04HEFT left in fjac_c.
                    for (_d1 = 0; _d1 < (ldfjac); _d1++)
                        for (_d2 = 0; _d2 < (n); _d2++)
                            fjac[_d1,_d2] = fjac_c[_d2,_d1];
                }


                // An empty v is skipped only when n is 1; a too-small v throws -4000 after fjac
                // has already been filled, so fjac holds results while ifail reports the dimension
                // error.
                if( v.Length == 0 && n == 1)
                {
                }
                else
                {
                    // v must be at least n by n. Because ldv equals n, both checks compare
                    // against n.
                    if( v.GetLength(0) < ldv)
                    {
                        throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the first dimension is less than the required value " , -4000);
                    }   
                    if( v.GetLength(1) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the second dimension is less than the required value " , -4000);
                    }   

                    if (ldv < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the first dimension is negative  ", -4000);
                    }   
                    if (n < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : " +
                                       "Supplied value for the second dimension is negative  ", -4000);
                    }
   
                }

                // Copy from C 2D array to Managed 2D array

                if( v.GetLength(0) > 0 && v.GetLength(1) > 0)
                {
                    Int32 _d1, _d2;
                    // v[i,j] = v_c[j,i] for i, j < n; for example v_c[0,1] lands in v[1,0].
                    for (_d1 = 0; _d1 < (ldv); _d1++)
                        for (_d2 = 0; _d2 < (n); _d2++)
                            v[_d1,_d2] = v_c[_d2,_d1];
                }
}
            catch (ZentaraException e)
            {
                // Dimension errors raised above arrive here and set ifail to -4000; other
                // exceptions of this type keep their own number.
                ifail = e.ErrorNumber;
                string methodname = "e04he";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n   Call to   " +methodname+" returned with ifail " + ifail  + "\n");
            }
            catch (Exception e)
            {
                // Any other exception, such as an index error in a copy or a failed parse of the
                // report, becomes ifail -9000.
                ifail = -9000;
                string methodname = "e04he";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n    Call to   " +methodname+" returned with ifail -9000, execution failed. "); 
            }


        }

         /// <summary>
         /// Bridges the residual callback: xc, fvec and the ldfjac*n Jacobian buffer are copied in,
         /// the buffer is unpacked column by column into fjac (element [i,j] sits at j*ldfjac + i,
         /// so with ldfjac = 3 element [1,2] is at 7), lsqfun runs, and fvec and the repacked
         /// Jacobian are written back. Changes lsqfun makes to xc are not copied out; iflag reaches
         /// the caller by reference.
         /// </summary>
         private  static  void lsqfnh_e04he_helper_delegate_method( E04HE_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr  xc_ptr , IntPtr  fvec_ptr , IntPtr  fjac_transpose_ptr , ref int ldfjac , IntPtr  iw_ptr , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] xc =  new double[n];
            double[] fvec =  new double[m];
            double[,] fjac =  new double[ldfjac, n];
            double[] fjac_transpose = new double[ldfjac * n];


            
            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( fvec_ptr , fvec , 0 , m );
            Marshal. Copy ( fjac_transpose_ptr , fjac_transpose , 0 , ldfjac* n );

            // Transpose C^T format double array into C format 2D array

            for (int i1 = 0; i1 < ldfjac; i1++)
                for (int i2 = 0; i2 < n; i2++)
                    fjac[i1,i2] = fjac_transpose[(i2)*ldfjac + i1];
            
            lsqfun(ref iflag, m, n, xc, fvec, fjac);

            // Transpose C format 2D array into C^T format double arrays

            for (int i1 = 0; i1 < ldfjac; i1++)
                for (int i2 = 0; i2 < n; i2++)
                    fjac_transpose[(i2)*ldfjac + i1] = fjac[i1,i2];


            Marshal. Copy ( fvec, 0 , fvec_ptr , m );
            Marshal. Copy ( fjac_transpose, 0 , fjac_transpose_ptr , ldfjac* n );
        }
        /// <summary>
        /// Copies fvec, xc and the lb-element b in, lets lsqhes fill b, and writes only b back; lb
        /// is supplied by the caller of the helper, not derived from n.
        /// </summary>
        private  static  void lsqhsh_e04he_helper_delegate_method( E04HE_LSQHES lsqhes, ref int iflag, ref int m, ref int n, IntPtr  fvec_ptr , IntPtr  xc_ptr , IntPtr  b_ptr , ref int lb , IntPtr  iw_ptr , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] fvec =  new double[m];
            double[] xc =  new double[n];
            double[] b =  new double[lb];
            
            Marshal. Copy ( fvec_ptr , fvec , 0 , m );
            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( b_ptr , b , 0 , lb );
            
            lsqhes(ref iflag, m, n, fvec, xc, b);

            Marshal. Copy ( b, 0 , b_ptr , lb );
        }
        /// <summary>
        /// Monitoring bridge: xc, fvec, the unpacked Jacobian and s are copied into managed arrays
        /// and passed to lsqmon along with igrade, niter and nf by value. Nothing is copied back,
        /// so changes lsqmon makes to its arrays have no effect outside it.
        /// </summary>
        private  static  void lsqmnh_e04he_helper_delegate_method( E04HE_LSQMON lsqmon, ref int m, ref int n, IntPtr  xc_ptr , IntPtr  fvec_ptr , IntPtr  fjac_transpose_ptr , ref int ldfjac , IntPtr  s_ptr , ref int igrade , ref int niter , ref int nf , IntPtr  iw_ptr , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] xc =  new double[n];
            double[] fvec =  new double[m];
            double[,] fjac =  new double[ldfjac, n];
            double[] s =  new double[n];

            double[] fjac_transpose = new double[ldfjac * n];

            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( fvec_ptr , fvec , 0 , m );
            Marshal. Copy ( fjac_transpose_ptr , fjac_transpose , 0 , ldfjac* n );

            // Transpose C^T format double array into C format 2D array

            for (int i1 = 0; i1 < ldfjac; i1++)
                for (int i2 = 0; i2 < n; i2++)
                    fjac[i1,i2] = fjac_transpose[(i2)*ldfjac + i1];
            
            Marshal. Copy ( s_ptr , s , 0 , n );
            
            lsqmon(m, n, xc, fvec, fjac, s, igrade, niter, nf);
        }
    }
}
