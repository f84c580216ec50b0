using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

#pragma warning restore 1591

namespace TalteRia
{
  /// <summary>
  /// E01 chapter class.
  /// </summary>	

  public static class E01
  {
    #region Dll Imports
    /// <summary>
    /// Native entry point for the one-dimensional interpolant. It is called twice: first with
    /// iemode 1 to learn the work length, then with iemode 0 to compute. lck and lwrk pass the
    /// lamda length and the work length to the native side.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E01BAFT")]
    private static extern void E01BAFT(ref int iemode, ref int m, [In] double[] x, [In] double[] y, [Out] double[] lamda, 
      [Out] double[] c, ref int lck, [Out] double[] wrk, ref int lwrk, byte[] errbuf, int errbuf_len, ref int ifail);

    /// <summary>
    /// Native entry point that computes derivatives at the data points. No work array is passed, so
    /// d must already hold at least n elements.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E01BEFT")]
    private static extern void E01BEFT(ref int n, [In] double[] x, [In] double[] f, [Out] double[] d, byte[] errbuf, int errbuf_len, ref int ifail);

    /// <summary>
    /// Native entry point that evaluates the spline at m points. x, f and d describe the curve, and
    /// results go into pf, which the caller allocates with at least m elements.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E01BFFT")]
    private static extern void E01BFFT(ref int n, [In] double[] x, [In] double[] f, [In] double[] d, ref int m, [In] double[] px, 
      [Out] double[] pf, byte[] errbuf, int errbuf_len, ref int ifail);

