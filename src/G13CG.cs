using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CG calculates a Hermite coherency spectrum, and the related gain function, its phase and the associated error
    /// terms, from the output produced by G13CC/G13CD.
    /// 
    /// </summary>
    /// <param name="xg">
    /// <paramref name="xg"/>[(0)..(<paramref name="ng"/>-1)] contains the co-spectral estimates.
    /// </param>
    /// <param name="yg">
    /// <paramref name="yg"/>[(0)..(<paramref name="ng"/>-1)] contains the quadrature spectral estimates.
    /// </param>
    /// <param name="xyrg">
    /// <paramref name="xyrg"/>[(0)..(<paramref name="ng"/>-1)] contains the spectral estimate at zero lag.
    /// </param>
    /// <param name="xyig">
    /// <paramref name="xyig"/>[(0)..(<paramref name="ng"/>-1)] contains the spectral estimate at zero lag.
    /// </param>
    /// <param name="ng">
    /// <paramref name="ng"/> as returned by the spectrum calculating function.
    /// Constraint: <paramref name="ng"/> &gt;= 1.
    /// </param>
    /// <param name="stats">
    /// <paramref name="stats"/> as returned by the smoothed cross-spectrum univariate second smoother G13CC or G13CD.
    /// </param>
    /// <param name="l">
    /// The number of spectral estimates which have been grouped by the method of averaging adjacent values required to
    /// produce the five bivariate spectra.
    /// <para>If the frequencies are not grouped, <paramref name="l"/> should be set to <c>1</c>.
    /// </para><br />
    /// Constraint: <paramref name="ng"/> = <paramref name="l"/> / 2 + 1.
    /// 
    /// </param>
    /// <param name="n">
    /// The maximum number of terms (including the central term) in the mixed Hermite function expansion to be used in estimating the coherency spectrum.
    /// Constraint: <paramref name="n"/> &gt;= 1.
    /// </param>
    /// <param name="er">
    /// <paramref name="er"/> contains the pseudo error terms.
    /// </param>
    /// <param name="erlw">
    /// Returns the lower limit of the pseudo error term.
    /// </param>
    /// <param name="erup">
    /// Returns the upper limit of the pseudo error term.
    /// </param>
    /// <param name="rf">
    /// <paramref name="rf"/> contains an estimate of the real and imaginary parts of the spectral coherence.
    /// </param>
    /// <param name="rfse">
    /// Returns the standard error of the spectral coherence estimate.
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>

    public static void g13cg(double[] xg, double[] yg, double[] xyrg, double[] xyig, int ng, double[] stats, int l, int n, double[] er, out double erlw, out double erup, double[] rf, out double rfse, out int ifail)
    {
      // Every out value is set before the try so each exit path returns defined values.
      erlw = 0.0;
      erup = 0.0;
      rfse = 0.0;
      ifail = 0;
      
      byte[] msg;
      int l_msg; 
      
      try
      {
        // The diagnostic buffer holds 200 bytes, matching l_msg.
        msg = new byte[200];
        l_msg = 200;
        
        // ifail = 1 makes native errors come back as codes instead of halting.
        ifail = 1; 
        // erlw, erup and rfse come back as single values, while er and rf are arrays the native
        // routine fills; the caller sizes them.
        G13CGFT (xg, yg, xyrg, xyig, ref ng, stats, ref l, ref n, er, out erlw, out erup, rf, out rfse, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13cg";
          ASCIIEncoding encoding = new ASCIIEncoding();
          string str = encoding.GetString(msg);
          // Token layout as elsewhere: code at index 1, values from index 3.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // The licence case is checked before any token parsing.
          if (ifail == -399)
          {  
            str1 = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
"
            );
          } 
          else if (index > 2)
          {
            // int.Parse throws on a non-numeric token, and that path reports -9000.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            if (ifailString == "99990" && index == 3 && ifail == 4)
            {
              str1 = string.Format(@"A univariate spectral estimate is zero."
              );
            }
            else if (ifailString == "99991" && index == 3 && ifail == 3)
            {
              str1 = string.Format(@"A univariate spectral estimate is negative."
              );
            }
            else if (ifailString == "99992" && index == 3 && ifail == 2)
            {
              str1 = string.Format(@"A bivariate spectral estimate is zero."
              );
            }
            else if (ifailString == "99993" && index == 5 && ifail == 6)
            {
              // For this call ng must equal l / 2 + 1 in integer division; for example l = 64
              // needs ng = 33.
              str1 = string.Format(@"On entry, ng = {0} and l = {1}.
 Constraint: ng = l / 2 + 1.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99994" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, n = {0}.
 Constraint: n >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99995" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(3)-1] = {0}.
 Constraint: stats[(3)-1] >= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99996" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(2)-1] = {0}.
 Constraint: stats[(2)-1] <= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99988" && index == 3 && ifail == 6)
            {
              str1 = string.Format(@"l has a prime factor exceeding 19, or more than
20 prime factors (counting repetitions)."
              );
            }
            else if (ifailString == "99997" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(2)-1] = {0}.
 Constraint: stats[(2)-1] > 0.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99989" && index == 3 && ifail == 5)
            {
              str1 = string.Format(@"A calculated value of the squared coherency exceeds 1.0."
              );
            }
            else if (ifailString == "99998" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(1)-1] = {0}.
 Constraint: stats[(1)-1] >= 3.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99999" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, ng = {0}.
 Constraint: ng >= 1.", matchedElements[3].Value);
            }
          }
          
          // A warning is logged on every nonzero ifail, recognised or not.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // ifail takes the ZentaraException's own number.
        ifail = e.ErrorNumber;
        string str2 = "g13cg";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // -9000 marks any other managed exception.
        ifail = -9000;
        string str2 = "g13cg";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
