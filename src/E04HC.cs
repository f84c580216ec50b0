/*
 * Runs E04HCFT for a function of n variables whose derivatives come from the user's funct, then
 * turns a nonzero ifail into a printed warning decoded from a 200-byte report buffer. funct
 * reaches E04HCFT through functh_e04hc_helper_delegate_method, which copies x and the gradient
 * between unmanaged buffers and managed arrays around each call. Exceptions are caught and
 * reported, so ifail is the only failure signal the caller gets back.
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
        
        public static void e04hc(Int32 n, E04HC_FUNCT funct,  double[] x, out double f,  double[] g, out Int32 ifail)
        {
            // f and ifail are set first so both out parameters are assigned even if an exception
            // skips E04HCFT.
            f = 0.0;
            // ifail: behaviour on error exit
            //  =0 for hard exit, =1 for quiet-soft, =-1 for noisy-soft
            ifail = 0;

            try
            {
            
                // clen_cwrk tells E04HCFT the buffer length, and the decoding below reads all 200
                // bytes, so the two must stay equal.
                byte[] cwrk = new byte[200];
                int clen_cwrk = 200;

              
                Int32[] niter = new Int32[1];
                double[] fcurres = new double[1];


                E04HC_FUNCTH functh = new E04HC_FUNCTH(functh_e04hc_helper_delegate_method);

                // liw is 1 and lw is 3*n, the sizes the code-2 and code-3 checks below require;
                // for example n = 4 gives a 12-element w.
                Int32  liw=0; liw=1;
                Int32[] iw = new Int32[liw];
                Int32  lw=0;  lw=(3*n);
                double[] w = new double[lw];

            
                // ifail = 1 asks for the quiet soft exit, so E04HCFT returns its code instead of
                // stopping and this method prints the report itself.
                ifail=1;
                E04HCFT(ref n, funct, functh, x, out f, g, iw, ref liw, w, ref lw, niter, fcurres, cwrk, clen_cwrk, ref ifail);

                if ((ifail != 0) ) 
                {
                    string Outerr = "";

                    string methodname = "e04hc";

                    ASCIIEncoding  encoding_obj = new ASCIIEncoding();

                    string error_message = encoding_obj.GetString(cwrk);

                    // Tokens are runs of letters, digits, '-', '.' and '+'; spaces and the unused
                    // zero bytes left in cwrk act as separators.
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
                        // With three or more tokens, code[1] is the error code and code[3],
                        // code[4] fill the message placeholders; a combination not listed leaves
                        // Outerr empty, so the warning shows only ifail.
                        if (matchCount > 2)
                        {
                            string sCode = code[1].Value;
                            int code_word = int.Parse(sCode);
                        
                            if (sCode == "1" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = {0}.\n Constraint: n >= 1.",code[3].Value);
                            }
                            else if (sCode == "2" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, liw = {0}.\n Constraint: liw >= 1.",code[3].Value);
                            }
                            else if (sCode == "3" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, lw = {0} and\n n = {1}.\n Constraint: lw >= 3* n.",code[3].Value,code[4].Value);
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
                // Exceptions of the library's own type keep their error number as ifail; any other
                // exception, including int.Parse failing on a non-numeric code token, gives -9000.
                ifail = e.ErrorNumber;
                string methodname = "e04hc";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n   Call to   " +methodname+" returned with ifail " + ifail  + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                string methodname = "e04hc";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n    Call to   " +methodname+" returned with ifail -9000, execution failed. "); 
            }


        }

         /// <summary>
         /// Copies xc and gc from unmanaged memory into n-element arrays, runs funct with iflag and
         /// fc by reference, and copies only gc back, so changes funct makes to xc stay local.
         /// </summary>
         private  static  void functh_e04hc_helper_delegate_method( E04HC_FUNCT funct, ref int iflag, ref int n, IntPtr  xc_ptr , ref double  fc , IntPtr  gc_ptr , IntPtr  iw_ptr , ref int liw , IntPtr  w_ptr , ref int lw , IntPtr  iuser_ptr , IntPtr  ruser_ptr )
        {

            int[] iuser =  new int[1] ;
            double[] xc =  new double[n];
            double[] gc =  new double[n];
            
            Marshal. Copy ( xc_ptr , xc , 0 , n );
            Marshal. Copy ( gc_ptr , gc , 0 , n );
            
            funct(ref iflag, n, xc, ref fc, gc);

            Marshal. Copy ( gc, 0 , gc_ptr , n );
        }
    }
}