    /// <summary>
    /// Native entry point for the bicubic fit. px and py are returned through out parameters, so
    /// the managed side learns the knot counts only after the call.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E01DAFT")]
    private static extern void E01DAFT(ref int mx, ref int my, [In] double[] x, [In] double[] y, [In] double[] f, out int px, out int py, 
      [Out] double[] lamda, [Out] double[] mu, [Out] double[] c, [Out] double[] wrk, byte[] errbuf, int errbuf_len, ref int ifail);
    #endregion
    /// <summary>
    /// Shown in place of any decoded text whenever the native side returns -399, whatever the error
    /// buffer holds.
    /// </summary>
    private const string LicenceMessage = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
  /// <summary>
  /// e01ba computes a basic (cubic) spline interpolant of a function specified at a set of distinct arbitrary data points in
  /// one dimension.
  /// </summary>
  /// <param name = "m">
  /// The number of data points M.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>M</i>&#8805;4.
  /// </param>
  /// <param name = "x">
  /// <c>x[i-1]</c> must be set to the value of the
  /// independent variable <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>M</i>
  /// .
  /// <br></br>
  /// <i>Constraints</i>:
  /// <pre>
  ///<i>x</i>
  ///<sub>
  ///<i>i</i>
  /// </sub>
  ///<i> x</i>
  ///<sub>
  ///<i>i</i>
  ///- 1
  ///</sub>
  ///for <i>i</i> = 2,3,&#8230;,<i>M</i>;
  /// </pre>
  /// <i>M</i>&#8805;4.
  /// 
  /// </param>
  /// <param name = "y">
  /// <c>y[i-1]</c> must be set to the value of the
  /// dependent variable <i>y</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>M</i>
  /// .
  /// </param>
  /// <param name = "lamda">
  /// On exit:
  /// <c>lamda[0]</c>,…,lamda[m+3] holds the complete set of knots λ
  /// (knots with the same value are counted according to their
  /// multiplicity). The interior knots are held in
  /// <c>lamda[4]</c>,…,lamda[<c>m</c>-1].
  /// <br></br>
  /// <i>Constraint</i>:
  /// <c>lamda[i-1]</c>
  /// <img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  /// <c>lamda[i]</c> for
  /// <i>i</i>
  /// = 2,3,…,
  /// <i>m</i>.
  /// <br></br>
  /// 
  /// <c>lamda</c> must be
  /// of dimension at least <c>m</c>+4.
  /// </param>
  /// <param name = "c">
  /// On exit:
  /// <c>c[i-1]</c>
  /// contains the coefficients of the terms of the basic spline, for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>m</i>
  /// .
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e01ba.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e01ba(Int32 m, double[] x, 
    double[] y, double[] lamda, double[] c, out Int32 ifail)
  {
    #region Set up variables
    // Stored locally so every warning names the routine that failed.
    string progname = "e01ba";
    ifail = 0;
    // Fixed 200-byte buffer for native error text. The native side receives its length, so a
    // longer message can only fill these 200 bytes. Unused trailing zero bytes never form tokens
    // when the text is split later.
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    int lck  = 0;
    int lwrk;
    int l1;
    #endregion

    try
    {
      // The lamda length goes to the native side as lck, which reports error 99997 when it is
      // below m + 4. For example, m = 10 needs at least 14 elements.
      lck = lamda.GetLength(0);
      l1 = lamda.GetLength(0);
      if (lamda.GetLength(0) != l1 || c.GetLength(0) != l1)
      {
        throw new ZentaraException("The array lengths are not the same for arrays  LAMDA C ", -1000);
      }
      // A one-element work array is enough for the query call, which writes the required length
      // into wrk[0].
      lwrk = 1;
      double[] wrk = new double[lwrk];
      // iemode 1 selects query mode, which only reports the needed work length and does not fit
      // the spline.
      int iemode =1 ;
      // ifail is set to 1 before every native call, and the native side overwrites it with the
      // outcome.
      ifail=1;
      // Find minimum length for working array in query mode
      E01BAFT(ref iemode, ref m, x, y, lamda, c, ref lck, wrk, ref lwrk, errbuf, errbuf_len,  ref ifail); 
      // Reallocate array
      lwrk = (int)(wrk[0]);
      // wrk[0] comes back as a double and is truncated to int. For example, 57.0 becomes 57. The
      // array is then reallocated to exactly that size for the real call.
      wrk = new double[lwrk];

      // iemode 0 runs the actual fit. lwrk now matches wrk.Length, so the native side sees the
      // buffer it asked for.
      iemode =0; 
      ifail = 1;
      // Find parameters
      E01BAFT(ref iemode, ref m, x, y, lamda, c, ref lck, wrk, ref lwrk, errbuf, errbuf_len,  ref ifail);

      // A nonzero ifail from the native side does not throw. The failure is only reported as a
      // warning and left in ifail for the caller.
      if (ifail!=0)
      { 
        // Decode the error buffer and report the failure
        string message = "";
        ASCIIEncoding encoding = new ASCIIEncoding();
        // The buffer is read as ASCII, so any byte outside that range becomes a replacement
        // character and does not match the token pattern.
        string errtext = encoding.GetString(errbuf);
        // Splits the text into runs of letters, digits and sign or decimal characters. Token 1
        // holds the numeric error code, and tokens 3 onward hold the values inserted into the
        // message.
        MatchCollection tokens = Regex.Matches(errtext, @"[a-zA-Z0-9---.\+]+");
        int ntokens = tokens.Count;
        // The licence check comes first because its text does not follow the code-and-values token
        // layout.
        if (ifail == -399)
        {
          message = LicenceMessage;
        }
        else if (ntokens > 2)
        {
          // Error branches are chosen by code, token count and ifail together. If any of them
          // differs, message stays empty and the warning carries only the ifail number.
          string code = tokens[1].Value;
          // The error code must be numeric
          int.Parse(code);
          if (code == "99996" && ntokens == 6 && ifail == 2)
          {
            // ntokens == 6 means three values, read from tokens[3], tokens[4] and tokens[5].
            message = string.Format("On entry, I_vardef = {0}, x[(I_vardef)-1] = {1}\nand x[(I_vardef - 1)-1] = {2}.\n Constraint: x[(I_vardef)-1] > x[(I_vardef - 1)-1].", tokens[3].Value, tokens[4].Value, tokens[5].Value);
          }
          else if (code == "99997" && ntokens == 5 && ifail == 1)
          {
            message = string.Format("On entry, dimension of array lamda = {0} and m = {1}.\n Constraint: dimension of array lamda >= m + 4.", tokens[3].Value, tokens[4].Value);
          }
          else if (code == "99998" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, m = {0}.\n Constraint: m >= 4.", tokens[3].Value);
          }
          else if (code == "99999" && ntokens == 5 && ifail == 1)
          {
            // Both numbers come from the native side, so they show the lwrk it actually received.
            message = string.Format("On entry, lwrk is too small.\n lwrk = {0}.\nMinimum possible dimension: {1}.", tokens[3].Value, tokens[4].Value);
          }
        }
        // The warning is printed even when no branch matched, so an unknown code still surfaces
        // with its ifail.
        PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " +
          progname + " returned with ifail = " + ifail + "\n");
      }
    } 
    catch (ZentaraException e) 
    {
      // Abnormal exit
      ifail = e.ErrorNumber; 
      progname = "e01ba";
      // Wrapper-raised ZentaraException errors keep their own negative number (for example -1000 or
      // -8000) as ifail.
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e01ba";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


  /// <summary>
  /// e01be computes a cubic spline interpolant at a set of data points in one dimension
  /// </summary>
  /// <param name = "n">
  /// The number of data points <i>n</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>n</i>&#8805;2.
  /// </param>
  /// <param name = "x">
  /// <c>x[i-1]</c> must be set to the value of the
  /// independent variable <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// <b> </b>
  /// <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// - 1
  /// </sub>
  /// for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// </param>
  /// <param name = "f">
  /// <c>f[i-1]</c> must be set to the value of the
  /// dependent variable <i>f</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// </param>
  /// <param name = "d">
  /// On exit:
  /// <c>d[i-1]</c> holds the value of the first
  /// derivative of the computed spline curve at the data point
  /// <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e01be.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e01be(Int32 n, double[] x, 
    double[] f, double[] d, out Int32 ifail)
  {
    #region Set up variables
    // This routine has no work array, so it makes a single native call.
    string progname = "e01be";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    #endregion

    try
    {
      // Preset to 1 so the value passed in is defined, and the native side overwrites it.
      ifail=1;
      // Calculate values at the interpolation points
      E01BEFT(ref n, x, f, d, errbuf, errbuf_len,  ref ifail);

      if (ifail!=0)
      { 
        // Decode the error buffer and report the failure
        string message = "";
        ASCIIEncoding encoding = new ASCIIEncoding();
        string errtext = encoding.GetString(errbuf);
        MatchCollection tokens = Regex.Matches(errtext, @"[a-zA-Z0-9---.\+]+");
        int ntokens = tokens.Count;
        if (ifail == -399)
        {
          message = LicenceMessage;
        }
        else if (ntokens > 2)
        {
          string code = tokens[1].Value;
          // The error code must be numeric
          int.Parse(code);
          // ntokens == 6 carries the offending index r and the two neighbouring x values that
          // break strict ascent.
          if (code == "99998" && ntokens == 6 && ifail == 2)
          {
            message = string.Format("On entry, r = {0}, x[(r - 1)-1] = {1}\nand x[(r)-1] = {2}.\n Constraint: x[(r - 1)-1] < x[(r)-1] for all r.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 1)
          {
            // ntokens == 4 carries just the rejected n.
            message = string.Format("On entry, n = {0}.\n Constraint: n >= 2.", tokens[3].Value);
          }
        }
        // The warning is printed whenever ifail is nonzero, even if message is empty.
        PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " +
          progname + " returned with ifail = " + ifail + "\n");
      }
    } 
    catch (ZentaraException e) 
    {
      // Abnormal exit
      ifail = e.ErrorNumber; 
      progname = "e01be";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e01be";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


  /// <summary>
  /// e01bf is an easy-to-use routine for evaluating a cubic spline at a set of points.
  /// </summary>
  /// <param name = "n">
  /// The number of given data points
  /// <i>n</i>
  /// .
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>n</i>&#8805;2.
  /// </param>
  /// <param name = "x">
  /// <c>x[i-1]</c> must be set to the value of the
  /// independent variable <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// 
  /// <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// can be in increasing order or decreasing order.
  /// <br></br>
  /// <i>Constraints</i>:
  /// <pre>
  ///<i>x</i>
  ///<sub>
  ///<i>i</i>
  /// </sub>
  ///<i> x</i>
  ///<sub>
  ///<i>i</i>
  ///-1
  ///</sub>
  /// for <i>i</i> = 2,3,&#8230;,<i>n</i>,
  ///<br></br>
  /// or<br></br>
  ///<i>x</i>
  ///<sub>
  ///<i>i</i>
  ///</sub>
  ///<b> </b>
  ///<i> x</i>
  ///<sub>
  ///<i>i</i>
  ///- 1
  ///</sub>
  ///for <i>i</i> = 2,3,&#8230;,<i>n</i>.
  /// </pre>
  /// </param>
  /// <param name = "f">
  /// <c>f[i-1]</c> must be set to the value of the
  /// dependent variable <i>f</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// </param>
  /// <param name = "d">
  /// <c>d[i-1]</c> must be set to the value of the
  /// first derivative of the computed spline curve at the data point
  /// <i>x</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// .
  /// </param>
  /// <param name = "m">
  /// The number of points <i>M</i> at which the interpolant is required.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>M</i>&#8805;1.
  /// </param>
  /// <param name = "px">
  /// <c>px[i-1]</c> must be set to the
  /// <i>i</i>th point,
  /// <i>ξ</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// , at which interpolated values
  /// of the cubic spline are required, for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>M</i>
  /// .
  /// </param>
  /// <param name = "pf">
  /// Evaluated spline at points px[i] for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>M</i>
  /// .
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e01bf.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e01bf(Int32 n, double[] x, 
    double[] f, double[] d, Int32 m, double[] px, 
    double[] pf, out Int32 ifail)
  {
    #region Set up variables
    // Single native call that evaluates at all m points at once.
    string progname = "e01bf";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    #endregion

    try
    {
      // Preset before the native call, which replaces it with the result code.
      ifail=1;
      // Calculate values at the interpolation points
      E01BFFT(ref n, x, f, d, ref m, px, pf, errbuf, errbuf_len,  ref ifail);

      if (ifail!=0)
      { 
        // Decode the error buffer and report the failure
        string message = "";
        ASCIIEncoding encoding = new ASCIIEncoding();
        string errtext = encoding.GetString(errbuf);
        MatchCollection tokens = Regex.Matches(errtext, @"[a-zA-Z0-9---.\+]+");
        int ntokens = tokens.Count;
        if (ifail == -399)
        {
          message = LicenceMessage;
        }
        else if (ntokens > 2)
        {
          string code = tokens[1].Value;
          // The error code must be numeric
          int.Parse(code);
          // ifail 4 is a warning about extrapolated points rather than a rejection, but it is
          // reported the same way as an error.
          if (code == "99996" && ntokens == 3 && ifail == 4)
          {
            // Fixed text with no values, which is why the token count is exactly 3.
            message = "Warning – some points in array px lie outside the range x[(1)-1] ⋯ x[( n)-1].\nValues at these points are unreliable because computed by extrapolation.";
          }
          else if (code == "99997" && ntokens == 4 && ifail == 3)
          {
            // ntokens == 4 carries the rejected m.
            message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", tokens[3].Value);
          }
          else if (code == "99998" && ntokens == 6 && ifail == 2)
          {
            message = string.Format("On entry, r = {0}, x[(r - 1)-1] = {1}\nand x[(r)-1] = {2}.\n Constraint: x[(r - 1)-1] < x[(r)-1] for all r.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 1)
          {
            // This check on n uses the same code and token layout as in e01be.
            message = string.Format("On entry, n = {0}.\n Constraint: n >= 2.", tokens[3].Value);
          }
        }
        PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " +
          progname + " returned with ifail = " + ifail + "\n");
      }
    } 
    catch (ZentaraException e) 
    {
      // Abnormal exit
      ifail = e.ErrorNumber; 
      progname = "e01bf";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e01bf";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


  /// <summary>
  /// e01da computes a least-squares bicubic spline approximation to a set
  /// of data values, given on a rectangular grid in the x-y
  /// plane.
  /// </summary>
  /// <param name = "mx">
  /// The number of grid points
  /// in the
  /// <i>x</i>
  /// -direction.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>mx</i>&#8805;4.
  /// </param>
  /// <param name = "my">
  /// The number of grid points
  /// in the
  /// <i>y</i>
  /// -direction.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>my</i>&#8805;4.
  /// </param>
  /// <param name = "x">
  /// <c>x[i-1]</c> must be set to the
  /// <i>x</i>
  /// co-ordinates of the grid points along the
  /// <i>x</i>
  /// -axis,
  /// for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>mx</i>
  /// .
  /// </param>
  /// <param name = "y">
  /// <c>y[j-1]</c> must be set to the
  /// <i>y</i>
  /// co-ordinates of the grid points along the
  /// <i>y</i>
  /// -axis,
  /// for
  /// <i>j</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>my</i>
  /// .
  /// </param>
  /// <param name = "f">
  /// WF(J,I) must be set to
  /// the function values
  /// <i>f</i>
  /// <sub>
  /// <i>i</i><i>j</i>
  /// </sub>
  /// , at the grid point (<i>x</i><sub><i>i</i></sub>,<i>y</i><sub><i>j</i></sub>),
  /// for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>mx</i>
  /// ,
  /// <i>j</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>my</i>
  /// .
  /// </param>
  /// <param name = "px">
  /// On exit:
  /// <b>px</b> holds the total number of knots associated with the
  /// <i>x</i>
  /// -variable
  /// of the computed spline.
  /// </param>
  /// <param name = "py">
  /// On exit:
  /// <b>py</b> holds the total number of knots associated with the
  /// <i>y</i>
  /// -variable
  /// of the computed spline.
  /// </param>
  /// <param name = "lamda">
  /// On exit:
  /// <c>lamda[0]</c>,…,lamda[<c>px</c>-1] holds the complete set of
  /// knots
  /// <i>λ</i>
  /// associated with the variable
  /// <i>x</i>
  /// of the computed spline (knots with the same value are counted
  /// according to their multiplicity), in non-decreasing order.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <c>lamda[i-1]</c>
  /// <img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  /// <c>lamda[i]</c> for
  /// <i>i</i>
  /// = 2,3,…,
  /// <i>px</i>
  /// - 1.
  /// </param>
  /// <param name = "mu">
  /// On exit:
  /// <c>mu[0]</c>,…,mu[<c>py</c>-1] holds the complete set of
  /// knots
  /// <i>μ</i>
  /// associated with the variable
  /// <i>y</i>
  /// of the computed spline (knots with the same value are counted
  /// according to their multiplicity), in non-decreasing order.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <c>mu[i-1]</c>
  /// <img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  /// <c>mu[i]</c> for
  /// <i>i</i>
  /// = 2,3,…,
  /// <i>py</i>
  /// - 1.
  /// </param>
  /// <param name = "c">
  /// On exit:
  /// <b>c</b> holds the coefficients of the computed spline.
  /// <b>c</b>
  /// is
  /// matrix of
  /// size (<i>px</i> - 4) by (<i>py</i> - 4). The ones used to define the
  /// spline are held in the first <i>px</i>-4 rows and first
  /// <i>py</i>-4 columns,
  /// that is in
  /// C(0 : <i>px</i>-5,0 : <i>py</i>-5).
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e01da.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e01da(Int32 mx, Int32 my, 
    double[] x, double[] y, double[] f, out Int32 px, 
    out Int32 py, double[] lamda, double[] mu, double[] c, 
    out Int32 ifail)
  {
    #region Set up variables
    // The fit needs a real work array sized from the grid dimensions, with no query call.
    string progname = "e01da";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    // Initialised so the out parameters are assigned even when an exception skips the native call.
    px = 0;
    py = 0;
    #endregion

    try
    {
      // Guards the allocation below. For example, mx = my = 4 gives (4+6)*(4+6) = 100 work
      // elements. A negative product is reported as ifail -8000 instead of an allocation failure.
      if ((mx+6)*(my+6)<0) throw new ZentaraException("The expression (mx + 6)*(my + 6) evaluates to a negative value", -8000);
      double[] wrk = new double[(mx+6)*(my+6)];
      // Preset so the native side always starts from a defined ifail.
      ifail=1;
      // Calculate spline
      E01DAFT(ref mx, ref my, x, y, f, out px, out py, 
        lamda, mu, c, wrk, errbuf, errbuf_len,  ref ifail);

      if (ifail!=0)
      { 
        // Decode the error buffer and report the failure
        string message = "";
        ASCIIEncoding encoding = new ASCIIEncoding();
        string errtext = encoding.GetString(errbuf);
        MatchCollection tokens = Regex.Matches(errtext, @"[a-zA-Z0-9---.\+]+");
        int ntokens = tokens.Count;
        if (ifail == -399)
        {
          message = LicenceMessage;
        }
        else if (ntokens > 2)
        {
          string code = tokens[1].Value;
          // The error code must be numeric
          int.Parse(code);
          // ifail 3 means the fit itself failed on singular equations, not that an argument was
          // rejected.
          if (code == "99996" && ntokens == 3 && ifail == 3)
          {
            message = "An intermediate set of linear equations is singular\n– the data is too ill-conditioned to compute B-spline coefficients.";
          }
          else if (code == "99997" && ntokens == 3 && ifail == 2)
          {
            // This check covers both axes, so the text does not say which one failed.
            message = "On entry, the x or the y mesh points are not in strictly ascending order.";
          }
          else if (code == "99998" && ntokens == 4 && ifail == 1)
          {
            // my is checked under code 99998 and mx under 99999, both with ifail 1.
            message = string.Format("On entry, my = {0}.\n Constraint: my >= 4.", tokens[3].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, mx = {0}.\n Constraint: mx >= 4.", tokens[3].Value);
          }
        }
        PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " +
          progname + " returned with ifail = " + ifail + "\n");
      }
    } 
    catch (ZentaraException e) 
    {
      // Abnormal exit
      ifail = e.ErrorNumber; 
      progname = "e01da";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e01da";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


}
}
