/*
 * Runs E04HDFT on n variables with a user function funct and a second-derivative routine h, sizing
 * the work arrays, requesting a quiet soft exit, and printing a warning decoded from the 200-byte
 * report buffer when ifail is nonzero. Two helpers bridge the callbacks: one copies x and the
 * gradient around funct, the other copies x and the hesl and hesd buffers around h. Exceptions are
 * reported and turned into ifail values instead of propagating.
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
        
        public static void e04hd(Int32 n, E04HD_FUNCT funct,  E04HD_H h,  double[] x,  double[] g, double[] hesl, double[] hesd, out Int32 ifail)
        {
            // ifail: behaviour on error exit
            //  =0 for hard exit, =1 for quiet-soft, =-1 for noisy-soft
            ifail = 0;

            try
            {
            
                byte[] cwrk = new byte[200];
                int clen_cwrk = 200;

              
                Int32[] niter = new Int32[1];
                double[] fcurres = new double[1];

               // INTEGER, Default dimension    fhesl( :, :)
                Int32  ldfhesl; ldfhesl=hesl.GetLength(0);
                
                E04HD_FUNCTH functh = new E04HD_FUNCTH(functh_e04hd_helper_delegate_method);
                E04HD_HH hh = new E04HD_HH(hh_e04hd_helper_delegate_method);

                // liw is 1 and lw is 5*n, matching the code-4 and code-3 checks below; n = 3 gives
                // a 15-element w.
                Int32  liw=0; liw=1;

                Int32[] iw = new Int32[liw];
                Int32  lw=0;  lw=5*n;

                double[] w = new double[lw];


                //ifail specifies the behaviour on error exit.
                ifail = 1;
                // funct travels with functh and h with hh, because each helper takes the user
                // routine as its first argument; hesl and hesd are handed over directly.
                E04HDFT(ref n, funct, functh, h, hh, x, g, hesl, ref ldfhesl, hesd, iw, ref liw, w, ref lw, niter, fcurres, cwrk, clen_cwrk, ref ifail);

                if ((ifail != 0) ) 
                {
                    string Outerr = "";

                    string methodname = "e04hd";

                    ASCIIEncoding  encoding_obj = new ASCIIEncoding();

                    string error_message = encoding_obj.GetString(cwrk);

                    // Tokenised as in e04hc: code[1] selects the message and code[3], code[4]
                    // supply the values it quotes.
                    MatchCollection code = Regex.Matches(error_message, @"[a-zA-Z0-9---.\+]+");
                    int matchCount = code.Count;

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
                        
                            // Code 99999 is tested first and is the only branch accepting any
                            // negative ifail; it reports a negative iflag set in funct. The other
                            // codes require ifail 1 (entry constraints) or 2 (derivative check),
                            // with token counts matching the placeholders used: four tokens for
                            // one value, five for two.
                            if (sCode == "99999" && matchCount == 3 &&ifail < 0)
                            {
                                Outerr = string.Format("You set iflag in funct to a negative value.");
                            }
                            else if (sCode == "1" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = {0}.\n Constraint: n >= 1.",code[3].Value);
                            }
                            else if (sCode == "2" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, first dimension of array fhesl = {0} and\n n = {1}.\n Constraint: first dimension of array fhesl >="+
                              " Math.Max(1,( n*( n - 1)2)).",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "3" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, lw = {0} and\n n = {1}.\n Constraint: lw >= 5* n.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "4" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.",code[3].Value);
                            }
                            else if (sCode == "1" && matchCount == 3 &&ifail == 2)
                            {
                                Outerr = string.Format("Large errors were found in the derivatives of F computed by funct.");
                            }
                        }
                    }
                    PrintManager. Warning ( "\n  Message \n" +Outerr   + "\n    Call to    " +methodname+" returned with ifail = " + ifail  + "\n");
                }
            }
            catch (ZentaraException e)
            {
                // Exceptions of the library's own type keep their number as ifail; any other
                // exception becomes -9000.
                ifail = e.ErrorNumber;
                string methodname = "e04hd";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n   Call to   " +methodname+" returned with ifail " + ifail  + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                string methodname = "e04hd";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n    Call to   " +methodname+" returned with ifail -9000, execution failed. "); 
            }


        }

         /// <summary>
         /// Same bridging as for e04hc: xc and gc are filled from unmanaged memory, funct updates
         /// iflag and fc by reference, and only gc is written back.
         /// </summary>
         private  static  void functh_e04hd_helper_delegate_method( E04HD_FUNCT funct, ref int iflag, ref int n, IntPtr  xc_ptr , ref double  fc , IntPtr  gc_ptr , Int32  iw , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] xc =  new double[n];
            double[] gc =  new double[n];
            
            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( gc_ptr , gc , 0 , n );
            
            funct(ref iflag, n, xc, ref fc, gc);

            Marshal. Copy ( gc, 0 , gc_ptr , n );
        }
        /// <summary>
        /// Copies xc (n values), fhesl (lh values) and fhesd (n values) into managed arrays, lets h
        /// overwrite fhesl and fhesd, and writes both back; lh comes from the caller of the helper,
        /// so fhesl is sized by it rather than by n.
        /// </summary>
        private  static  void hh_e04hd_helper_delegate_method( E04HD_H h, ref int iflag, ref int n, IntPtr  xc_ptr , IntPtr  fhesl_ptr , ref int lh , IntPtr  fhesd_ptr , IntPtr  iw_ptr , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] xc =  new double[n];
            double[] fhesl =  new double[lh];
            double[] fhesd =  new double[n];
            
            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( fhesl_ptr , fhesl , 0 , lh );
            Marshal. Copy ( fhesd_ptr , fhesd , 0 , n );
            
            h(ref iflag, n, xc, fhesl, fhesd);

            Marshal. Copy ( fhesl, 0 , fhesl_ptr , lh );
            Marshal. Copy ( fhesd, 0 , fhesd_ptr , n );
        }
    }
}
