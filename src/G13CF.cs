using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CF calculates a gain function, its phase, and the related confidence limits, from the output produced by
    /// G13CC/G13CD.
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
    /// <param name="gn">
    /// <paramref name="gn"/>[(0)..(<paramref name="ng"/>-1)] contains the confidence factor.
    /// </param>
    /// <param name="gnlw">
    /// <paramref name="gnlw"/>[(0)..(<paramref name="ng"/>-1)] contains the lower confidence factor.
    /// </param>
    ///  <param name="gnup">
    /// <paramref name="gnup"/>[(0)..(<paramref name="ng"/>-1)] contains the upper confidence factor.
    /// </param>
    /// <param name="ph">
    /// <paramref name="ph"/>[(0)..(<paramref name="ng"/>-1)] contains the confidence factor.
    /// </param>
    /// <param name="phlw">
    /// <paramref name="phlw"/>[(0)..(<paramref name="ng"/>-1)] contains the lower confidence factor.
    /// </param>
    /// <param name="phup">
    /// <paramref name="phup"/>[(0)..(<paramref name="ng"/>-1)] contains the upper confidence factor.
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>
    public static void g13cf(double[] xg, double[] yg, double[] xyrg, double[] xyig, int ng, double[] stats, double[] gn, double[] gnlw, double[] gnup, double[] ph, double[] phlw, double[] phup, out int ifail)
    {
      // Only ifail is an out parameter here; the results go into arrays supplied by the caller.
      ifail = 0;
      
      byte[] msg;
      int l_msg; 
      
      try
      {
        // Native diagnostics are written into this 200-byte buffer, with l_msg as its length.
        msg = new byte[200];
        l_msg = 200;
        
        // A starting value of 1 asks for soft failure reporting.
        ifail = 1; 
        // Each output array must hold at least ng entries, since ng is the only size the native
        // side receives.
        G13CFFT (xg, yg, xyrg, xyig, ref ng, stats, gn, gnlw, gnup, ph, phlw, phup, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13cf";
          ASCIIEncoding encoding = new ASCIIEncoding();
          string str = encoding.GetString(msg);
          // Tokens: code at index 1, values from index 3; messages without values give exactly 3
          // tokens.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // The licence failure is decoded without parsing tokens.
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
            // A non-numeric code token throws, and the call is reported as -9000.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            // The code numbers differ from g13ce for the same messages, so the two tables must not
            // be shared.
            if (ifailString == "99994" && index == 3 && ifail == 5)
            {
              str1 = string.Format(@"A calculated value of the squared coherency exceeds 1.0."
              );
            }
            else if (ifailString == "99995" && index == 3 && ifail == 4)
            {
              str1 = string.Format(@"A univariate spectral estimate is zero."
              );
            }
            else if (ifailString == "99996" && index == 3 && ifail == 3)
            {
              str1 = string.Format(@"A univariate spectral estimate is negative."
              );
            }
            else if (ifailString == "99997" && index == 3 && ifail == 2)
            {
              str1 = string.Format(@"A bivariate spectral estimate is zero."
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
            else if (index == 3 && ifail == -999)
            {
              str1 = string.Format(@"Dynamic memory allocation failed."
              );
            }
          }
          
          // The routine name and ifail are always logged on a nonzero return.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // The exception's number becomes the returned ifail.
        ifail = e.ErrorNumber;
        string str2 = "g13cf";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // -9000 marks a managed failure outside the native call.
        ifail = -9000;
        string str2 = "g13cf";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
