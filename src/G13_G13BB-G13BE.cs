/*
 * Wraps four native time-series routines in managed methods that all follow one calling pattern.
 * Each method passes its arguments by reference to the native entry point, together with a
 * 200-byte error buffer. If the returned ifail is nonzero, it splits that buffer into tokens,
 * takes the second token as a message code, maps code, token count and ifail to readable text, and
 * sends it through PrintManager.Warning. Three of the routines first run in query mode so that the
 * native side reports workspace sizes before the real call. Managed exceptions are caught and
 * turned into ifail values instead of propagating to the caller.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G13
  {
    /// <summary>
    /// The sizes npar and nb are taken from the lengths of par and b rather than from separate
    /// arguments, so the caller sets them by how it allocates those arrays. The native routine runs
    /// twice, first with iemode 1 and then with iemode 0, and only the second call's ifail is
    /// examined.
    /// </summary>
    public static void g13bb(double[] y, int ny, int[] mr, int nmr, double[] par, double cy, double[] b, out int ifail)
    {
      // The out parameter is assigned before any code that could throw; the catch handlers below
      // overwrite it.
      ifail = 0;
      // Used only to label the warning text.
      const string routineName = "g13bb";
      try
      {
        // The native side writes its diagnostic text here; the length is passed separately as
        // errbufLength, so the two values must change together.
        byte[] errbuf = new byte[200];
        int errbufLength = 200;
        int npar = par.GetLength(0);
        int nb = b.GetLength(0);
        // A one-element workspace is enough for the query call, which writes the needed size into
        // wa[0].
        int iwa = 1;
        double[] wa = new double[iwa];

        // First call only queries the required workspace size.
        int iemode = 1;
        // ifail goes in as 1 on each native call; the status returned by this query call is
        // overwritten before anything reads it.
        ifail = 1;
        G13BBFT(ref iemode, y, ref ny, mr, ref nmr, par, ref npar, ref cy, wa, ref iwa, b, ref nb, errbuf, errbufLength, ref ifail);

        // The size comes back as a double and the cast truncates it, so for example 153.0 yields a
        // 153-element array; a negative value would make the allocation throw and end as ifail
        // -9000.
        iwa = (int)wa[0];
        wa = new double[iwa];
        // iemode 0 selects the real computation, run with the freshly sized workspace.
        iemode = 0;
        ifail = 1;
        G13BBFT(ref iemode, y, ref ny, mr, ref nmr, par, ref npar, ref cy, wa, ref iwa, b, ref nb, errbuf, errbufLength, ref ifail);

        if (ifail != 0)
        {
          string message = "";
          // Unused bytes of the buffer remain zero, and zero characters are outside the token
          // pattern, so they separate tokens rather than joining them.
          string errorText = new ASCIIEncoding().GetString(errbuf);
          // The class matches letters, digits, '-', '.' and '+' (the range from '-' to '-' is just
          // the hyphen). A value such as -12 or 1.5E+3 therefore stays one token, while spaces,
          // commas and zero bytes split tokens.
          MatchCollection tokens = Regex.Matches(errorText, "[a-zA-Z0-9---.\\+]+");
          int count = tokens.Count;
          // -399 is tested before any token handling, so its message does not depend on the buffer
          // contents.
          if (ifail == -399)
          {
            message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
          }
          else if (count > 2)
          {
            // The second token is the message code, and tokens from index 3 onward carry values
            // substituted into the text. For example, four tokens whose second is 99991, together
            // with ifail 1, report tokens[3] as the minimum size of b.
            string code = tokens[1].Value;
            int.Parse(code);
            // A branch fires only when the code, the token count and ifail all match. Any other
            // combination leaves message empty, and the warning below is still printed with just
            // the routine name and ifail.
            if (code == "99990" && count == 3 && ifail == 4)
              message = "The matrix used to solve for starting values for MA is singular.";
            else if (code == "99991" && count == 4 && ifail == 1)
              message = string.Format("The array b is too small.\nMinimum required size: {0}.", tokens[3].Value);
            else if (code == "99992" && count == 4 && ifail == 1)
              message = string.Format("The work array wa is too small.\nMinimum required size: {0}.", tokens[3].Value);
            else if (code == "99993" && count == 3 && ifail == 3)
              message = "The supplied time series is too short.";
            else if (code == "99994" && count == 4 && ifail == 1)
              message = string.Format("On entry, npar is inconsistent with mr: npar = {0}.", tokens[3].Value);
            else if (code == "99995" && count == 6 && ifail == 1)
              message = string.Format("On entry, mr[(7)-1] = {0}, mr[(8)-1] = {1} and\n mr[(9)-1] = {2}.\n Constraint: if nmr = 10 and mr[(10)-1] != 0, mr[(7)-1] + mr[(8)-1] + mr[(9)-1] != 0.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
            else if (code == "99996" && count == 6 && ifail == 1)
              message = string.Format("On entry, mr[(7)-1] = {0}, mr[(8)-1] = {1} and\n mr[(9)-1] = {2}.\n Constraint: if nmr = 10 and mr[(10)-1] = 0, mr[(7)-1] + mr[(8)-1] + mr[(9)-1] = 0.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
            else if (code == "99997" && count == 3 && ifail == 1)
              message = "On entry, nmr = 10 and mr[(10)-1] = 1.";
            else if (code == "99989" && count == 3 && ifail == 2)
              message = "A supplied model has invalid parameters.";
            else if (code == "99998" && count == 5 && ifail == 1)
              message = string.Format("On entry, I = {0}, mr[(I)-1] = {1}.\n Constraint: mr[(I)-1] >= 0.", tokens[3].Value, tokens[4].Value);
            else if (code == "99999" && count == 4 && ifail == 1)
              message = string.Format("On entry, nmr = {0}.\n Constraint: nmr = 3 , 10.", tokens[3].Value);
            else if (code == "99988" && count == 3 && ifail == -999)
              message = "Dynamic memory allocation failed.";
          }
          // Errors are reported here rather than thrown: the method returns normally and the
          // caller must check ifail.
          PrintManager.Warning(string.Concat(new object[] { "\n  Message \n", message, "\n    Call to    ", routineName, " returned with ifail = ", ifail, "\n" }));
        }
      }
      catch (ZentaraException ex)
      {
        // A ZentaraException supplies its own error number, such as -4000 for a bad array dimension.
        ifail = ex.ErrorNumber;
        // The exception text replaces the token-based message, and ifail now carries the
        // exception's number instead of any native status.
        PrintManager.Warning(string.Concat(new object[] { "\n  Message : ", ex.Message, "\n   Call to   ", routineName, " returned with ifail ", ifail, "\n" }));
      }
      catch (Exception ex)
      {
        // Any other exception, such as a failed allocation from a negative workspace size, maps to
        // the fixed value -9000.
        ifail = -9000;
        PrintManager.Warning(string.Concat(new string[] { "\n  Message : ", ex.Message, "\n    Call to   ", routineName, " returned with ifail -9000, execution failed. " }));
      }
    }

    /// <summary>
    /// Makes a single native call with no iemode and no workspace query. s, r0 and stat come back
    /// through the native out parameters, and r is passed as an array, so values the native side
    /// writes into it are visible to the caller.
    /// </summary>
    public static void g13bc(double[] x, double[] y, int nxy, int nl, out double s, out double r0, double[] r, out double stat, out int ifail)
    {
      // The outputs are zeroed first so they are defined even when an exception skips the native
      // call.
      s = 0d;
      r0 = 0d;
      stat = 0d;
      ifail = 0;
      const string routineName = "g13bc";
      try
      {
        byte[] errbuf = new byte[200];
        int errbufLength = 200;
        ifail = 1;
        G13BCFT(x, y, ref nxy, ref nl, out s, out r0, r, out stat, errbuf, errbufLength, ref ifail);

        if (ifail != 0)
        {
          string message = "";
          string errorText = new ASCIIEncoding().GetString(errbuf);
          MatchCollection tokens = Regex.Matches(errorText, "[a-zA-Z0-9---.\\+]+");
          int count = tokens.Count;
          if (ifail == -399)
          {
            message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
          }
          else if (count > 2)
          {
            string code = tokens[1].Value;
            int.Parse(code);
            // Here each code equals its ifail value, so every branch in effect keys on ifail plus
            // the token count.
            if (code == "11" && count == 3 && ifail == 11)
              message = "One or both of the x and y series have zero variance.";
            else if (code == "21" && count == 3 && ifail == 21)
              message = "One or both of the x and y series have zero variance.";
            else if (code == "32" && count == 5 && ifail == 32)
              message = string.Format("On entry, nl >= nxy:\n nl = {0} and nxy = {1}.", tokens[3].Value, tokens[4].Value);
            else if (code == "41" && count == 4 && ifail == 41)
              message = string.Format("On entry, nl = {0}.\n Constraint: nl >= 1.", tokens[3].Value);
            else if (code == "31" && count == 4 && ifail == 31)
              message = string.Format("On entry, nxy = {0}.\n Constraint: nxy > 1.", tokens[3].Value);
          }
          // With no matching branch the message stays empty, but the warning still reports ifail.
          PrintManager.Warning(string.Concat(new object[] { "\n  Message \n", message, "\n    Call to    ", routineName, " returned with ifail = ", ifail, "\n" }));
        }
      }
      catch (ZentaraException ex)
      {
        ifail = ex.ErrorNumber;
        PrintManager.Warning(string.Concat(new object[] { "\n  Message : ", ex.Message, "\n   Call to   ", routineName, " returned with ifail ", ifail, "\n" }));
      }
      catch (Exception ex)
      {
        ifail = -9000;
        PrintManager.Warning(string.Concat(new string[] { "\n  Message : ", ex.Message, "\n    Call to   ", routineName, " returned with ifail -9000, execution failed. " }));
      }
    }

    /// <summary>
    /// Uses the same query-then-compute sequence as g13bb, but the sizes nl and nwds are passed
    /// explicitly rather than derived from array lengths. nna, wds and isf are handed to the native
    /// side as given.
    /// </summary>
    public static void g13bd(double r0, double[] r, int nl, int[] nna, double s, int nwds, double[] wds, int[] isf, out int ifail)
    {
      ifail = 0;
      const string routineName = "g13bd";
      try
      {
        byte[] errbuf = new byte[200];
        int errbufLength = 200;
        int iwa = 1;
        double[] wa = new double[iwa];

        // First call only queries the required workspace size.
        int iemode = 1;
        ifail = 1;
        G13BDFT(ref iemode, ref r0, r, ref nl, nna, ref s, ref nwds, wa, ref iwa, wds, isf, errbuf, errbufLength, ref ifail);

        // The same truncating cast as in g13bb; the second call reuses every other argument
        // unchanged.
        iwa = (int)wa[0];
        wa = new double[iwa];
        iemode = 0;
        ifail = 1;
        G13BDFT(ref iemode, ref r0, r, ref nl, nna, ref s, ref nwds, wa, ref iwa, wds, isf, errbuf, errbufLength, ref ifail);

        if (ifail != 0)
        {
          string message = "";
          string errorText = new ASCIIEncoding().GetString(errbuf);
          MatchCollection tokens = Regex.Matches(errorText, "[a-zA-Z0-9---.\\+]+");
          int count = tokens.Count;
          if (ifail == -399)
          {
            message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
          }
          else if (count > 2)
          {
            // Code numbers are specific to each routine: here 99993 means the work array is too
            // small, while in g13bb the same code means the series is too short. The tables
            // therefore cannot be shared between routines.
            string code = tokens[1].Value;
            int.Parse(code);
            if (code == "99994" && count == 6 && ifail == 1)
              message = string.Format("On entry, nwds = {0}, nna[(2)-1] = {1} and\n nna[(3)-1] = {2}.\n Constraint: nwds = nna[(2)-1] + nna[(3)-1] + 1.", tokens[3].Value, tokens[4].Value, tokens[5].Value);
            else if (code == "99995" && count == 4 && ifail == 1)
              message = string.Format("On entry, s = {0}.\n Constraint: s > 0.0.", tokens[3].Value);
            else if (code == "99996" && count == 5 && ifail == 1)
              message = string.Format("On entry, r[(I_vardef)-1] lies outside (( - 1.0)1.0):\nI_vardef = {0} and r[(I_vardef)-1] = {1}.", tokens[3].Value, tokens[4].Value);
            else if (code == "99997" && count == 4 && ifail == 1)
              message = string.Format("On entry, r0 lies outside (( - 1.0)1.0): r0 = {0}.", tokens[3].Value);
            else if (code == "99998" && count == 7 && ifail == 1)
              message = string.Format("On entry, nl = {0}, nna[(1)-1] = {1},\n nna[(2)-1] = {2} and nna[(3)-1] = {3}.\n Constraint: nl >= Math.Max(( nna[(1)-1] + nna[(2)-1] + nna[(3)-1]),1).", tokens[3].Value, tokens[4].Value, tokens[5].Value, tokens[6].Value);
            else if (code == "99999" && count == 5 && ifail == 1)
              message = string.Format("On entry, I = {0} and nna[(I)-1] = {1}.\n Constraint: nna[(I)-1] >= 0.", tokens[3].Value, tokens[4].Value);
            else if (code == "99993" && count == 4 && ifail == 1)
              message = string.Format("The work array wa is too small.\nMinimum required size: {0}.", tokens[3].Value);
            else if (code == "99992" && count == 3 && ifail == -999)
              message = "Dynamic memory allocation failed.";
          }
          PrintManager.Warning(string.Concat(new object[] { "\n  Message \n", message, "\n    Call to    ", routineName, " returned with ifail = ", ifail, "\n" }));
        }
      }
      catch (ZentaraException ex)
      {
        ifail = ex.ErrorNumber;
        PrintManager.Warning(string.Concat(new object[] { "\n  Message : ", ex.Message, "\n   Call to   ", routineName, " returned with ifail ", ifail, "\n" }));
      }
      catch (Exception ex)
      {
        ifail = -9000;
        PrintManager.Warning(string.Concat(new string[] { "\n  Message : ", ex.Message, "\n    Call to   ", routineName, " returned with ifail -9000, execution failed. " }));
      }
    }

    /// <summary>
    /// Besides the native call, the method builds transposed copies of mt and xxy and a fresh cm
    /// buffer, lets the native routine work on those, and afterwards copies xxy and cm back
    /// transposed. The copy-back runs whether or not ifail is nonzero, and a dimension exception
    /// raised there replaces the native ifail with -4000.
    /// </summary>
    public static void g13be(int[] mr, int nser, int[,] mt, double[] para, int npara, int kfc, int nxxy, double[,] xxy, int kef, int nit, int kzsp, double[] zsp, out int itc, double[] sd, double[,] cm, out double s, out double d, out int ndf, int kzef, double[] res, double[] sttf, out int nsttf, int kpriv, out int ifail)
    {
      // The outputs are zeroed so they are defined if an exception occurs before the native call.
      itc = 0;
      s = 0d;
      d = 0d;
      ndf = 0;
      nsttf = 0;
      ifail = 0;
      const string routineName = "g13be";
      try
      {
        byte[] errbuf = new byte[200];
        int errbufLength = 200;
        // nout and sorder are fixed values passed by reference; no parameter of this method
        // changes them.
        int nout = 6;
        int sorder = 1;
        // The capacity of sttf comes from its length, while its count of used entries arrives
        // separately in nsttf.
        int isttf = sttf.GetLength(0);
        // The leading dimensions equal the logical sizes, so the native copies have no padding:
        // xxy is handled as nxxy by nser, and cm as npara by npara.
        int ldxxy = nxxy;
        int ldcm = npara;

        // mt: transpose into native (column-major) layout
        if (!(mt.Length == 0 && nser == 1))
        {
          // The checks are skipped for an empty mt with nser 1, so a single-series caller may pass
          // an empty array.
          if (mt.GetLength(1) < nser)
            throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is less than the required value ", -4000);
          if (nser < 0)
            throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is negative  ", -4000);
        }
        // The buffer is allocated even when mt is empty, so the native side always receives an
        // nser-by-4 block; with nothing to copy it keeps its default values.
        int[,] mtNative = new int[nser, 4];
        if (mt.GetLength(0) > 0 && mt.GetLength(1) > 0)
        {
          // Storing mt[row, col] at mtNative[col, row] lays the data out column by column. For
          // example, mt[2,1] lands at mtNative[1,2], flat offset 1*4+2 = 6, which is where a
          // column-major matrix with 4 rows keeps element (2,1). mt needs at least 4 rows, or the
          // read throws and ends as ifail -9000.
          for (int row = 0; row < 4; row++)
            for (int col = 0; col < nser; col++)
              mtNative[col, row] = mt[row, col];
        }

        // xxy: transpose into native layout
        if (!(xxy.Length == 0 && nser == 1))
        {
          // This check guarantees that the transpose loop can read ldxxy rows from the caller's
          // array.
          if (xxy.GetLength(0) < ldxxy)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is less than the required value ", -4000);
          if (xxy.GetLength(1) < nser)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is less than the required value ", -4000);
          if (ldxxy < 0)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is negative  ", -4000);
          if (nser < 0)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is negative  ", -4000);
        }
        // Same column-major layout as mtNative, with ldxxy entries per series.
        double[,] xxyNative = new double[nser, ldxxy];
        if (xxy.GetLength(0) > 0 && xxy.GetLength(1) > 0)
        {
          for (int row = 0; row < ldxxy; row++)
            for (int col = 0; col < nser; col++)
              xxyNative[col, row] = xxy[row, col];
        }

        // cm is never copied in: cmNative is a fresh output buffer, checked here only for negative
        // sizes before it is allocated.
        if (npara < 0)
          throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is negative  ", -4000);
        if (ldcm < 0)
          throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is negative  ", -4000);
        double[,] cmNative = new double[npara, ldcm];

        // Both workspaces start with one element so that the query calls have somewhere to write
        // the sizes they report.
        int iwa = 1;
        double[] wa = new double[iwa];
        int imwa = 1;
        int[] mwa = new int[imwa];

        // First call queries the size of wa.
        int iemode = 1;
        ifail = 1;
        // The same argument list is passed on all three calls; only iemode, wa, iwa, mwa and imwa
        // differ between them.
        G13BEFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, mr, ref nser, mtNative, para, ref npara, ref kfc, ref nxxy, xxyNative, ref ldxxy, ref kef, ref nit, ref kzsp, zsp, out itc, sd, cmNative, ref ldcm, out s, out d, out ndf, ref kzef, res, sttf, ref isttf, out nsttf, wa, ref iwa, mwa, ref imwa, ref kpriv, ref nout, errbuf, errbufLength, ref ifail);

        // Second call queries the size of mwa.
        iwa = (int)wa[0];
        wa = new double[iwa];
        // wa already has its final size when this pass runs, and this pass's result is read from
        // mwa[0] below.
        iemode = 1;
        ifail = 1;
        G13BEFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, mr, ref nser, mtNative, para, ref npara, ref kfc, ref nxxy, xxyNative, ref ldxxy, ref kef, ref nit, ref kzsp, zsp, out itc, sd, cmNative, ref ldcm, out s, out d, out ndf, ref kzef, res, sttf, ref isttf, out nsttf, wa, ref iwa, mwa, ref imwa, ref kpriv, ref nout, errbuf, errbufLength, ref ifail);

        // mwa is an int array, so no cast is needed; a negative size makes the allocation throw
        // and end as ifail -9000.
        imwa = mwa[0];
        mwa = new int[imwa];
        iemode = 0;
        ifail = 1;
        // The real run uses iemode 0 with both workspaces at their reported sizes.
        G13BEFT(ref sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref iemode, mr, ref nser, mtNative, para, ref npara, ref kfc, ref nxxy, xxyNative, ref ldxxy, ref kef, ref nit, ref kzsp, zsp, out itc, sd, cmNative, ref ldcm, out s, out d, out ndf, ref kzef, res, sttf, ref isttf, out nsttf, wa, ref iwa, mwa, ref imwa, ref kpriv, ref nout, errbuf, errbufLength, ref ifail);

        if (ifail != 0)
        {
          string message = "";
          string errorText = new ASCIIEncoding().GetString(errbuf);
          MatchCollection tokens = Regex.Matches(errorText, "[a-zA-Z0-9---.\\+]+");
          int count = tokens.Count;
          if (ifail == -399)
          {
            message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
          }
          else if (count > 2)
          {
            // Several codes share one ifail value; for example, 99990, 99987, 99988 and 99989 all
            // pair with ifail 4 and each names a different zsp element. The code token, not ifail,
            // therefore decides the text.
            string code = tokens[1].Value;
            int.Parse(code);
            if (code == "99980" && count == 3 && ifail == 9)
              message = "Failure in inversion of second derivative matrix.";
            else if (code == "99990" && count == 4 && ifail == 4)
              message = string.Format("On entry, zsp[(1)-1] = {0}.\n Constraint: zsp[(1)-1] > 0.0.", tokens[3].Value);
            else if (code == "99981" && count == 3 && ifail == 8)
              message = "Internal failure in the method rtnrefs1.";
            else if (code == "99991" && count == 5 && ifail == 2)
              message = string.Format("On entry, inconsistent npara, kfc, mr and mt.\n npara = {0} and kfc = {1}.", tokens[3].Value, tokens[4].Value);
            else if (code == "99982" && count == 4 && ifail == 6)
              message = string.Format("The work array wa is too small.\nMinimum required size: {0}.", tokens[3].Value);
            else if (code == "99992" && count == 5 && ifail == 2)
              message = string.Format("On entry, I_vardef = {0} and mt[(4)-1 , (I_vardef)-1] = {1}.\n Constraint: mt[(4)-1 , (I)-1] = 1 , 2 , 3.", tokens[3].Value, tokens[4].Value);
            else if (code == "99983" && count == 3 && ifail == 3)
              message = "On entry, or during execution, one or more sets of delta\nparameters do not satisfy the stationarity or invertibility\nconditions.";
            else if (code == "99993" && count == 3 && ifail == 1)
              message = "On entry, nser = 1 and there are no parameters in the model.";
            else if (code == "99984" && count == 4 && ifail == 7)
              message = string.Format("The work array mwa is too small.\nMinimum required size: {0}.", tokens[3].Value);
            else if (code == "99976" && count == 4 && ifail == 13)
              message = string.Format("dimension of array sttf is too small and iteration failed to converge after nit iterations:\n nit = {0}.", tokens[3].Value);
            else if (code == "99994" && count == 4 && ifail == 1)
              message = string.Format("On entry, nser = {0}.\n Constraint: nser >= 1.", tokens[3].Value);
            else if (code == "99985" && count == 3 && ifail == 5)
              message = "On entry, iwa is too small by a considerable margin.";
            else if (code == "99977" && count == 4 && ifail == 12)
              message = string.Format("Failure to converge after nit iterations: nit = {0}.", tokens[3].Value);
            else if (code == "99995" && count == 4 && ifail == 1)
              message = string.Format("On entry, nit = {0}.\n Constraint: nit >= 0.", tokens[3].Value);
            else if (code == "99986" && count == 4 && ifail == 2)
              message = string.Format("On entry, ndf = {0}.\n Constraint: ndf > 0.", tokens[3].Value);
            else if (code == "99978" && count == 3 && ifail == 11)
              message = "dimension of array sttf too small.";
            else if (code == "99996" && count == 4 && ifail == 1)
              message = string.Format("On entry, kef < 1 or kef > 3: kef = {0}.", tokens[3].Value);
            else if (code == "99987" && count == 4 && ifail == 4)
              message = string.Format("On entry, zsp[(4)-1] = {0}.\n Constraint: 0.0 <= zsp[(4)-1] < 1.0.", tokens[3].Value);
            else if (code == "99979" && count == 3 && ifail == 10)
              message = "On entry, or during execution, one or more sets of ARIMA \nparameters do not satisfy the stationarity or invertibility\nconditions.";
            else if (code == "99997" && count == 5 && ifail == 1)
              message = string.Format("On entry, first dimension of array cm = {0} and npara = {1}.\n Constraint: first dimension of array cm >= npara.", tokens[3].Value, tokens[4].Value);
            else if (code == "99988" && count == 4 && ifail == 4)
              message = string.Format("On entry, zsp[(3)-1] = {0}.\n Constraint: zsp[(3)-1] >= 1.0.", tokens[3].Value);
            else if (code == "89998" && count == 5 && ifail == 1)
              message = string.Format("On entry, first dimension of array xxy = {0} and nxxy = {1}.\n Constraint: first dimension of array xxy >= nxxy.", tokens[3].Value, tokens[4].Value);
            else if (code == "99998" && count == 3 && ifail == 2)
              message = "The orders vector mr is invalid.";
            else if (code == "44440" && count == 5 && ifail == 5)
              message = string.Format("imwa or iwa is too small, and must be >= 1:\n imwa = {0} and iwa = {1}.", tokens[3].Value, tokens[4].Value);
            else if (code == "99989" && count == 4 && ifail == 4)
              message = string.Format("On entry, zsp[(2)-1] = {0}.\n Constraint: zsp[(2)-1] > 1.0.", tokens[3].Value);
            else if (code == "99999" && count == 4 && ifail == 1)
              message = string.Format("On entry, kfc < 0 or kfc > 1: kfc = {0}.", tokens[3].Value);
          }
          // The warning is emitted before the copy-back below, so xxy and cm are still updated
          // after this message.
          PrintManager.Warning(string.Concat(new object[] { "\n  Message \n", message, "\n    Call to    ", routineName, " returned with ifail = ", ifail, "\n" }));
        }

        // xxy: copy results back into the caller's layout
        if (!(xxy.Length == 0 && nser == 1))
        {
          // The checks are repeated because xxy is written to here; an exception from them becomes
          // ifail -4000 and replaces the native status.
          if (xxy.GetLength(0) < ldxxy)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is less than the required value ", -4000);
          if (xxy.GetLength(1) < nser)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is less than the required value ", -4000);
          if (ldxxy < 0)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is negative  ", -4000);
          if (nser < 0)
            throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is negative  ", -4000);
        }
        // This reverses the earlier transpose, returning xxyNative[col, row] to xxy[row, col]; the
        // loop is skipped when xxy has an empty dimension.
        if (xxy.GetLength(0) > 0 && xxy.GetLength(1) > 0)
        {
          for (int row = 0; row < ldxxy; row++)
            for (int col = 0; col < nser; col++)
              xxy[row, col] = xxyNative[col, row];
        }

        // cm: copy results back into the caller's layout
        if (!(cm.Length == 0 && npara == 1))
        {
          // Empty cm is exempt only when npara is 1, in the same way as the empty xxy case above.
          if (cm.GetLength(0) < ldcm)
            throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is less than the required value ", -4000);
          if (cm.GetLength(1) < npara)
            throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is less than the required value ", -4000);
          if (ldcm < 0)
            throw new ZentaraException("Invalid dimension for array cm : Supplied value for the first dimension is negative  ", -4000);
          if (npara < 0)
            throw new ZentaraException("Invalid dimension for array cm : Supplied value for the second dimension is negative  ", -4000);
        }
        if (cm.GetLength(0) > 0 && cm.GetLength(1) > 0)
        {
          // Because cmNative is npara by npara, swapping the indices again gives the caller the
          // result in its own row and column orientation; cm must have at least npara rows and
          // columns or the checks above throw.
          for (int row = 0; row < ldcm; row++)
            for (int col = 0; col < npara; col++)
              cm[row, col] = cmNative[col, row];
        }
      }
      catch (ZentaraException ex)
      {
        // An exception raised during copy-back lands here as well, so a reported native failure
        // can be followed by a second warning carrying -4000.
        ifail = ex.ErrorNumber;
        PrintManager.Warning(string.Concat(new object[] { "\n  Message : ", ex.Message, "\n   Call to   ", routineName, " returned with ifail ", ifail, "\n" }));
      }
      catch (Exception ex)
      {
        ifail = -9000;
        PrintManager.Warning(string.Concat(new string[] { "\n  Message : ", ex.Message, "\n    Call to   ", routineName, " returned with ifail -9000, execution failed. " }));
      }
    }
  }
}
