/*
 * Wraps the native routine G02LAFT. It checks x and y and transposes them into work arrays, then
 * allocates transposed work arrays for the eight two-dimensional outputs and calls the routine.
 * Afterwards each result is copied back into the caller's row-major array. All sizes come from n,
 * ip, my and maxfac, held in local aliases such as irc, idt and idu that are passed by ref next to
 * their arrays. A nonzero ifail after the call becomes a readable warning built from tokens in the
 * 200-byte error buffer, and the copy-back still runs afterwards. Dimension failures throw
 * exceptions that the handlers turn into ifail -4000, and any other exception into -9000.
 */
using System;
using System.Text;

namespace TalteRia
{
    public static partial class G02
    {
/// <summary>
/// isx, xbar, ybar, xstd, ystd and xcv pass to the routine as they are; every two-dimensional array
/// crosses the call transposed. The caller's shapes are: x n by mx, y n by my, xres n by ip, yres n
/// by my, w and p ip by maxfac, t and u n by maxfac, c my by maxfac, and ycv maxfac by my.
/// </summary>
public static void g02la(int n, int mx, double[,] x, int[] isx, int ip, int my, double[,] y, double[] xbar, double[] ybar, int iscale, double[] xstd, double[] ystd, int maxfac, double[,] xres, double[,] yres, double[,] w, double[,] p, double[,] t, double[,] c, double[,] u, double[] xcv, double[,] ycv, out int ifail)
          {
              // Assigned first so the out parameter is set on every path, including when an
              // exception is thrown before the call.
              ifail = 0;
              try
              {
              byte[] errbuf = new byte[200];
              int errbuf_len = 200;
              // tdx is passed by ref as the routine's first argument.
              int tdx = 1;
              // Each size gets its own variable because each is passed by ref. ids, idy, irc, idc,
              // idt and iu all equal n; ip1 and ip2 equal ip; idyc equals my; and idu equals
              // maxfac. For example, n = 10, ip = 4, my = 2 and maxfac = 3.
              int ids = n;
              int idy = n;
              int irc = n;
              int idc = n;
              int ip1 = ip;
              int ip2 = ip;
              int idt = n;
              int idyc = my;
              int iu = n;
              int idu = maxfac;
              // This is an else-if chain, so the first failing test throws and the rest are
              // skipped. The tests are skipped entirely when x is empty and mx is 1. A negative n
              // or mx passes the "less than" tests, because GetLength is never negative, and
              // reaches the negative tests.
              if(x.Length == 0 && mx == 1) {}
                  else if (x.GetLength(0) < ids) throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                  else if (x.GetLength(1) < mx) throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(ids < 0) throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                  else if(mx < 0) throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
              // tx is mx by n. With n = 10 and mx = 5, x[9,4] lands in tx[4,9]. Columns of x
              // beyond mx are ignored, and an empty x leaves tx as zeros.
              double[,] tx = new double[mx, ids];
              if(x.GetLength(0)>0 && x.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < ids; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < mx; astmp_i1++)
                          tx[astmp_i1, astmp_i0] = x[astmp_i0, astmp_i1];
              // The caller's y must have at least n rows and my columns, unless it is empty and my
              // is 1.
              if(y.Length == 0 && my == 1) {}
                  else if (y.GetLength(0) < idy) throw new ZentaraException("Invalid dimension for array y : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(y.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array y : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(idy < 0) throw new ZentaraException("Invalid dimension for array y : Supplied value for the first dimension is negative  ", -4000);
                  else if(my < 0) throw new ZentaraException("Invalid dimension for array y : Supplied value for the second dimension is negative  ", -4000);
              // ty is my by n, the transpose of the caller's leading n rows and my columns of y.
              double[,] ty = new double[my, idy];
              if(y.GetLength(0)>0 && y.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < idy; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < my; astmp_i1++)
                          ty[astmp_i1, astmp_i0] = y[astmp_i0, astmp_i1];
              #region dimension condition error
              // These checks run before allocation because new double[a, b] throws on a negative
              // size; here it becomes a named ZentaraException instead of a generic overflow.
              if(ip < 0) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the first dimension is negative  ", -4000);
              if(irc < 0) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the second dimension is negative  ", -4000);
              if(my < 0) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the first dimension is negative  ", -4000);
              if(idc < 0) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the second dimension is negative  ", -4000);
              if(maxfac < 0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ", -4000);
              if(ip1 < 0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ", -4000);
              if(maxfac < 0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is negative  ", -4000);
              if(ip2 < 0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is negative  ", -4000);
              if(maxfac < 0) throw new ZentaraException("Invalid dimension for array t : Supplied value for the first dimension is negative  ", -4000);
              if(idt < 0) throw new ZentaraException("Invalid dimension for array t : Supplied value for the second dimension is negative  ", -4000);
              if(maxfac < 0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
              if(idyc < 0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
              if(maxfac < 0) throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
              if(iu < 0) throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
              if(my < 0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the first dimension is negative  ", -4000);
              if(idu < 0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the second dimension is negative  ", -4000);
              #endregion
              // With n = 10, ip = 4, my = 2 and maxfac = 3, the work arrays are: txres 4 by 10,
              // tyres 2 by 10, tw and tp 3 by 4, tt and tu 3 by 10, tc 3 by 2, and tycv 2 by 3.
              double[,] txres = new double[ip, irc];
              double[,] tyres = new double[my, idc];
              double[,] tw = new double[maxfac, ip1];
              double[,] tp = new double[maxfac, ip2];
              double[,] tt = new double[maxfac, idt];
              double[,] tc = new double[maxfac, idyc];
              double[,] tu = new double[maxfac, iu];
              double[,] tycv = new double[my, idu];
              // Set to 1 and passed by ref, so the routine's own value decides whether an error
              // message is built.
              ifail = 1;
              // Along with the data, the call takes PrintManager.Message and PrintManager's
              // delegate object, and every work array is followed by its by-ref size alias.
              G02LAFT(ref tdx, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref mx, tx, ref ids, isx, ref ip, ref my, ty, ref idy, xbar, ybar, ref iscale, xstd, ystd, ref maxfac, txres, ref irc, tyres, ref idc, tw, ref ip1, tp, ref ip2, tt, ref idt, tc, ref idyc, tu, ref iu, xcv, tycv, ref idu, errbuf, errbuf_len, ref ifail);
              if(ifail != 0)
              {
                  string ErrorString = "";
                  string inputStr = "g02la";
                  System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                  // NUL characters from the unused tail of the buffer match nothing in the regex
                  // below, so only the written message is tokenised.
                  string errStr = enc.GetString(errbuf);
                  // Tokens are runs of letters, digits, '-', '.' and '+'. Token 1 is read as the
                  // code and tokens 3 and 4 as values, so code "15" with five tokens reports
                  // maxfac and ip from tokens 3 and 4.
                  System.Text.RegularExpressions.MatchCollection matchColl = System.Text.RegularExpressions.Regex.Matches(errStr, @"[a-zA-Z0-9---.\+]+");
                  int errStrLen = matchColl.Count;
			      // The -399 case is decided by ifail alone, before the buffer is looked at.
			      if (@ifail == -399)
			          ErrorString = string.Format( "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" );
                  else if (errStrLen > 2)
                  {
                      // int.Parse throws a FormatException if token 1 is not an integer, and the
                      // general handler then turns that into -9000.
                      string errCode = matchColl[1].Value;
                      int errCodeInt = int.Parse(errCode);
                      // The -999 case is tested before the code-specific cases and needs exactly
                      // three tokens, whatever the code. Every other case needs its code, its
                      // token count and its ifail to match together.
                      if (((@ifail == -999)) && (errStrLen == 3))
                          ErrorString = string.Format("An internal error has occurred in this method .\nCheck the method call and any array sizes.\nIf the call is correct then please contact Examplesoft for assistance.");
                      else if ((errCode == "1") && (@ifail == 1) && (errStrLen == 4)) ErrorString = string.Format("On entry, n = {0}.\n Constraint: n > 1.", matchColl[3].Value);
                      else if ((errCode == "2") && (@ifail == 1) && (errStrLen == 4)) ErrorString = string.Format("On entry, mx = {0}.\n Constraint: mx > 1.", matchColl[3].Value);
                      else if ((errCode == "4") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "5") && (@ifail == 1) && (errStrLen == 4)) ErrorString = string.Format("On entry, element {0} of isx is invalid.", matchColl[3].Value);
                      else if ((errCode == "6") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, ip = {0} and mx = {1}.\n Constraint: 1 < ip <= mx.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "7") && (@ifail == 1) && (errStrLen == 4)) ErrorString = string.Format("On entry, my = {0}.\n Constraint: my >= 1.", matchColl[3].Value);
                      else if ((errCode == "9") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array y = {0} and n = {1}.\n Constraint: first dimension of array y >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "12") && (@ifail == 1) && (errStrLen == 4)) ErrorString = string.Format("On entry, iscale = {0}.\n Constraint: iscale = -1 , 1.", matchColl[3].Value);
                      else if ((errCode == "15") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, maxfac = {0} and ip = {1}.\n Constraint: 1 <= maxfac <= ip.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "17") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array xres = {0} and n = {1}.\n Constraint: first dimension of array xres >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "19") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array yres = {0} and n = {1}.\n Constraint: first dimension of array yres >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "21") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array w = {0} and ip = {1}.\n Constraint: first dimension of array w >= ip.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "23") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array p = {0} and ip = {1}.\n Constraint: first dimension of array p >= ip.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "25") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array t = {0} and n = {1}.\n Constraint: first dimension of array t >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "27") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array c = {0} and my = {1}.\n Constraint: first dimension of array c >= my.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "29") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array u = {0} and n = {1}.\n Constraint: first dimension of array u >= n.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "32") && (@ifail == 2) && (errStrLen == 5)) ErrorString = string.Format("On entry, first dimension of array ycv = {0} and\n maxfac = {1}.\n Constraint: first dimension of array ycv >= maxfac.", matchColl[3].Value, matchColl[4].Value);
                      else if ((errCode == "66") && (@ifail == 3) && (errStrLen == 5)) ErrorString = string.Format("On entry, ip is not equal to the sum of isx elements:\n ip = {0}, sum( isx) = {1}.", matchColl[3].Value, matchColl[4].Value);
                  }
                  // When no case matches, for example a code missing from the list, the warning
                  // still shows the ifail with an empty message. Execution then goes on to the
                  // copy-back.
                  PrintManager.Warning("\n  Message \n" + ErrorString + "\n    Call to    " + inputStr + " returned with ifail = " + @ifail + "\n");
              }
              // The caller's xres must have at least n rows (irc) and ip columns. With n = 10 and
              // ip = 4 that is 10 by 4, and the tests are skipped when xres is empty and ip is 1.
              if(xres.Length == 0 && ip == 1) { }
                  else if (xres.GetLength(0) < irc) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the first dimension is less than the required value ", -4000);
                  else if (xres.GetLength(1) < ip) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(irc < 0) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the first dimension is negative  ", -4000);
                  else if(ip < 0) throw new ZentaraException("Invalid dimension for array xres : Supplied value for the second dimension is negative  ", -4000);
              // Writes txres[j,i] into xres[i,j] for the leading n rows and ip columns; any
              // further elements of xres are left unchanged.
              if(xres.GetLength(0)>0 && xres.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < irc; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < ip; astmp_i1++)
                          xres[astmp_i0, astmp_i1] = txres[astmp_i1, astmp_i0];
              // The caller's yres must be at least n by my (idc by my), for example 10 by 2,
              // unless it is empty and my is 1.
              if(yres.Length == 0 && my == 1) { }
                  else if(yres.GetLength(0) < idc) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(yres.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(idc < 0) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the first dimension is negative  ", -4000);
                  else if(my < 0) throw new ZentaraException("Invalid dimension for array yres : Supplied value for the second dimension is negative  ", -4000);
              // Copies tyres back transposed; this is skipped when yres has no rows or columns.
              if(yres.GetLength(0)>0 && yres.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < idc; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < my; astmp_i1++)
                          yres[astmp_i0, astmp_i1] = tyres[astmp_i1, astmp_i0];
              // The caller's w must be at least ip by maxfac, for example 4 by 3, unless it is
              // empty and maxfac is 1.
              if(w.Length == 0 && maxfac == 1) { }
                  else if(w.GetLength(0) < ip1) throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(w.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(ip1 < 0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ", -4000);
                  else if(maxfac < 0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ", -4000);
              // Each column of the caller's w is filled from one row of tw.
              if(w.GetLength(0)>0 && w.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < ip1; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < maxfac; astmp_i1++)
                          w[astmp_i0, astmp_i1] = tw[astmp_i1, astmp_i0];
              // p has the same required shape as w: at least ip by maxfac.
              if(p.Length == 0 && maxfac == 1) { }
                  else if(p.GetLength(0) < ip2) throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(p.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(ip2 < 0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is negative  ", -4000);
                  else if(maxfac < 0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is negative  ", -4000);
              // Copies tp back transposed; this is skipped when p has no rows or columns.
              if(p.GetLength(0)>0 && p.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < ip2; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < maxfac; astmp_i1++)
                          p[astmp_i0, astmp_i1] = tp[astmp_i1, astmp_i0];
              // The caller's t must be at least n by maxfac, for example 10 by 3.
              if(t.Length == 0 && maxfac == 1) { }
                  else if(t.GetLength(0) < idt) throw new ZentaraException("Invalid dimension for array t : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(t.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array t : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(idt < 0) throw new ZentaraException("Invalid dimension for array t : Supplied value for the first dimension is negative  ", -4000);
                  else if(maxfac < 0) throw new ZentaraException("Invalid dimension for array t : Supplied value for the second dimension is negative  ", -4000);
              // Copies tt back transposed, for the leading n rows and maxfac columns.
              if(t.GetLength(0)>0 && t.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < idt; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < maxfac; astmp_i1++)
                          t[astmp_i0, astmp_i1] = tt[astmp_i1, astmp_i0];
              // The caller's c must be at least my by maxfac, for example 2 by 3.
              if(c.Length == 0 && maxfac == 1) { }
                  else if(c.GetLength(0) < idyc) throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(c.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(idyc < 0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                  else if(maxfac < 0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
              // Copies tc back transposed; this is skipped when c has no rows or columns.
              if(c.GetLength(0)>0 && c.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < idyc; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < maxfac; astmp_i1++)
                          c[astmp_i0, astmp_i1] = tc[astmp_i1, astmp_i0];
              // The caller's u must be at least n by maxfac, for example 10 by 3.
              if(u.Length == 0 && maxfac == 1) { }
                  else if(u.GetLength(0) < iu) throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(u.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(iu < 0) throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
                  else if(maxfac < 0) throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
              // Copies tu back transposed, for the leading n rows and maxfac columns.
              if(u.GetLength(0)>0 && u.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < iu; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < maxfac; astmp_i1++)
                          u[astmp_i0, astmp_i1] = tu[astmp_i1, astmp_i0];
              // The caller's ycv must be at least maxfac by my, for example 3 by 2. Its tests are
              // skipped when ycv is empty and my is 1, not maxfac.
              if(ycv.Length == 0 && my == 1) { }
                  else if(ycv.GetLength(0) < idu) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the first dimension is less than the required value ", -4000);
                  else if(ycv.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the second dimension is less than the required value ", -4000);
                  else if(idu < 0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the first dimension is negative  ", -4000);
                  else if(my < 0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the second dimension is negative  ", -4000);
              // This is the last copy-back. It is skipped when ycv has no rows or columns, and it
              // only runs if every earlier output check passed.
              if(ycv.GetLength(0)>0 && ycv.GetLength(1)>0)
                  for (int astmp_i0 = 0; astmp_i0 < idu; astmp_i0++) 
                      for (int astmp_i1 = 0; astmp_i1 < my; astmp_i1++)
                          ycv[astmp_i0, astmp_i1] = tycv[astmp_i1, astmp_i0];
          }
          catch(ZentaraException nage)
          {
              // The exception's ErrorNumber becomes ifail; all the dimension checks in this method
              // use -4000.
              ifail = nage.ErrorNumber;
              string inputStr = "g02la";
              PrintManager.Warning("\n  Message : " + nage.Message + "\n   Call to   " + inputStr + " returned with ifail " + ifail + "\n");
      }
      catch (Exception ex)
      {
          // Any other exception, such as a failed allocation or a non-numeric code token, is
          // reported as -9000.
          ifail = -9000;
          string inputStr = "g02la";
          PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + inputStr + " returned with ifail -9000, execution failed. ");
      }
  }
    }
}
