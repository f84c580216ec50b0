using System;
using System.Text.RegularExpressions;

namespace TalteRia
{
  /// <summary>
  /// ZENTARA C# wrapper definition g02bj.<para></para>
  /// <pre>
  /// g02bj computes means, standard deviations, sums of squares and
  /// cross-products and correlation coefficients for a set of data,
  /// omitting cases with missing values.
  /// </pre></summary>
  public static partial class G02
  {

    #region ZENTARA Wrapper dllimport

    /// <summary>
    /// Every argument is passed by reference or as an array, and the error text comes back through
    /// a caller-owned byte buffer whose length is passed beside it, so the native side never
    /// allocates anything the managed side must free.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "G02BJFT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
      CharSet = System.Runtime.InteropServices.CharSet.Ansi, PreserveSig = true)]
    private static extern
       void  G02BJFT(ref int sorder,ref int n,ref int m,[System.Runtime.InteropServices.In] double[,] x,ref int ldx,
      [System.Runtime.InteropServices.In] int[] miss,[System.Runtime.InteropServices.In] double[] xmiss,ref int nvars,
      [System.Runtime.InteropServices.In] int[] kvar,[System.Runtime.InteropServices.Out] double[] xbar,[System.Runtime.InteropServices.Out] double[] std,
      [System.Runtime.InteropServices.Out] double[,] ssp,ref int ldssp,[System.Runtime.InteropServices.Out] double[,] r,ref int ldr,
      out int ncases,[System.Runtime.InteropServices.Out] double[,] cnt,ref int ldcnt,byte[] errbuf, int errbuf_len , ref int ifail);
    #endregion

    /// <summary>
    /// function g02bj (g02bjf)<para></para>
    /// <b> 
    /// g02bj computes means, standard deviations, sums of squares and
    /// cross-products and correlation coefficients for a set of data,
    /// omitting cases with missing values.
    /// 
    /// </b></summary>
    /// <param name="n">
    /// On entry: <c>n</c>, the number of cases in the sample.
    /// <br></br>Constraint: <c>n</c> ≥ 2.
    /// </param>
    /// <param name="m">
    /// On entry: <c>m</c>, the number of variables in the data.
    /// <br></br>Constraint: <c>m</c> ≥ 2.
    /// </param>
    /// <param name="x">
    /// On entry: the data values for case i and variable j, for i = 1,2,…,n, and j = 1,2,…,m.
    /// </param>
    /// <param name="miss">
    /// On entry: <c>miss[j-1]</c> indicates if xmiss is to be used, for j = 1,2,…,m.
    /// <br></br><c>miss[j-1]</c> = 1
    /// <br></br>Missing value for variable j signified by xmiss[j-1].
    /// <br></br><c>miss[j-1]</c> ≥ 0 or <c>miss[j-1]</c> = -1
    /// <br></br>No missing value for variable j.
    /// <br></br><c>miss[j-1]</c> = -2, -3 or -4
    /// <br></br>Smaller than <c>miss[j-1]</c> smaller than or equal to xmiss[j-1].
    /// <br></br><c>miss[j-1]</c> = -5, -6 or -7
    /// <br></br>Greater than or equal to <c>miss[j-1]</c> greater than xmiss[j-1].
    /// <br></br><c>miss[j-1]</c> = -2 or -5
    /// <br></br>Only one value is considered missing.
    /// <br></br><c>miss[j-1]</c> = -3 or -6
    /// <br></br>Two values are considered missing.
    /// <br></br><c>miss[j-1]</c> =· -4 or -7
    /// <br></br>A range of values is considered missing.
    /// </param>
    /// <param name="xmiss">
    /// On entry: <c>xmiss[j-1]</c> must be given values as detailed under <c>miss[j-1]</c> above, for j = 1,2,…,m.
    /// </param>
    /// <param name="nvars">
    /// On entry: the number of variables to be used in the calculations.
    /// <br></br>Variable j will be used in the calculations if <c>kvar[j-1]</c> > 0, for j = 1,2,…,m.
    /// <br></br>Constraint: <c>nvars</c> ≥ 2 and <c>nvars</c> ≤ m.
    /// </param>
    /// <param name="kvar">
    /// On entry: <c>kvar[i]</c>, for i = 0,1,…,m-1, indicates whether variable (i + 1) is to be included in the analysis as follows:<br></br><c>kvar[i]</c> = 0<br></br>Omit variable (i + 1),  <c>kvar[i]</c> > 0<br></br>Include variable (i + 1).Constraint: <c>kvar[i]</c> ≥ 0 and <c>kvar[i]</c> ≤ m, for i = 1,2,…,m and exactly <c>nvars</c> components must be greater than zero. 
    /// </param>
    /// <param name="xbar">
    /// On exit: <c>xbar[i]</c> contains the mean of the <c>i</c>th variable identified by <c>kvar[j-1]</c> = <c>i</c>, for i = 1,2,…,<c>nvars</c>, computed from those observations that contain no missing values for any of the selected variables.
    /// </param>
    /// <param name="std">
    /// On exit: <c>std[i]</c> contains the standard deviation of the <c>i</c>th variable identified by <c>kvar[j-1]</c> = <c>i</c>, for i = 1,2,…,<c>nvars</c>, computed from those observations that contain no missing values for any of the selected variables.
    /// </param>
    /// <param name="ssp">
    /// On exit: <c>ssp[i-1, j-1]</c> contains sum of squares and cross products about the mean for variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i = 1,2,…,<c>nvars</c>;j = 1,2,…,<c>nvars</c> computed from those observations that contain no missing values for any of the selected variables.
    /// </param>
    /// <param name="r">
    /// On exit: <c>r[i-1, j-1]</c> contains the product moment correlation coefficient between variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i = 1,2,…,<c>nvars</c>;j = 1,2,…,<c>nvars</c>.
    /// </param>
    /// <param name="ncases">
    /// On exit: the number of cases actually used in the calculations (i.e., the number of cases which have no missing values for all the <c>nvars</c> variables in use).
    /// </param>
    /// <param name="cnt">
    /// On exit: <c>cnt[i-1, j-1]</c> contains the number of pairs of observations contributing to <c>ssp[i-1, j-1]</c> and <c>r[i-1, j-1]</c> thus taking into account missing values, for i = 1,2,…,<c>nvars</c>;j = 1,2,…,<c>nvars</c>.
    /// </param>
    /// <param name="ifail">
    /// On exit: <c>ifail = 0</c> unless the method detects an error (see [Error Indicators and Warnings]).
    /// </param>
    public static void g02bj(int n, int m, double[,] x, int[] miss, double[] xmiss, int nvars, int[] kvar,
       double[] xbar, double[] std, double[,] ssp, double[,] r, out int ncases, double[,] cnt, out int ifail)
    {
      // Out parameters must be assigned before any exit, including the catch paths, so both start
      // at zero here and are overwritten later.
      ncases = 0;ifail = 0;
      // Local Variables 
      byte[] errbuf;
      // This length must match the size of errbuf, since it is the only bound the native routine
      // gets for writing its message.
      int errbuf_len;
      int sorder;
      int ldx;
      int ldssp;
      int ldr;
      int ldcnt;
      double[,] x_local;
      int i,j;
      double[,] ssp_local;
      double[,] r_local;
      double[,] cnt_local;
      string curProc,errorNum;
      System.Text.ASCIIEncoding asciiEncoding1;
      string errString;
      MatchCollection matchString;
      int nCount;
      string ErrorMsg;
      int ErrNum;
      try {
      // Memory Allocation.
      errbuf = new byte[200];
      errbuf_len = 200;
      // Passed to the native routine as a storage-order flag alongside the transposed copies built
      // below.
      sorder = 1;
      // The leading dimensions equal the counts (n rows of x, nvars rows of each output), so the
      // native routine sees tightly packed matrices with no padding.
      ldx = n;
      ldssp = nvars;
      ldr = nvars;
      ldcnt = nvars;
      /* Matrix bound checking */
      if( (x.Length==0)&&(m==1))
      {
      }
      else
      {
        // A caller's x may be larger than n by m; only the leading n by m block is read, so extra
        // rows or columns are ignored, not rejected.
        if( x.GetLength(0)<ldx)
        {
          throw new ZentaraException($"Invalid dimension for array x : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( x.GetLength(1)<m)
        {
          throw new ZentaraException($"Invalid dimension for array x : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldx<0 )
        {
          throw new ZentaraException($"Invalid dimension for array x : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( m<0)
        {
          throw new ZentaraException($"Invalid dimension for array x : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      // The copy is laid out variable by variable (m by n), the transpose of the caller's
      // case-by-variable layout, so that the native routine sees it in the order it reads.
      x_local = new double[m,ldx];

      // An empty x is only let through by the bound check when m is 1, and then the transpose loop
      // is skipped and x_local stays zero-filled.
      if((x.GetLength(0)>0)&&(x.GetLength(1)>0))
      {
                
          for(i = 0; i < ldx; i++){
          for(j = 0; j < m; j++){
          x_local[j,i] = x[i, j];
      }
      }
      }
      // ldssp, ldr and ldcnt all equal nvars, so these checks reject only a negative nvars before
      // it is used as an array size below.
      if( ldssp<0 )
      {
        throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the first dimension is negative  " ,-4000);
      }
      if( ldssp<0 )
      {
        throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the second dimension is negative  " ,-4000);
      }

      if( ldr<0 )
      {
        throw new ZentaraException($"Invalid dimension for array r : Supplied value for the first dimension is negative  " ,-4000);
      }
      if( ldr<0 )
      {
        throw new ZentaraException($"Invalid dimension for array r : Supplied value for the second dimension is negative  " ,-4000);
      }

      if( ldcnt<0 )
      {
        throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the first dimension is negative  " ,-4000);
      }

      if( ldcnt<0 )
      {
        throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the second dimension is negative  " ,-4000);
      }
      // The output scratch matrices are transposed (nvars by leading dimension) to match the
      // native layout, and are copied back into the caller's arrays after the call.
      ssp_local = new double[nvars,ldssp];

      r_local = new double[nvars,ldr];

      cnt_local = new double[nvars,ldcnt];
      // ifail goes in as 1 and is read back as the native routine's error code; any nonzero value
      // on return leads to the message decoding below.
      ifail = 1;
      // ZentaraWrapper 
      G02BJFT(ref sorder,ref n,ref m,x_local,ref ldx,miss,xmiss,ref nvars,kvar,xbar,std,ssp_local,ref ldssp,r_local,ref ldr,out ncases,cnt_local,ref ldcnt,errbuf,errbuf_len,ref ifail);
      if(ifail != 0 )
      {
        errString = "";
        curProc = "g02bj";
        asciiEncoding1 = new System.Text.ASCIIEncoding();
        // The buffer holds a short ASCII message whose tokens are pulled out by the regex;
        // trailing zero bytes fall outside the character class and add no tokens.
        errorNum = asciiEncoding1.GetString(errbuf);
        // The class covers letters, digits, '.', '+' and the range '-' to '-', i.e. the hyphen;
        // tokens are runs of those. Token 1 is the message code, and tokens from index 3 on are
        // the reported values.
        matchString = Regex.Matches(errorNum, @"[a-zA-Z0-9---.\+]+");
        nCount = matchString.Count;
        // A licence failure is reported by its ifail value alone, before any message parsing.
        if(ifail == -399)
        {
          errString =string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(nCount > 2 )
        {
        ErrorMsg = matchString[1].Value;
        // int.Parse throws on a non-numeric token; that case lands in the general catch and turns
        // the result into ifail -9000.
        ErrNum = int.Parse(ErrorMsg);
        // A message is matched only when code, token count and ifail all agree, so an unexpected
        // buffer still gets the warning below, with no explanatory text.
        if((ErrorMsg=="99992")&&(nCount == 3)&&(ifail==5))
        {
          errString =string.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
        }
        else if((ErrorMsg=="99993")&&(nCount == 6)&&(ifail==4))
        {
          // Six tokens: the values at 3, 4 and 5 are the offending index, its kvar entry and m.
          errString =string.Format("On entry, I_vardef = " + matchString[3].Value + ", kvar[(I_vardef)-1] = " + matchString[4].Value + " and\n m = " + matchString[5].Value + ".\n Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m.");
        }
        else if((ErrorMsg=="99994")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array cnt = " + matchString[3].Value + " and nvars = " + matchString[4].Value + ".\n Constraint: first dimension of array cnt >= nvars");
        }
        else if((ErrorMsg=="99995")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array r = " + matchString[3].Value + " and nvars = " + matchString[4].Value + ".\n Constraint: first dimension of array r >= nvars.");
        }
        else if((ErrorMsg=="99996")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array ssp = " + matchString[3].Value + " and nvars = " + matchString[4].Value + ".\n Constraint: first dimension of array ssp >= nvars.");
        }
        else if((ErrorMsg=="99997")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array x = " + matchString[3].Value + " and n = " + matchString[4].Value + ".\n Constraint: first dimension of array x >= n.");
        }
        else if((ErrorMsg=="99998")&&(nCount == 5)&&(ifail==2))
        {
          errString =string.Format("On entry, nvars = " + matchString[3].Value + " and m = " + matchString[4].Value + ".\n Constraint: nvars >= 2 and nvars <= m.");
        }
        else if((ErrorMsg=="99999")&&(nCount == 4)&&(ifail==1))
        {
          errString =string.Format("On entry, n = " + matchString[3].Value + ".\n Constraint: n >= 2.");
        }
        }
        // Native errors are only reported as warnings; execution goes on to copy the outputs back,
        // so partial results still reach the caller with the nonzero ifail.
        PrintManager.Warning("\n  Message " + "\n"+errString + "\n    Call to    " +curProc+ " returned with ifail = "+ifail+"\n");
      }
      //Matrix bound checking
      if((ssp.Length==0)&&(nvars==1))
      {
      }
      else
      {
        // Output arrays are checked only after the native call, so an undersized ssp, r or cnt
        // causes a -4000 exception after the computation has already run.
        if( ssp.GetLength(0)<ldssp)
        {
          throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( ssp.GetLength(1)<nvars)
        {
          throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldssp<0 )
        {
          throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( nvars< 0)
        {
          throw new ZentaraException($"Invalid dimension for array ssp : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      // The copy back reverses the earlier transpose: ssp_local[j,i] (nvars by nvars) lands at
      // ssp[i,j]. Only the leading block is written, and any extra caller rows or columns are left
      // untouched.
      if((ssp.GetLength(0)>0)&&(ssp.GetLength(1)>0))
      {
                
          for(i = 0; i < ldssp; i++){
          for(j = 0; j < nvars; j++){
          ssp[i,j] = ssp_local[j, i];
      }
      }
      }
      //Matrix bound checking
      if((r.Length==0)&&(nvars==1))
      {
      }
      else
      {
        if( r.GetLength(0)<ldr)
        {
          throw new ZentaraException($"Invalid dimension for array r : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( r.GetLength(1)<nvars)
        {
          throw new ZentaraException($"Invalid dimension for array r : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldr<0 )
        {
          throw new ZentaraException($"Invalid dimension for array r : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( nvars< 0)
        {
          throw new ZentaraException($"Invalid dimension for array r : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      if((r.GetLength(0)>0)&&(r.GetLength(1)>0))
      {
                
          for(i = 0; i < ldr; i++){
          for(j = 0; j < nvars; j++){
          r[i,j] = r_local[j, i];
      }
      }
      }
      //Matrix bound checking
      if((cnt.Length==0)&&(nvars==1))
      {
      }
      else
      {
        if( cnt.GetLength(0)<ldcnt)
        {
          throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( cnt.GetLength(1)<nvars)
        {
          throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldcnt<0 )
        {
          throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( nvars<0)
        {
          throw new ZentaraException($"Invalid dimension for array cnt : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      if((cnt.GetLength(0)>0)&&(cnt.GetLength(1)>0))
      {
                
          for(i = 0; i < ldcnt; i++){
          for(j = 0; j < nvars; j++){
          // cnt is copied back last; an exception raised while checking r leaves cnt without the
          // native counts.
          cnt[i,j] = cnt_local[j, i];
      }
      }
      }
      }
      catch(ZentaraException e)
      {
      // Wrapper-side validation failures carry their own error number (-4000 for the dimension
      // checks), which becomes the returned ifail.
      ifail = e.ErrorNumber;
      curProc = "g02bj";
      PrintManager.Warning("\n  Message : " + e.Message+ "\n   Call to   " + curProc + " returned with ifail " + ifail +"\n");
      }
      catch(Exception e1)
      {
      // Any other exception, such as a failed DLL load or a parse failure, is reported as ifail
      // -9000, and the outputs are left as far as they had been filled.
      ifail = -9000;
      curProc = "g02bj";
      PrintManager.Warning("\n  Message : " + e1.Message+ "\n    Call to   " + curProc + " returned with ifail -9000, execution failed. " );
      }
    }
    // G02BJ
  }
}
