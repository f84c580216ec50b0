using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CC calculates a smoothed sample cross-spectrum (using spectral smoothing by the trapezium rule) for a
    /// bivariate time series.
    /// 
    /// </summary>
    /// <param name="nxy">
    /// The number of observations in each series.
    /// Constraint: <paramref name="nxy"/> &gt;= 1.
    /// </param>
    /// <param name="mtxy">
    /// if <paramref name="mtxy"/> = 0, no preliminary mean and trend removal is performed.
    /// <br />
    /// If <paramref name="mtxy"/> = 1, overall mean removal is performed.
    /// <br />
    /// If <paramref name="mtxy"/> = 2, overall mean and linear trend removal is performed.
    /// Constraint: <paramref name="mtxy"/> &gt;= 0 and <paramref name="mtxy"/> &lt;= 2.
    /// </param>
    /// <param name="pxy">
    /// The proportion of data to be tapered.
    /// <para>If <paramref name="pxy"/> = 0.0, boxcar taper is used (that is, no tapering).
    /// </para><br />
    /// If <paramref name="pxy"/> = 1.0, Hanning taper is used.
    /// <br />
    /// If <paramref name="pxy"/> is in the open interval <c>(0.0, 1.0)</c>,
    /// the start and end of each sequence are tapered by the split cosine bell taper.
    /// Constraint: <paramref name="pxy"/> &gt;= 0.0 and <paramref name="pxy"/> &lt;= 1.0.
    /// </param>
    /// <param name="iw">
    /// Defines the shape of the spectral window; <c>pw</c> for G13CD must be either 1.0, 0.0 or <c>- 1.0</c>
    /// depending upon <paramref name="iw"/>.
    /// <para>For <paramref name="iw"/> = 1, Bartlett window: (<c>pw</c> = 1.0).
    /// </para><br />
    /// For <paramref name="iw"/> = 2, Blackman-Tukey window: (<c>pw</c> = 0.0).
    /// <br />
    /// For <paramref name="iw"/> = 3, Daniell window: (<c>pw</c> = 0.0).
    /// <br />
    /// For <paramref name="iw"/> = 4, Parzen window: (<c>pw</c> = -1.0).
    /// Constraint: <paramref name="iw"/> = 1, 2, 3 or 4.
    /// </param>
    /// <param name="mw">
    /// The total bandwidth of the spectral window function (before frequency grouping).
    /// <para>If <paramref name="mw"/> is set to <paramref name="nxy"/> then there is no smoothing.
    /// </para><br />
    /// Constraint: <paramref name="mw"/> &lt;= <paramref name="nxy"/> .
    /// And if <paramref name="iw"/> = 1, 2 or 3, <paramref name="mw"/> &gt;= 1.
    /// And if <paramref name="iw"/> = 4, <paramref name="mw"/> &gt;= 2.
    /// 
    /// </param>
    /// <param name="ish">
    /// Determines the phase to be assigned to the co-spectral and quadrature spectrum estimates, The smoothing window has
    /// a bandwidth <paramref name="mw"/>, and window weights are symmetric; if the shape is odd, the centre
    /// window point is given by the element of the window array <c>w(i)</c> for which i = (<paramref name="mw"/> +1)/ 2.
    /// 
    /// <para>
    /// If <paramref name="ish"/> &gt; 0, the shape is even and the two central points are i =
    /// <paramref name="mw"/> / 2 and i = 1 + <paramref name="mw"/> / 2. For both odd and even shapes it is required that (<paramref name="ish"/> &lt;= <paramref name="mw"/>).
    /// <br />
    /// Positive values of <paramref name="ish"/> are offsets from the standard (i.e., no-offset) centre point.
    /// The smoothed cross-spectrum is effectively the cross-correlation between the
    /// two series; positive offsets correspond to lags of the first series in advance of
    /// the second series, and the lag axis labelling can be suitably offset.
    /// </para>
    /// 
    /// <para>
    /// If <paramref name="ish"/> &lt; 0, the shape is reflected in point
    /// <paramref name="mw"/> / 2 if <paramref name="mw"/> is even and or
    /// (<paramref name="mw"/> + 1)/2 if <paramref name="mw"/> is odd, and the reflected shape
    /// is then assigned to the co-spectral estimates.
    /// </para>
    /// 
    /// <para>
    /// Note that there is no structural change in the shape if the magnitude of
    /// <paramref name="ish"/> is less than <paramref name="mw"/>. No serious errors in the values of the
    /// spectral estimates will result if the magnitude of <paramref name="ish"/> exceeds
    /// <paramref name="mw"/>, but the window is then irregularly shaped.
    /// </para>
    /// </param>

    /// <param name="ic">
    /// Determines whether <paramref name="cxy"/> and <paramref name="cyx"/> are copied into
    /// <paramref name="xg"/> and <paramref name="yg"/>.
    /// <br />
    /// If <paramref name="ic"/> = 0, then the values in 
    /// <paramref name="cxy"/> and <paramref name="cyx"/> are both copied into the arrays <paramref name="xg"/> and <paramref name="yg"/> .
    /// <br />
    /// If <paramref name="ic"/> != 0, then no values are copied from <paramref name="cxy"/> and <paramref name="cyx"/> into <paramref name="xg"/> and <paramref name="yg"/> 
    /// and the number of spectral estimates produced is nc fewer than if <paramref name="ic"/> = 0.
    /// Constraint: if <paramref name="ic"/> = 0, <paramref name="mtxy"/> &gt;= 0 and <paramref name="mtxy"/> &lt;= 2.
    /// </param>
    /// <param name="nc">
    /// The number of co-spectral and quadrature spectral estimates provided on entry in <paramref name="cxy"/> and <paramref name="cyx"/> .
    /// <br />
    /// Constraint: <paramref name="nc"/> &lt;= <paramref name="nxy"/> .
    /// </param>
    /// <param name="cxy">
    /// If <paramref name="ic"/> = 1, <paramref name="cxy"/> must contain the co-spectral estimates which are required
    /// to be grouped as described above, while <paramref name="cyx"/> must contain the quadrature spectrum estimates to
    /// be grouped.
    /// <br />
    /// If <paramref name="ic"/> = 0, <paramref name="cxy"/> and <paramref name="cyx"/> must contain the sample cross-spectrum to
    /// be grouped; <paramref name="cxy"/> contains the co-spectrum while <paramref name="cyx"/> contains the conjugate
    /// quadrature spectrum estimated from the series y(i) leading the series x(i). This is the phase convention employed in
    /// the TalteRia Fast Fourier Transforms and is opposite to that employed in
    /// the TalteRia mark 14 routines.
    /// </param>
    /// <param name="cyx">
    /// If <paramref name="ic"/> = 1, <paramref name="cxy"/> must contain the co-spectral estimates which are required
    /// to be grouped as described above, while <paramref name="cyx"/> must contain the quadrature spectrum estimates to
    /// be grouped.
    /// <br />
    /// If <paramref name="ic"/> = 0, <paramref name="cxy"/> and <paramref name="cyx"/> must contain the sample cross-spectrum to
    /// be grouped; <paramref name="cxy"/> contains the co-spectrum while <paramref name="cyx"/> contains the conjugate
    /// quadrature spectrum estimated from the series y(i) leading the series x(i). This is the phase convention employed in
    /// the TalteRia Fast Fourier Transforms and is opposite to that employed in
    /// the TalteRia mark 14 routines.
    /// </param>

    /// <param name="kc">
    /// A power of 2 to be used for the FFT:
    /// <para><paramref name="kc"/> &gt;= <paramref name="nxy"/> + <paramref name="nc"/>.</para>
    /// Constraint: if <paramref name="ic"/> = 0 , <paramref name="kc"/> must be &gt;= <paramref name="nxy"/> + <paramref name="nc"/> and <paramref name="kc"/> is a multiple of l .
    /// </param>
    /// <param name="l">
    /// The number of spectral estimates to be grouped by the method of averaging adjacent values.
    /// <para>If there is to be no frequency grouping, <paramref name="l"/> should be set to <c>1</c>.
    /// </para><br />
    /// Constraint: if <paramref name="ic"/> = 0, <paramref name="l"/> &gt;= 1 and if <paramref name="ic"/> != 0, <paramref name="l"/> &gt;= (2* <paramref name="mw"/> - 1)
    /// 
    /// </param>
    /// <param name="xg">
    /// <paramref name="xg"/>[(0)..(<paramref name="ng"/> - 1)] contains the co-spectral estimate on exit.
    /// 
    /// </param>
    /// <param name="yg">
    /// <paramref name="yg"/>[(0)..(<paramref name="ng"/> - 1)] contains the quadrature spectrum estimate on exit.
    /// 
    /// </param>
    /// <param name="ng">
    /// Returns the number of frequencies at which the cross-spectrum is calculated by
    /// grouping.
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>
    public static void g13cc(int nxy, int mtxy, double pxy, int iw, int mw,
      int ish, int ic, int nc, double[] cxy, double[] cyx, int kc, int l, double[] xg, double[] yg, out int ng, out int ifail)
    {
      // ng and ifail are assigned first so they are defined on every path out of the method,
      // including both catch handlers.
      ng = 0;
      ifail = 0;
      
      byte[] msg;
      int l_msg; 
      
      int nxyg;
      try
      {
        // A 200-byte buffer receives the native diagnostic; l_msg tells the native side its size.
        msg = new byte[200];
        l_msg = 200;
        
        // The shorter length of xg and yg is passed to the native side as nxyg, so the output
        // arrays are checked against their real size. The messages below require
        // nxyg >= max(kc, l) when ic = 0 and nxyg >= l otherwise. If xg or yg is null this throws
        // and ends in the -9000 branch.
        nxyg = Math.Min(xg.GetLength(0), yg.GetLength(0));
        // Starting with ifail = 1 asks for a soft failure, so errors come back through ifail and
        // msg.
        ifail = 1; 
        // Both xg and yg are at least nxyg long.
        G13CCFT (ref nxy, ref mtxy, ref pxy, ref iw, ref mw, ref ish, ref ic, ref nc, cxy, cyx, ref kc, ref l, ref nxyg, xg, yg, out ng, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13cc";
          ASCIIEncoding encoding = new ASCIIEncoding();
          string str = encoding.GetString(msg);
          // Tokens follow the same layout as in g13cb: token 1 is the code, tokens 3 and beyond
          // hold the reported values, and the count separates codes that share a number.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // The licence case is checked before any token access because its text does not carry a
          // numeric code in token 1.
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
            // If token 1 is not a number, int.Parse throws and the call is reported as -9000 by
            // the general handler.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            // Codes here do not carry the same meaning as in g13cb; each wrapper keeps its own
            // table matched on code, token count and ifail together.
            if (ifailString == "99990" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, ic = 0 and mtxy != 0 , 1 , 2: mtxy = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99982" && index == 4 && ifail == 3)
            {
              str1 = string.Format(@"l has a prime factor exceeding 19, or more than
20 prime factors (counting repetitions): l = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99991" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, ic = 0 and mtxy != 0 , 1 , 2: mtxy = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99983" && index == 4 && ifail == 2)
            {
              str1 = string.Format(@"kc has a prime factor exceeding 19, or more than
20 prime factors (counting repetitions): kc = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99992" && index == 5 && ifail == 1)
            {
              str1 = string.Format(@"On entry, nc = {0} and nxy = {1}.
 Constraint: nc <= nxy.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99984" && index == 5 && ifail == 3)
            {
              str1 = string.Format(@"On entry, l = {0} and mw = {1}.
 Constraint: l >= (2* mw - 1).", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99993" && index == 6 && ifail == 1)
            {
              // This message names three values (nc, mw, ish), so with the leading words the
              // buffer splits into 6 tokens, with the values at indices 3, 4 and 5.
              str1 = string.Format(@"On entry, nc = {0}, mw = {1} and
 ish = {2}.
 Constraint: nc >= mw + Math.Abs( ish) .", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99985" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, ic = {0}, nxyg = {1} and
 l = {2}.
 Constraint: if ic != 0, nxyg >= l.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99994" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0}, ish = {1} and
 nxy = {2}.
 Constraint: mw + Math.Abs( ish) <= nxy.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99986" && index == 6 && ifail == 2)
            {
              str1 = string.Format(@"On entry, kc = {0}, nxy = {1} and
 nc = {2}.
 Constraint: if ic = 0, kc >= nxy + nc.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99995" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0}.
 Constraint: mw >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99987" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, nxyg = {0}, kc = {1} and
 l = {2}.
 Constraint: if ic = 0, nxyg >= Math.Max( kc, l).", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99996" && index == 5 && ifail == 1)
            {
              str1 = string.Format(@"On entry, ish = {0} and mw = {1}.
 Constraint: Math.Abs( ish) <= mw.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99988" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}.
 Constraint: if ic = 0, pxy <= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99997" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0}.
 Constraint: mw >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99989" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}.
 Constraint: if ic = 0, pxy >= 0.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99998" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, iw = {0}.
 Constraint: iw = 1 , 2 , 3 , 4.", matchedElements[3].Value);
            }
            else if (ifailString == "99999" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, nxy = {0}.
 Constraint: nxy >= 1.", matchedElements[3].Value);
            }
          }
          
          // An unmatched code still produces a warning with an empty message line, so no nonzero
          // ifail goes unlogged.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // The exception's own number replaces whatever ifail the native call left.
        ifail = e.ErrorNumber;
        string str2 = "g13cc";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // -9000 is reserved for managed exceptions other than ZentaraException.
        ifail = -9000;
        string str2 = "g13cc";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
