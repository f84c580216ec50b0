using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;

namespace TalteRia
{
  /// <summary>
  /// TalteRia.E04 contains all the E04 routines.
  /// E04 — Minimizing or  Maximizing a Function
  /// </summary>
  public static partial class E04
  {

    /// <summary>
    /// E04MF finds the minimum of a function of several variables subject to
    /// linear constraints on the variables.
    /// </summary>
    /// <param name="n">
    /// the number of variables.
    /// </param>
    /// <param name="nclin">
    /// the number of general linear constraints.
    /// </param>
    /// <param name="a">
    /// the ith row of a must contain the vector of coefficients of the ith general linear
    /// constraint (if any).
    /// If nclin == 0, a is not referenced.
    /// </param>
    /// <param name="bl">
    /// bl[0..n+nclin-1] must be set to the lower bounds for all the constraints.
    /// The first n elements must contain the bounds on the variables. The next
    /// nclin elements must contain the lower bounds for the general linear
    /// constraints (if any).
    /// </param>
    /// <param name="bu">
    /// bu[0..n+nclin-1] must be set to the upper bounds for all the constraints.
    /// The first n elements must contain the bounds on the variables. The next
    /// nclin elements must contain the upper bounds for the general linear constraints
    /// (if any).
    /// </param>
    /// <param name="cvec">
    /// cvec[0..n-1] must contain the vector c.
    /// </param>
    /// <param name="istate">
    /// istate[0..n+nclin-1] holds the status of the constraints for a warm or cold start.
    /// </param>
    /// <param name="x">
    /// dimension(0..n-1).
    /// An initial estimate of the solution
    /// </param>
    /// <param name="iter">
    /// contains the total number of iterations that have been performed.
    /// </param>
    /// <param name="obj">
    /// contains the value of the objective function at x.
    /// </param>
    /// <param name="ax">
    /// ax[0..nclin-1] contains the final value of the linear constraints at x.
    /// </param>
    /// <param name="clamda">
    /// clamda[0..n+nclin-1] is used to hold the Lagrange multiplier estimates at the solution.
    /// The first n elements contain the multipliers for the bounds on the
    /// variables, and the next nclin elements contain the multipliers for the general
    /// linear constraints (if any).
    /// </param>
    /// <param name="options">
    /// contains the options structure with values set.
    /// </param>
    /// <param name="ifail">
    /// <para>
    /// ifail contains 0 for a normal exit. Otherwise a message describing the
    /// failure is passed to the warning logger of options.
    /// </para>
    /// <para>
    /// ifail = -4000: an array has an invalid dimension.
    /// </para>
    /// <para>
    /// ifail = -9000: execution failed.
    /// </para>
    /// </param>
    /// <seealso cref="e04mfOptions"/>
    public static void e04mf(int n,
                             int nclin,
                             double[,] a,
                             double[] bl,
                             double[] bu,
                             double[] cvec,
                             int[] istate,
                             double[] x,
                             out int iter,
                             out double obj,
                             double[] ax,
                             double[] clamda, TalteRia.E04.e04mfOptions options, out int ifail)
    {
      iter = 0; obj = 0.0; ifail = 0;
      try
      {
        byte[] errbuf = new byte[200];
        int errbuf_len = 200;
        int int_one = 1;
        string routine = "E04MFF";
        byte[] routine_name = new byte[6];
        byte[] routine_name_temp = ZentaraUtils.GetByteArrayFromString(routine, 6, routine_name);

        // The leading dimension passed to the native routine is never below 1, even with no
        // general constraints. For nclin = 0, lda = 1, and for nclin = 5, lda = 5.
        int lda = Math.Max(1, nclin);

        int routine_name_len = 6;
        // The second dimension of the constraint matrix is n when there are general constraints
        // and 1 when there are none. This lets an empty a pass the checks when nclin is 0.
        int ia_dim1 = 0;
        if (nclin > 0)
          ia_dim1 = n;
        else if (nclin == 0)
          ia_dim1 = 1;

        // An empty a is accepted only when nclin is 0. Otherwise a must have at least Math.Max(1,
        // nclin) rows and n columns, or -4000 is reported through the logger.
        if (!(a.Length == 0 && ia_dim1 == 1))
        {
          if (a.GetLength(0) < lda)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
          if (a.GetLength(1) < ia_dim1)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
          if (lda < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
          if (ia_dim1 < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
        }
        // The native routine expects column-major storage, so the C# row-major matrix is copied
        // transposed: a_temp[j, i] holds a[i, j]. Only the first lda rows and ia_dim1 columns are
        // copied, so extra rows or columns the caller supplies are ignored.
        double[,] a_temp = new double[ia_dim1, lda];
        // When a is empty, a_temp stays zero-filled with shape [1, 1], so the native call still
        // gets a valid buffer.
        if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
        {
          for (int dimindex_1 = 0; dimindex_1 < lda; dimindex_1++)
            for (int dimindex_2 = 0; dimindex_2 < ia_dim1 ; dimindex_2++)
              a_temp[dimindex_2, dimindex_1] = a[dimindex_1, dimindex_2];
        }

        int ldcj_dim1;

        // The integer workspace holds 2n + 3 entries. For n = 4 that is 11.
        ldcj_dim1 = 2 * n + 3;

        int[] ldcj = new int[ldcj_dim1];
        int lwork = 0;
        // The workspace size depends on a saved option flag and on how nclin compares with n. For
        // example, n = 4, nclin = 2 and the flag not equal to 1 gives 2*(3^2) + 28 + 10 = 56. Any
        // other flag value gets n fewer entries.
        if (options.iwsav[43] != 1)
        {
          if (nclin == 0)
            lwork = 7 * n + 1;
          else if (nclin >= n)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 7 * n + nclin * 5;
          else
            lwork = 2 * ZentaraMaths.Power(nclin + 1, 2) + 7 * n + nclin * 5;
        }
        else
        {
          if (nclin == 0)
            lwork = 6 * n + 1;
          else if (nclin >= n)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 6 * n + nclin * 5;
          else
            lwork = 2 * ZentaraMaths.Power(nclin + 1, 2) + 6 * n + nclin * 5;
        }
        double[] work = new double[lwork];
        // ifail is set to 1 before the call, so the native routine returns its error code without
        // halting.
        ifail = 1;
        E04MFFT(ref int_one, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
                ref n, ref nclin, a_temp, ref lda, bl, bu, cvec, istate, x, out iter, out obj, ax, clamda,
                ldcj, ref ldcj_dim1, work, ref lwork, options.lwsav, options.iwsav, options.rwsav, routine_name_temp,
                routine_name_len, errbuf, errbuf_len, ref ifail); 
        if (ifail != 0)
        {
          string msg;
          string str_rout;
          ASCIIEncoding encoding = new ASCIIEncoding();
          // The native routine fills errbuf with a message made of space-separated tokens. Unused
          // bytes decode as NUL characters, which the token pattern does not match.
          String exceptionmessage = encoding.GetString(errbuf);
          // mcol[1] is read as the sub-code, and later tokens are the values placed into the
          // message. The number of tokens tells apart messages that share a sub-code.
          MatchCollection mcol = Regex.Matches(exceptionmessage, "[a-zA-Z0-9---.\\+]+");
          int totalmatches = mcol.Count;
          msg = "";
          str_rout = "e04mf";
          // The special code -399 is checked before the token parsing, because its message does
          // not depend on the buffer contents.
          if (ifail == -399)
          {
        	   msg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Solvix|Solvix Numerics for .NET in the program files menu.\n The Solvix Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
          }
          else if (totalmatches > 2)
          {
            string code = mcol[1].Value;
            // Int32.Parse throws if the sub-code token is not numeric. That exception lands in the
            // general handler and turns ifail into -9000.
            int icode = Int32.Parse(code);

            // Each branch matches on the sub-code, the token count and ifail together. When no
            // combination matches, msg stays empty, but the warning still reports ifail.
            if (code == "1" && totalmatches == 4 && ifail == 1)
            {
        	     msg = String.Format("Weak {0} solution.", mcol[3].Value);
            }
            else if (code == "1" && totalmatches == 4 && ifail == 2)
            {
        	     msg = String.Format("{0} solution is unbounded.", mcol[3].Value);
            }
            else if (code == "1" && totalmatches == 3 && ifail == 3)
            {
        	     msg = String.Format("No feasible point for the linear constraints.");
            }
            else if (code == "2" && totalmatches == 3 && ifail == 3)
            {
        	     msg = String.Format("Cannot satisfy the working-set constraints to the accuracy requested.");
            }
            else if (code == "1" && totalmatches == 3 && ifail == 4)
            {
        	     msg = String.Format("Too many iterations.");
            }
            else if (code == "1" && totalmatches == 4 && ifail == 6)
            {
        	     msg = String.Format("On entry, n = {0}.\n Constraint: n > 0.", mcol[3].Value);
            }
            else if (code == "10" && totalmatches == 5 && ifail == 6)
            {
        	     msg = String.Format("On entry with a Warm Start,\n istate[({0})-1] = {1}.", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "11" && totalmatches == 5 && ifail == 6)
            {
        	     msg = String.Format("On entry with a Cold Start,\n istate[({0})-1] = {1}.", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "120" && totalmatches == 8 && ifail == 6)
            {
          	    msg = String.Format("On entry, the equal bounds on variable {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "121" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on linear constraint {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "122" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on nonlinear constraint {0}\nare infinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "130" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on variable {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "131" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on linear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "132" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on nonlinear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "2" && totalmatches == 4 && ifail == 6)
            {
        	     msg = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", mcol[3].Value);
            }
            else if (code == "4" && totalmatches == 5 && ifail == 6)
            {
          	    msg = String.Format("On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= Math.Max(1, nclin).", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "7" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "8" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "9" && totalmatches == 7 && ifail == 6)
            {
          	    msg = String.Format("Not enough workspace to solve problem.\nWorkspace provided is iwork[{0}] and\n work[{1}].\nTo solve problem we need iwork[{2}] and\n work[{3}].", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value);
            }
            else if (code == "1" && totalmatches == 3 && ifail == 7)
            {
        	     msg = String.Format("Problem type not recognized. Problem abandoned.");
            }
          }
          // A nonzero ifail is reported only through the options logger and is never thrown. The
          // caller must check ifail after the call.
          options.Warning("\n  Message \n" + msg + "\n    Call to    " + str_rout + " returned with ifail = " + ifail + "\n");
        }
      }
      catch (ZentaraException nagex)
      {
        // Dimension errors raised above skip the native call. Their error number, such as -4000,
        // becomes ifail.
        ifail = nagex.ErrorNumber;
        string str_rout = "e04mf";
        options.Warning("\n  Message : " + nagex.Message + "\n   Call to   " + str_rout + " returned with ifail " + 
               ifail + "\n");
      }
      catch (System.Exception ex)
      {
        // Any other exception is reported as -9000, with the exception text in the warning.
        ifail = -9000;
        string str_rout = "e04mf";
        options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + str_rout + 
        	 " returned with ifail -9000, execution failed. ");
      }
    } /* e04mf */

    /// <summary>
    /// E04NC minimizes a linear or quadratic objective function subject to bounds
    /// on the variables and general linear constraints.
    /// </summary>
    /// <param name="m">
    /// the number of rows of the matrix a.
    /// </param>
    /// <param name="n">
    /// n, the number of variables.
    /// </param>
    /// <param name="nclin">
    /// the number of linear constraints.
    /// </param>
    /// <param name="c">
    /// the ith row of c must contain the vector of coefficients of the ith general linear
    /// constraint.
    /// If nclin = 0 then c is not referenced.
    /// </param>
    /// <param name="bl">
    /// must contain the lower bounds for all the constraints.
    /// The first n elements must contain the bounds on the variables. The next
    /// nclin elements must contain the lower bounds for the general linear constraints
    /// (if any).
    /// </param>
    /// <param name="bu">
    /// must contain the upper bounds for all the constraints.
    /// The first n elements must contain the upper bounds on the variables. The next
    /// nclin elements must contain the upper bounds for the general linear constraints
    /// (if any).
    /// </param>
    /// <param name="cvec">
    /// must contain the vector c.
    /// </param>
    /// <param name="istate">
    /// holds the status of the constraints for a warm or cold start.
    /// </param>
    /// <param name="kx">
    /// kx[0..n-1] holds the order of the variables.
    /// </param>
    /// <param name="x">
    /// This must contain the initial estimate of the solution.
    /// </param>
    /// <param name="a">
    /// the matrix of the objective function; it is returned in its updated form.
    /// </param>
    /// <param name="b">
    /// the vector of the objective function.
    /// </param>
    /// <param name="iter">
    /// It contains the total number of iterations performed.
    /// </param>
    /// <param name="obj">
    /// It contains the value of the objective function at x.
    /// </param>
    /// <param name="clamda">
    /// contains the values of the Lagrange multiplier estimates at the solution.
    /// </param>
    /// <param name="options">
    /// contains the options structure with values set. Initial values give
    /// default behaviour.
    /// </param>
    /// <param name="ifail">
    /// <para>
    /// ifail contains 0 for a normal exit. Otherwise a message describing the
    /// failure is passed to the warning logger of options.
    /// </para>
    /// <para>
    /// ifail = -4000: an array has an invalid dimension.
    /// </para>
    /// <para>
    /// ifail = -9000: execution failed.
    /// </para>
    /// </param>
    /// <seealso cref="e04ncOptions"/>
    public static void e04nc(int m,
                             int n,
                             int nclin,
                             double[,] c,
                             double[] bl,
                             double[] bu,
                             double[] cvec,
                             int[] istate,
                             int[] kx,
                             double[] x,
                             double[,] a,
                             double[] b,
                             out int iter,
                             out double obj,
                             double[] clamda, TalteRia.E04.e04ncOptions options, out int ifail)
    {
      // The out parameters are set first, so they hold defined values even when a dimension check
      // throws before the native call.
      iter = 0; obj = 0.0; ifail = 0;
      try
      {
        byte[] errbuf = new byte[200];
        int errbuf_len = 200;
        int int_one = 1;
        string routine = "E04NCF";
        byte[] routine_name = new byte[6];
        byte[] routine_name_temp = ZentaraUtils.GetByteArrayFromString(routine, 6, routine_name);

        // Both leading dimensions are at least 1. For m = 0 and nclin = 3, lda = 1 and ldc = 3.
        int ldc = Math.Max(1, nclin);
        int lda = Math.Max(1, m);

        int routine_name_len = 6;
        int ic_dim1 = 0;
        if (nclin > 0)
          ic_dim1 = n;
        else
          ic_dim1 = 1;

        int ia_dim1 = 0;
        // When the saved problem-type flag is 1 or 2, a is only referenced as one column.
        // Otherwise it needs n columns.
        if (options.iwsav[402] == 1 || options.iwsav[402] == 2)
          ia_dim1 = 1;
        else
          ia_dim1 = n;

        if (!(c.Length == 0 && ic_dim1 == 1))
        {
          if (c.GetLength(0) < ldc)
            throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
          if (c.GetLength(1) < ic_dim1)
            throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
          if (ldc < 0)
            throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
          if (ic_dim1 < 0)
            throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
        }

        // c is copied transposed into column-major order for the native routine, in the same way
        // as a.
        double[,] c_temp = new double[ic_dim1, ldc];
        if (c.GetLength(0) > 0 && c.GetLength(1) > 0)
        {
          for(int ci = 0; ci < ldc; ci++)
          {
            for (int cj = 0; cj < ic_dim1; cj++)
            {
              c_temp[cj, ci] = c[ci, cj];
            }
          }
        }

        if (!(a.Length == 0 && ia_dim1 == 1))
        {
          if (a.GetLength(0) < lda)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
          if (a.GetLength(1) < ia_dim1)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
          if (lda < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
          if (ia_dim1 < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
        }

        double[,] a_temp = new double[ia_dim1, lda];
        if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
        {

          for (int dimindex_1 = 0; dimindex_1 < lda; dimindex_1++)
            for (int dimindex_2 = 0; dimindex_2 < ia_dim1; dimindex_2++)
              a_temp[dimindex_2, dimindex_1] = a[dimindex_1, dimindex_2];
        }

        int hesdim_dim1;
        hesdim_dim1 = n;

        int[] hesdim = new int[hesdim_dim1];
        int lwork = 0;
        // For flag values 1 and 2, the workspace follows the same three cases as the linear
        // routine. For example, flag 2, n = 3 and nclin = 5 gives 18 + 21 + 30 = 69.
        if (options.iwsav[402] == 1)
        {
          if (nclin == 0)
            lwork = 6 * n;
          else if (nclin >= n)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 6 * n + 6 * nclin;
          else
            lwork = 2 * ZentaraMaths.Power(nclin + 1, 2) + 6 * n + 6 * nclin;
        }
        else if (options.iwsav[402] == 2)
        {
          if (nclin == 0)
            lwork = 7 * n;
          else if (nclin >= n)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 7 * n + 6 * nclin;
          else
            lwork = 2 * ZentaraMaths.Power(nclin + 1, 2) + 7 * n + 6 * nclin;
        }
        else if (options.iwsav[402] < 1 || options.iwsav[402] > 10 || options.iwsav[402] == 3 || options.iwsav[402] == 5 || options.iwsav[402] == 7 || options.iwsav[402] == 9)
        {
          // A negative nclin matches neither branch here, so lwork stays 0 and the native routine
          // is left to report the nclin error.
          if (nclin > 0)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 9 * n + 6 * nclin;
          else if (nclin == 0)
            lwork = 9 * n;
        }
        else
        {
          if (nclin > 0)
            lwork = 2 * ZentaraMaths.Power(n, 2) + 10 * n + 6 * nclin;
          else if (nclin == 0)
            lwork = 10 * n;
        }

        double[] work = new double[lwork];
        // ifail = 1 lets the native routine return errors instead of halting. The returned code is
        // then decoded from errbuf below.
        ifail =  1;
        E04NCFT(ref int_one, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref m, ref n, ref nclin, ref ldc, ref lda, c_temp, bl, bu, cvec,
                istate, kx, x, a_temp, b, out iter, out obj, clamda, hesdim, ref hesdim_dim1, work, ref lwork, options.lwsav, options.iwsav, options.rwsav, routine_name_temp,
                routine_name_len, errbuf, errbuf_len, ref ifail);
        if (ifail != 0)
        {
          string msg;
          string str_rout;
          ASCIIEncoding encoding = new ASCIIEncoding();
          String exceptionmessage = encoding.GetString(errbuf);
          MatchCollection mcol = Regex.Matches(exceptionmessage, "[a-zA-Z0-9---.\\+]+");
          int totalmatches = mcol.Count;
          msg = "";
          str_rout = "e04nc";
          if (ifail == -399)
          {
        	   msg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Solvix|Solvix Numerics for .NET in the program files menu.\n The Solvix Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
          }
          else if (totalmatches > 2)
          {
            string code = mcol[1].Value;
            int icode = Int32.Parse(code);

            if (code == "1" && totalmatches == 4 && ifail == 1)
            {
        	     msg = String.Format("Weak {0} solution.", mcol[3].Value);
            }
            else if (code == "1" && totalmatches == 4 && ifail == 2)
            {
        	     msg = String.Format("{0} solution is unbounded.", mcol[3].Value);
            }
            else if (code == "1" && totalmatches == 3 && ifail == 3)
            {
        	     msg = String.Format("Cannot satisfy the linear constraints.");
            }
            else if (code == "1" && totalmatches == 3 && ifail == 4)
            {
        	     msg = String.Format("Too many iterations.");
            }
            else if (code == "1" && totalmatches == 3 && ifail == 5)
            {
        	     msg = String.Format("Too many iterations without changing x.");
            }
            else if (code == "1" && totalmatches == 4 && ifail == 6)
            {
        	     msg = String.Format("On entry, n = {0}.\n Constraint: n > 0.", mcol[3].Value);
            }
            else if (code == "10" && totalmatches == 5 && ifail == 6)
            {
        	     msg = String.Format("On entry with a Warm Start,\n istate[({0})-1] = {1}.", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "120" && totalmatches == 8 && ifail == 6)
            {
          	    msg = String.Format("On entry, the equal bounds on variable {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "121" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on linear constraint {0} are\ninfinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "122" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on nonlinear constraint {0}\nare infinite, because bl[({1})-1] = beta and\n bu[({2})-1] = beta, but Math.Abs( beta) >= bigbnd:\nbeta = {3} and bigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "130" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on variable {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "131" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on linear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "132" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on nonlinear constraint {0} are\ninconsistent: bl[({1})-1] = {2}\nand bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "2" && totalmatches == 4 && ifail == 6)
            {
        	     msg = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", mcol[3].Value);
            }
            else if (code == "3" && totalmatches == 4 && ifail == 6)
            {
        	     msg = String.Format("On entry, m = {0}.\n Constraint: m > 0.", mcol[3].Value);
            }
            else if (code == "4" && totalmatches == 5 && ifail == 6)
            {
          	    msg = String.Format("On entry, first dimension of array c = {0} and\n nclin = {1}.\n Constraint: first dimension of array c >= Math.Max(1, nclin).", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "5" && totalmatches == 5 && ifail == 6)
            {
          	    msg = String.Format("On entry, first dimension of array a = {0} and\n m = {1}.\n Constraint: first dimension of array a >= Math.Max(1, m).", mcol[3].Value, mcol[4].Value);
            }
            else if (code == "6" && totalmatches == 3 && ifail == 6)
            {
        	     msg = String.Format("On entry, kx has not been supplied as a valid permutation.");
            }
            else if (code == "7" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the equal bounds on {0} are infinite, because\n bl[({1})-1] = beta and bu[({2})-1] = beta,\nbut Math.Abs( beta) >= bigbnd: beta = {3} and\nbigbnd = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "8" && totalmatches == 8 && ifail == 6)
            {
          	    msg = string.Format("On entry, the bounds on {0} are inconsistent:\n bl[({1})-1] = {2} and\n bu[({3})-1] = {4}.", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value, mcol[7].Value);
            }
            else if (code == "9" && totalmatches == 7 && ifail == 6)
            {
          	    msg = String.Format("Not enough workspace to solve problem.\nWorkspace provided is iwork[{0}] and\n work[{1}].\nTo solve problem we need iwork[{2}] and\n work[{3}].", mcol[3].Value, mcol[4].Value, mcol[5].Value, mcol[6].Value);
            }
            else if (code == "1" && totalmatches == 3 && ifail == 7)
            {
        	     // This message is only built for ifail 7 with sub-code 1. Other failures with
        	     // ifail 7 get an empty message.
        	     msg = String.Format("The problem to be solved is of type QP1 or QP2 , but the Hessian matrix\nsupplied in a is not positive semidefinite.");
            }
          }
          options.Warning("\n  Message \n" + msg + "\n    Call to    " + str_rout + " returned with ifail = " + ifail + "\n");
        }

        // a is updated by the native routine, so after the call the checks are repeated and the
        // transposed result is copied back. This copy-back runs even when ifail is nonzero, so a
        // always reflects what the native routine left in a_temp.
        if (!(a.Length == 0 && ia_dim1 == 1))
        {
          if (a.GetLength(0) < lda)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
          if (a.GetLength(1) < ia_dim1)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
          if (lda < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
          if (ia_dim1 < 0)
            throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
        }
        // Only the lda by ia_dim1 block of a is overwritten. Any extra rows or columns the caller
        // supplied keep their old values.
        if (a.GetLength(0) > 0 && a.GetLength(1) > 0)
        {
          for(int acols = 0; acols < lda; acols++)
          {
            for(int alines = 0; alines < ia_dim1; alines++)
            {
              // This reverses the earlier transpose: a[i, j] receives a_temp[j, i].
              a[acols, alines] = a_temp[alines, acols];
            }
          }
        }
      }
      catch (ZentaraException nagex)
      {
        ifail = nagex.ErrorNumber;
        string str_rout = "e04nc";
        options.Warning("\n  Message : " + nagex.Message + "\n   Call to   " + str_rout + " returned with ifail " +
               ifail + "\n");
      }
      catch (System.Exception ex)
      {
        ifail = -9000;
        string str_rout = "e04nc";
        options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + str_rout +
        	 " returned with ifail -9000, execution failed. ");
      }
    } /* e04nc */


  } /* class E04 */
}
