using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

#pragma warning restore 1591

namespace TalteRia
{
  /// <summary>
  /// E02 chapter class.
  /// </summary>	

  public static class E02
  {
    #region Dll Imports
    /// <summary>
    /// Native entry point that evaluates a single point, returning the result through out s.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E02BBFT")]
    private static extern void E02BBFT(ref int ncap7, [In] double[] lamda, [In] double[] c, ref double x, out double s, 
      byte[] errbuf, int errbuf_len, ref int ifail);

    /// <summary>
    /// Native entry point that evaluates scattered points. The caller supplies the work arrays, and
    /// their sizes are derived from py.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E02DEFT")]
    private static extern void E02DEFT(ref int m, ref int px, ref int py, [In] double[] x, [In] double[] y, [In] double[] lamda, 
      [In] double[] mu, [In] double[] c, [Out] double[] ff, [Out] double[] wrk, [Out] int[] iwrk, byte[] errbuf, int errbuf_len, ref int ifail);

    /// <summary>
    /// Native entry point that evaluates on a grid. iemode 1 queries work lengths through wrk[0]
    /// and iwrk[0], and iemode 0 evaluates.
    /// </summary>
    [DllImport ("DTW3A02DA.dll",
              EntryPoint="E02DFFT")]
    private static extern void E02DFFT(ref int iemode, ref int mx, ref int my, ref int px, ref int py, [In] double[] x, 
      [In] double[] y, [In] double[] lamda, [In] double[] mu, [In] double[] c, [Out] double[] ff, [Out] double[] wrk, 
      ref int lwrk, [Out] int[] iwrk, ref int liwrk, byte[] errbuf, int errbuf_len, ref int ifail);
    #endregion
    /// <summary>
    /// Used only when the native side returns ifail -399.
    /// </summary>
    private const string LicenceMessage = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
  /// <summary>
  /// e02bb evaluates a cubic spline from its B-spline representation.
  /// </summary>
  /// <param name = "ncap7">
  /// The number of knots
  /// <i>n</i>
  /// .
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>n</i>&#8805;8.
  /// </param>
  /// <param name = "lamda">
  /// The knots
  /// <i>λ</i>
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
  /// <c>lamda[i-1]</c>
  /// <img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  /// <c>lamda[i]</c> for
  /// <i>i</i>
  /// = 2,3,…,
  /// <i>n</i>.
  /// </param>
  /// <param name = "c">
  /// <c>c[i-1]</c> must be set to the value of the
  /// <i>i</i>th
  /// coefficient
  /// <i>c</i>
  /// <sub>
  /// <i>i</i>
  /// </sub>
  /// in the interpolant, for
  /// <i>i</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>n</i>
  /// -4.
  /// </param>
  /// <param name = "x">
  /// The required argument
  /// <i>x</i>
  /// of the cubic spline.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>λ</i>
  /// <sub>4</sub>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>x</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>λ</i>
  /// <sub>
  /// <i>n</i>
  /// -3
  /// </sub>
  /// .
  /// </param>
  /// <param name = "s">
  /// On exit:
  /// <b>s</b> is the value
  /// <i>s</i>
  /// (
  /// <i>x</i>
  /// ) of
  /// the cubic spline
  /// <i>s</i>
  /// (
  /// <i>x</i>
  /// ) at
  /// the point
  /// <i>x</i>
  /// .
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e02bb.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e02bb(Int32 ncap7, double[] lamda, 
    double[] c, double x, out double s, out Int32 
    ifail)
  {
    #region Set up variables
    // Evaluates one point, so no work storage is needed.
    string progname = "e02bb";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    // Initialised so s is defined even if an exception skips the native call.
    s = 0.0;
    #endregion

    try
    {
      // Preset before the call, which the native side overwrites.
      ifail=1;
      // Evaluate spline
      E02BBFT(ref ncap7, lamda, c, ref x, out s, errbuf, errbuf_len,  ref ifail);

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
          // Upper-bound failure on x. The three values are x, ncap7 and lamda[ncap7 - 4].
          if (code == "99997" && ntokens == 6 && ifail == 1)
          {
            message = string.Format("On entry, x = {0}, ncap7 = {1}\nand lamda[( ncap7 - 3)-1] = {2}.\n Constraint: x <= lamda[( ncap7 - 3)-1].", tokens[3].Value, tokens[4].Value, tokens[5].Value);
          }
          else if (code == "99998" && ntokens == 5 && ifail == 1)
          {
            // Lower-bound failure on x. The two values are x and lamda[3].
            message = string.Format("On entry, x = {0} and\n lamda[(4)-1] = {1}.\n Constraint: x >= lamda[(4)-1].", tokens[3].Value, tokens[4].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 2)
          {
            // Unlike the x checks, a knot-count failure here comes back with ifail 2.
            message = string.Format("On entry, ncap7 = {0}.\n Constraint: ncap7 >= 8.", tokens[3].Value);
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
      progname = "e02bb";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e02bb";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


  /// <summary>
  /// e02de evaluates a bicubic spline from its B-spline representation.
  /// </summary>
  /// <param name = "m">
  /// The number of points at which the spline is to be evaluated.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>m</i>&#8805;1.
  /// </param>
  /// <param name = "px">
  /// <i>p</i>, the total number of knots ,
  /// <img src="equation_75C9781D-D4F8-43b6-8703-EEF481298ECB.gif" alt="lambda_1, ... , lambda_p"/>
  /// with respect to xx.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <b>px</b>&#8805;8.
  /// </param>
  /// <param name = "py">
  /// <i>q</i>, the total number of knots ,
  /// <img src="equation_EE87E8CB-01AC-4842-8C7B-AC2E89F03AE0.gif" alt="mu_1, ... , mu_q"/>
  /// with respect to yy.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <b>py</b>&#8805;8.
  /// </param>
  /// <param name = "x">
  /// <c>x[r-1]</c> must be set to xx<sub>r</sub>, for r = 1, 2, &#8230;, <i>m</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// These must have been calculated in either the interval
  ///<img src="equation_1F3781C2-AC67-4009-B93A-EAB3A4BAA9EE.gif" alt=" .  [r1,,rp3]"/>, or the interval
  ///<img src="equation_DA21EC4C-E381-458c-A4B3-2566A5C8417D.gif" alt="[lambda_4, lambda_(p-3)]"/>.
  /// 
  /// <br></br>
  /// In the first case they may be supplied in any order. In the second case
  /// they must be supplied in non-decreasing order, and in this case
  /// the routine is more efficient if the sequence xx<sub>r</sub> is also
  /// non-decreasing.
  /// </param>
  /// <param name = "y">
  /// <c>y[r-1]</c> must be set to yy<sub>r</sub>, for r = 1, 2, &#8230;, <i>m</i>.
  /// These must have been calculated in either the interval
  ///<img src="equation_EA0AB1EA-3445-4479-AC7E-1D72C9F1C150.gif" alt="[tau_1, tau_(q-3)]"/>,or the interval
  ///<img src="equation_BA29A187-02E2-4590-A7DE-E21B4C3BF920.gif" alt="[mu_4, mu_(q-3)]"/>.
  /// 
  /// <br></br>
  /// In the first case they may be supplied in any order. In the second case
  /// they must be supplied in non-decreasing order, and in this case
  /// the routine is more efficient if the sequence yy<sub>r</sub> is also
  /// non-decreasing.
  /// <br></br>
  /// <i>Constraint</i>:
  /// either
  ///<img src="equation_A5AF6279-E25D-46f6-A468-F2CFA8ECE876.gif" alt="tau_4 leq yy_r leq tau_(q-3)"/>, or
  ///<img src="equation_30F03F5E-0874-4c9e-87C1-4E1D72645CCA.gif" alt="mu_4 leq yy_r leq mu_(q-3)"/>, for
  ///r = 1, 2, … m.
  /// </param>
  /// <param name = "lamda">
  /// The knots
  /// <img src="equation_268BC709-E1C7-40ab-8F47-6B6970261906.gif" alt="lambda_i"/>, for i = 1, 2, ... , px, associated
  /// with the variable x.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <c>lamda[i-1]</c>
  /// <img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  /// <c>lamda[i]</c> for
  /// <i>i</i>
  /// = 2,3,…,
  /// <i>px</i>.
  /// </param>
  /// <param name = "mu">
  /// The knots
  /// <img src="equation_F2B39442-07B3-474a-8BF5-DC5EBFDB07D9.gif" alt="mu"/><sub>j</sub>, for j = 1, 2, ... , py, associated
  /// with the variable y.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <img src="equation_37366F8A-3A16-44cf-8A0F-FBF616C52723.gif" alt="mu_j lt  mu_(j+1)"/>, for
  /// <i>j</i>
  /// = 1, 2, … , <i>py</i> - 1.
  /// </param>
  /// <param name = "c">
  /// <c>c[(r - 1) &#215; mu_j + k]</c>
  /// must be set to the spline coefficient
  /// <i>c</i>
  /// <sub>
  /// <i>r</i>
  /// ,
  /// <i>k</i>
  /// </sub>
  /// , for r = 1, 2, … , px - 4, k = 1, 2, … , py - 4, in which the
  /// two-dimensional spline coefficients are stored with the stride 4 along the
  /// first dimension and the stride 4 along the second dimension.
  /// </param>
  /// <param name = "ff">
  /// On exit:
  /// <b>ff</b> contains the value ff[<i>r</i>] of the spline approximation evaluated at (xx<sub>r</sub>,yy<sub>r</sub>), for r = 1, 2, … , m.
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e02de.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e02de(Int32 m, Int32 px, 
    Int32 py, double[] x, double[] y, double[] lamda, 
    double[] mu, double[] c, double[] ff, out Int32 
    ifail)
  {
    #region Set up variables
    // Evaluates m scattered points in one native call.
    string progname = "e02de";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    #endregion

    try
    {
      // Both work arrays hold py - 4 elements. For example, py = 8 gives 4. A py below 4 is
      // reported as ifail -8000 before allocation.
      if ((py-4)<0) throw new ZentaraException("The expression py - 4 evaluates to a negative value", -8000);
      double[] wrk = new double[py-4];
      if ((py-4)<0) throw new ZentaraException("The expression py - 4 evaluates to a negative value", -8000);
      int[] iwrk = new int[py-4];
      // Preset before the native call.
      ifail=1;
      E02DEFT(ref m, ref px, ref py, x, y, lamda, 
        mu, c, ff, wrk, iwrk, errbuf, errbuf_len,  ref ifail);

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
          if (code == "99994" && ntokens == 6 && ifail == 3)
          {
            // The three values are the point index K and that point's x and y coordinates.
            message = string.Format("On entry, point (( x[(K_vardef)-1])( y[(K_vardef)-1])) lies outside the rectangle bounded by\n lamda[(4)-1], lamda[( px - 3)-1], mu[(4)-1], mu[( py - 3)-1]:\nK_vardef = {0}, x[(K_vardef)-1] = {1} and\n y[(K_vardef)-1] = {2}.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
          }
          else if (code == "99995" && ntokens == 3 && ifail == 2)
          {
            // Knot-order failures return ifail 2 and carry no values, so the token count is 3.
            message = "On entry, the knots in mu are not in nondecreasing order.";
          }
          else if (code == "99996" && ntokens == 3 && ifail == 2)
          {
            message = "On entry, the knots in lamda are not in nondecreasing order.";
          }
          else if (code == "99997" && ntokens == 4 && ifail == 1)
          {
            // py, px and m checks all return ifail 1 with one value each.
            message = string.Format("On entry, py = {0}.\n Constraint: py >= 8.", tokens[3].Value);
          }
          else if (code == "99998" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, px = {0}.\n Constraint: px >= 8.", tokens[3].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, m = {0}.\n Constraint: m >= 1.", tokens[3].Value);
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
      progname = "e02de";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e02de";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


  /// <summary>
  /// e02df computes values of a bicubic spline from its B-spline
  /// representation.
  /// </summary>
  /// <param name = "mx">
  /// The number of points along the
  /// <i>x</i>
  /// -axis at which the
  /// spline is to be evaluated.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>mx</i>&#8805;1.
  /// </param>
  /// <param name = "my">
  /// The number of points along the
  /// <i>y</i>
  /// -axis at which the
  /// spline is to be evaluated.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>my</i>&#8805;1.
  /// </param>
  /// <param name = "px">
  /// <i>p</i>, the total number of knots
  /// <img src="equation_A38447CD-F886-489f-9268-780BFAC79DA8.gif" alt="lambda_1, lambda_2, ... , lambda_p"/>
  /// with respect to
  /// <i>x</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>, </i>there
  /// must be at least 8 knots in each direction.
  /// </param>
  /// <param name = "py">
  /// <i>q</i>, the total number of knots
  /// <img src="equation_19C79022-FE3C-44e5-86B9-C547E8C650E5.gif" alt="mu_1, mu_2, ... , mu_q"/>
  /// with respect to
  /// <i>y</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <i>, </i>there
  /// must be at least 8 knots in each direction.
  /// </param>
  /// <param name = "x">
  /// <c>x[r-1]</c> must be set to the value of
  /// <i>z_r</i>,
  /// for
  /// <i>r</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>mx</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <img src="equation_5111B74B-DE4F-4f9b-BE05-0A6705800C6A.gif" alt="lambda_4 le  x_(r - 1)  le  x_r  le  lambda_(px-3)"/>,
  /// for
  /// <i>r</i>
  /// = 2, 3, … , <i>mx</i>,
  /// <i>this being violated if</i>
  /// <b>iemode</b>
  /// = 1.
  /// </param>
  /// <param name = "y">
  /// <c>y[r-1]</c> must be set to the value of
  /// <i>ψ_r</i>,
  /// for
  /// <i>r</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>my</i>.
  /// <br></br>
  /// <i>Constraint</i>:
  /// <img src="equation_E28E0DB3-1F41-458a-BD9F-4E05C9A860AC.gif" alt="mu_4 le y_(r-1)  le y_r  le mu_(q-3)"/>,
  /// for
  /// <i>r</i>
  /// = 2, 3, … , my
  /// <i>this being violated if</i>
  /// <b>iemode</b>
  /// = 1.
  /// </param>
  /// <param name = "lamda">
  /// The knots
  /// <img src="equation_268BC709-E1C7-40ab-8F47-6B6970261906.gif" alt="lambda_i"/>, for i = 1, 2, ... , px, associated
  /// with the variable x.
  /// <br></br>
  /// <i>Constraints</i>:
  /// <pre>
  ///<b>lamda</b>
  ///[<i>i</i>-1]
  ///<img src="equation_7C303798-3F72-4e3a-A409-80929D1788BF.gif" alt="endmath"/>
  ///<b>lamda</b>
  ///[<i>i</i>]
  ///for <i>i</i> = 2,3,&#8230;,<i>px</i>;
  ///
  ///if <b>iemode</b> = 0,
  ///<img src="equation_BE25B9BD-1F07-4ea2-B4C9-B89B32540AD7.gif" alt="lambda_4 le  x_r le lambda_(px-3),  for r = 1,2,...,mx; "/>
  ///<b>lamda</b>
  ///[<i>i</i>-1]
  ///<img src="equation_0FD4D766-C9ED-446c-96FE-A73A3F1ADF7F.gif" alt="lt"/>
  ///<b>lamda</b>
  ///[<i>i</i>]
  ///for <i>i</i> = 2,3,&#8230;,<i>px</i>.
  ///if <b>iemode</b> = 1,
  ///<img src="equation_37ADC772-D40E-449c-98CF-6C3B306C93A8.gif" alt="x_(r-1)  le x_(r). for r = 1,2, dots , mx "/>
  /// </pre>
  /// </param>
  /// <param name = "mu">
  /// The knots
  /// <img src="equation_51CD87FA-B995-4f8b-9E68-699E8B47258F.gif" alt="mu_j"/>, for j = 1, 2, ... , py, associated
  /// with the variable y.
  /// <br></br>
  /// <i>Constraints</i>:
  /// <pre>
  ///<img src="equation_2BDE1E05-6D24-471d-8528-BD8BACC83E93.gif" alt="mu_j lt mu_(j+1)  ,  for j = 1,2,...,py-1;  "/>
  ///
  ///if <b>iemode</b> = 0,
  ///<img src="equation_ADF20874-9ADD-43b4-BCE8-976001081A2E.gif" alt="mu_4 le y_r le  mu_(q-3)  ,  for r = 1,2, dots , my; "/>
  ///<img src="equation_951839E8-7807-4ffa-83E3-6FC36D083B59.gif" alt="mu_j lt  mu_(j+1)  ,  for j = 1,2, dots py-1 "/>
  ///
  /// if <b>iemode</b> = 1,
  ///<img src="equation_31DFBD5A-B0FA-4d09-8A03-416B4D430CBA.gif" alt="y_(r-1) le y_(r), for r = 1,2, dots , my "/>
  /// </pre>
  /// </param>
  /// <param name = "c">
  /// <c>c[(r - 1) &#215; my + k]</c> must be
  /// set to the spline coefficient
  /// <i>c</i>
  /// <sub>
  /// <i>r</i>
  /// ,
  /// <i>k</i>
  /// </sub>
  /// , for
  /// <i>r</i>
  /// = 1, 2, … , <i>px</i> - 4;
  /// <i>k</i>
  /// = 1, 2, … , <i>py</i> - 4,
  /// in which the two-dimensional spline coefficients are stored with
  /// the stride 4 along the first dimension and the stride 4 along the
  /// second dimension.
  /// </param>
  /// <param name = "ff">
  /// On exit:
  /// <b>ff</b> contains the value <i>F</i>(<i>x</i>,<i>y</i>) of
  /// the spline approximation at the point
  /// <i>(<c>x</c>[<i>k</i>],<c>y</c>[<i>l</i>])</i>,
  /// stored in element (<i>l</i>-1) &#215; my + <i>k</i> where
  /// <i>k</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>mx</i>
  /// and
  /// <i>l</i>
  /// <img src="equation_A01CE733-A8C9-42cf-9FEE-CC9315C806C0.gif" alt="endmath"/>
  /// <i>my</i>
  /// .
  /// </param>
  /// <param name = "ifail">
  /// ifail contains 0 for a successful exit or error number otherwise.
  /// <br></br>
  /// 
  /// On exit:
  /// <b>ifail</b>
  /// = 0 unless the routine detects an error (see
  /// <a href="e02df.htm#Section_A01CE733A8C942cf9FEECC9315C806C0">Section 6</a>
  /// ).
  /// </param>
  public static void e02df(Int32 mx, Int32 my, 
    Int32 px, Int32 py, double[] x, double[] y, 
    double[] lamda, double[] mu, double[] c, double[] 
    ff, out Int32 ifail)
  {
    #region Set up variables
    // Uses query mode to size both work arrays before the real evaluation.
    string progname = "e02df";
    ifail = 0;
    byte[] errbuf = new byte[200];
    int errbuf_len=200;
    #endregion

    try
    {
      // Single-element placeholders are enough for the query calls.
      int lwrk = 1;
      double[] wrk = new double[lwrk];
      int liwrk =1;
      int[] iwrk = new int[liwrk];
      int iemode =1;
      ifail=1;
      // Query the length of the real work array
      E02DFFT(ref iemode, ref mx, ref my, ref px, ref py, x, 
        y, lamda, mu, c, ff, wrk, ref lwrk, iwrk, ref liwrk, errbuf, errbuf_len,  ref ifail);
      // The real work length is read from wrk[0] and truncated from double to int before
      // reallocation.
      lwrk = (int)(wrk[0]);
      wrk = new double[lwrk];
      // Second query with the real array now sized. The integer work length comes back in iwrk[0].
      iemode =1;
      ifail = 1;
      // Query the length of the integer work array
      E02DFFT(ref iemode, ref mx, ref my, ref px, ref py, x, 
        y, lamda, mu, c, ff, wrk, ref lwrk, iwrk, ref liwrk, errbuf, errbuf_len,  ref ifail);
      // iwrk[0] is used directly as the new length. A zero or negative value would make the
      // allocation below fail and end up as ifail -9000.
      liwrk = iwrk[0];
      iwrk = new int[liwrk];
      // iemode 0 performs the evaluation, with lwrk and liwrk matching the allocated arrays.
      iemode = 0;
      // Reset because the query calls may have left a nonzero ifail.
      ifail = 1;
      // Evaluate spline
      E02DFFT(ref iemode, ref mx, ref my, ref px, ref py, x, 
        y, lamda, mu, c, ff, wrk, ref lwrk, iwrk, ref liwrk, errbuf, errbuf_len,  ref ifail);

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
          // Codes 99990 and 99991 check that the evaluation points lie within and are ordered
          // along the knot range. Both return ifail 4 with no values.
          if (code == "99990" && ntokens == 3 && ifail == 4)
          {
            message = "On entry, mu[(4)-1] <= y[(1)-1] < ⋯ < y[( my)-1] <= mu[( py - 3)-1]\nis violated.";
          }
          else if (code == "99991" && ntokens == 3 && ifail == 4)
          {
            message = "On entry, lamda[(4)-1] <= x[(1)-1] < ⋯ < x[( mx)-1] <= lamda[( px - 3)-1]\nis violated.";
          }
          else if (code == "99992" && ntokens == 3 && ifail == 3)
          {
            message = "On entry, the knots in mu are not in nondecreasing order.";
          }
          else if (code == "99993" && ntokens == 3 && ifail == 3)
          {
            message = "On entry, the knots in lamda are not in nondecreasing order.";
          }
          else if (code == "99994" && ntokens == 5 && ifail == 2)
          {
            // The reported liwrk and lwrk values are the ones the native side received, alongside
            // the minimum it requires.
            message = string.Format("On entry, liwrk = {0}.\n Constraint: liwrk >= {1}.", tokens[3].Value, tokens[4].Value);
          }
          else if (code == "99995" && ntokens == 5 && ifail == 2)
          {
            message = string.Format("On entry, lwrk = {0}.\n Constraint: lwrk >= {1}.", tokens[3].Value, tokens[4].Value);
          }
          else if (code == "99996" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, my = {0}.\n Constraint: my >= 1.", tokens[3].Value);
          }
          else if (code == "99997" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, mx = {0}.\n Constraint: mx >= 1.", tokens[3].Value);
          }
          else if (code == "99998" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, py = {0}.\n Constraint: py >= 8.", tokens[3].Value);
          }
          else if (code == "99999" && ntokens == 4 && ifail == 1)
          {
            message = string.Format("On entry, px = {0}.\n Constraint: px >= 8.", tokens[3].Value);
          }
        }
        // Every nonzero ifail, including range violations, is only warned about and returned to
        // the caller.
        PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " +
          progname + " returned with ifail = " + ifail + "\n");
      }
    } 
    catch (ZentaraException e) 
    {
      // Abnormal exit
      ifail = e.ErrorNumber; 
      progname = "e02df";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n   Call to   " +
        progname + " returned with ifail " + ifail + "\n");
     
    }
    catch (Exception e) 
    {
      // Report all other exceptions with error number -9000
      ifail = -9000;
      progname = "e02df";
      PrintManager.Warning("\n  Message : "+ e.Message + "\n    Call to   " +
        progname + " returned with ifail -9000" + ", execution failed. ");
     
    }
  }


}
}
