/*
 * Runs E04HYFT on m residuals in n variables using two user callbacks, lsfun2 and lshes2, each
 * paired with a helper delegate. e04hy sizes a single real workspace from m and n, requests a
 * quiet soft exit, calls E04HYFT and, on a nonzero ifail, decodes the 200-byte report into a
 * printed warning. Only fsumsq and ifail are out parameters; no Jacobian, counts or integer
 * workspace are exposed.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using TalteRia;

namespace TalteRia
{
    public static partial class E04
    {
        
        public static void e04hy(Int32 m, Int32 n, E04HY_LSFUN2 lsfun2, E04HY_LSHES2 lshes2, double[] x, out double fsumsq, out Int32 ifail)
        {
            // fsumsq is zeroed first so it is assigned even if an exception skips E04HYFT.
            fsumsq = 0.0;
            // ifail: behaviour on error exit
            //  =0 for hard exit, =1 for quiet-soft, =-1 for noisy-soft
            ifail = 0;

            try
            {
            
                byte[] cwrk = new byte[200];
                int clen_cwrk = 200;

              
                // iuser, ruser and sorder = 1 are passed as fixed values; the caller cannot set
                // them.
                Int32[] iuser = new Int32[1];
                double[] ruser = new double[1];

                Int32 sorder = 1;

                // Each user routine is passed to E04HYFT together with its helper delegate.
                E04HY_LSFN2H lsfn2h = new E04HY_LSFN2H(lsfn2h_e04hy_helper_delegate_method);
                E04HY_LSHS2H lshs2h = new E04HY_LSHS2H(lshs2h_e04hy_helper_delegate_method);
                // For n > 1, lw is 8n + 2n^2 + 2mn + 3m, so m = 4, n = 2 gives 16 + 8 + 16 + 12 =
                // 52; for n = 1 it is 11 + 5m, which is 31 for m = 4. If n is below 1, lw stays 0
                // and w is empty.
                Int32  lw=0;
                if( n>1 )
                {
                    lw=8*n + 2*n*n + 2*m*n + 3*m ;
                }
                else if( n==1 )
                {
                    lw=11 + 5*m ;
                }
                double[] w = new double[lw];

                //ifail specifies the behaviour on error exit.
                ifail = 1;
                // With ifail set to 1 for a quiet soft exit, E04HYFT returns with its code and
                // this method reports it.
                E04HYFT(ref sorder, ref m, ref n, lsfun2, lsfn2h, lshes2, lshs2h, x, out fsumsq, w, ref lw, iuser, ruser, cwrk, clen_cwrk, ref ifail);

                if ((ifail != 0) ) 
                {
                    string Outerr = "";

                    string methodname = "e04hy";

                    ASCIIEncoding  encoding_obj = new ASCIIEncoding();

                    string error_message = encoding_obj.GetString(cwrk);

                    // code[1] is read as the error code and code[3], code[4] as quoted values;
                    // tokens are runs of letters, digits, '-', '.' and '+' across the whole
                    // buffer.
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
                        
                            // Codes 99996 to 99999 pair with ifail 1 and quote the offending
                            // inputs. Codes 99995 down to 99987 pair one-to-one with ifail 2 to 10
                            // and quote nothing, so they need exactly three tokens; ifail 5 to 8
                            // grade how likely a local minimum is, and 9 and 10 point at errors in
                            // lsfun2 or lshes2. The -999 case checks only ifail and token count.
                            if (sCode == "99996" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = 1 and lw = {0}.\n Constraint: if n = 1 then lw >= 11 + 5* m; that is, {1}.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99997" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n > 1 and lw = {0}.\n Constraint: if n > 1 then lw >="+
                              " 8* n + 2*ZentaraMaths.Power(n,2) + 2* m* n + 3* m;\nthat is, {1}.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99998" && matchCount == 5 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, m = {0} and\n n = {1}.\n Constraint: m >= n.",code[3].Value,code[4].Value);
                            }
                            else if (sCode == "99999" && matchCount == 4 &&ifail == 1)
                            {
                                Outerr = string.Format("On entry, n = {0}.\n Constraint: n >= 1.",code[3].Value);
                            }
                            else if (sCode == "99995" && matchCount == 3 &&ifail == 2)
                            {
                                Outerr = string.Format("There have been 50* n calls to lsfun2.");
                            }
                            else if (sCode == "99994" && matchCount == 3 &&ifail == 3)
                            {
                                Outerr = string.Format("The conditions for a minimum have not all been satisfied,\n"+
                              "but a lower point could not be found.");
                            }
                            else if (sCode == "99993" && matchCount == 3 &&ifail == 4)
                            {
                                Outerr = string.Format("Failure in computing SVD of Jacobian matrix.");
                            }
                            else if (sCode == "99992" && matchCount == 3 &&ifail == 5)
                            {
                                Outerr = string.Format("It is probable that a local minimum has been found,\n"+
                              "but it cannot be guaranteed.");
                            }
                            else if (sCode == "99991" && matchCount == 3 &&ifail == 6)
                            {
                                Outerr = string.Format("It is possible that a local minimum has been found,\n"+
                              "but it cannot be guaranteed.");
                            }
                            else if (sCode == "99990" && matchCount == 3 &&ifail == 7)
                            {
                                Outerr = string.Format("It is unlikely that a local minimum has been found.");
                            }
                            else if (sCode == "99989" && matchCount == 3 &&ifail == 8)
                            {
                                Outerr = string.Format("It is very unlikely that a local minimum has been found.");
                            }
                            else if (sCode == "99988" && matchCount == 3 &&ifail == 9)
                            {
                                Outerr = string.Format("It is very likely that you have made an error in\nforming the derivatives in lsfun2.");
                            }
                            else if (sCode == "99987" && matchCount == 3 &&ifail == 10)
                            {
                                Outerr = string.Format("It is very likely that you have made an error in\n"+
                              "setting up the array b in lshes2.");
                            }
                            else if (matchCount == 3 &&ifail == -999)
                            {
                                Outerr = string.Format("Dynamic memory allocation failed.");
                            }
                        }
                    }
                    // The warning is printed for every nonzero ifail, including 5 to 8 where a
                    // minimum may still have been found; an unmatched code leaves the message body
                    // empty.
                    PrintManager. Warning ( "\n  Message \n" +Outerr   + "\n    Call to    " +methodname+" returned with ifail = " + ifail  + "\n");
            }


            }
            catch (ZentaraException e)
            {
                // Exceptions of the library's own type keep their number as ifail; other
                // exceptions, such as int.Parse failing on a non-numeric code token, give -9000.
                ifail = e.ErrorNumber;
                string methodname = "e04hy";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n   Call to   " +methodname+" returned with ifail " + ifail  + "\n");
            }
            catch (Exception e)
            {
                ifail = -9000;
                string methodname = "e04hy";
                PrintManager. Warning ( "\n  Message : " +e.Message   + "\n    Call to   " +methodname+" returned with ifail -9000, execution failed. "); 
            }


        }

    }
}
