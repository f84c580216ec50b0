using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CE calculates the sample squared coherency and phase spectrum for a bivariate time series.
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
    /// <param name="ca">
    /// <paramref name="ca"/>[(0)..(<paramref name="ng"/>-1)] contains the confidence factor.
    /// </param>
    /// <param name="calw">
    /// <paramref name="calw"/>[(0)..(<paramref name="ng"/>-1)] contains the lower confidence factor.
    /// </param>
    ///  <param name="caup">
    /// <paramref name="caup"/>[(0)..(<paramref name="ng"/>-1)] contains the upper confidence factor.
    /// </param>
    /// <param name="t">
    /// Returns the value of t as described in Section 3.4.
    /// </param>
    ///  <param name="sc">
    ///  <paramref name="sc"/>[(0)..(<paramref name="ng"/>-1)] contains the confidence factor.
    /// </param>
    /// <param name="sclw">
    /// <paramref name="sclw"/>[(0)..(<paramref name="ng"/>-1)] contains the lower confidence factor.
    /// </param>
    /// <param name="scup">
    /// <paramref name="scup"/>[(0)..(<paramref name="ng"/>-1)] contains the upper confidence factor.
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>
    public static void g13ce(double[] xg, double[] yg, double[] xyrg, double[] xyig, int ng, double[] stats, double[] ca, double[] calw, double[] caup, out double t, double[] sc, double[] sclw, double[] scup, out int ifail)
    {
      // t and ifail are given values up front so they are defined if an exception skips the native
      // call.
      t = 0.0;
      ifail = 0;
      byte[] msg;
      int l_msg; 
      
      try
      {
        // A 200-byte buffer receives the native error text, with l_msg as its length.
        msg = new byte[200];
        l_msg = 200;
        
        // ifail = 1 selects a soft failure, so errors come back in ifail and msg.
        ifail = 1; 
        // All arrays are passed as they stand; ng tells the native side how many entries to read
        // and write, so each array must hold at least ng elements.
        G13CEFT (xg, yg, xyrg, xyig, ref ng, stats, ca, calw, caup, out t, sc, sclw, scup, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13ce";
          ASCIIEncoding encoding = new ASCIIEncoding();
          string str = encoding.GetString(msg);
          // Tokens follow the same layout: code at index 1, values from index 3.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // The licence check comes first because its message carries no code token.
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
            // int.Parse throws on a non-numeric token, and that case ends in -9000.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            // Messages with no values, such as zero or negative spectral estimates, split into 3
            // tokens, so those branches require index == 3.
            if (ifailString == "99991" && index == 3 && ifail == 5)
            {
              str1 = string.Format(@"A calculated value of the squared coherency exceeds 1.0."
              );
            }
            else if (ifailString == "99992" && index == 3 && ifail == 4)
            {
              str1 = string.Format(@"A univariate spectral estimate is zero."
              );
            }
            else if (ifailString == "99993" && index == 3 && ifail == 3)
            {
              str1 = string.Format(@"A univariate spectral estimate is negative."
              );
            }
            else if (ifailString == "99994" && index == 3 && ifail == 2)
            {
              str1 = string.Format(@"A bivariate spectral estimate is zero."
              );
            }
            else if (ifailString == "99995" && index == 4 && ifail == 1)
            {
              // The stats[(k)-1] form names stats[k-1] by its 1-based position k; for example
              // stats[(3)-1] is stats[2].
              str1 = string.Format(@"On entry, stats[(3)-1] = {0}.
 Constraint: stats[(3)-1] >= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99996" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(2)-1] = {0}.
 Constraint: stats[(2)-1] <= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99997" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, stats[(2)-1] = {0}.
 Constraint: stats[(2)-1] > 0.0.", matchedElements[3].Value);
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
            else if (index == 3 && ifail == -999)
            {
              str1 = string.Format(@"Dynamic memory allocation failed."
              );
            }
          }
          
          // A warning is logged on every nonzero ifail, even when no branch matched.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // ifail takes the number carried by the ZentaraException.
        ifail = e.ErrorNumber;
        string str2 = "g13ce";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // -9000 covers every other managed exception.
        ifail = -9000;
        string str2 = "g13ce";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
