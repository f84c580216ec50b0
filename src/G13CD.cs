using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CD calculates a smoothed sample cross-spectrum (using spectral smoothing by the trapezium rule) for a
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
    /// <param name="mw">
    /// The total bandwidth of the spectral window function (before frequency grouping).
    /// <para>If <paramref name="pw"/> &gt; 1.0, <paramref name="mw"/>
    /// should be set to <paramref name="nxy"/> .<br />
    /// If <paramref name="pw"/> &lt; 0.0, <paramref name="mw"/>
    /// should also be set to <paramref name="nxy"/>.
    /// </para>
    /// <para>Constraint: <paramref name="mw"/> &lt;= <paramref name="nxy"/> .
    /// And <paramref name="mw"/> &gt;= 1.
    /// </para>
    /// </param>
    /// <param name="ish">
    /// Determines the phase to be assigned to the co-spectral and quadrature spectrum estimates, The smoothing window has
    /// a bandwidth <paramref name="mw"/>, and window weights are symmetric; if the shape is
    /// odd, the centre window point is given by the element of the window array <c>w(i)</c> for which i = (<paramref name="mw"/> +1)/ 2.
    /// <para>If <paramref name="ish"/> &gt; 0. the shape is even and the two central points are i =
    /// <paramref name="mw"/> / 2 and i = 1 + <paramref name="mw"/> / 2. For both odd and even shapes it is required that <paramref name="ish"/> &lt;= <paramref name="mw"/>.<br />
    /// Positive values of <paramref name="ish"/> are offsets from the standard (i.e., no-offset) centre point.
    /// The smoothed cross-spectrum is effectively the cross-correlation between the
    /// two series; positive offsets correspond to lags of the first series in advance of
    /// the second series, and the lag axis labelling can be suitably offset.<br />
    /// If <paramref name="ish"/> &lt; 0, the shape is reflected in point
    /// <paramref name="mw"/> / 2 if <paramref name="mw"/> is even and
    /// (<paramref name="mw"/> +l)/2 if <paramref name="mw"/> is odd,
    /// and the reflected shape is then assigned to the co-spectral estimates.<br />
    /// Note that there is no structural change in the shape if the magnitude
    /// of <paramref name="ish"/> is less than <paramref name="mw"/>. No serious errors in the
    /// values of the spectral estimates will result if the magnitude of <paramref name="ish"/>exceeds 
    /// <paramref name="mw"/>, but the window is then irregularly shaped.
    /// </para>
    /// </param>
    /// <param name="pw">
    /// Defines the shape of the spectral window.
    /// <para>Bartlett window. If <paramref name="pw"/> is positive
    /// it defines the proportion of the bandwidth of 
    /// the window (that is, the Bartlett window used has bandwidth <paramref name="pw"/> * (2 * mw-1),
    /// rounded to the nearest integer).
    /// If <paramref name="pw"/> = 0, the window used is a standard 2 * mw-1 bandwidth window
    /// (that is, a two-sided convolution of a rectangle of width <paramref name="mw"/>).
    /// </para><para>
    /// If <paramref name="pw"/> &gt; 1.0, no smoothing is performed and <paramref name="mw"/> must be set to <paramref name="nxy"/>.
    /// </para><para>
    /// If <paramref name="pw"/> &lt; 0.0, a Parzen window is used with a bandwidth which is <c>-<paramref name="pw"/></c> times
    /// the rectangular preliminary window and <paramref name="mw"/> must also be set to <paramref name="nxy"/>.
    /// </para>
    /// </param>
    /// <param name="l">
    /// The number of frequencies to be grouped by the method of averaging adjacent values.
    /// <para>If the frequencies are not to be grouped <paramref name="l"/> should be set to <c>1</c>.
    /// </para><br />
    /// Constraint: <paramref name="l"/> &gt;= 1.
    /// 
    /// </param>
    /// <param name="kc">
    /// A power of 2 to be used for the FFT:
    /// <para><paramref name="kc"/> &gt;= <c>2* nxy</c>.
    /// </para>
    /// <para>
    /// And if <paramref name="mtxy"/> = 0 and <paramref name="pw"/> &lt; 0.0,
    /// <paramref name="kc"/> must be &gt;= <c>2* <paramref name="nxy"/> + <paramref name="mw"/> - 1</c>.
    /// </para>
    /// Constraint: <paramref name="kc"/> &gt;= <c>2* <paramref name="nxy"/></c> and <paramref name="kc"/> is a multiple of <paramref name="l"/> .
    /// </param>
    /// <param name="ng">
    /// Returns the number of frequencies at which the cross-spectrum is calculated by
    /// grouping.
    /// </param>
    /// <param name="xg">
    /// Each of these arrays must be of dimension at least <paramref name="l"/> * ( <paramref name="kc"/> + 2 * <paramref name="l"/> - 1)/ <paramref name="l"/> or if <paramref name="l"/> = 1 at least <paramref name="kc"/>.
    /// <para>
    ///  <paramref name="xg"/> (0..ng-1) contains the estimate of the co-spectrum while
    ///  <paramref name="yg"/> (0..ng-1) contains the estimate of the conjugate quadrature spectrum estimated from the series y(i) leading the series x(i).
    /// <i>This is</i> the phase convention used in the TalteRia Fast Fourier Transforms and is opposite to that used in the TalteRia Mark 14 routines.
    /// </para>
    /// </param>
    /// <param name="yg">
    /// Each of these arrays must be of dimension at least <paramref name="l"/> * ( <paramref name="kc"/> + 2 * <paramref name="l"/> - 1)/ <paramref name="l"/> or if <paramref name="l"/> = 1 at least <paramref name="kc"/>.
    /// <para>
    /// xg (0..ng-1) contains the estimate of the co-spectrum while
    ///  yg (0..ng-1) contains the estimate of the conjugate quadrature spectrum estimated from the series y(i) leading the series x(i).
    /// <i>This is</i> the phase convention used in the TalteRia Fast Fourier Transforms and is opposite to that used in the TalteRia Mark 14 routines.
    /// </para>
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>
    public static void g13cd(int nxy, int mtxy, double pxy, int mw, int ish,
      double pw, int l, int kc, double[] xg, double[] yg, out int ng, out int ifail)
    {
      // Out parameters are assigned before the try so both catch paths return defined values.
      ng = 0;
      ifail = 0;
      byte[] msg;
      int l_msg; 
      
      try
      {
        // The diagnostic buffer is 200 bytes, and the same length goes to the native routine as
        // l_msg.
        msg = new byte[200];
        l_msg = 200;
        
        // With ifail = 1 the native routine returns on error instead of halting, leaving a coded
        // message in msg.
        ifail = 1; 
        // Unlike g13cc, no array length is passed. The native side assumes xg and yg each hold at
        // least l*(kc+2*l-1)/l entries, or kc when l = 1; for example kc = 64 and l = 1 needs 64
        // entries each.
        G13CDFT (ref nxy, ref mtxy, ref pxy, ref mw, ref ish, ref pw, ref l, ref kc, xg, yg, out ng, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13cd";
          ASCIIEncoding encoding = new ASCIIEncoding();
          string str = encoding.GetString(msg);
          // Runs of letters, digits, '-', '.' and '+' become tokens: index 1 is the code and index
          // 3 onward are values.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // The licence failure is handled without touching tokens.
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
            // A non-numeric token 1 makes int.Parse throw, which turns the result into -9000.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            // Each branch needs the code, the token count and ifail to match together; a message
            // matching none leaves str1 empty.
            if (ifailString == "99990" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, l = {0}.
 Constraint: l >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99991" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}, mw = {1} and
 nxy = {2}.
 Constraint: if pw > 1.0, mw = nxy.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99992" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}, mw = {1} and
 nxy = {2}.
 Constraint: if pw < 0.0, mw = nxy.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99993" && index == 5 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0} and nxy = {1}.
 Constraint: mw <= nxy.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99985" && index == 3 && ifail == 3)
            {
              str1 = string.Format(@"A serious internal error has occurred. Check call."
              );
            }
            else if (ifailString == "99994" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0}.
 Constraint: mw >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99986" && index == 4 && ifail == 2)
            {
              str1 = string.Format(@"kc has a prime factor exceeding 19, or more than
20 prime factors (counting repetitions): kc = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99995" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}.
 Constraint: pxy <= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99987" && index == 5 && ifail == 2)
            {
              str1 = string.Format(@"On entry, kc is not a multiple of l:
 kc = {0} and l = {1}.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99996" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, pxy = {0}.
 Constraint: pxy >= 0.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99988" && index == 5 && ifail == 2)
            {
              str1 = string.Format(@"On entry, kc = {0} and nxy = {1}.
 Constraint: kc >= (2* nxy).", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99997" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mtxy = {0}.
 Constraint: mtxy <= 2.", matchedElements[3].Value);
            }
            else if (ifailString == "99989" && index == 5 && ifail == 1)
            {
              // The constraint reported here, |ish| < l, is checked in this routine only and not
              // in g13cb.
              str1 = string.Format(@"On entry, ISH = {0} and l = {1}.
 Constraint: Math.Abs( ish) < l.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99998" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mtxy = {0}.
 Constraint: mtxy >= 0.", matchedElements[3].Value);
            }
            else if (ifailString == "99999" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, nxy = {0}.
 Constraint: nxy >= 1.", matchedElements[3].Value);
            }
          }
          
          // The routine name and ifail are logged on every nonzero return, whether or not the
          // message was recognised.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // A ZentaraException supplies the ifail value reported to the caller.
        ifail = e.ErrorNumber;
        string str2 = "g13cd";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // Any other exception is reported as -9000.
        ifail = -9000;
        string str2 = "g13cd";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
