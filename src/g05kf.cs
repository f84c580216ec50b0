using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia 
{
    public static partial class G05
    {
    /// <summary>
    ///G05KF initializes the state array of a (pseudo-)random number generator.
    ///</summary>
    ///<param name="genid">
    ///The base generator to be used.
    ///</param>
    ///<param name="subid">
    ///The sub-generator to be used.
    ///If , the maximum allowable value of the sub-generator is used.
    ///</param>
    ///<param name="seed">
    ///If
    ///, G05KFF reinitializes the state array to the initial state, the seed argument
    ///being ignored.
    ///Otherwise it is used as the seed.
    ///See Note.
    ///</param>
    ///<param name="state">
    ///On final exit, the initialized state array.
    ///</param>
    ///<param name="ifail">
    ///ifail must be set to 0 or- 1. If you are unfamiliar with this parameter you should refer to the Essential Introduction for details.
    ///For environments where it might be inappropriate to halt program execution when an error is detected, the value -1 or 1 is recommended.
    ///If the output of error messages is undesirable, then the value 1 is recommended. Otherwise, if you are not familiar with this parameter,
    ///the recommended value is 0. When the value -1 or 1 is used it is essential to test the value of ifail on exit.
    ///On exit:  unless the routine detects an error or a warning has been flagged (see Section 5.6).
    ///</param>
    [DllImport("DTW3A02DA.dll")]
        private static extern void G05KFFT(ref int genid, ref int subid, [In]int[] seed, ref int lseed, [Out]int[] state, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PEFT(Byte[] dist, int dist_len, ref int num, ref int ip, ref int iq, [In]double[] theta, ref double gamma, ref int df, [Out]double[] ht, [Out]double[] et, ref int fcall_boolean_int, [In, Out]double[] r, ref int lr, [In, Out]int[] state, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PFFT(Byte[] dist, int dist_len, ref int num, ref int ip, ref int iq, [In]double[] theta, ref double gamma, ref int df, [Out]double[] ht, [Out]double[] et, ref int fcall_boolean_int, [In, Out]double[] r, ref int lr, [In, Out]int[] state, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PGFT(Byte[] dist, int dist_len, ref int num, ref int ip, ref int iq, [In]double[] theta, ref int df, [Out]double[] ht, [Out]double[] et, ref int fcall_boolean_int, [In, Out]double[] r, ref int lr, [In, Out]int[] state, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PHFT(ref int mode, ref int n, ref double xmean, ref int ip, [In]double[] phi, ref int iq, [In]double[] theta, ref double avar, [In, Out]double[] r, ref int lr, [In, Out]int[] state, out double @var, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PJFT(ref int sorder, ref int mode, ref int n, ref int k, [In]double[] xmean, ref int ip, [In]double[] phi, ref int iq, [In]double[] theta, [In]double[,] @var, ref int ldvar, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]double[,] x, ref int ldx, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PMFT(ref int mode, ref int n, ref int itype, ref int p, [In]double[] param, [In]double[] init, ref double @var, [In, Out]double[] r, [In, Out]int[] state, [In]double[] e, ref int en, [Out]double[] x, ref int lparam, ref int linit, ref int lr, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PXFT(ref int sorder, Byte[] side, int side_len, Byte[] init, int init_len, ref int m, ref int n, [In, Out]int[] state, [In, Out]double[,] a, ref int lda, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PYFT(ref int sorder, ref int n, [In]double[] d, ref double eps, [In, Out]int[] state, [Out]double[,] c, ref int ldc, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05PZFT(ref int sorder, ref int mode, ref int nrow, ref int ncol, [In]int[] totr, [In]int[] totc, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[,] x, ref int ldx, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05RCFT(ref int mode, ref int n, ref int df, ref int m, [In]double[,] c, ref int ldc, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]double[,] x, ref int ldx, ref int tdx, ref int lstate, ref int sorder, Byte[] uplo, int uplo_len, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SMFT(ref int n, ref double xmu, ref double @var, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SNFT(ref int n, ref int df, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SPFT(ref int n, ref double xmin, ref double xmed, ref double xmax, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SQFT(ref int n, ref double a, ref double b, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SRFT(ref int n, ref double vk, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05SSFT(ref int n, ref double a, ref double b, [In, Out]int[] state, [Out]double[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TAFT(ref int mode, ref int n, ref int m, ref double p, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TBFT(ref int n, ref double p, [In, Out]int[] state, [Out]int[] x_boolean_int_array, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TCFT(ref int mode, ref int n, ref double p, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TDFT(ref int mode, ref int n, [In]double[] p, ref int np, ref int ip1, ref int itype, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TEFT(ref int mode, ref int n, ref int ns, ref int np, ref int m, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TFFT(ref int mode, ref int n, ref double a, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TGFT(ref int mode, ref int n, ref int m, ref int k, [In]double[] p, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[,] x, ref int ldx, ref int tdx, ref int sorder, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05THFT(ref int mode, ref int n, ref int m, ref double p, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TJFT(ref int mode, ref int n, ref double lambda, [In, Out]double[] r, ref int lr, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TKFT(ref int m, [In]double[] vlamda, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05TLFT(ref int n, ref int a, ref int b, [In, Out]int[] state, [Out]int[] x, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05YLFT(ref int genid, ref int idim, [Out]int[] iref, ref int liref, ref int iskip, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05YMFT(ref int n, ref int rcord, [Out]double[,] quas, ref int ldquas, [In, Out]int[] iref, ref int idim, ref int tdquas, ref int liref, Byte[] errbuf, int errbuf_len, ref int ifail);
        [DllImport("DTW3A02DA.dll")]
        private static extern void G05YNFT(ref int genid, ref int stype, ref int idim, [Out]int[] iref, ref int liref, ref int iskip, ref int nsdigi, [In, Out]int[] state, ref int lstate, Byte[] errbuf, int errbuf_len, ref int ifail);
        #region restricted access to G05.g05kf
        ///<summary>
        ///ZENTARA Access method for G05.g05kf
        ///</summary>
        private static void g05kf(int genid, int subid, int[] seed, ref int[] state, out int ifail)
        {
            // ifail is set at once so it is assigned on every path, including when an exception is
            // thrown before the native call.
            ifail = 0;
            try
            {
                // Arrays
                Byte[] errbuf = new Byte[200];
                // Variables
                int lseed;
                int lstate;
                // Make variables
                lseed = seed.GetLength(0);
                if(genid == 1)
                {
                    // The fixed sizes for genid 1 to 6 must be at least as large as the native
                    // routine requires for each generator, or the routine returns error 6 with the
                    // minimum size it needs.
                    lstate = 17;
                }
                else if(genid == 2)
                {
                    lstate = 21;
                }
                else if(genid == 3)
                {
                    lstate = 1260;
                }
                else if(genid == 4)
                {
                    lstate = 29;
                }
                else if(genid == 5 && subid > 0)
                {
                    // For genid 5 with a positive subid, subid is split into its low three digits
                    // and the rest, and the state grows with their product but never falls below
                    // 14 before the fixed 3 is added; for example subid 2003 gives (3+1)*(2+1)+9 =
                    // 21, then 21+3 = 24, while subid 1 gives max(2*1+9, 14)+3 = 17.
                    lstate = Math.Max((subid%1000+1)*(subid/1000+1)+9, 14)+3;
                }
                else if(genid == 5)
                {
                    lstate = 34;
                }
                else if(genid == 6)
                {
                    lstate = 61;
                }
                else
                {
                    // An unrecognised genid leaves a zero-length state array, so the native
                    // routine sees lstate 0 and is expected to report the bad genid through ifail
                    // rather than write into the array.
                    lstate = 0;
                }
                // Allocate memory
                state = new int[lstate];
                // ifail is set to 1 just before the call so the native routine returns on error
                // instead of halting, which lets the code below turn the error buffer into a
                // warning; the doc comment asks callers to test ifail on exit in this mode.
                ifail = 1;
                G05KFFT(ref genid, ref subid, seed, ref  lseed, state, ref  lstate, errbuf, errbuf.Length, ref  ifail);

                // Error handling from the error buffer
                if(ifail==-1)
                {}
                else if(ifail != 0)
                {
                    string errmsg = "";
                    string nagfunname = "g05kf";
                    // Make the error strings and split out the values into a list
                    System.Text.ASCIIEncoding  encoding = new System.Text.ASCIIEncoding();
                    // The whole 200-byte buffer is decoded, including any trailing zero bytes;
                    // these are not matched by the pattern below, so they do not add to the count
                    // of runs.
                    string errstring = encoding.GetString(errbuf);
                    // The error buffer is split into runs of letters, digits, hyphens, dots and
                    // plus signs; the branches below rely on the second run holding the error code
                    // and on the total number of runs to pick the message, and the fourth and
                    // fifth runs carry the values quoted back.
                    MatchCollection errstrmatch = Regex.Matches(errstring, @"[a-zA-Z0-9---.\+]+");
                    int nstrmatch = errstrmatch.Count;
                    // The licence check comes first because that failure is signalled by ifail
                    // alone and does not depend on what the buffer parses into.
                    if(ifail == -399)
                    {
                        errmsg = string.Format( "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }//End if(ifail == ZENTARA_NO_LICENCE)
                    else if(nstrmatch > 2)
                    {
                        string resultstring = errstrmatch[1].Value;
                        // int.Parse throws if the second run is not a whole number; that exception
                        // is caught by the general handler below and reported as ifail -9000.
                        int resultval = int.Parse(resultstring);
                        // Each message is used only when the code in the buffer, the expected run
                        // count and ifail all agree; otherwise errmsg stays empty and only the
                        // ifail value is reported.
                        if(resultstring == "1" && nstrmatch == 4 && ifail==1)
                        {
                            errmsg = string.Format( "{0}{1}{2}", "On entry, genid = ", errstrmatch[3].Value, ".\n Constraint: genid = 1 , 2 , 3 , 4 , 5.");
                        }//End if((resultstring == "1" && nstrmatch == 4 & ifail == 1)
                        else if(resultstring == "3" && nstrmatch == 3 && ifail==3)
                        {
                            errmsg = string.Format( "On entry, invalid seed.");
                        }//End if((resultstring == "3" && nstrmatch == 3 & ifail == 3)
                        else if(resultstring == "4" && nstrmatch == 4 && ifail==4)
                        {
                            errmsg = string.Format( "{0}{1}{2}", "On entry, dimension of array seed = ", errstrmatch[3].Value, ".\n Constraint: dimension of array seed >= 1.");
                        }//End if((resultstring == "4" && nstrmatch == 4 & ifail == 4)
                        else if(resultstring == "6" && nstrmatch == 5 && ifail==6)
                        {
                            errmsg = string.Format( "{0}{1}{2}{3}{4}", "On entry, dimension of array state = ", errstrmatch[3].Value, ".\n Constraint: dimension of array state <= 0 or dimension of array state >= ", errstrmatch[4].Value, ".");
                        }//End if((resultstring == "6" && nstrmatch == 5 & ifail == 6)
                        else if(nstrmatch == 3 & ifail == -1)
                        {
                            errmsg = string.Format( "Required length of state array returned in dimension of array state but state array not\ninitialized.");
                        }//End if(nstrmatch == 3 & ifail == -1)
                        else if(resultstring == "-999" && nstrmatch == 3 & ifail == -999)
                        {
                            errmsg = string.Format( "Dynamic memory allocation failed.");
                        }//End if((resultstring == "-999" && nstrmatch == 3 & ifail == -999)
                    }
                    // Every nonzero ifail other than -1 produces a warning, including one whose
                    // message could not be matched and so is empty.
                    PrintManager.Warning("\n  Message \n" + errmsg + "\n    Call to    " + nagfunname + " returned with ifail = " + ifail + "\n");
                }//End if(ifail != IFAIL_DEF)
            }//End try
            catch (ZentaraException nagex)
            {
                // The error number carried by a ZentaraException replaces ifail, so the caller sees
                // that number rather than whatever the native call left behind.
                ifail = nagex.ErrorNumber;
                // This handler reports under the name "G05State" rather than "g05kf", so warnings
                // from this path are labelled differently from the ones above.
                string nagfunname = "G05State";
                PrintManager.Warning("\n  Message : " + nagex.Message + "\n   Call to   " + nagfunname + " returned with ifail " + ifail + "\n");
            }//End catch ZentaraException
            catch (System.Exception e)
            {
                // -9000 marks any other managed exception, such as a null seed, a parse failure or
                // a marshalling error; the state array may then be left unallocated or only partly
                // filled.
                ifail = -9000;
                string nagfunname = "g05kf";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + nagfunname + " returned with ifail -9000, execution failed. ");
            }//End catch all other exceptions
        }//End private void g05kf(int genid, int subid, int[] seed, ref int[] state, out int ifail)
        #endregion
    }//End Class G05
}//End Namespace TalteRia
