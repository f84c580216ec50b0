using System;
using System.Runtime;
using System.Text.RegularExpressions;
using System.Text;
using Microsoft.Win32;
using TalteRia;

namespace TalteRia
{
    /// <summary>
    /// Contains the TalteRia code for Chapter g02
    /// Correlation and Regression Analysis
    /// </summary>
    public static partial class G02
    {
      /// <summary>
      /// g02bb computes means, standard deviations, sums of squares and cross-products of deviations from means,
      /// and Pearson product-moment correlation coefficients for a set of data, omitting completely any cases with missing values.
      /// </summary>
      ///<param name="n">
      /// <i>n</i> must be the number of observations. 
      ///</param>
      ///<param name="m">
      /// <i>m</i> must be the number of variables. 
      ///</param>
      ///<param name="x">
      /// must contain the <i>x</i><sub>ij</sub> value of variable j for observation i.
      ///</param>
      ///<param name="miss">
      /// if an element of <i>miss</i> is non-zero, the corresponding variable has missing values.
      ///</param>
      ///<param name="xmiss">
      /// if an element of <i>miss</i> is non-zero, the corresponding element of <i>xmiss</i> must 
      /// give the value which is to be regarded as missing for that variable.
      ///</param>
      ///<param name="xbar">
      /// contains the arithmetic mean <i>x</i><sup>-</sup><sub>j</sub> for the <i>j</i>th variable.
      ///</param>
      ///<param name="std">
      /// contains the standard deviation for the <i>j</i>th variable.
      ///</param>
      ///<param name="ssp">
      /// contains the sums of squares and cross-products of deviations from means.
      ///</param>
      ///<param name="r">
      /// contains the correlation coefficients.
      ///</param>
      ///<param name="ncases">
      /// gives the number of cases actually used in the calculations.
      ///</param>
      ///<param name="ifail">
      ///  ifail = 0 unless the method detects an error (see [Error Indicators and Warnings]).
      ///</param>
      public static void g02bb(Int32 n, Int32 m, Double[,] x, Int32[] miss, Double[] xmiss, Double[] xbar, Double[] std, Double[,] ssp, Double[,] r, out Int32 ncases, out Int32 ifail)
      {
        // Out parameters get defaults first, so they hold defined values on every path, including
        // an early exception.
        ncases = 0;
        ifail = 0;
        try 
        {
          // Routine Parameters
          Int32	icode;
          Double[,] xx;
          Int32  _i, _j;
          Int32 I_n;
          Int32 il_dim_x; // loop variable for Option dim_x with highest bound
          Int32 il_dim_ssp_1; // loop variable for Option dim_ssp_1 with highest bound
          Int32 il_dim_r_1; // loop variable for Option dim_r_1 with highest bound
          Double[,] ssp_p;
          Double[,] r_p;
          Int32 dim_r_0;
          Int32  dim_ssp_0;
          String _p;
          ASCIIEncoding _pENC;
          String _sT;
          MatchCollection _mC;
          Int32 _sF;

          // A 200-byte buffer that the native routine fills with a text message. Its length is
          // passed alongside it.
          byte[] p_rinfo = new byte[200];
          Int32 p_rinfo_len = 200;
          p_rinfo_len = 200;

          // icode is passed by reference to the native routine with the value 1.
          icode = 1;
          // I_n is a copy of n, passed by reference as both the observation count and the leading
          // dimension of xx.
          I_n = n;
          // The ssp and r scratch arrays are square, with leading dimension m.
          dim_ssp_0 = m;
          dim_r_0 = m;
          // An empty x is accepted when m is 1, and then no dimension checks run. Any other shape
          // must have at least n rows and m columns.
          if ((x.Length == 0) && (m == 1)) 
          {
          }
          else
          {
              if (x.GetLength(0) < I_n) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (x.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (I_n < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Column-major copy for the native code. For example, with n = 3 and m = 2, x[2,1] goes
          // to xx[1,2]. Rows of x beyond n and columns beyond m are ignored.
          xx = new Double[m, I_n];
          // If x has no rows or no columns, xx stays all zeros.
          if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_x = I_n;
                  for (_i = 0; _i < il_dim_x; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            xx[_j, _i] = x[_i, _j];
                          }
                      }
                  }
              }
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_ssp_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_r_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
          }
          // Scratch outputs are allocated fresh, so the native routine never writes into the
          // caller's arrays directly.
          ssp_p = new Double[m, dim_ssp_0];
          r_p = new Double[m, dim_r_0];
          ifail = 1;

          // The native routine reads x as xx, which holds variable j's observations in row j, with
          // leading dimension I_n. It writes into the m-by-m scratch arrays ssp_p and r_p. ifail
          // goes in as 1 by reference, and only its value on return decides whether a message is
          // built.
          G02BBFT(ref icode, ref n, ref m, xx, ref I_n, miss, xmiss, xbar, std, ssp_p, ref dim_ssp_0, r_p, ref dim_r_0, out ncases, p_rinfo, p_rinfo_len, ref ifail); 

          if (ifail != 0) 
          {
              _p = "";
              String _p_p;
              _p_p = "g02bb";
              _pENC = new ASCIIEncoding();
              _sT = _pENC.GetString(p_rinfo);
              // The native message buffer is read as ASCII and split into tokens made of letters,
              // digits, '-', '.' and '+'. Token 1 selects the message, and tokens 3 and 4 carry
              // the reported values. The token count guards each branch, so an indexed token
              // always exists.
              _mC = Regex.Matches(_sT, "[a-zA-Z0-9---.\\+]+");
              _sF = _mC.Count;
              Int32  _ID;
              // -399 is handled before the token test, so this message is shown even when the
              // buffer holds too few tokens to parse.
              if (ifail == -399) 
              {
                  _p = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
              }
              else if (_sF > 2) 
              {
                  // Token 1 must be all digits for Int32.Parse to succeed. A parse failure here is
                  // caught below and reported as -9000, which replaces the native ifail.
                  _p = _mC[1].Value;
                  _ID = Int32.Parse(_p);
                  // Each branch needs the message code, the exact token count and the ifail value
                  // to agree. Any other combination leaves _p holding the raw code token.
                  if (((_p == "99994") && (_sF == 3)) && (ifail == 4)) 
                  {
                    _p = String.Format("After observations with missing values were omitted,\nno cases remained.");
                  }
                  else if (((_p == "99995") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array r = {0} and m = {1}.\n Constraint: first dimension of array r >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99996") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array ssp = {0} and m = {1}.\n Constraint: first dimension of array ssp >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99997") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99998") && (_sF == 4)) && (ifail == 2)) 
                  {
                    _p = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99999") && (_sF == 4)) && (ifail == 1)) 
                  {
                    _p = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99993") && (_sF == 3)) && (ifail == 5)) 
                  {
                    _p = String.Format("After observations with missing values were omitted,\nonly one case remained.");
                  }
              }
              // This is only a warning; execution goes on, and the outputs below are still copied
              // back when ifail is nonzero.
              PrintManager.Warning( "\n  Message \n" + _p  + "\n    Call to    " + _p_p  + " returned with ifail = " + ifail + "\n" );
          }
          // The output size checks run only after the native call, so an undersized ssp or r is
          // reported as -4000 after xbar and std have already been written.
          if (ssp.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (ssp.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (ssp.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Transpose back: ssp_p[j,i] becomes ssp[i,j]. Only the top-left m-by-m block of ssp is
          // written; any extra rows or columns keep their old values.
          if ((ssp.GetLength(0) > 0) && (ssp.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_ssp_1 = m;
                  for (_i = 0; _i < il_dim_ssp_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            ssp[_i, _j] = ssp_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // An empty r is accepted when m is 1. Otherwise r must be at least m by m.
          if (r.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (r.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (r.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // r is copied the same way as ssp. If ssp fails its size check, the throw skips this
          // copy and r is left untouched.
          if ((r.GetLength(0) > 0) && (r.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_r_1 = m;
                  for (_i = 0; _i < il_dim_r_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            r[_i, _j] = r_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // Routine ends normally
          return;
        }
        catch(ZentaraException _e)
        {
            {
                // Dimension errors raised in this method arrive here with ErrorNumber -4000. No
                // exception leaves the method; callers must test ifail.
                ifail = _e.ErrorNumber;
                String _p;
                _p = "g02bb";
                PrintManager.Warning( "\n  Message : " + _e.Message + "\n   Call to   " + _p + " returned with ifail " + ifail + "\n" );

                return;
            }
        }
        catch(Exception _e)
        {
            {
              // Any other exception, such as a failed parse or an allocation failure, is reported
              // as ifail = -9000 with the exception text.
              ifail = -9000;
              String _p;
              _p = "g02bb";
              PrintManager.Warning( "\n  Message : " + _e.Message + "\n    Call to   " + _p + " returned with ifail -9000, execution failed. " );
              return;
            }
        }
      }

      /// <summary>
      /// g02bc computes means, standard deviations, sums of squares and cross-products of deviations from means,
      /// and Pearson product-moment correlation coefficients for a set of data, omitting cases with missing values from only those calculations involving the variables for which the values are missing.
      /// </summary>
      ///<param name="n">
      /// <i>n</i> must be the number of observations. 
      ///</param>
      ///<param name="m">
      /// <i>m</i> must be the number of variables. 
      ///</param>
      ///<param name="x">
      /// must contain the <i>x</i><sub>ij</sub> value of variable j for observation i.
      ///</param>
      ///<param name="miss">
      /// if an element of <i>miss</i> is non-zero, the corresponding variable has missing values.
      ///</param>
      ///<param name="xmiss">
      /// if an element of <i>miss</i> is non-zero, the corresponding element of <i>xmiss</i> must 
      /// give the value which is to be regarded as missing for that variable.
      ///</param>
      ///<param name="xbar">
      /// contains the arithmetic mean <i>x</i><sup>-</sup><sub>j</sub> for the <i>j</i>th variable.
      ///</param>
      ///<param name="std">
      /// contains the standard deviation for the <i>j</i>th variable.
      ///</param>
      ///<param name="ssp">
      /// contains the sums of squares and cross-products of deviations from means.
      ///</param>
      ///<param name="r">
      /// contains the correlation coefficients.
      ///</param>
      ///<param name="ncases">
      /// gives the minimum number of cases used in the calculation of any of the sums of squares and cross-products.
      ///</param>
      ///<param name="cnt">
      /// contains the number of cases used in the calculation of each element.
      ///</param>
      ///<param name="ifail">
      ///  ifail = 0 unless the method detects an error (see [Error Indicators and Warnings]).
      ///</param>
      public static void g02bc(Int32 n, Int32 m, Double[,] x, Int32[] miss, Double[] xmiss, Double[] xbar, Double[] std, Double[,] ssp, Double[,] r, out Int32 ncases, Double[,] cnt, out Int32 ifail)
      {
        ncases = 0;
        ifail = 0;
        try 
        {
          // Routine Parameters
          Int32	icode;
          Double[,] xx;
          Int32  _i, _j;
          Int32 I_n;
          Int32 il_dim_x; // loop variable for Option dim_x with highest bound
          Int32 il_dim_ssp_1; // loop variable for Option dim_ssp_1 with highest bound
          Int32 il_dim_r_1; // loop variable for Option dim_r_1 with highest bound
          Int32 il_dim_cnt_1; // loop variable for Option dim_cnt_1 with highest bound
          Double[,] ssp_p;
          Double[,] r_p;
          Double[,] cnt_p;
          Int32 dim_r_0;
          Int32 dim_ssp_0;
          Int32 dim_cnt_0;
          String _p;
          ASCIIEncoding _pENC;
          String _sT;
          MatchCollection _mC;
          Int32 _sF;

          byte[] p_rinfo = new byte[200];
          // A 200-byte buffer that the native routine fills with a text message. Its length is
          // passed alongside it.
          Int32 p_rinfo_len = 200;
          p_rinfo_len = 200;

          icode = 1;
          // I_n is a copy of n, passed by reference as both the observation count and the leading
          // dimension of xx.
          I_n = n;
          dim_ssp_0 = m;
          dim_r_0 = m;
          // cnt is square like ssp and r, with leading dimension m. It holds the per-element case
          // counts.
          dim_cnt_0 = m;
          // An empty x is accepted when m is 1, and then no dimension checks run. Any other shape
          // must have at least n rows and m columns.
          if ((x.Length == 0) && (m == 1)) 
          {
          }
          else
          {
              if (x.GetLength(0) < I_n) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (x.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (I_n < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Column-major copy for the native code. For example, with n = 3 and m = 2, x[2,1] goes
          // to xx[1,2].
          xx = new Double[m, I_n];
          if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_x = I_n;
                  for (_i = 0; _i < il_dim_x; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            xx[_j, _i] = x[_i, _j];
                          }
                      }
                  }
              }
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_ssp_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_r_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_cnt_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000);
          }
          ssp_p = new Double[m, dim_ssp_0];
          r_p = new Double[m, dim_r_0];
          // Scratch outputs, including cnt_p, are allocated fresh and copied back only after the
          // call.
          cnt_p = new Double[m, dim_cnt_0];
          ifail = 1;

          // Pairwise version. ncases comes back as the smallest count in cnt, and cnt_p is m-by-m
          // with leading dimension dim_cnt_0.
          G02BCFT(ref icode, ref n, ref m, xx, ref I_n, miss, xmiss, xbar, std, ssp_p, ref dim_ssp_0, r_p, ref dim_r_0, out ncases, cnt_p, ref dim_cnt_0, p_rinfo, p_rinfo_len, ref ifail); 

          if (ifail != 0) 
          {
              _p = "";
              String _p_p;
              _p_p = "g02bc";
              _pENC = new ASCIIEncoding();
              _sT = _pENC.GetString(p_rinfo);
              // The native message buffer is read as ASCII and split into tokens. Token 1 selects
              // the message, and tokens 3 and 4 carry the reported values.
              _mC = Regex.Matches(_sT, "[a-zA-Z0-9---.\\+]+");
              _sF = _mC.Count;
              Int32  _ID;
              // -399 is handled before the token test, so this message is shown even when the
              // buffer holds too few tokens to parse.
              if (ifail == -399) 
              {
                  _p = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
              }
              else if (_sF > 2) 
              {
                  _p = _mC[1].Value;
                  _ID = Int32.Parse(_p);
                  // Here the code for a too-small cnt is what the deleting variants use for "no
                  // cases remained". Message codes are only meaningful together with the method.
                  if (((_p == "99994") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array cnt = {0} and m = {1}.\n Constraint: first dimension of array cnt >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99995") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array r = {0} and m = {1}.\n Constraint: first dimension of array r >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99996") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array ssp = {0} and m = {1}.\n Constraint: first dimension of array ssp >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99997") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99998") && (_sF == 4)) && (ifail == 2)) 
                  {
                    _p = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99999") && (_sF == 4)) && (ifail == 1)) 
                  {
                    _p = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99993") && (_sF == 3)) && (ifail == 4)) 
                  {
                    _p = String.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
                  }
              }
              // This is only a warning; the outputs below are still copied back when ifail is
              // nonzero.
              PrintManager.Warning( "\n  Message \n" + _p  + "\n    Call to    " + _p_p  + " returned with ifail = " + ifail + "\n" );
          }
          if (ssp.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (ssp.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (ssp.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Transpose back: ssp_p[j,i] becomes ssp[i,j], writing only the top-left m-by-m block.
          if ((ssp.GetLength(0) > 0) && (ssp.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_ssp_1 = m;
                  for (_i = 0; _i < il_dim_ssp_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            ssp[_i, _j] = ssp_p[_j, _i];
                          }
                      }
                  }
              }
          }
          if (r.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (r.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (r.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          if ((r.GetLength(0) > 0) && (r.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_r_1 = m;
                  for (_i = 0; _i < il_dim_r_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            r[_i, _j] = r_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // cnt is checked last, so a bad cnt is reported as -4000 after ssp and r have already
          // been filled.
          if (cnt.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (cnt.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (cnt.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // cnt is returned as Double values even though it holds counts.
          if ((cnt.GetLength(0) > 0) && (cnt.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_cnt_1 = m;
                  for (_i = 0; _i < il_dim_cnt_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            cnt[_i, _j] = cnt_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // Routine ends normally
          return;
        }
        catch(ZentaraException _e)
        {
            {
                // Dimension errors raised here arrive with ErrorNumber -4000. No exception leaves
                // the method.
                ifail = _e.ErrorNumber;
                String _p;
                _p = "g02bc";
                PrintManager.Warning( "\n  Message : " + _e.Message + "\n   Call to   " + _p + " returned with ifail " + ifail + "\n" );

                return;
            }
        }
        catch(Exception _e)
        {
            {
              // Any other exception, such as a failed parse, is reported as ifail = -9000.
              ifail = -9000;
              String _p;
              _p = "g02bc";
              PrintManager.Warning( "\n  Message : " + _e.Message + "\n    Call to   " + _p + " returned with ifail -9000, execution failed. " );
              return;
            }
        }
      }

      /// <summary>
      /// g02bd computes means, standard deviations, sums of squares and cross-products about zero,
      /// and correlation-like coefficients for a set of data. No check for missing values is made.
      /// </summary>
      ///<param name="n">
      /// <i>n</i> must be the number of observations. 
      ///</param>
      ///<param name="m">
      /// <i>m</i> must be the number of variables. 
      ///</param>
      ///<param name="x">
      /// must contain the <i>x</i><sub>ij</sub> value of variable j for observation i.
      ///</param>
      ///<param name="xbar">
      /// contains the arithmetic mean <i>x</i><sup>-</sup><sub>j</sub> for the <i>j</i>th variable.
      ///</param>
      ///<param name="std">
      /// contains the standard deviation for the <i>j</i>th variable.
      ///</param>
      ///<param name="sspz">
      /// contains the sums of squares and cross-products about zero.
      ///</param>
      ///<param name="rz">
      /// contains the correlation-like coefficients.
      ///</param>
      ///<param name="ifail">
      ///  ifail = 0 unless the method detects an error (see [Error Indicators and Warnings]).
      ///</param>
      public static void g02bd(Int32 n, Int32 m, Double[,] x, Double[] xbar, Double[] std, Double[,] sspz, Double[,] rz, out Int32 ifail)
      {
        // Without missing-value handling there is no ncases, so only ifail needs a default.
        ifail = 0;
        try 
        {
          // Routine Parameters
          Int32	icode;
          Double[,] xx;
          Int32  _i, _j;
          Int32 I_n;
          Int32 il_dim_x; // loop variable for Option dim_x with highest bound
          Int32 il_dim_sspz_1; // loop variable for Option dim_sspz_1 with highest bound
          Int32 il_dim_rz_1; // loop variable for Option dim_rz_1 with highest bound
          Double[,] sspz_p;
          Double[,] rz_p;
          Int32 dim_rz_0;
          Int32  dim_sspz_0;
          String _p;
          ASCIIEncoding _pENC;
          String _sT;
          MatchCollection _mC;
          Int32 _sF;

          byte[] p_rinfo = new byte[200];
          Int32 p_rinfo_len = 200;
          p_rinfo_len = 200;

          icode = 1;
          // I_n is a copy of n, passed by reference as both the observation count and the leading
          // dimension of xx.
          I_n = n;
          dim_sspz_0 = m;
          dim_rz_0 = m;
          // An empty x is accepted when m is 1. Otherwise x must be at least n by m.
          if ((x.Length == 0) && (m == 1)) 
          {
          }
          else
          {
              if (x.GetLength(0) < I_n) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (x.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (I_n < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Column-major copy for the native code. For example, with n = 3 and m = 2, x[2,1] goes
          // to xx[1,2].
          xx = new Double[m, I_n];
          if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_x = I_n;
                  for (_i = 0; _i < il_dim_x; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            xx[_j, _i] = x[_i, _j];
                          }
                      }
                  }
              }
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_sspz_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_rz_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
          }
          sspz_p = new Double[m, dim_sspz_0];
          rz_p = new Double[m, dim_rz_0];
          ifail = 1;

          // There are no miss or xmiss arrays here, so every value in x takes part. sspz and rz
          // are about zero, not about the means.
          G02BDFT(ref icode, ref n, ref m, xx, ref I_n, xbar, std, sspz_p, ref dim_sspz_0, rz_p, ref dim_rz_0, p_rinfo, p_rinfo_len, ref ifail); 

          if (ifail != 0) 
          {
              _p = "";
              String _p_p;
              _p_p = "g02bd";
              _pENC = new ASCIIEncoding();
              _sT = _pENC.GetString(p_rinfo);
              // Tokens are split as in the other methods: token 1 selects the message, and tokens
              // 3 and 4 carry the values.
              _mC = Regex.Matches(_sT, "[a-zA-Z0-9---.\\+]+");
              _sF = _mC.Count;
              Int32  _ID;
              // -399 is handled before the token test, so this message is shown even when the
              // buffer holds too few tokens.
              if (ifail == -399) 
              {
                  _p = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
              }
              else if (_sF > 2) 
              {
                  _p = _mC[1].Value;
                  _ID = Int32.Parse(_p);
                  // There is no missing-data branch here, since no cases are ever omitted.
                  if (((_p == "99995") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array rz = {0} and m = {1}.\n Constraint: first dimension of array rz >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99996") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array sspz = {0} and m = {1}.\n Constraint: first dimension of array sspz >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99997") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99998") && (_sF == 4)) && (ifail == 2)) 
                  {
                    _p = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99999") && (_sF == 4)) && (ifail == 1)) 
                  {
                    _p = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", _mC[3].Value);
                  }
              }
              // This is only a warning; sspz and rz are still copied back when ifail is nonzero.
              PrintManager.Warning( "\n  Message \n" + _p  + "\n    Call to    " + _p_p  + " returned with ifail = " + ifail + "\n" );
          }
          // An empty sspz is accepted when m is 1. Otherwise the check runs after the native call,
          // so an undersized array fails with -4000 after xbar and std are written.
          if (sspz.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (sspz.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (sspz.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Transpose back: sspz_p[j,i] becomes sspz[i,j], writing only the top-left m-by-m block.
          if ((sspz.GetLength(0) > 0) && (sspz.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_sspz_1 = m;
                  for (_i = 0; _i < il_dim_sspz_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            sspz[_i, _j] = sspz_p[_j, _i];
                          }
                      }
                  }
              }
          }
          if (rz.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (rz.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (rz.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // rz is copied the same way. A failed sspz check skips this copy.
          if ((rz.GetLength(0) > 0) && (rz.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_rz_1 = m;
                  for (_i = 0; _i < il_dim_rz_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            rz[_i, _j] = rz_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // Routine ends normally
          return;
        }
        catch(ZentaraException _e)
        {
            {
                // Dimension errors raised here arrive with ErrorNumber -4000. No exception leaves
                // the method.
                ifail = _e.ErrorNumber;
                String _p;
                _p = "g02bd";
                PrintManager.Warning( "\n  Message : " + _e.Message + "\n   Call to   " + _p + " returned with ifail " + ifail + "\n" );

                return;
            }
        }
        catch(Exception _e)
        {
            {
              // Any other exception is reported as ifail = -9000.
              ifail = -9000;
              String _p;
              _p = "g02bd";
              PrintManager.Warning( "\n  Message : " + _e.Message + "\n    Call to   " + _p + " returned with ifail -9000, execution failed. " );
              return;
            }
        }
      }

      /// <summary>
      /// g02be computes means, standard deviations, sums of squares and cross-products about zero,
      /// and correlation-like coefficients for a set of data, omitting completely any cases with missing values.
      /// </summary>
      ///<param name="n">
      /// <i>n</i> must be the number of observations. 
      ///</param>
      ///<param name="m">
      /// <i>m</i> must be the number of variables. 
      ///</param>
      ///<param name="x">
      /// must contain the <i>x</i><sub>ij</sub> value of variable j for observation i.
      ///</param>
      ///<param name="miss">
      /// if an element of <i>miss</i> is non-zero, the corresponding variable has missing values.
      ///</param>
      ///<param name="xmiss">
      /// if an element of <i>miss</i> is non-zero, the corresponding element of <i>xmiss</i> must 
      /// give the value which is to be regarded as missing for that variable.
      ///</param>
      ///<param name="xbar">
      /// contains the arithmetic mean <i>x</i><sup>-</sup><sub>j</sub> for the <i>j</i>th variable.
      ///</param>
      ///<param name="std">
      /// contains the standard deviation for the <i>j</i>th variable.
      ///</param>
      ///<param name="sspz">
      /// contains the sums of squares and cross-products about zero.
      ///</param>
      ///<param name="rz">
      /// contains the correlation-like coefficients.
      ///</param>
      ///<param name="ncases">
      /// gives the number of cases not omitted because of missing values.
      ///</param>
      ///<param name="ifail">
      ///  ifail = 0 unless the method detects an error (see [Error Indicators and Warnings]).
      ///</param>
      public static void g02be(Int32 n, Int32 m, Double[,] x, Int32[] miss, Double[] xmiss, Double[] xbar, Double[] std, Double[,] sspz, Double[,] rz, out Int32 ncases, out Int32 ifail)
      {
        // Out parameters get defaults first, so they hold defined values on every path.
        ncases = 0;
        ifail = 0;
        try 
        {
          // Routine Parameters
          Int32	icode;
          Double[,] xx;
          Int32  _i, _j;
          Int32 I_n;
          Int32 il_dim_x; // loop variable for Option dim_x with highest bound
          Int32 il_dim_sspz_1; // loop variable for Option dim_sspz_1 with highest bound
          Int32 il_dim_rz_1; // loop variable for Option dim_rz_1 with highest bound
          Double[,] sspz_p;
          Double[,] rz_p;
          Int32 dim_rz_0;
          Int32  dim_sspz_0;
          String _p;
          ASCIIEncoding _pENC;
          String _sT;
          MatchCollection _mC;
          Int32 _sF;

          byte[] p_rinfo = new byte[200];
          Int32 p_rinfo_len = 200;
          p_rinfo_len = 200;

          icode = 1;
          // I_n is a copy of n, passed by reference as both the observation count and the leading
          // dimension of xx.
          I_n = n;
          dim_sspz_0 = m;
          dim_rz_0 = m;
          // An empty x is accepted when m is 1. Otherwise x must be at least n by m.
          if ((x.Length == 0) && (m == 1)) 
          {
          }
          else
          {
              if (x.GetLength(0) < I_n) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (x.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (I_n < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Column-major copy for the native code. For example, with n = 3 and m = 2, x[2,1] goes
          // to xx[1,2].
          xx = new Double[m, I_n];
          if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_x = I_n;
                  for (_i = 0; _i < il_dim_x; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            xx[_j, _i] = x[_i, _j];
                          }
                      }
                  }
              }
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_sspz_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
          }
          if (m < 0) 
          {
              throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
          }
          if (dim_rz_0 < 0) 
          {
              throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
          }
          sspz_p = new Double[m, dim_sspz_0];
          rz_p = new Double[m, dim_rz_0];
          ifail = 1;

          // This is the case-wise version of the about-zero sums. ncases reports how many
          // observations survived the deletion.
          G02BEFT(ref icode, ref n, ref m, xx, ref I_n, miss, xmiss, xbar, std, sspz_p, ref dim_sspz_0, rz_p, ref dim_rz_0, out ncases, p_rinfo, p_rinfo_len, ref ifail); 

          if (ifail != 0) 
          {
              _p = "";
              String _p_p;
              _p_p = "g02be";
              _pENC = new ASCIIEncoding();
              _sT = _pENC.GetString(p_rinfo);
              // Tokens are split as in the other methods: token 1 selects the message, and tokens
              // 3 and 4 carry the values.
              _mC = Regex.Matches(_sT, "[a-zA-Z0-9---.\\+]+");
              _sF = _mC.Count;
              Int32  _ID;
              // -399 is handled before the token test, so this message is shown even when the
              // buffer holds too few tokens.
              if (ifail == -399) 
              {
                  _p = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
              }
              else if (_sF > 2) 
              {
                  _p = _mC[1].Value;
                  _ID = Int32.Parse(_p);
                  // "No cases" (ifail 4) and "one case" (ifail 5) are separate results here. Both
                  // leave too few observations for a standard deviation.
                  if (((_p == "99994") && (_sF == 3)) && (ifail == 4)) 
                  {
                    _p = String.Format("After observations with missing values were omitted,\nno cases remained.");
                  }
                  else if (((_p == "99995") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array rz = {0} and m = {1}.\n Constraint: first dimension of array rz >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99996") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array sspz = {0} and m = {1}.\n Constraint: first dimension of array sspz >= m.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99997") && (_sF == 5)) && (ifail == 3)) 
                  {
                    _p = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", _mC[3].Value, _mC[4].Value);
                  }
                  else if (((_p == "99998") && (_sF == 4)) && (ifail == 2)) 
                  {
                    _p = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99999") && (_sF == 4)) && (ifail == 1)) 
                  {
                    _p = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", _mC[3].Value);
                  }
                  else if (((_p == "99993") && (_sF == 3)) && (ifail == 5)) 
                  {
                    _p = String.Format("After observations with missing values were omitted,\nonly one case remained.");
                  }
              }
              // This is only a warning; the outputs are still copied back when ifail is nonzero.
              PrintManager.Warning( "\n  Message \n" + _p  + "\n    Call to    " + _p_p  + " returned with ifail = " + ifail + "\n" );
          }
          // An empty sspz is accepted when m is 1. Otherwise the check runs after the native call.
          if (sspz.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (sspz.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (sspz.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // Transpose back: sspz_p[j,i] becomes sspz[i,j], writing only the top-left m-by-m block.
          if ((sspz.GetLength(0) > 0) && (sspz.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_sspz_1 = m;
                  for (_i = 0; _i < il_dim_sspz_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            sspz[_i, _j] = sspz_p[_j, _i];
                          }
                      }
                  }
              }
          }
          if (rz.Length == 0 && m == 1) 
          {
          }
          else
          {
              if (rz.GetLength(0) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is less than the required value ", -4000);
              }
              if (rz.GetLength(1) < m) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is less than the required value ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  ", -4000);
              }
              if (m < 0) 
              {
                  throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  ", -4000);
              }
          }
          // rz is copied the same way. A failed sspz check skips this copy.
          if ((rz.GetLength(0) > 0) && (rz.GetLength(1) > 0)) 
          {
              {
                  // Fortran column major order maps to C# row major order by matrix transpositon.
                  il_dim_rz_1 = m;
                  for (_i = 0; _i < il_dim_rz_1; _i++) 
                  {
                      {
                          // Fortran column major order maps to C# row major order by matrix transpositon.
                          for (_j = 0; _j < m; _j++) 
                          {
                            rz[_i, _j] = rz_p[_j, _i];
                          }
                      }
                  }
              }
          }
          // Routine ends normally
          return;
        }
        catch(ZentaraException _e)
        {
            {
                // Dimension errors raised here arrive with ErrorNumber -4000. No exception leaves
                // the method.
                ifail = _e.ErrorNumber;
                String _p;
                _p = "g02be";
                PrintManager.Warning( "\n  Message : " + _e.Message + "\n   Call to   " + _p + " returned with ifail " + ifail + "\n" );

                return;
            }
        }
        catch(Exception _e)
        {
            {
              // Any other exception is reported as ifail = -9000.
              ifail = -9000;
              String _p;
              _p = "g02be";
              PrintManager.Warning( "\n  Message : " + _e.Message + "\n    Call to   " + _p + " returned with ifail -9000, execution failed. " );
              return;
            }
        }
      }



/* END OF FILE. */
    }
}
