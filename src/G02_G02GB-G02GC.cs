using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
  public static partial class G02
  {
    [DllImport("DTW3A02DA.dll")]
    static extern void G02GBFT(
      ref Int32 sorder,
      PrintManager.MessageLogger print_rec,
      PrintManager.PRINT_RECH print_rech,
      byte[] link,
      Int32 link_len,
      byte[] mean,
      Int32 mean_len,
      byte[] offset,
      Int32 offset_len,
      byte[] weight,
      Int32 weight_len,
      ref Int32 n,
      [In]
        double[, ] x,
      ref Int32 ldx,
      ref Int32 m,
      [In]
        Int32[] isx,
      ref Int32 ip,
      [In]
        double[] y,
      [In]
        double[] t,
      [In]
        double[] wt,
      out double dev,
      out Int32 idf,
      [Out]
      double[] b,
      out Int32 irank,
      [Out]
        double[] se,
      [Out]
        double[] cov,
      [In, Out]
        double[, ] v,
      ref Int32 ldv,
      ref double tol,
      ref Int32 maxit,
      ref Int32 iprint,
      ref Int32 nout,
      ref double eps,
      [Out]
        double[] wk,
      byte[] errbuf,
      int errbuf_len,
      ref Int32 ifail
    );

    [DllImport("DTW3A02DA.dll")]
    static extern void G02GCFT(
      ref Int32 sorder,
      PrintManager.MessageLogger print_rec,
      PrintManager.PRINT_RECH print_rech,
      byte[] link,
      Int32 link_len,
      byte[] mean,
      Int32 mean_len,
      byte[] offset,
      Int32 offset_len,
      byte[] weight,
      Int32 weight_len,
      ref Int32 n,
      [In]
        double[, ] x,
      ref Int32 ldx,
      ref Int32 m,
      [In]
        Int32[] isx,
      ref Int32 ip,
      [In]
        double[] y,
      [In]
        double[] wt,
      ref double a,
      out double dev,
      out Int32 idf,
      [Out]
        double[] b,
      out Int32 irank,
      [Out]
        double[] se,
      [Out]
        double[] cov,
      [In, Out]
        double[, ] v,
      ref Int32 ldv,
      ref double tol,
      ref Int32 maxit,
      ref Int32 iprint,
      ref Int32 nout,
      ref double eps,
      [Out]
        double[] wk,
      byte[] errbuf,
      int errbuf_len,
      ref Int32 ifail
    );

    /// <summary>g02gb fits a generalized linear model with binomial errors.</summary>
    /// <param name="link">A character value defining the link function:link = 'L'Logit: eta = ln (mu/(1 - mu)).link = 'P'Probit: eta = Phi(mu).link = 'C'Complementary log-log: eta = ln (- ln (1 - mu)).</param>
    /// <param name="mean">A character value defining the offset to be included in the linear predictor: mean = 'M'A general mean will be included.mean = 'Z'No mean is included.</param>
    /// <param name="offset">A character value that defines whether an offset is to be included in the model: offset = 'Y'An offset will be used.offset = 'N'No offset is to be used (t is no longer referenced).</param>
    /// <param name="weight">A character value that defines whether prior weights are to be used: weight = 'W'Weights will be used.weight = 'U'No prior weights are to be used (wt is no longer referenced).</param>
    /// <param name="n">n, the number of observations.</param>
    /// <param name="x">Must be set to the independent (x) variables of the model. If mean = 'Z', x must contain ip columns of independent variables, corresponding to the variables specified in isx with isx[j-1] = 1, for j = 1,2,...,ip.If mean = 'M', x must contain ip-1 columns of independent variables corresponding to the variables specified in isx with isx[j-1] = 1, for j = 1,2,...,ip.If m &ge; 1, the variables in x must be ordered as specified by isx, i.e., x[i-1,j-1] must contain the ith observation for the jth term in the regression model, for i = 1,2,...,n; for j = 1,2,...,ip (if mean = 'Z') or for j = 2,3,...,ip (if mean = 'M').</param>
    /// <param name="m">m, the second dimension of the array x.m = 0If x is not used, e.g., intercept-only model, then m = 0.m &ge; 1Otherwise, m defines the dimension of x as declared in the (sub)program from which g02gb is called, i.e., x should must have at least m columns. If all isx[i] = 0, for i = 0,1,...,m-1, m should be set to 0, and x will not be accessed.</param>
    /// <param name="isx">Indicates which independent variables are to be included in the model.isx[j-1] = 0The variable contained in the jth column of x is not included in the model, for j = 1,2,...,m.isx[j-1] = 1The variable contained in the jth column of x is included in the model, for j = 1,2,...,m.Constraint: if isx[j-1] = 1, for j = 1,2,...,m, then exactly ip isx values must be nonzero, with the values for x being taken from the columns of x as specified by isx.</param>
    /// <param name="ip">ip, the number of regression variables (including a mean if mean = 'M') in the model.</param>
    /// <param name="y">Contains the n responses, yi, for i = 0,1,2,...,n-1.</param>
    /// <param name="t">If offset = 'N', t is not referenced. Otherwise, t must hold the offsets, ti, for i = 0,1,...,n-1.</param>
    /// <param name="wt">If weight = 'U' wt is not referenced. Otherwise, wt must hold the weights to be attached to observations, wi, for i = 0,1,...,n-1.</param>
    /// <param name="dev">The deviance of the fitted model.</param>
    /// <param name="idf">The residual degrees of freedom.</param>
    /// <param name="b">Contains the ip parameter estimates ordered according to the corresponding independent variable; i.e., b[i-1] holds the estimate of the regression coefficient for the ith term in the model for i = 0,1,...,ip-1.</param>
    /// <param name="irank">The rank of the independent variables in the regression model.</param>
    /// <param name="se">Holds the estimated standard errors of the ip parameters ordered according to the corresponding independent variable; i.e., se[i-1] holds the estimated standard errors for the ith independent variable in the model for i = 0,1,...,ip-1.</param>
    /// <param name="cov">Contains the upper triangular part of the variance-covariance matrix stored in packed form by columns, i.e., the covariance between the parameter estimate for the ith independent variable and the jth independent variable, where i &lt; j, is held in cov[((j(j-1))/2 + i] for i = 0,1,...,(ip(ip-1))/2-1.</param>
    /// <param name="v">v contains the variance/covariance matrix of the estimated linear predictor, &eta;; i.e., vij is the estimated covariance between the estimated linear predictors &eta; for the ith and jth observations, for i = 1,2,...,n; j = 1,2,...,n.. If only the diagonal elements of this matrix are required, then v may be NULL which must exist before the call. In this case v is not referenced and need not have been assigned any memory prior to the call.</param>
    /// <param name="tol">Indicates the accuracy of the weighted least squares solution. On entry, tol is used as a relative tolerance applied to singular values and also to test for convergence of the IWLS method used in calculating the regression.</param>
    /// <param name="maxit">The maximum number of iterations allowed for the IWLS method (see Algorithmic details) to converge in calculating the regression. If maxit = 0, then there is no limit on the number of iterations.</param>
    /// <param name="iprint">Sets the frequency of printing during the IWLS method.iprint = 0No printing is carried out during IWLS.iprint &gt; 0The iteration number and the value of after every iprint iterations.iprint &lt; 0The iteration number and the value of tol after every |iprint| iterations and by the singular value decomposition post-triangulation.</param>
    /// <param name="eps">eps, the machine precision.</param>
    /// <param name="ifail">IFAIL = 0 unless the function detects an error (see [Error Indicators and Warnings]).</param>
    /// <returns>Return Value</returns>
    public static void g02gb(string link, string mean, string offset, string weight, Int32 n, double[,] x, Int32 m, Int32[] isx, Int32 ip, double[] y, double[] t, double[] wt, out double dev, out Int32 idf, double[] b, out Int32 irank, double[] se, double[] cov, double[,] v, double tol, Int32 maxit, Int32 iprint, double eps, out Int32 ifail)

    // Declare Arrays of arbitrary length outside the try block
    {
      // The out parameters get values before the try block so that every exit, including both
      // catch paths, returns defined results. After a caught exception dev, idf and irank stay 0
      // and only ifail carries the failure.
      dev = 0;
      idf = 0;
      irank = 0;
      // ifail starts at 0 and stays 0 only when the native call returns 0. Every managed failure
      // replaces it: -4000 for a bad array dimension, -8000 for a negative workspace size and
      // -9000 for any other exception.
      ifail = 0;
      try
      {
      // Declare Arrays of computed length inside the try block and set their dimensions after all error checking.
      const int errbuf_len = 200;
      // The native routine writes its diagnostic text into this fixed 200-byte buffer. The text is
      // decoded only when ifail comes back nonzero.
      byte[] errbuf = new byte[errbuf_len];
      // Set string to correct length
      if (link.Length == 0)
        link = " ";
      else link = link.Substring(0, 1).ToUpper();
      if (mean.Length == 0)
        mean = " ";
      else mean = mean.Substring(0, 1).ToUpper();
      if (offset.Length == 0)
        offset = " ";
      else offset = offset.Substring(0, 1).ToUpper();
      if (weight.Length == 0)
        weight = " ";
      else weight = weight.Substring(0, 1).ToUpper();
      // nout and _sorder are fixed values passed by reference on every call. The caller cannot set
      // them.
      Int32 nout = 6;
      Int32 _sorder = 1;
      Int32 _link_len = 1;
      byte[] _link = new byte[1];
      // The one-character option strings are turned into one-byte arrays, and those arrays are
      // what the native call gets together with their length of 1.
      byte[] __link = ZentaraUtils.GetByteArrayFromString(link, 1, _link);
      Int32 _mean_len = 1;
      byte[] _mean = new byte[1];
      byte[] __mean = ZentaraUtils.GetByteArrayFromString(mean, 1, _mean);
      Int32 _offset_len = 1;
      byte[] _offset = new byte[1];
      byte[] __offset = ZentaraUtils.GetByteArrayFromString(offset, 1, _offset);
      Int32 _weight_len = 1;
      byte[] _weight = new byte[1];
      byte[] __weight = ZentaraUtils.GetByteArrayFromString(weight, 1, _weight);
      // Both leading dimensions are set to n, so the native routine sees ldx = ldv = n no matter
      // how many rows the caller's arrays really have.
      Int32 ndof = n;
      Int32 ndof2 = n;
      // An empty x with m == 1 skips every dimension check. Any other x must have at least n rows
      // and m columns, or the call stops with -4000 before any native code runs.
      if (((x.Length == 0) && (m == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (x.GetLength(0) < ndof)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (x.GetLength(1) < m)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof < 0)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if (m < 0)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
      }

      // The copy is laid out as [m, n], the transpose of the caller's [n, m]. In row-major .NET
      // storage that puts each column of x next to itself, which is the column-major order the
      // native routine reads. When x is empty, the copy is skipped and _x stays all zeros.
      double[,] _x = new double[m, ndof];
      if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
      {
        // Normal case, pass array transpose to Fortran
        for (Int32 _d1i = 0; _d1i < ndof; _d1i++)
        {
          // Only the first n rows and m columns are copied. Extra rows or columns in x are
          // ignored.
          for (Int32 _hlpi = 0; _hlpi < m; _hlpi++)
            _x[_hlpi, _d1i] = x[_d1i, _hlpi];
        }
      }
      // Check V is set to correct length
      if (((v.Length == 0) && ((ip + 7) == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (v.GetLength(0) < ndof2)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (v.GetLength(1) < (ip + 7))
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof2 < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if ((ip + 7) < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
      }

      // v gets the same transpose as x. Its second extent is ip + 7, so the working copy has ip +
      // 7 by n elements. For example, n = 10 and ip = 3 give a 10 by 10 region.
      double[,] _v = new double[(ip + 7), ndof2];
      if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
      {
        // Normal case, pass array transpose to Fortran
        for (Int32 _d1i = 0; _d1i < ndof2; _d1i++)
        {
          for (Int32 _hlpi = 0; _hlpi < (ip + 7); _hlpi++)
            _v[_hlpi, _d1i] = v[_d1i, _hlpi];
        }
      }
      // Check WK is set to correct length
      if ((((ip * ip) + (3 * ip)) + 22) / 2 < 0)
        throw new ZentaraException("The expression (ip*ip + 3*ip + 22) / 2 evaluates to a negative value", -8000);
      // The workspace length is (ip*ip + 3*ip + 22) / 2 with integer division. For example, ip = 3
      // gives (9 + 9 + 22) / 2 = 20 and ip = 4 gives 25.
      double[] wk = new double[(((ip * ip) + (3 * ip)) + 22) / 2];
      // ifail is passed by reference with the value 1. What comes back decides whether a message
      // is built.
      ifail = 1;
      // Invoke the unmanaged function
      G02GBFT(ref _sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, __link, _link_len, __mean, _mean_len, __offset, _offset_len, __weight, _weight_len, ref n, _x, ref ndof, ref m, isx, ref ip, y, t, wt, out dev, out idf, b, out irank, se, cov, _v, ref ndof2, ref tol, ref maxit, ref iprint, ref nout, ref eps, wk, errbuf, errbuf_len, ref ifail);
      // A nonzero ifail does not throw. The code builds a warning, prints it and goes on to copy v
      // back, so the caller has to check ifail.
      if (ifail != 0)
      {
        string message = "";
        string sfname = "g02gb";
        var encoder = new ASCIIEncoding();
        var errstr = encoder.GetString(errbuf);
        // The error text is split into tokens made of letters, digits, '.', '+' and '-'. Token 1
        // is read as the native error code. Token 3, and token 4 where present, hold the values
        // that are put into the message.
        Regex regex = new Regex(@"[a-zA-Z0-9---.\+]+");
        MatchCollection matches = regex.Matches(errstr);
        int countMatches = matches.Count;
        // -399 has its own fixed message and skips token parsing.
        if (ifail == -399)
        {
          message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Example Vendor|Example Numerics for .NET in the program files menu.\n The Example Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else
        {
          // With two tokens or fewer, no code is read and the warning is printed with an empty
          // message.
          if (countMatches > 2)
          {
            string codestr = matches[1].Value;
            // int.Parse throws if token 1 is not a number. That exception is caught below as ifail
            // = -9000, so the native ifail is lost.
            int codeerr = int.Parse(codestr);
            // A message is chosen only when the code, the token count and ifail all match one
            // entry. Any other combination leaves the message empty, but the warning is still
            // printed with the ifail value. These code-to-ifail pairs belong to g02gb alone. g02gc
            // pairs several of the same codes with different ifail values and texts.
            if (codestr == "99980" && countMatches == 4 && ifail == 8)
            {
              message = String.Format("IWLS failed to converge in maxit iterations: maxit = {0}.", (matches[3].Value));
            }
            else
            {
              if (codestr == "99981" && countMatches == 3 && ifail == 7)
              {
                message = String.Format("SVD solution failed to converge.");
              }
              else
              {
                if (codestr == "99990" && countMatches == 4 && ifail == 5)
                {
                  message = String.Format("On entry, y[({0})-1] is outside permitted range.", (matches[3].Value));
                }
                else
                {
                  if (codestr == "99982" && countMatches == 3 && ifail == 6)
                  {
                    message = String.Format("Fitted value at boundary.");
                  }
                  else
                  {
                    if (codestr == "99991" && countMatches == 4 && ifail == 1)
                    {
                      message = String.Format("On entry, link is not valid: link = '{0}'.", (matches[3].Value));
                    }
                    else
                    {
                      if (codestr == "99983" && countMatches == 3 && ifail == 9)
                      {
                        message = String.Format("Rank of model has changed during iteration.");
                      }
                      else
                      {
                        if (codestr == "99992" && countMatches == 4 && ifail == 3)
                        {
                          message = String.Format("On entry, ip incompatible with number of nonzero values of isx:\n ip = {0}.", (matches[3].Value));
                        }
                        else
                        {
                          // 99992 and 99993 both come with ifail = 3. The token count tells them
                          // apart: 4 for the first, 3 for the second.
                          if (codestr == "99993" && countMatches == 3 && ifail == 3)
                          {
                            message = String.Format("Number of requested x-variables greater than n.");
                          }
                          else
                          {
                            if (codestr == "99984" && countMatches == 4 && ifail == 1)
                            {
                              message = String.Format("On entry, eps = {0}.\n Constraint: eps >= 0.0.", (matches[3].Value));
                            }
                            else
                            {
                              if (codestr == "99985" && countMatches == 4 && ifail == 1)
                              {
                                message = String.Format("On entry, tol = {0}.\n Constraint: tol >= 0.0.", (matches[3].Value));
                              }
                              else
                              {
                                if (codestr == "99994" && countMatches == 4 && ifail == 2)
                                {
                                  message = String.Format("On entry, wt[({0})-1] < 0.0.", (matches[3].Value));
                                }
                                else
                                {
                                  if (codestr == "99995" && countMatches == 4 && ifail == 1)
                                  {
                                    message = String.Format("On entry, weight is not valid: weight = '{0}'.", (matches[3].Value));
                                  }
                                  else
                                  {
                                    if (codestr == "99986" && countMatches == 4 && ifail == 1)
                                    {
                                      message = String.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0.", (matches[3].Value));
                                    }
                                    else
                                    {
                                      if (codestr == "99977" && countMatches == 4 && ifail == 3)
                                      {
                                        message = String.Format("On entry, isx[({0})-1] < 0.", (matches[3].Value));
                                      }
                                      else
                                      {
                                        if (codestr == "99996" && countMatches == 4 && ifail == 1)
                                        {
                                          message = String.Format("On entry, mean is not valid: mean = '{0}'.", (matches[3].Value));
                                        }
                                        else
                                        {
                                          if (codestr == "99978" && countMatches == 4 && ifail == 1)
                                          {
                                            message = String.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", (matches[3].Value));
                                          }
                                          else
                                          {
                                            if (codestr == "99987" && countMatches == 4 && ifail == 1)
                                            {
                                              message = String.Format("On entry, offset is not valid: offset = '{0}'.", (matches[3].Value));
                                            }
                                            else
                                            {
                                              if (codestr == "99979" && countMatches == 3 && ifail == 10)
                                              {
                                                message = String.Format("Degrees of freedom for error are 0.");
                                              }
                                              else
                                              {
                                                // Dimension messages need five tokens because they
                                                // report two values, the supplied dimension and n.
                                                if (codestr == "99997" && countMatches == 5 && ifail == 1)
                                                {
                                                  message = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", (matches[3].Value), (matches[4].Value));
                                                }
                                                else
                                                {
                                                  if (codestr == "99988" && countMatches == 4 && ifail == 4)
                                                  {
                                                    message = String.Format("On entry, t[({0})-1] < 0.0.", (matches[3].Value));
                                                  }
                                                  else
                                                  {
                                                    if (codestr == "99989" && countMatches == 5 && ifail == 1)
                                                    {
                                                      message = String.Format("On entry, first dimension of array v = {0} and n = {1}.\n Constraint: first dimension of array v >= n.", (matches[3].Value), (matches[4].Value));
                                                    }
                                                    else
                                                    {
                                                      if (codestr == "99998" && countMatches == 4 && ifail == 1)
                                                      {
                                                        message = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", (matches[3].Value));
                                                      }
                                                      else
                                                      {
                                                        if (codestr == "99999" && countMatches == 4 && ifail == 1)
                                                        {
                                                          message = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", (matches[3].Value));
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        // The warning goes out for every nonzero ifail, whether or not a message matched.
        PrintManager.Warning("\n  " +  "Message " + "\n" + message + "\n" + "    Call to    " + sfname + " returned with ifail = " + ifail + "\n");;
      }
      // Set output parameters back into V array
      if (((v.Length == 0) && ((ip + 7) == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (v.GetLength(0) < ndof2)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (v.GetLength(1) < (ip + 7))
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof2 < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if ((ip + 7) < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
      }

      // The native [ip + 7, n] layout is turned back into the caller's [n, ip + 7] orientation.
      // Only that region of v is overwritten. If v has a zero extent, nothing is written.
      if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
      {
        // Normal case, set transpose of array back when managed code has allocated array
        for (Int32 _d1i = 0; _d1i < ndof2; _d1i++)
        {
          for (Int32 _hlpi = 0; _hlpi < (ip + 7); _hlpi++)
            v[_d1i, _hlpi] = _v[_hlpi, _d1i];
        }
      }
      }
      catch (ZentaraException _ex3)
      {
        // The exception's own error number becomes ifail, for example -4000 for a dimension error
        // or -8000 for a negative workspace size.
        ifail = _ex3.ErrorNumber;
        string sfname = "g02gb";
        PrintManager.Warning("\n  " + "Message : " + _ex3.Message + "\n" + "   Call to   " + sfname + " returned with ifail " + ifail + "\n");
      }
      catch (System.Exception _ex)
      {
        // Any other exception, such as a null array, a failed native load or a failed int.Parse,
        // is reported as -9000 and is not rethrown.
        ifail = -9000;
        string sfname = "g02gb";
        PrintManager.Warning("\n  " + "Message : " + _ex.Message + "\n" + "    Call to   " + sfname + " returned with ifail " + ifail + ", execution failed. ");
      }
    }  // g02gb

    /// <summary>g02gc fits a generalized linear model with Gamma errors.</summary>
    /// <param name="link">A character value defining the link function.Gamma distribution; mean function: mu = 1/(a + Beta*x); canonical link function: eta = 1 /mu, (link = 'R')link = 'I'Inverse: eta = 1/mu, (equivalent to link = 'R').link = 'L'Log: eta = ln (mu), (not available if a = 0.0 on entry).This function uses the natural logarithm.link = 'E'Identity: eta = mu, (not available if a = 0.0 on entry).link = 'S'Square root: eta = (mu), (not available if a = 0.0 on entry).Note: links 'L', 'E' and 'R' are available if a = 0.0 on entry, and links 'S', 'I' and 'R' are available if a = 1.0 on entry.</param>
    /// <param name="mean">A character value defining the offset to be included in the linear predictor.mean = 'M'A general mean will be included.mean = 'Z'A mean is not included.</param>
    /// <param name="offset">A character value defining whether an offset is to be included in the model.offset = 'Y'An offset is to be used.offset = 'N'No offset is to be used (t is not referenced).</param>
    /// <param name="weight">A character value defining whether prior weights are to be used.weight = 'W'Weights will be used.weight = 'U'No prior weights are to be used (wt is not referenced).</param>
    /// <param name="n">n, the number of observations.</param>
    /// <param name="x">Must be set to the independent (x) variables of the model.If mean = 'Z', x must contain ip columns of independent variables, corresponding to the variables specified in isx with isx[j-1] = 1, for j = 1,2,...,ip.If mean = 'M', x must contain ip-1 columns of independent variables, corresponding to the variables specified in isx with isx[j-1] = 1, for j = 1,2,...,ip.If m &ge; 1, the variables in x must be ordered as specified by isx, i.e., xij must contain the ith observation for the jth term in the regression model, for i = 1,2,...,n; for j = 1,2,...,ip (if mean = 'Z') or for j = 2,3,...,ip (if mean = 'M').</param>
    /// <param name="m">The second dimension of the array x.m = 0If x is not used, e.g., intercept-only model, then m must be set to 0. x is not referenced.m &ge; 1Otherwise, m must specify the row dimension of x as declared in the (sub)program from which g02gc is called.If all isx[j] = 0, for j = 0,1,...,m-1, then m must be set to 0.</param>
    /// <param name="isx">Indicates which independent variables are to be included in the model.isx[j-1] = 0The variable contained in the jth column of x is not included in the model, for j = 1,2,...,m.isx[j-1] = 1The variable contained in the jth column of x is included in the model, for j = 1,2,...,m.Constraint: if isx[j-1] = 1, for j = 1,2,...,m, then exactly ip isx values must be nonzero, with the values for x being taken from the columns of array x as specified by isx.</param>
    /// <param name="ip">ip, the number of regression variables (including a mean if mean = 'M') in the model.</param>
    /// <param name="y">Contains the n responses, yi, for i = 0,1,2,...,n-1.</param>
    /// <param name="wt">If weight = 'W', wt must contain the weights to be attached to the observations, wi, for i = 0,1,...,n-1.If weight = 'U', wt is not referenced.</param>
    /// <param name="a">The parameter a in the mean function.</param>
    /// <param name="dev">The deviance of the fitted model.</param>
    /// <param name="idf">The residual degrees of freedom.</param>
    /// <param name="b">Contains the ip parameter estimates, &beta;, ordered according to the corresponding independent variable: i.e., b[i-1] holds the estimate of &beta; for the ith term in the model for i = 0,1,...,ip-1.</param>
    /// <param name="irank">The rank of the independent variables in the regression model.</param>
    /// <param name="se">se contains the estimated standard errors of the ip parameters ordered according to the corresponding independent variable: i.e., se[i-1] holds the ith term in the model for i = 0,1,...,ip-1.</param>
    /// <param name="cov">cov contains the upper triangular part of the variance-covariance matrix stored in packed form by columns, i.e., the covariance between the parameter estimate for the ith independent variable and the jth independent variable, where i &lt; j, is held in cov[(j*(j-1))/2 + i] for i = 0,1,...,(ip*(ip-1))/2-1.</param>
    /// <param name="v">v contains the variance/covariance matrix of the estimated linear predictor, &Eta;; i.e., vij is the estimated covariance between the estimated linear predictors &Eta; for the ith and jth observations, for i = 1,2,...,n; j = 1,2,...,n.If only the diagonal elements of this matrix are required, then v may be NULL which must exist before the call. In this case v is not referenced and need not have been assigned any memory prior to the call.</param>
    /// <param name="tol">On entry, tol is used as a relative tolerance applied to singular values, and also to test for convergence of the IWLS method used in calculating the regression.</param>
    /// <param name="maxit">The maximum number of iterations allowed for the IWLS method (see Section 8) to converge in calculating the regression. If maxit = 0, then there is no limit on the number of iterations.</param>
    /// <param name="iprint">Sets the frequency of printing during the IWLS method.iprint = 0No printing is carried out during IWLS.iprint &gt; 0The iteration number and the value of &eta;are printed after every iprint iterations.iprint &lt; 0The iteration number and the value of tol are printed every |iprint| iterations and by the SVD post-triangulation.</param>
    /// <param name="eps">eps, the machine precision.</param>
    /// <param name="ifail">IFAIL = 0 unless the function detects an error (see [Error Indicators and Warnings]).</param>
    /// <returns>Return Value</returns>
    public static void g02gc(string link, string mean, string offset, string weight, Int32 n, double[,] x, Int32 m, Int32[] isx, Int32 ip, double[] y, double[] wt, double a, out double dev, out Int32 idf, double[] b, out Int32 irank, double[] se, double[] cov, double[,] v, double tol, Int32 maxit, Int32 iprint, double eps, out Int32 ifail)

    // Declare Arrays of arbitrary length outside the try block
    {
      // The outputs get defined values before the try block so that every exit, including both
      // catch paths, returns them. ifail is then changed only by the native call or by the catch
      // handlers.
      dev = 0;
      idf = 0;
      irank = 0;
      ifail = 0;
      try
      {
      // Declare Arrays of computed length inside the try block and set their dimensions after all error checking.
      const int errbuf_len = 200;
      byte[] errbuf = new byte[errbuf_len];
      // The remaining steps follow the same order as g02gb: option bytes, dimension checks,
      // transposed copies, workspace, the native call, message decoding and the copy back of v.
      // Set string to correct length
      if (link.Length == 0)
        link = " ";
      else link = link.Substring(0, 1).ToUpper();
      if (mean.Length == 0)
        mean = " ";
      else mean = mean.Substring(0, 1).ToUpper();
      if (offset.Length == 0)
        offset = " ";
      else offset = offset.Substring(0, 1).ToUpper();
      if (weight.Length == 0)
        weight = " ";
      else weight = weight.Substring(0, 1).ToUpper();
      Int32 nout = 6;
      Int32 _sorder = 1;
      Int32 _link_len = 1;
      byte[] _link = new byte[1];
      byte[] __link = ZentaraUtils.GetByteArrayFromString(link, 1, _link);
      Int32 _mean_len = 1;
      byte[] _mean = new byte[1];
      byte[] __mean = ZentaraUtils.GetByteArrayFromString(mean, 1, _mean);
      Int32 _offset_len = 1;
      byte[] _offset = new byte[1];
      byte[] __offset = ZentaraUtils.GetByteArrayFromString(offset, 1, _offset);
      Int32 _weight_len = 1;
      byte[] _weight = new byte[1];
      byte[] __weight = ZentaraUtils.GetByteArrayFromString(weight, 1, _weight);
      // ldx and ldv are both set to n, so the caller's arrays need at least n rows.
      Int32 ndof = n;
      Int32 ndof2 = n;
      // An empty x with m == 1 skips every dimension check. Otherwise x must have at least n rows
      // and m columns, or the call fails with -4000.
      if (((x.Length == 0) && (m == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (x.GetLength(0) < ndof)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (x.GetLength(1) < m)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof < 0)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if (m < 0)
          throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
      }

      // The [m, n] copy puts the caller's columns next to each other in memory, which is the
      // column-major order the native routine reads.
      double[,] _x = new double[m, ndof];
      if (x.GetLength(0) > 0 && x.GetLength(1) > 0)
      {
        // Normal case, pass array transpose to Fortran
        for (Int32 _d1i = 0; _d1i < ndof; _d1i++)
        {
          for (Int32 _hlpi = 0; _hlpi < m; _hlpi++)
            _x[_hlpi, _d1i] = x[_d1i, _hlpi];
        }
      }
      // Check V is set to correct length
      if (((v.Length == 0) && ((ip + 7) == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (v.GetLength(0) < ndof2)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (v.GetLength(1) < (ip + 7))
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof2 < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if ((ip + 7) < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
      }

      // v is copied transposed into an [ip + 7, n] buffer. For example, ip = 2 and n = 5 give 9 by
      // 5.
      double[,] _v = new double[(ip + 7), ndof2];
      if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
      {
        // Normal case, pass array transpose to Fortran
        for (Int32 _d1i = 0; _d1i < ndof2; _d1i++)
        {
          for (Int32 _hlpi = 0; _hlpi < (ip + 7); _hlpi++)
            _v[_hlpi, _d1i] = v[_d1i, _hlpi];
        }
      }
      // Check WK is set to correct length
      if ((((ip * ip) + (3 * ip)) + 22) / 2 < 0)
        throw new ZentaraException("The expression (ip*ip + 3*ip + 22) / 2 evaluates to a negative value", -8000);
      // Workspace length (ip*ip + 3*ip + 22) / 2. For example, ip = 2 gives (4 + 6 + 22) / 2 = 16.
      double[] wk = new double[(((ip * ip) + (3 * ip)) + 22) / 2];
      ifail = 1;
      // Invoke the unmanaged function
      G02GCFT(ref _sorder, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, __link, _link_len, __mean, _mean_len, __offset, _offset_len, __weight, _weight_len, ref n, _x, ref ndof, ref m, isx, ref ip, y, wt, ref a, out dev, out idf, b, out irank, se, cov, _v, ref ndof2, ref tol, ref maxit, ref iprint, ref nout, ref eps, wk, errbuf, errbuf_len, ref ifail);
      // A native failure only prints a warning and leaves ifail set. It never throws.
      if (ifail != 0)
      {
        string message = "";
        string sfname = "g02gc";
        var encoder = new ASCIIEncoding();
        var errstr = encoder.GetString(errbuf);
        Regex regex = new Regex(@"[a-zA-Z0-9---.\+]+");
        MatchCollection matches = regex.Matches(errstr);
        int countMatches = matches.Count;
        if (ifail == -399)
        {
          message = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Example Vendor|Example Numerics for .NET in the program files menu.\n The Example Numerics for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else
        {
          if (countMatches > 2)
          {
            string codestr = matches[1].Value;
            // A non-numeric code token throws here, and the general catch reports it as -9000.
            int codeerr = int.Parse(codestr);
            // This table is not g02gb's. For example, 99980 pairs with ifail 7 here and 8 there,
            // and 99990 means an invalid link here but a y out of range there. Each routine needs
            // its own list.
            if (codestr == "99980" && countMatches == 4 && ifail == 7)
            {
              message = String.Format("IWLS failed to converge in maxit iterations: maxit = {0}.", (matches[3].Value));
            }
            else
            {
              if (codestr == "99981" && countMatches == 3 && ifail == 6)
              {
                message = String.Format("SVD solution failed to converge.");
              }
              else
              {
                if (codestr == "99990" && countMatches == 4 && ifail == 1)
                {
                  message = String.Format("On entry, link is not valid: link = '{0}'.", (matches[3].Value));
                }
                else
                {
                  if (codestr == "99982" && countMatches == 3 && ifail == 5)
                  {
                    message = String.Format("Fitted value is at the boundary.");
                  }
                  else
                  {
                    // 99991 with three tokens is the a = 0.0 with link 'E' case, which has no
                    // value to put into the text.
                    if (codestr == "99991" && countMatches == 3 && ifail == 1)
                    {
                      message = String.Format("On entry, a = 0.0 and link = E.");
                    }
                    else
                    {
                      if (codestr == "99983" && countMatches == 3 && ifail == 8)
                      {
                        message = String.Format("Rank of model has changed during iteration.");
                      }
                      else
                      {
                        if (codestr == "99992" && countMatches == 4 && ifail == 3)
                        {
                          message = String.Format("On entry, ip incompatible with number of nonzero values of isx:\n ip = {0}.", (matches[3].Value));
                        }
                        else
                        {
                          if (codestr == "99993" && countMatches == 3 && ifail == 3)
                          {
                            message = String.Format("Number of requested x-variables greater than n.");
                          }
                          else
                          {
                            if (codestr == "99984" && countMatches == 4 && ifail == 1)
                            {
                              message = String.Format("On entry, eps = {0}.\n Constraint: eps >= 0.0.", (matches[3].Value));
                            }
                            else
                            {
                              if (codestr == "99985" && countMatches == 4 && ifail == 1)
                              {
                                message = String.Format("On entry, tol = {0}.\n Constraint: tol >= 0.0.", (matches[3].Value));
                              }
                              else
                              {
                                if (codestr == "99994" && countMatches == 4 && ifail == 2)
                                {
                                  message = String.Format("On entry, wt[({0})-1] < 0.0.", (matches[3].Value));
                                }
                                else
                                {
                                  if (codestr == "99995" && countMatches == 4 && ifail == 1)
                                  {
                                    message = String.Format("On entry, weight is not valid: weight = '{0}'.", (matches[3].Value));
                                  }
                                  else
                                  {
                                    if (codestr == "99986" && countMatches == 4 && ifail == 1)
                                    {
                                      message = String.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0.", (matches[3].Value));
                                    }
                                    else
                                    {
                                      if (codestr == "99977" && countMatches == 4 && ifail == 3)
                                      {
                                        message = String.Format("On entry, isx[({0})-1] < 0.", (matches[3].Value));
                                      }
                                      else
                                      {
                                        if (codestr == "99996" && countMatches == 4 && ifail == 1)
                                        {
                                          message = String.Format("On entry, mean is not valid: mean = '{0}'.", (matches[3].Value));
                                        }
                                        else
                                        {
                                          if (codestr == "99978" && countMatches == 4 && ifail == 1)
                                          {
                                            message = String.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", (matches[3].Value));
                                          }
                                          else
                                          {
                                            if (codestr == "99987" && countMatches == 4 && ifail == 1)
                                            {
                                              message = String.Format("On entry, offset is not valid: offset = '{0}'.", (matches[3].Value));
                                            }
                                            else
                                            {
                                              if (codestr == "99979" && countMatches == 3 && ifail == 9)
                                              {
                                                message = String.Format("Degrees of freedom for error are 0.");
                                              }
                                              else
                                              {
                                                // 99988 and 99989 trade meanings compared with
                                                // g02gb. Here they are the v dimension and a
                                                // negative y.
                                                if (codestr == "99988" && countMatches == 5 && ifail == 1)
                                                {
                                                  message = String.Format("On entry, first dimension of array v = {0} and n = {1}.\n Constraint: first dimension of array v >= n.", (matches[3].Value), (matches[4].Value));
                                                }
                                                else
                                                {
                                                  if (codestr == "99997" && countMatches == 5 && ifail == 1)
                                                  {
                                                    message = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", (matches[3].Value), (matches[4].Value));
                                                  }
                                                  else
                                                  {
                                                    if (codestr == "99989" && countMatches == 4 && ifail == 4)
                                                    {
                                                      message = String.Format("On entry, y[({0})-1] < 0.0.", (matches[3].Value));
                                                    }
                                                    else
                                                    {
                                                      if (codestr == "99998" && countMatches == 4 && ifail == 1)
                                                      {
                                                        message = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", (matches[3].Value));
                                                      }
                                                      else
                                                      {
                                                        if (codestr == "99999" && countMatches == 4 && ifail == 1)
                                                        {
                                                          message = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", (matches[3].Value));
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        // This prints even when no table entry matched, in which case the message part is empty.
        PrintManager.Warning("\n  " +  "Message " + "\n" + message + "\n" + "    Call to    " + sfname + " returned with ifail = " + ifail + "\n");;
      }
      // Set output parameters back into V array
      if (((v.Length == 0) && ((ip + 7) == 1)))
      {}
      else
      {
        // Invalid parameter sent to Fortran
        if (v.GetLength(0) < ndof2)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (v.GetLength(1) < (ip + 7))
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
        // Invalid parameter sent to Fortran
        if (ndof2 < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
        // Invalid parameter sent to Fortran
        if ((ip + 7) < 0)
          throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
      }

      // The result is copied back into the caller's [n, ip + 7] orientation. A v with a zero
      // extent is left untouched.
      if (v.GetLength(0) > 0 && v.GetLength(1) > 0)
      {
        // Normal case, set transpose of array back when managed code has allocated array
        for (Int32 _d1i = 0; _d1i < ndof2; _d1i++)
        {
          for (Int32 _hlpi = 0; _hlpi < (ip + 7); _hlpi++)
            v[_d1i, _hlpi] = _v[_hlpi, _d1i];
        }
      }
      }
      catch (ZentaraException _ex3)
      {
        // A dimension error gives -4000 and a negative workspace size gives -8000. Both are
        // reported through ifail and not rethrown.
        ifail = _ex3.ErrorNumber;
        string sfname = "g02gc";
        PrintManager.Warning("\n  " + "Message : " + _ex3.Message + "\n" + "   Call to   " + sfname + " returned with ifail " + ifail + "\n");
      }
      catch (System.Exception _ex)
      {
        // Every other exception becomes -9000, with the exception message included in the printed
        // warning.
        ifail = -9000;
        string sfname = "g02gc";
        PrintManager.Warning("\n  " + "Message : " + _ex.Message + "\n" + "    Call to   " + sfname + " returned with ifail " + ifail + ", execution failed. ");
      }
    }  // g02gc
  }  // G02
}  // end namespace TalteRia
