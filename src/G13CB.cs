using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13 
  {
    /// <summary>
    /// G13CB calculates a smoothed sample spectrum (using spectral smoothing by the trapezium rule) for a univariate
    /// time series. 
    /// 
    /// </summary>
    /// <param name="nx">
    /// The number of observations in the time series.
    /// Constraint: <paramref name="nx"/> &gt;= 1.
    /// </param>
    /// <param name="mtx">
    /// if <paramref name="mtx"/> = 0, no preliminary mean and trend removal is performed.
    /// <br />
    /// If <paramref name="mtx"/> = 1, overall mean removal is performed.
    /// <br />
    /// If <paramref name="mtx"/> = 2, overall mean and linear trend removal is performed.
    /// Constraint: <paramref name="mtx"/> &gt;= 0 and <paramref name="mtx"/> &lt;= 2.
    /// </param>
    /// <param name="px">
    /// The proportion of the data to be tapered.
    /// <para>If <paramref name="px"/> = 0.0, boxcar taper is used (that is, no tapering).
    /// </para><br />
    /// If <paramref name="px"/> = 1.0, Hanning taper is used.
    /// <br />
    /// If <paramref name="px"/> is in the open interval <c>(0.0, 1.0)</c>, the start and
    /// end of the sequence are tapered by the split cosine bell taper.
    /// Constraint: <c>0.0</c> &lt;= <paramref name="px"/> &lt;= <c>1.0</c>.
    /// </param>
    /// <param name="mw">
    /// The total bandwidth of the spectral window function (before frequency grouping).
    /// <para>If <paramref name="pw"/> &gt; 1.0, <paramref name="mw"/> should be set to <paramref name="nx"/>.
    /// </para><br />
    /// If <paramref name="pw"/> &lt; 0.0, <paramref name="mw"/> should also be set to <paramref name="nx"/>.
    /// <br />
    /// Constraint: <paramref name="mw"/> &lt;= <paramref name="nx"/> and <paramref name="mw"/> &gt;= 1.
    /// </param>
    /// <param name="pw">
    /// Must be set so that the shape of the window is either Bartlett or Parzen.
    /// <para>If <paramref name="pw"/> is positive, it represents the proportion of the bandwidth of
    /// the Bartlett window, (that is, the Bartlett window used has bandwidth <paramref name="pw"/>
    /// * (2 * mw - 1), rounded to the nearest integer).
    /// </para><br />
    /// If <paramref name="pw"/> is zero, the Bartlett window used is as a standard 2 * mw - 1 bandwidth window, (that is,
    /// a two-sided convolution of a rectangle of width mw).
    /// <br />
    /// If <paramref name="pw"/> &gt; 1.0, no smoothing is performed and <paramref name="mw"/> must be set to <paramref name="nx"/>.
    /// <br />
    /// If <paramref name="pw"/> &lt; 0.0, a Parzen window is used, with a bandwidth that is <c>- <paramref name="pw"/></c> times
    /// the rectangular preliminary window and <paramref name="mw"/> must also be set to <paramref name="nx"/>.
    /// 
    /// </param>
    /// <param name="l">
    /// The number of frequencies to be grouped by the method of averaging adjacent values.
    /// <para>If the frequencies are not grouped <paramref name="l"/> should be set to 1.
    /// </para><br />
    /// Constraint: <paramref name="l"/> &gt;= 1.
    /// </param>
    /// <param name="kc">
    /// A power of 2 to be used for FFT, as follows:
    /// <para><paramref name="kc"/> &gt;= (2 * <paramref name="nx"/>).</para>
    /// <para>
    /// If <paramref name="mtx"/> = 0 and <paramref name="pw"/> &lt; 0.0, <paramref name="kc"/> must be &gt;= (2 * <paramref name="nx"/> + <paramref name="mw"/> - 1).</para><br />
    /// Constraint: <paramref name="kc"/> &gt;= (2* <paramref name="nx"/>) and <paramref name="kc"/> is a multiple of <paramref name="l"/> .
    /// </param>
    /// <param name="lg">
    /// The dimension of the array <paramref name="xg"/>.
    /// <para>If <paramref name="l"/> = 1, <paramref name="lg"/> should be set to the same value as <paramref name="kc"/> .
    /// </para><br />
    /// If <paramref name="l"/> &gt; 1, <paramref name="lg"/> should be set to the first triangular number
    /// that is &gt;= (<paramref name="kc"/> + <paramref name="l"/> - 1)/ <paramref name="l"/>.
    /// 
    /// </param>
    /// <param name="xg">
    /// <paramref name="xg"/>[(0)..(<paramref name="ng"/> - 1)] contains the sample spectrum
    /// smoothed by the trapezium rule.
    /// </param>
    /// <param name="stats">
    /// If <paramref name="l"/> &gt; 1, <paramref name="stats"/>[0] must contain the lower, rectangular and upper bandwidth limits
    /// for the smoothing window, while <paramref name="stats"/>[1] must be the appropriate value of l, applied
    /// at the mean frequency <c>PI/2</c>. <paramref name="stats"/>[2] must contain mw.
    /// </param>
    /// <param name="ng">
    /// Returns the number of frequencies at which the spectral density is calculated by
    /// grouping.
    /// </param>
    /// <param name="ifail">
    /// <c>ifail</c> = 0 unless the method detects an error (see Section 5).
    /// </param>
    public static void g13cb(int nx, int mtx, double px, int mw,
      double pw, int l, int kc, int lg,double[] xg, out int ng, double[] stats, out int ifail)
    {
      // Out values are set before the try block so that every exit path, including the catch
      // handlers, leaves them definitely assigned as the language requires for out parameters.
      ng = 0;
      ifail = 0;
      
      byte[] msg;
      int l_msg; 
      
      try
      {
        // The native routine writes its diagnostic text into this fixed buffer of 200 bytes, and
        // l_msg passes the same length so the native side never writes past the end.
        msg = new byte[200];
        l_msg = 200;
        
        // ifail is set to 1 on entry, which is the ZENTARA convention for soft failure: a nonzero
        // value comes back with a message in msg instead of the native routine stopping the
        // process.
        ifail = 1; 
        // The arrays xg and stats are passed without ref because arrays are reference types, so
        // the native side fills the caller's own storage; ng comes back as the count of valid
        // entries in xg.
        G13CBFT (ref nx, ref mtx, ref px, ref mw, ref pw, ref l, ref kc, ref lg, xg, out ng, stats, msg, l_msg, ref ifail);
        if(ifail != 0)
        {
          string str1 = "";
          string str2 = "g13cb";
          ASCIIEncoding encoding = new ASCIIEncoding();
          // The buffer is decoded as ASCII; unused trailing bytes stay zero and become NUL
          // characters, which the pattern below never matches, so they add no tokens.
          string str = encoding.GetString(msg);
          // The text is split into runs of letters, digits, '-', '.' and '+'. Token 1 holds the
          // message code, tokens from 3 onward hold the offending values, and the token count
          // tells apart messages of the same code.
          MatchCollection matchedElements = Regex.Matches(str, @"[a-zA-Z0-9---.\+]+");
          int index = matchedElements.Count;
          
          // -399 is handled before any token parsing because the licence message does not follow
          // the token layout that the branches below rely on.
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
            // int.Parse throws if token 1 is not numeric; the general Exception handler below
            // catches that and reports -9000 instead of the native ifail.
            string ifailString = matchedElements[1].Value;
            int ifailInt = int.Parse(ifailString);
            
            // A branch matches only when the code, the token count and ifail all agree. For
            // example, "On entry, l = 0" with its code gives 4 tokens, so value 0 sits at index 3.
            // A message that fits no branch leaves str1 empty, and only the generic line is
            // logged.
            if (ifailString == "99990" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, l = {0}.
 Constraint: l >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99991" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, px = {0}, mw = {1} and
 nx = {2}.
 Constraint: if pw > 1.0, mw = nx.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99992" && index == 6 && ifail == 1)
            {
              str1 = string.Format(@"On entry, px = {0}, mw = {1} and
 nx = {2}.
 Constraint: if pw < 0.0, mw = nx.", matchedElements[3].Value, matchedElements[4].Value, matchedElements[5].Value);
            }
            else if (ifailString == "99984" && index == 3 && ifail == 5)
            {
              str1 = string.Format(@"The calculation of confidence limit factors has failed."
              );
            }
            else if (ifailString == "99993" && index == 5 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0} and nx = {1}.
 Constraint: mw <= nx.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99985" && index == 3 && ifail == 4)
            {
              str1 = string.Format(@"One or more spectral estimates are zero.
Consult the values in xg and stats."
              );
            }
            else if (ifailString == "99994" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mw = {0}.
 Constraint: mw >= 1.", matchedElements[3].Value);
            }
            else if (ifailString == "99986" && index == 3 && ifail == 3)
            {
              str1 = string.Format(@"A serious internal error has occurred. Check call."
              );
            }
            else if (ifailString == "99995" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, px = {0}.
 Constraint: px <= 1.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99987" && index == 4 && ifail == 2)
            {
              str1 = string.Format(@"kc has a prime factor exceeding 19, or more than
20 prime factors (counting repetitions): kc = {0}.", matchedElements[3].Value);
            }
            else if (ifailString == "99996" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, px = {0}.
 Constraint: px >= 0.0.", matchedElements[3].Value);
            }
            else if (ifailString == "99988" && index == 5 && ifail == 2)
            {
              str1 = string.Format(@"On entry, kc is not a multiple of l:
 kc = {0} and l = {1}.", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99997" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mtx = {0}.
 Constraint: mtx <= 2.", matchedElements[3].Value);
            }
            else if (ifailString == "99989" && index == 5 && ifail == 2)
            {
              str1 = string.Format(@"On entry, kc = {0} and nx = {1}.
 Constraint: kc >= (2* nx).", matchedElements[3].Value, matchedElements[4].Value);
            }
            else if (ifailString == "99998" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, mtx = {0}.
 Constraint: mtx >= 0.", matchedElements[3].Value);
            }
            else if (ifailString == "99999" && index == 4 && ifail == 1)
            {
              str1 = string.Format(@"On entry, nx = {0}.
 Constraint: nx >= 1.", matchedElements[3].Value);
            }
          }
          
          // The warning is always logged when ifail is nonzero, even with an empty str1, so the
          // caller still sees the routine name and the ifail value.
          PrintManager.Warning(@"
  Message " + "\n" + str1 + @"
    Call to    " + str2 + @" returned with ifail = " + ifail + @"
");
        }
      }
      catch (ZentaraException e)
      {
        // ZentaraException carries its own error number, which replaces the native ifail so the caller
        // can tell a wrapper-level failure apart from a native one.
        ifail = e.ErrorNumber;
        string str2 = "g13cb";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
   Call to   " + str2 + @" returned with ifail " + ifail + @"
");
      }
      catch (Exception e)
      {
        // -9000 marks any other managed failure, such as a failed parse or a null array, and is
        // distinct from every ifail the native routine returns.
        ifail = -9000;
        string str2 = "g13cb";
        PrintManager.Warning(@"
  Message : " + e.Message + @"
    Call to   " + str2 + @" returned with ifail -9000, execution failed. ");
      }
      
    }
  }
}
