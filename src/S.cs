using System;

namespace TalteRia
{
  /// <summary>
  /// Provides access to the TalteRia functions
  /// </summary>
  public static class S
    {    
    /// <summary>
    /// Each native entry point takes its scalars by reference. Routines that can fail also take a
    /// caller-supplied error buffer, its length, and an in/out ifail.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S01BAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S07AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S09AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S09ABFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// Entry points without errbuf or ifail have no failure channel. Their wrappers can report only
    /// managed exceptions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S10AAFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S10ABFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S10ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S11AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S11ABFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S11ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S13AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S13ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S13ADFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S14AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S14ABFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S14ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// ans is marshalled as an out array, so the caller must supply an array large enough for the n
    /// values written into it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S14ADFT(
      ref double x,
      ref int n,
      ref int m,
      [System.Runtime.InteropServices.Out]double[] ans,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S14AEFT(
      ref double x,
      ref int k,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S14BAFT(
      ref double a,
      ref double x,
      ref double tol,
      out double p,
      out double q,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15ABFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15ACFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15ADFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15AEFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15AFFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S15AGFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17ADFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AEFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AFFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AGFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AHFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AJFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S17AKFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// x is an out array that the caller must size for the n zeros requested.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S17ALFT(
      ref double a,
      ref int n,
      ref int mode,
      ref double rel,
      [System.Runtime.InteropServices.Out]double[] x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// Character options travel as byte arrays with explicit lengths. The native side reads exactly
    /// that many bytes and does not rely on a terminator.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S17DGFT(
      byte[] deriv,
      int deriv_len,
      ref Complex z,
      byte[] scal,
      int scal_len,
      [System.Runtime.InteropServices.Out]out Complex ai,
      [System.Runtime.InteropServices.Out]out int nz,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S17DHFT(
      byte[] deriv,
      int deriv_len,
      ref Complex z,
      byte[] scal,
      int scal_len,
      [System.Runtime.InteropServices.Out]out Complex bi,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18ADFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18AEFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18AFFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18CCFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18CDFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18CEFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S18CFFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S19AAFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S19ABFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S19ACFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S19ADFT(
      ref double x,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S20ACFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S20ADFT(
      ref double x
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BAFT(
      ref double x,
      ref double y,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BBFT(
      ref double x,
      ref double y,
      ref double z,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BCFT(
      ref double x,
      ref double y,
      ref double z,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BDFT(
      ref double x,
      ref double y,
      ref double z,
      ref double r,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BEFT(
      ref double phi,
      ref double dm,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BFFT(
      ref double phi,
      ref double dm,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BGFT(
      ref double dn,
      ref double phi,
      ref double dm,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BHFT(
      ref double dm,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21BJFT(
      ref double dm,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S21CAFT(
      ref double u,
      ref double m,
      [System.Runtime.InteropServices.Out]out double sn,
      [System.Runtime.InteropServices.Out]out double cn,
      [System.Runtime.InteropServices.Out]out double dn,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S21CBFT(
      ref Complex z,
      ref double ak2,
      [System.Runtime.InteropServices.Out]out Complex sn,
      [System.Runtime.InteropServices.Out]out Complex cn,
      [System.Runtime.InteropServices.Out]out Complex dn,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern double S21CCFT(
      ref int k,
      ref double x,
      ref double q,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// p is an out array that receives the computed sequence. The caller sizes it for the values
    /// implied by m and nl.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
    private static extern void S22AAFT(
      ref int mode,
      ref double x,
      ref int m,
      ref int nl,
      [System.Runtime.InteropServices.Out]double[] p,
      byte[] errbuf,
      int errbuf_len,
      ref int ifail
      );

    /// <summary>
    /// Evaluates ln(1 + x) via a call to <c>S01BA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S01BA</c> returns the value of ln(1 + x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.
    /// </param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s01ba(
      double x,
      out int ifail)
      {
      // The result starts at 0.0, so a managed exception before or during the call returns 0.0
      // together with ifail = -9000.
      double s01ba = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        // The native routine writes its failure text into this fixed 200-byte buffer. The same
        // length is passed alongside so the routine knows how much space it has.
        errbuf = new byte[200];
        errbuf_len = 200;
        // ifail is set to 1 before the call and passed by reference. The native routine replaces
        // it with 0 on success or with its own status. Only a nonzero value left after the call
        // triggers the message handling below.
        ifail = 1;
        s01ba = S01BAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        // Failure text is built only when the status is nonzero. Successful calls never decode the
        // buffer.
        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s01ba";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          // The whole 200-byte buffer is decoded, including unused trailing bytes. Only the
          // word-like tokens found below matter, so the trailing bytes do not change the message.
          string errString = encoding.GetString(errbuf);
          // This splits the native text into tokens of letters, digits, '.', '+' and the
          // characters in the given range. Token 1 is read as the numeric error code, and tokens
          // from index 3 onward are the values placed into the message.
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          // -399 is handled before any token parsing, so a missing licence key is reported even
          // when the buffer holds no usable text.
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // A message is chosen only when the error code, the token count and ifail all agree.
            // The token count guarantees that every mc index used in the format exists. Any other
            // combination leaves ErrorMessage empty, but the warning is still printed with the
            // ifail value.
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > ( - 1.0).", 
                mc[3].Value);
              }

            }
          // A warning is printed for every nonzero ifail, even when no specific message matched.
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        // -9000 marks a managed exception, such as a missing DLL or marshalling failure. It is
        // distinct from any status the native routine sets, and it replaces whatever ifail held.
        ifail = -9000;
        string FunctionName = "s01ba";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      // On failure the caller receives whatever value the native routine left, or 0.0 if it never
      // returned. Callers must check ifail before trusting the result.
      return s01ba;
      }

    /// <summary>
    /// Evaluates tan x via a call to <c>S07AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S07AA</c> returns the value of tan x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s07aa(
      double x,
      out int ifail)
      {
      double s07aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s07aa = S07AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s07aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Two expected tokens here: this failure text carries no argument value, so mc[3] is
            // never read.
            if (ErrorCode == "99999" && m == 3 && ifail == 1)
              {
              ErrorMessage = String.Format("The method has been called with an argument that is too large;\nthe default result returned is zero.");
              }

            // The codes and ifail values pair one to one, so at most one branch assigns the
            // message.
            if (ErrorCode == "99998" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("The method has been called with an argument that is too close to\nan odd multiple of pi / 2, at which the function is infinite;\nthe method has returned a value with the correct sign but a more or less\narbitrary but large magnitude.");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s07aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s07aa;
      }

    /// <summary>
    /// Evaluates arcsin x via a call to <c>S09AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S09AA</c> returns the value of arcsin x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s09aa(
      double x,
      out int ifail)
      {
      double s09aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s09aa = S09AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s09aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= 1.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s09aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s09aa;
      }

    /// <summary>
    /// Evaluates arccos x via a call to <c>S09AB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S09AB</c> returns the value of arccos x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s09ab(
      double x,
      out int ifail)
      {
      double s09ab = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s09ab = S09ABFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s09ab";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= 1.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s09ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s09ab;
      }

    /// <summary>
    /// Evaluates sinh via a call to <c>S10AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S10AA</c> returns the value of sinh x
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    public static double s10aa(
      double x)
      {
      // This wrapper has no ifail, so a managed exception is only printed as a warning and the
      // caller receives 0.0 with no signal.
      double s10aa = 0.0;
      
      try
        {

        s10aa = S10AAFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s10aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s10aa;
      }

    /// <summary>
    /// Evaluates sinh via a call to <c>S10AB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S10AB</c> returns the value of sinh x
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s10ab(
      double x,
      out int ifail)
      {
      double s10ab = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s10ab = S10ABFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s10ab";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= E1.\n The method has been called with an argument too large in absolute\nmagnitude. There is a danger of overflow. The result returned is the value\nof sinh(x) at the closest argument for which a valid call could be made.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s10ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s10ab;
      }

    /// <summary>
    /// Evaluates cosh via a call to <c>S10AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S10AC</c> returns the value of cosh x
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s10ac(
      double x,
      out int ifail)
      {
      double s10ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s10ac = S10ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s10ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= E1.\n The method has been called with an argument too large in absolute\nmagnitude. There is a danger of overflow. The result returned is the value\nof cosh(x) at the nearest valid argument.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s10ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s10ac;
      }

    /// <summary>
    /// Evaluates the inverse hyperbolic tangent via a call to <c>S11AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S11AA</c> returns the value of arctanh x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s11aa(
      double x,
      out int ifail)
      {
      double s11aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s11aa = S11AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s11aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) < 1.\n The method has been called with an argument greater than or equal to\n1.0 in magnitude, for which arctanh is not defined.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s11aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s11aa;
      }

    /// <summary>
    /// Evaluates the inverse hyperbolic sine via a call to <c>S11AB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S11AB</c> returns the value of arcsinh x
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s11ab(
      double x)
      {
      double s11ab = 0.0;
      
      try
        {

        s11ab = S11ABFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s11ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s11ab;
      }

    /// <summary>
    /// Evaluates the inverse hyperbolic cosine via a call to <c>S11AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S11AC</c> returns the value of arccosh x
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s11ac(
      double x,
      out int ifail)
      {
      double s11ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s11ac = S11ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s11ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= 1.0.\n The method has been called with an argument less than 1.0, for which\narccosh(x) is not defined.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s11ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s11ac;
      }

    /// <summary>
    /// Evaluates the exponential integral <c>E1(x)</c> via a call to <c>S13AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S13AA</c> returns the value of the exponential integral <c>E1(x)</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s13aa(
      double x,
      out int ifail)
      {
      double s13aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s13aa = S13AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s13aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // This routine's codes are compared as strings, so "1001" and "01001" would not match.
            if (ErrorCode == "1001" && m == 3 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = 0.0 and the function is infinite.");
              }

            if (ErrorCode == "1002" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("The evaluation has been abandoned due to the likelihood of overflow.\nThe argument x < ( - xhi).");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s13aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s13aa;
      }

    /// <summary>
    /// Evaluates the cosine integral, Ci(x), via a call to <c>S13AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S13AC</c> returns the value of the cosine integral <c>Ci(x)</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s13ac(
      double x,
      out int ifail)
      {
      double s13ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s13ac = S13ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s13ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n The method has been called with an argument less than or equal to zero\nfor which Ci(x) is not defined.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s13ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s13ac;
      }

    /// <summary>
    /// Evaluates the sine integral, Si(x), via a call to <c>S13AD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S13AD</c> returns the value of the sine integral <c>Si(x)</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s13ad(
      double x)
      {
      double s13ad = 0.0;
      
      try
        {

        s13ad = S13ADFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s13ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s13ad;
      }

    /// <summary>
    /// Evaluates the Gamma function, <c>Ⲅ(x)</c> via a call to <c>S14AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S14AA</c> returns the value of Gamma(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s14aa(
      double x,
      out int ifail)
      {
      double s14aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s14aa = S14AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Five tokens mean two values: mc[3] is the argument and mc[4] is the limit it broke.
            if (ErrorCode == "99998" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}. \n The argument is too large, the function returns the approximate value of\nΓ(x) at the nearest valid argument.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99999" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n The function returns zero.\n Constraint: x >= {1}.\n The argument is too large and negative, the function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99997" && m == 5 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) >= {1}.\n The argument is too close to zero, the function returns the approximate\nvalue of Γ(x) at the nearest valid argument.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99996" && m == 4 && ifail == 4)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x must not be a negative integer.\n The argument is a negative integer, at which values Γ(x) is infinite.\nThe function returns a large positive value.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s14aa;
      }

    /// <summary>
    /// Evaluates a value for lngamma, <c>ln Ⲅ(x)</c>, via a call to <c>S14AB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S14AB</c> returns a value for <c>ln Ⲅ(x)</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s14ab(
      double x,
      out int ifail)
      {
      double s14ab = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s14ab = S14ABFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14ab";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1011" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "1021" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= xbig.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s14ab;
      }

    /// <summary>
    /// Evaluates <c>Ψ(x) - ln x</c>, where Ψ is the psi function, via a call to <c>S14AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S14AC</c> returns the value of <c>Ψ(x) - ln x</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. ifail = -999 indicates a memory allocation failed and is considered catastrophic.
    /// </param>
    public static double s14ac(
      double x,
      out int ifail)
      {
      double s14ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s14ac = S14ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99997" && m == 4 && ifail == 3)
              {
              ErrorMessage = String.Format("Computation halted due to likelihood of overflow. x may be\ntoo small. x = {0}.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("Computation halted due to likelihood of underflow. x may be\ntoo large. x = {0}.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99906" && m == 3 && ifail == -999)
              {
              ErrorMessage = String.Format("Dynamic memory allocation failed.");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s14ac;
      }

    /// <summary>
    /// Returns a sequence of values related to the derivatives of the psi function via a call to <c>S14AD</c>.
    /// </summary>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="n">
    /// n, the number of terms in the sequence to be returned. <br/>
    ///</param>
    ///
    /// <param name="m">
    /// m, the order of the first derivative (with the function itself being the <c>0</c>th derivative). <br/>
    ///</param>
    ///
    /// <param name="ans">
    /// ans receives the n values returned by the method. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. ifail = -999 indicates a memory allocation failed and is considered catastrophic.
    /// </param>
    public static void s14ad(
      double x,
      int n,
      int m,
      double[] ans,
      out int ifail)
      {
      // Unlike the scalar wrappers, there is no return value. Results arrive only through ans,
      // which is filled in place.
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        S14ADFT(
          ref x,
          ref n,
          ref m,
          ans,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14ad";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          // The count is named m1 because m is already the derivative-order parameter of this
          // method.
          int m1 = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m1 > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99994" && m1 == 3 && ifail == 6)
              {
              ErrorMessage = String.Format("There is not enough internal workspace to continue computation.\n m is probably too large.");
              }

            if (ErrorCode == "99995" && m1 == 3 && ifail == 5)
              {
              ErrorMessage = String.Format("Computation abandoned due to the likelihood of overflow.");
              }

            if (ErrorCode == "99996" && m1 == 3 && ifail == 4)
              {
              ErrorMessage = String.Format("Computation abandoned due to the likelihood of underflow.");
              }

            if (ErrorCode == "99997" && m1 == 4 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m1 == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99906" && m1 == 3 && ifail == -999)
              {
              ErrorMessage = String.Format("Dynamic memory allocation failed.");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (ZentaraException e)
        {
        ifail = e.ErrorNumber;
        string FunctionName = "s14ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n   Call to   " +
          FunctionName +
          " returned with ifail " +
          ifail +
          "\n");
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Returns the value of the kth derivative of the psi function via a call to <c>S14AE</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S14AE</c> returns the value of the kth derivative of the psi function at x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="k">
    /// k, the order of the derivative. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. ifail = -999 indicates a memory allocation failed and is considered catastrophic.
    /// </param>
    public static double s14ae(
      double x,
      int k,
      out int ifail)
      {
      double s14ae = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s14ae = S14AEFT(
          ref x,
          ref k,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14ae";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99995" && m == 3 && ifail == 3)
              {
              ErrorMessage = String.Format("Evaluation abandoned due to likelihood of overflow.");
              }

            if (ErrorCode == "99996" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("Evaluation abandoned due to likelihood of underflow.");
              }

            // Three branches share ifail = 1 here, and the code plus token count tell them apart.
            // Five tokens carry both x and its nearest integer.
            if (ErrorCode == "99997" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x is  to a non-positive integer:\n x = {0} and nint( x) = {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, k = {0}.\n Constraint: k <= 6.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, k = {0}.\n Constraint: k >= 0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99906" && m == 3 && ifail == -999)
              {
              ErrorMessage = String.Format("Dynamic memory allocation failed.");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14ae";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s14ae;
      }

    /// <summary>
    /// Computes incomplete gamma functions via a call to <c>S14BA</c>.
    /// </summary>
    ///
    /// <param name="a">
    /// a, the first parameter a of the incomplete gamma functions.<br/>
    ///</param>
    ///
    /// <param name="x">
    /// x, the second parameter x of the incomplete gamma functions.<br/>
    ///</param>
    ///
    /// <param name="tol">
    /// tol, the relative accuracy required by you in the results.<br/>
    ///</param>
    ///
    /// <param name="p">
    /// p contains the value of P(a,x) or 0 on exit.<br/>
    ///</param>
    ///
    /// <param name="q">
    /// q contains the value of Q(a,x) or 0 on exit.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static void s14ba(
      double a,
      double x,
      double tol,
      out double p,
      out double q,
      out int ifail)
      {
      // The out values are set to 0.0 first, so they are defined even if the native call throws
      // before writing them.
      p = 0.0;
      q = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        // p and q are written directly by the native routine through out parameters.
        S14BAFT(
          ref a,
          ref x,
          ref tol,
          out p,
          out q,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s14ba";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99997" && m == 4 && ifail == 3)
              {
              ErrorMessage = String.Format("Algorithm fails to terminate in {0} iterations.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, a = {0}.\n Constraint: a > 0.0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s14ba";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Calculates the cumulative normal distribution function P(x).
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AB</c> returns the value of the cumulative normal distribution function, P(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s15ab(
      double x)
      {
      double s15ab = 0.0;
      
      try
        {

        s15ab = S15ABFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s15ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s15ab;
      }

    /// <summary>
    /// Calculates the complement of the cumulative normal distribution function Q(x).
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AC</c> returns the value of the complement of the cumulative normal distribution function, Q(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s15ac(
      double x)
      {
      double s15ac = 0.0;
      
      try
        {

        s15ac = S15ACFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s15ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s15ac;
      }

    /// <summary>
    /// Calculates the complementary error function erfc x.
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AD</c> returns the value of the complementary error function, erfc(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s15ad(
      double x)
      {
      double s15ad = 0.0;
      
      try
        {

        s15ad = S15ADFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s15ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s15ad;
      }

    /// <summary>
    /// Calculates the error function erf x.
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AE</c> returns the value of the error function, erf(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s15ae(
      double x)
      {
      double s15ae = 0.0;
      
      try
        {

        s15ae = S15AEFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s15ae";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s15ae;
      }

    /// <summary>
    /// Calculates Dawson's integral.
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AF</c> returns the value of Dawson's integral. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s15af(
      double x)
      {
      double s15af = 0.0;
      
      try
        {

        s15af = S15AFFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s15af";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s15af;
      }

    /// <summary>
    /// Calculates the scaled complementary error function erfcx(x) = e x erfc(x) .
    /// </summary>
    ///
    /// <returns>
    /// <c>S15AG</c> returns the value of the scaled complementary error function, erfcx(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning, which has a role similar to status codes in other programming languages.
    /// </param>
    public static double s15ag(
      double x,
      out int ifail)
      {
      double s15ag = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s15ag = S15AGFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s15ag";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // The constraint limits are echoed from the native text rather than held here, so the
            // message always shows the limits the library actually applied.
            if (ErrorCode == "1011" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0} and the constant\nxhi = {1}.\n Constraint: x < xhi.", 
                mc[3].Value, mc[4].Value);
              }

            // Six tokens: the interval ends are mc[3] and mc[4], and x is mc[5].
            if (ErrorCode == "1021" && m == 6 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( x) was in the interval\n({0}{1}) where erfcx( x) is\napproximately 1 / (Math.Sqrt( pi ) Math.Abs( x) ): x = {2}.", 
                mc[3].Value, mc[4].Value, mc[5].Value);
              }

            if (ErrorCode == "1031" && m == 5 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, x = {0} and the constant\nxneg = {1}.\n Constraint: x >= xneg.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s15ag";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s15ag;
      }

    /// <summary>
    /// Computes a value for the Bessel function Y0(x) via a call to <c>S17AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AC</c> returns a value for the Bessel function Y0(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ac(
      double x,
      out int ifail)
      {
      double s17ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ac = S17ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ac;
      }

    /// <summary>
    /// Computes a value for the Bessel function Y1(x) via a call to <c>S17AD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AD</c> returns a value for the Bessel function Y1(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ad(
      double x,
      out int ifail)
      {
      double s17ad = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ad = S17ADFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ad";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.\n x is too large, the function returns the amplitude of the Y1 oscillation,\nMath.Sqrt(2 / ( pi *x)).", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99997" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n Y1 is undefined, the function returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 3)
              {
              ErrorMessage = String.Format("x is too close to zero and there is danger of overflow,\n x = {0}.\n Constraint: x > {1}.\n The function returns the value of Y1(x) at the smallest valid argument.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ad;
      }

    /// <summary>
    /// Computes a value for the Bessel function J0(x) via a call to <c>S17AE</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AE</c> returns a value for the Bessel function J0(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ae(
      double x,
      out int ifail)
      {
      double s17ae = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ae = S17AEFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ae";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large, the function returns the amplitude of the\nJ0 oscillation, Math.Sqrt(2 / ( pi * Math.Abs( x) )).", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ae";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ae;
      }

    /// <summary>
    /// Computes a value for the Bessel function J1(x) via a call to <c>S17AF</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AF</c> returns a value for the Bessel function J1(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17af(
      double x,
      out int ifail)
      {
      double s17af = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17af = S17AFFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17af";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large, the function returns the amplitude of the J1\noscillation, Math.Sqrt(2 / ( pi * Math.Abs( x) )).", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17af";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17af;
      }

    /// <summary>
    /// Computes a value for the Airy function Ai(x) via a call to <c>S17AG</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AG</c> returns the value of the Airy function Ai(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ag(
      double x,
      out int ifail)
      {
      double s17ag = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ag = S17AGFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ag";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.\n x is too large and positive. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= {1}.\n x is too large and negative. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ag";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ag;
      }

    /// <summary>
    /// Computes a value for the Airy function Bi(x) via a call to <c>S17AH</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AH</c> returns the value of the Airy function Bi(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ah(
      double x,
      out int ifail)
      {
      double s17ah = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ah = S17AHFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ah";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.\n x is too large and positive. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= {1}.\n x is too large and negative. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ah";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ah;
      }

    /// <summary>
    /// Computes a value for the derivative of the Airy function Ai(x) via a call to <c>S17AJ</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AJ</c> returns the value of the derivative of the Airy function Ai(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17aj(
      double x,
      out int ifail)
      {
      double s17aj = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17aj = S17AJFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17aj";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.\n x is too large and positive. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= {1}.\n x is too large and negative. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17aj";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17aj;
      }

    /// <summary>
    /// Computes a value for the derivative of the Airy function Bi(x) via a call to <c>S17AK</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S17AK</c> returns the value of the derivative of the Airy function Bi(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s17ak(
      double x,
      out int ifail)
      {
      double s17ak = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s17ak = S17AKFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17ak";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x <= {1}.\n x is too large and positive. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= {1}.\n x is too large and negative. The function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17ak";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s17ak;
      }

    /// <summary>
    /// Computes the zeros of a Bessel function of order a, or of its derivative, via a call to <c>S17AL</c>.
    /// </summary>
    ///
    /// <param name="a">
    /// a, the order of the function.<br/>
    ///</param>
    ///
    /// <param name="n">
    /// n, the number of zeros required.<br/>
    ///</param>
    ///
    /// <param name="mode">
    /// mode, selects which function (or derivative) the zeros are computed for.<br/>
    ///</param>
    ///
    /// <param name="rel">
    /// rel, the relative accuracy to which the zeros are required.<br/>
    ///</param>
    ///
    /// <param name="x">
    /// x contains the computed zeros.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static void s17al(
      double a,
      int n,
      int mode,
      double rel,
      double[] x,
      out int ifail)
      {
      // The zeros are written into the caller's x array. Nothing is returned.
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        S17ALFT(
          ref a,
          ref n,
          ref mode,
          ref rel,
          x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17al";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Every argument check for this routine reports ifail = 1. Only the error code says
            // which argument broke its constraint.
            if (ErrorCode == "99994" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, rel = {0}.\n Constraint: rel > 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99995" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, mode = {0}.\n Constraint: mode <= 4.", 
                mc[3].Value);
              }

            if (ErrorCode == "99996" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, mode = {0}.\n Constraint: mode >= 1.", 
                mc[3].Value);
              }

            if (ErrorCode == "99997" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, a = {0}.\n Constraint: a <= 100000.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, a = {0}.\n Constraint: a >= 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (ZentaraException e)
        {
        ifail = e.ErrorNumber;
        string FunctionName = "s17al";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n   Call to   " +
          FunctionName +
          " returned with ifail " +
          ifail +
          "\n");
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17al";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Computes the Airy function Ai(z) or its derivative for complex z, optionally scaled, via a call to <c>S17DG</c>.
    /// </summary>
    ///
    /// <param name="deriv">
    /// Selects whether the function or its derivative is computed.
    /// </param>
    ///
    /// <param name="z">
    /// z, the argument z of the function.<br/>
    ///</param>
    ///
    /// <param name="scal">
    /// Selects whether the result is scaled.
    /// </param>
    ///
    /// <param name="ai">
    /// ai contains the computed value.<br/>
    ///</param>
    ///
    /// <param name="nz">
    /// nz contains a count returned by the method.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail is 0 unless an error has occurred.
    /// </param>
    public static void s17dg(
      string deriv,
      Complex z,
      string scal,
      out Complex ai,
      out int nz,
      out int ifail)
      {
      // ai and nz start at zero, so they hold defined values if the call throws.
      ai = new Complex(0.0,0.0);
      nz = 0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      byte[] cdc0;
      byte[] ctc0;
      int mode_len;
      int ictrl_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        // Only the first character of deriv is passed, upper-cased, so "derivative" and "D" behave
        // the same. An empty string becomes a single space so the one-byte buffer is still filled.
        // A null string throws here, and the general catch turns that into ifail = -9000.
        if (deriv.Length == 0)
          deriv = " ";
        else deriv = deriv.Substring(0,1).ToUpper();
        // scal is reduced to its first character in the same way as deriv. The native routine then
        // judges the character and reports an illegal value as ifail = 1.
        if (scal.Length == 0)
          scal = " ";
        else scal = scal.Substring(0,1).ToUpper();
        cdc0 = new byte[1];
        cdc0 = ZentaraUtils.GetByteArrayFromString(deriv, 1, cdc0);
        ctc0 = new byte[1];
        ctc0 = ZentaraUtils.GetByteArrayFromString(scal, 1, ctc0);
        // These lengths tell the native side how many bytes each character argument holds. They
        // must match the one-byte buffers built just above.
        mode_len = 1;
        ictrl_len = 1;
        ifail = 1;
        S17DGFT(
          cdc0,
          mode_len,
          ref z,
          ctc0,
          ictrl_len,
          out ai,
          out nz,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17dg";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // For this routine, the same ifail value can come with different codes. For example,
            // ifail = 4 comes with code 1310 or 1311. The wording is chosen by the code, not by
            // ifail alone.
            if (ErrorCode == "1110" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("No computation because .re too large, where omega = (2 / 3)*ZentaraMaths.Power(z,(3 / 2)).");
              }

            if (ErrorCode == "1111" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("No computation because .re too large, where omega = (2 / 3)*ZentaraMaths.Power(z,(3 / 2)).");
              }

            if (ErrorCode == "1410" && m == 3 && ifail == 5)
              {
              ErrorMessage = String.Format("No computation – algorithm termination condition not met.");
              }

            if (ErrorCode == "1210" && m == 5 && ifail == 3)
              {
              ErrorMessage = String.Format("Results lack precision because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1310" && m == 5 && ifail == 4)
              {
              ErrorMessage = String.Format("No computation because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1311" && m == 5 && ifail == 4)
              {
              ErrorMessage = String.Format("No computation because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1011" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, scal has an illegal value: scal = '{0}'.", 
                mc[3].Value);
              }

            if (ErrorCode == "1010" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, deriv has an illegal value: deriv = '{0}'.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17dg";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Computes the Airy function Bi(z) or its derivative for complex z, optionally scaled, via a call to <c>S17DH</c>.
    /// </summary>
    ///
    /// <param name="deriv">
    /// Selects whether the function or its derivative is computed.
    /// </param>
    ///
    /// <param name="z">
    /// z, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="scal">
    /// Selects whether the result is scaled.
    /// </param>
    ///
    /// <param name="bi">
    /// bi contains the computed value.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail is 0 unless an error has occurred.
    /// </param>
    public static void s17dh(
      string deriv,
      Complex z,
      string scal,
      out Complex bi,
      out int ifail)
      {
      // bi starts at zero for the same reason as in s17dg.
      bi = new Complex(0.0,0.0);
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      byte[] cdc0;
      byte[] ctc0;
      int mode_len;
      int ictrl_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        // deriv and scal are reduced to one upper-case character, as in s17dg. An empty string
        // becomes a space, so the native side always receives exactly one byte.
        if (deriv.Length == 0)
          deriv = " ";
        else deriv = deriv.Substring(0,1).ToUpper();
        if (scal.Length == 0)
          scal = " ";
        else scal = scal.Substring(0,1).ToUpper();
        cdc0 = new byte[1];
        cdc0 = ZentaraUtils.GetByteArrayFromString(deriv, 1, cdc0);
        ctc0 = new byte[1];
        ctc0 = ZentaraUtils.GetByteArrayFromString(scal, 1, ctc0);
        // Each length must match its one-byte character buffer.
        mode_len = 1;
        ictrl_len = 1;
        ifail = 1;
        S17DHFT(
          cdc0,
          mode_len,
          ref z,
          ctc0,
          ictrl_len,
          out bi,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s17dh";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1110" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("No computation because .re = {0} is too large when\n scal = U.", 
                mc[3].Value);
              }

            if (ErrorCode == "1410" && m == 3 && ifail == 5)
              {
              ErrorMessage = String.Format("No computation – algorithm termination condition not met.");
              }

            if (ErrorCode == "1210" && m == 5 && ifail == 3)
              {
              ErrorMessage = String.Format("Results lack precision because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1310" && m == 5 && ifail == 4)
              {
              ErrorMessage = String.Format("No computation because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1311" && m == 5 && ifail == 4)
              {
              ErrorMessage = String.Format("No computation because\n Math.Abs( z) = {0} > {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1011" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, scal has an illegal value: scal = '{0}'.", 
                mc[3].Value);
              }

            if (ErrorCode == "1010" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, deriv has an illegal value: deriv = '{0}'.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s17dh";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Computes a value for the modified Bessel function K0(x) via a call to <c>S18AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18AC</c> returns the value of the modified Bessel function K0(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18ac(
      double x,
      out int ifail)
      {
      double s18ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18ac = S18ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n K0 is undefined and the function returns zero.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18ac;
      }

    /// <summary>
    /// Computes a value for the modified Bessel function K1(x) via a call to <c>S18AD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18AD</c> returns the value of the modified Bessel function K1(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18ad(
      double x,
      out int ifail)
      {
      double s18ad = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18ad = S18ADFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18ad";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n K0 is undefined and the function returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > {1}.\n x is too small, there is a danger of overflow and the function returns\napproximately the largest representable value.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18ad;
      }

    /// <summary>
    /// Computes a value for the modified Bessel function I0(x) via a call to <c>S18AE</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18AE</c> returns the value of the modified Bessel function I0(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18ae(
      double x,
      out int ifail)
      {
      double s18ae = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18ae = S18AEFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18ae";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large and the function returns the approximate value of\nI0(x) at the nearest valid argument.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18ae";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18ae;
      }

    /// <summary>
    /// Computes a value for the modified Bessel function I1(x) via a call to <c>S18AF</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18AF</c> returns an approximate value for the modified Bessel function I1(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18af(
      double x,
      out int ifail)
      {
      double s18af = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18af = S18AFFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18af";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large and the function returns the approximate value of\n I1(x) at the nearest valid argument.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18af";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18af;
      }

    /// <summary>
    /// Computes a value for the scaled modified Bessel function <c>e^x K0(x)</c> via a call to <c>S18CC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18CC</c> returns the value of the scaled modified Bessel function <c>e^x K0(x)</c>. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18cc(
      double x,
      out int ifail)
      {
      double s18cc = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18cc = S18CCFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18cc";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18cc";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18cc;
      }

    /// <summary>
    /// Computes a value for the scaled modified Bessel function <c>e^x K1(x)</c> via a call to <c>S18CD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18CD</c> returns the value of the scaled modified Bessel function <c>e^x K1(x)</c>. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s18cd(
      double x,
      out int ifail)
      {
      double s18cd = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s18cd = S18CDFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s18cd";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n K1 is undefined and the function returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > {1}.\n The function returns the value of the function at the smallest\npermitted value of the argument.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s18cd";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s18cd;
      }

    /// <summary>
    /// Computes a value for the scaled modified Bessel function <c>e^(-|x|) I0(x)</c> via a call to S18CE.
    /// </summary>
    ///
    /// <returns>
    /// S18CE returns the value of the scaled modified Bessel function <c>e^(-|x|) I0(x)</c>.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    public static double s18ce(
      double x)
      {
      double s18ce = 0.0;
      
      try
        {

        s18ce = S18CEFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s18ce";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s18ce;
      }

    /// <summary>
    /// Computes a value for the scaled modified Bessel function <c>e^(-|x|) I1(x)</c> via a call to <c>S18CF</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S18CF</c> returns the value of the scaled modified Bessel function <c>e^(-|x|) I1(x)</c>. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s18cf(
      double x)
      {
      double s18cf = 0.0;
      
      try
        {

        s18cf = S18CFFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s18cf";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s18cf;
      }

    /// <summary>
    /// Computes a value for the Kelvin function ber x via a call to <c>S19AA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S19AA</c> returns the value of the Kelvin function ber x. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s19aa(
      double x,
      out int ifail)
      {
      double s19aa = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s19aa = S19AAFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s19aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large for an accurate result to be returned and the function\n returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s19aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s19aa;
      }

    /// <summary>
    /// Computes a value for the Kelvin function bei x via a call to <c>S19AB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S19AB</c> returns the value of the Kelvin function bei x. 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s19ab(
      double x,
      out int ifail)
      {
      double s19ab = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s19ab = S19ABFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s19ab";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: Math.Abs( x) <= {1}.\n Math.Abs( x) is too large for an accurate result to be returned and the function\n returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s19ab";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s19ab;
      }

    /// <summary>
    /// Computes a value for the Kelvin function ker x via a call to <c>S19AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S19AC</c> returns the value of the Kelvin function ker x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s19ac(
      double x,
      out int ifail)
      {
      double s19ac = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s19ac = S19ACFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s19ac";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x > 0.0.\n The function is undefined and returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n The function returns zero.\n Constraint: x <= {1}.\n x is too large, the result underflows and the function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s19ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s19ac;
      }

    /// <summary>
    /// Computes a value for the Kelvin function kei x via a call to <c>S19AD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S19AD</c> returns the value of the Kelvin function kei x.
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument x of the function. <br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s19ad(
      double x,
      out int ifail)
      {
      double s19ad = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s19ad = S19ADFT(
          ref x,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s19ad";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= 0.0.\n The function is undefined and returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n The function returns zero.\n Constraint: x <= {1}.\n x is too large, the result underflows and the function returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s19ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s19ad;
      }

    /// <summary>
    /// Computes a value for the Fresnel integral S(x) via a call to <c>S20AC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S20AC</c> returns the value of the Fresnel integral S(x). 
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function. <br/>
    ///</param>
    public static double s20ac(
      double x)
      {
      double s20ac = 0.0;
      
      try
        {

        s20ac = S20ACFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s20ac";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s20ac;
      }

    /// <summary>
    /// Computes a value for the Fresnel integral C(x) via a call to <c>S20AD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S20AD</c> returns the value of the Fresnel integral C(x).
    /// </returns>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    public static double s20ad(
      double x)
      {
      double s20ad = 0.0;
      
      try
        {

        s20ad = S20ADFT(
          ref x
          );

        }
      catch (Exception e)
        {
        string FunctionName = "s20ad";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          ", execution failed. ");
        }
      return s20ad;
      }

    /// <summary>
    /// Computes an elementary integral, Carlson's form, <c>R C( x,  y)</c> via a call to <c>S21BA</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BA</c> returns the value of the integral.
    /// </returns>
    ///
    /// <param name="x">
    /// x must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="y">
    /// y must not be zero.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21ba(
      double x,
      double y,
      out int ifail)
      {
      double s21ba = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21ba = S21BAFT(
          ref x,
          ref y,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21ba";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}.\n Constraint: x >= 0.0.\n The function is undefined.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, y = 0.0.\n Constraint: y != 0.0.\n The function is undefined and returns zero.");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21ba";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21ba;
      }

    /// <summary>
    /// Computes an elliptic integral of the first kind, Carlson's form, <c>R F( x,  y,  z)</c> via a call to <c>S21BB</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BB</c> returns the value of the integral. 
    /// </returns>
    ///
    /// <param name="x">
    /// x must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="y">
    /// y must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="z">
    /// z must be non-negative. At most one of x, y and z may be zero.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bb(
      double x,
      double y,
      double z,
      out int ifail)
      {
      double s21bb = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bb = S21BBFT(
          ref x,
          ref y,
          ref z,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bb";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 6 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}, y = {1} and\n z = {2}.\n Constraint: x >= 0.0 and y >= 0.0 and z >= 0.0.\n The function is undefined.", 
                mc[3].Value, mc[4].Value, mc[5].Value);
              }

            if (ErrorCode == "99998" && m == 6 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, x = {0}, y = {1} and\n z = {2}.\n Constraint: at most one of x, y and z is 0.0.\n The function is undefined and returns zero.", 
                mc[3].Value, mc[4].Value, mc[5].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bb";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bb;
      }

    /// <summary>
    /// Computes an elliptic integral of the second kind, Carlson's form, <c>R D( x,  y,  z)</c>, via a call to <c>S21BC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BC</c> returns the value of the elliptic integral of the second kind.
    /// </returns>
    ///
    /// <param name="x">
    /// x must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="y">
    /// y must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="z">
    /// z must be positive.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bc(
      double x,
      double y,
      double z,
      out int ifail)
      {
      double s21bc = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bc = S21BCFT(
          ref x,
          ref y,
          ref z,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bc";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99999" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0} and y = {1}.\n Constraint: x >= 0.0 and y >= 0.0.\n The function is undefined.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99909" && m == 3 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x and y are both 0.0.\n Constraint: at most one of x and y is 0.0.\n The function is undefined.");
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, z = {0}.\n Constraint: z > 0.0.\n The function is undefined.", 
                mc[3].Value);
              }

            // Seven tokens carry four values: the limit L followed by x, y and z.
            if (ErrorCode == "99997" && m == 7 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, L = {0}, x = {1},\n y = {2} and\n z = {3}.\n Constraint: z >= L and ( x >= L or y >= L).\n The function is undefined.", 
                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value);
              }

            if (ErrorCode == "99996" && m == 7 && ifail == 4)
              {
              ErrorMessage = String.Format("On entry, U = {0}, x = {1},\n y = {2} and z = {3}.\n Constraint: x < U and y < U and z < U.\n There is a danger of setting underflow and the function returns zero.", 
                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bc";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bc;
      }

    /// <summary>
    /// Computes an elliptic integral of the third kind, Carlson's form, <c>R J( x,  y,  z,  r)</c> via a call to <c>S21BD</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BD</c> returns the value of the integral.
    /// </returns>
    ///
    /// <param name="x">
    /// x must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="y">
    /// y must be non-negative.<br/>
    ///</param>
    ///
    /// <param name="z">
    /// z must be non-negative. At most one of x, y, z may be zero.<br/>
    ///</param>
    ///
    /// <param name="r">
    /// r must not be 0.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bd(
      double x,
      double y,
      double z,
      double r,
      out int ifail)
      {
      double s21bd = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bd = S21BDFT(
          ref x,
          ref y,
          ref z,
          ref r,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bd";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Codes are not checked in numeric order. Because each branch's conditions are
            // disjoint, the order of these checks does not matter.
            if (ErrorCode == "99998" && m == 6 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}, y = {1} and\n z = {2}.\n Constraint: at most one of x, y and z is 0.0.\n The function is undefined.", 
                mc[3].Value, mc[4].Value, mc[5].Value);
              }

            if (ErrorCode == "99997" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, r = 0.0.\n Constraint: r != 0.0.");
              }

            if (ErrorCode == "99999" && m == 6 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, x = {0}, y = {1} and\n z = {2}.\n Constraint: x >= 0.0 and y >= 0.0 and z >= 0.0.", 
                mc[3].Value, mc[4].Value, mc[5].Value);
              }

            // Eight tokens carry five values: the limit followed by r, x, y and z.
            if (ErrorCode == "99996" && m == 8 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, L = {0}, r = {1},\n x = {2}, y = {3} and\n z = {4}.\n Constraint: Math.Abs( r) >= L and at most one of x, y and z is less than L.", 
                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
              }

            if (ErrorCode == "99995" && m == 8 && ifail == 4)
              {
              ErrorMessage = String.Format("On entry, U = {0}, r = {1},\n x = {2}, y = {3} and\n z = {4}.\n Constraint: Math.Abs( r) <= U and x <= U and y <= U and z <= U.", 
                mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value, mc[7].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bd";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bd;
      }

    /// <summary>
    /// Computes the Legendre form of the incomplete elliptic integral of the first kind via a call to <c>S21BE</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BE</c> returns the value of the incomplete elliptic integral of the first kind.<br/>
    ///</returns>
    ///
    /// <param name="phi">
    /// phi must lie within the range 0 to pi / 2.<br/>
    ///</param>
    ///
    /// <param name="dm">
    /// dm must be such that dm * sin^2(phi) is at most 1.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21be(
      double phi,
      double dm,
      out int ifail)
      {
      double s21be = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21be = S21BEFT(
          ref phi,
          ref dm,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21be";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1001" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, phi = {0}.\n Constraint: 0 <= phi <= pi 2.\n On failure, the method returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "1002" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, phi = {0} and dm = {1};\nthe integral is undefined.\n Constraint: dm*ZentaraMaths.Power(sin,2)( phi) <= 1.0.\n On failure, the method returns zero.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1003" && m == 3 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, sin( phi) = 1 and dm = 1.0;\nthe integral is infinite.\n On failure, the method returns the largest machine number\n(see the method x02alf).");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21be";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21be;
      }

    /// <summary>
    /// Computes the Legendre form of the incomplete elliptic integral of the second kind via a call to <c>S21BF</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BF</c> returns the value of the incomplete elliptic integral of the second kind.
    /// </returns>
    ///
    /// <param name="phi">
    /// phi must lie within the range 0 to pi / 2.<br/>
    ///</param>
    ///
    /// <param name="dm">
    /// dm must be such that dm * sin^2(phi) is at most 1.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bf(
      double phi,
      double dm,
      out int ifail)
      {
      double s21bf = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bf = S21BFFT(
          ref phi,
          ref dm,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bf";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1001" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, phi = {0}.\n Constraint: 0 <= phi <= pi 2.", 
                mc[3].Value);
              }

            if (ErrorCode == "1002" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, phi = {0} and dm = {1};\nthe integral is undefined.\n Constraint: dm*ZentaraMaths.Power(sin,2)( phi) <= 1.0.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bf";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bf;
      }

    /// <summary>
    /// Computes the Legendre form of the incomplete elliptic integral of the third kind via a call to <c>S21BG</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BG</c> returns the value of the incomplete elliptic integral of the third kind.
    /// </returns>
    ///
    /// <param name="dn">
    /// dn, the characteristic of the integral; dn * sin(phi) must not be 1.0.<br/>
    ///</param>
    ///
    /// <param name="phi">
    /// phi must lie within the range 0 to pi / 2.<br/>
    ///</param>
    ///
    /// <param name="dm">
    /// dm must be such that dm * sin(phi) is at most 1.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. <br/>
    ///</param>
    public static double s21bg(
      double dn,
      double phi,
      double dm,
      out int ifail)
      {
      double s21bg = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bg = S21BGFT(
          ref dn,
          ref phi,
          ref dm,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bg";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1001" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, phi = {0}.\n Constraint: 0 <= phi <= ( pi / 2).", 
                mc[3].Value);
              }

            if (ErrorCode == "1002" && m == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, phi = {0} and dm = {1};\nthe integral is undefined.\n Constraint: dm*sin( phi) <= 1.0.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "1003" && m == 3 && ifail == 3)
              {
              ErrorMessage = String.Format("On entry, sin( phi) = 1 and dm = 1.0; the integral is infinite.");
              }

            if (ErrorCode == "1004" && m == 5 && ifail == 4)
              {
              ErrorMessage = String.Format("On entry, phi = {0} and dn = {1};\nthe integral is infinite.\n Constraint: dn*sin( phi) != 1.0.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bg";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bg;
      }

    /// <summary>
    /// Computes the complete elliptic integral of the first kind, K(dm), via a call to <c>S21BH</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BH</c> returns the value of the integral.
    /// </returns>
    ///
    /// <param name="dm">
    /// dm must be less than 1.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bh(
      double dm,
      out int ifail)
      {
      double s21bh = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bh = S21BHFT(
          ref dm,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bh";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1001" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, dm = {0}; the integral is undefined.\n Constraint: dm < 1.0.\n On failure, the method returns zero.", 
                mc[3].Value);
              }

            if (ErrorCode == "1002" && m == 3 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, dm = 1.0; the integral is infinite.\n On failure, the method returns the largest machine number\n(see the method x02alf).");
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bh";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bh;
      }

    /// <summary>
    /// Computes the complete elliptic integral of the second kind, E(dm), via a call to <c>S21BJ</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21BJ</c> returns the value of the integral.
    /// </returns>
    ///
    /// <param name="dm">
    /// dm must be at most 1.0.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static double s21bj(
      double dm,
      out int ifail)
      {
      double s21bj = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21bj = S21BJFT(
          ref dm,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21bj";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "1001" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, dm = {0}; the integral is undefined.\n Constraint: dm <= 1.0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21bj";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21bj;
      }

    /// <summary>
    /// Computes the Jacobian elliptic functions <c>sn(u, m)</c>, <c>cn(u, m)</c> and <c>dn(u, m)</c> via a call to <c>S21CA</c>.
    /// </summary>
    ///
    /// <param name="u">
    /// u, the argument of the Jacobian elliptic function.<br/>
    ///</param>
    ///
    /// <param name="m">
    /// m, the parameter of the Jacobian elliptic function.<br/>
    ///</param>
    ///
    /// <param name="sn">
    /// sn contains the value of <c>sn(u,m)</c><br/>
    ///</param>
    ///
    /// <param name="cn">
    /// cn contains the value of <c>cn(u,m)</c><br/>
    ///</param>
    ///
    /// <param name="dn">
    /// dn contains, the value of <c>dn(u,m)</c><br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. <br/>
    ///</param>
    public static void s21ca(
      double u,
      double m,
      out double sn,
      out double cn,
      out double dn,
      out int ifail)
      {
      // sn, cn and dn are zeroed first so that all three are defined on every path.
      sn = 0.0;
      cn = 0.0;
      dn = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        S21CAFT(
          ref u,
          ref m,
          out sn,
          out cn,
          out dn,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21ca";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          // The count is named m1 because m is already the elliptic parameter of this method.
          int m1 = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m1 > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99998" && m1 == 5 && ifail == 2)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( m) is too large when used in conjunction with the supplied\n parameter u: Math.Abs( m) = {0} it must be less than\n{1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99999" && m1 == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( u) is too large: Math.Abs( u) = {0}\nit must be less than {1}.", 
                mc[3].Value, mc[4].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21ca";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Computes the Jacobian elliptic functions <c>sn(z, m)</c>, <c>cn(z, m)</c> and <c> dn(z, m)</c> via a call to <c>S21CB</c>.
    /// </summary>
    ///
    /// <param name="z">
    /// z, the argument of the Jacobian elliptic function.<br/>
    ///</param>
    ///
    /// <param name="ak2">
    /// ak2, the parameter of the Jacobian elliptic function.<br/>
    ///</param>
    ///
    /// <param name="sn">
    /// sn contains the value of sn(z,m).<br/>
    ///</param>
    ///
    /// <param name="cn">
    /// cn contains the value of cn(z,m).<br/>
    ///</param>
    ///
    /// <param name="dn">
    /// dn contains the value of dn(z,m).<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static void s21cb(
      Complex z,
      double ak2,
      out Complex sn,
      out Complex cn,
      out Complex dn,
      out int ifail)
      {
      // The complex outputs are zeroed first so they are defined if the call throws.
      sn = new Complex(0.0,0.0);
      cn = new Complex(0.0,0.0);
      dn = new Complex(0.0,0.0);
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        S21CBFT(
          ref z,
          ref ak2,
          out sn,
          out cn,
          out dn,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21cb";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Four different argument checks all report ifail = 1. The code picks the message.
            if (ErrorCode == "99996" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( .im ) is too large:\n Math.Abs( .im ) = {0}.\nIt must be less than {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99997" && m == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( .re ) is too large:\n Math.Abs( .re ) = {0}.\nIt must be less than {1}.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, ak2 = {0}.\n Constraint: ak2 <= 1.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, ak2 = {0}.\n Constraint: ak2 >= 0.0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21cb";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    /// <summary>
    /// Computes the theta function <c>th(k)(x, q)</c> via a call to <c>S21CC</c>.
    /// </summary>
    ///
    /// <returns>
    /// <c>S21CC</c> returns the value of the theta function. 
    /// </returns>
    ///
    /// <param name="k">
    /// k, the theta function to be evaluated.<br/>
    ///</param>
    ///
    /// <param name="x">
    /// x, the argument of the function.<br/>
    ///</param>
    ///
    /// <param name="q">
    /// q, the parameter of the function.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call. <br/>
    ///</param>
    public static double s21cc(
      int k,
      double x,
      double q,
      out int ifail)
      {
      double s21cc = 0.0;
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        s21cc = S21CCFT(
          ref k,
          ref x,
          ref q,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s21cc";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          int m = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            if (ErrorCode == "99996" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, q = {0}.\n Constraint: q < 1.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99997" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, q = {0}.\n Constraint: q >= 0.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, k = {0}.\n Constraint: k <= 4.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, k = {0}.\n Constraint: k >= 0.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s21cc";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return s21cc;
      }

    /// <summary>
    /// Returns a sequence of values for the Legendre functions of the first kind, unnormalized or normalized according to mode, via a call to <c>S22AA</c>.
    /// </summary>
    ///
    /// <param name="mode">
    /// mode, controls the type of Legendre function to compute. <br/>
    ///</param>
    ///
    /// <param name="x">
    /// x, the argument of the functions.<br/>
    ///</param>
    ///
    /// <param name="m">
    /// m, the order of the Legendre functions to compute.<br/>
    ///</param>
    ///
    /// <param name="nl">
    /// nl, the number of Legendre functions to compute. nl + |m| must be no greater than 55, and nl no greater than 100 when m is 0.<br/>
    ///</param>
    ///
    /// <param name="p">
    /// p contains the sequence of computed Legendre functions.<br/>
    ///</param>
    ///
    /// <param name="ifail">
    /// ifail, a variable returning indicating success or failure of the function call.
    /// </param>
    public static void s22aa(
      int mode,
      double x,
      int m,
      int nl,
      double[] p,
      out int ifail)
      {
      // The computed values are written into p in place.
      ifail = 0;
      byte[] errbuf;
      int errbuf_len;
      
      try
        {

        errbuf = new byte[200];
        errbuf_len = 200;
        ifail = 1;
        S22AAFT(
          ref mode,
          ref x,
          ref m,
          ref nl,
          p,
          errbuf,
          errbuf_len,
          ref ifail
          );

        if (ifail != 0)
          {
          string ErrorMessage = "";
          string FunctionName = "s22aa";
          System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
          string errString = encoding.GetString(errbuf);
          System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errString, @"[a-zA-Z0-9---.\+]+");
          // The count is named m1 because m is already the order parameter.
          int m1 = mc.Count;
          if (ifail == -399)
            {
            ErrorMessage = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
            }
          else if (m1 > 2)
            {
            string ErrorCode = mc[1].Value;
            int NumericCode = Int32.Parse(ErrorCode);
    
            // Every check here reports ifail = 1, so only the code and token count distinguish
            // which limit on mode, x, m or nl was broken.
            if (ErrorCode == "99992" && m1 == 5 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, nl = {0} and Math.Abs( m) = {1}.\n Constraint: nl + Math.Abs( m) <= 55.", 
                mc[3].Value, mc[4].Value);
              }

            if (ErrorCode == "99993" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( m) = {0}.\n Constraint: Math.Abs( m) <= 27.", 
                mc[3].Value);
              }

            if (ErrorCode == "99994" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, nl = {0}.\n Constraint: when Math.Abs( m) != 0, nl >= 0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99995" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, nl = {0}.\n Constraint: nl <= 100 when m = 0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99996" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, nl = {0}.\n Constraint: nl >= 0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99997" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, Math.Abs( x) = {0}.\n Constraint: Math.Abs( x) <= 1.0.", 
                mc[3].Value);
              }

            if (ErrorCode == "99998" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, mode = {0}.\n Constraint: mode <= 2.", 
                mc[3].Value);
              }

            if (ErrorCode == "99999" && m1 == 4 && ifail == 1)
              {
              ErrorMessage = String.Format("On entry, mode = {0}.\n Constraint: mode >= 1.", 
                mc[3].Value);
              }

            }
          PrintManager.Warning(
            "\n  Message \n" +
            ErrorMessage + 
            "\n    Call to    " +
            FunctionName +
            " returned with ifail = " +
            ifail +
            "\n");
          }
        }
      catch (ZentaraException e)
        {
        ifail = e.ErrorNumber;
        string FunctionName = "s22aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n   Call to   " +
          FunctionName +
          " returned with ifail " +
          ifail +
          "\n");
        }
      catch (Exception e)
        {
        ifail = -9000;
        string FunctionName = "s22aa";
        PrintManager.Warning(
          "\n  Message : " +
          e.Message + 
          "\n    Call to   " +
          FunctionName +
          " returned with ifail -9000, execution failed. ");
        }
      return;
      }

    }
  }
