using System;
using System.Text.RegularExpressions;

namespace TalteRia
{
  /// <summary>
  /// ZENTARA C# wrapper definition g02bk.<para></para>
  /// <pre>
  /// g02bk computes means, standard deviations, sums of squares and
  /// cross-products and correlation coefficients for a subset of variables.
  /// </pre></summary>
  public static partial class G02
  {

    #region ZENTARA Wrapper dllimport

    /// <summary>
    /// Same entry layout as the routine above, but with no missing-value arrays, no case count and
    /// no count matrix.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "G02BKFT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
      CharSet = System.Runtime.InteropServices.CharSet.Ansi, PreserveSig = true)]
    private static extern
       void  G02BKFT(ref int sorder,ref int n,ref int m,[System.Runtime.InteropServices.In] double[,] x,ref int ldx,
      ref int nvars,[System.Runtime.InteropServices.In] int[] kvar,[System.Runtime.InteropServices.Out] double[] xbar,[System.Runtime.InteropServices.Out] double[] std,
      [System.Runtime.InteropServices.Out] double[,] sspz,ref int ldsspz,[System.Runtime.InteropServices.Out] double[,] rz,ref int ldrz,
      byte[] errbuf, int errbuf_len , ref int ifail);
    #endregion

    /// <summary>
    /// function g02bk (g02bkf)<para></para>
    /// <b> 
    /// g02bk computes means, standard deviations, sums of squares and
    /// cross-products and correlation coefficients for a subset of variables.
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
    /// <param name="nvars">
    /// On entry: the number of variables to be used in the calculations.
    /// <br></br>Variable j will be used in the calculations if <c>kvar[j-1]</c> > 0, for j = 1,2,…,m.
    /// <br></br>Constraint: <c>nvars</c> ≥ 2 and <c>nvars</c> ≤ m.
    /// </param>
    /// <param name="kvar">
    /// On entry: <c>kvar[i]</c>, for i = 0,1,…,m-1, must be set as follows:<br></br><c>kvar[i]</c> = 0Omit variable (i + 1).<br></br><c>kvar[i]</c> > 0Include variable (i + 1).Constraint: <c>kvar[i]</c> ≥ 0 and <c>kvar[i]</c> ≤ m, for i = 0,1,…,m-1 and exactly nvars components of <c>kvar</c> must be greater than zero. 
    /// </param>
    /// <param name="xbar">
    /// On exit: <c>xbar[i]</c> contains the mean of the <c>i</c>th variable identified by <c>kvar[j-1]</c> = <c>i</c>, for i = 1,2,…,<c>nvars</c>.
    /// </param>
    /// <param name="std">
    /// On exit: <c>std[i]</c> contains the standard deviation of the <c>i</c>th variable identified by <c>kvar[j-1]</c> = <c>i</c>, for i = 1,2,…,<c>nvars</c>.
    /// </param>
    /// <param name="sspz">
    /// On exit: <c>sspz[i,j]</c> contains sum of squares and cross-products about the mean for variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i = 1,2,…,<c>nvar</c>;j = 1,2,…,<c>nvar</c>.
    /// </param>
    /// <param name="rz">
    /// On exit: <c>rz[i,j]</c> contains the product-moment correlation coefficient between variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for for i = 1,2,…,<c>nvar</c>;j = 1,2,…,<c>nvar</c>.
    /// </param>
    /// <param name="ifail">
    /// On exit: <c>ifail = 0</c> unless the method detects an error (see [Error Indicators and Warnings]).
    /// </param>
    public static void g02bk(int n, int m, double[,] x, int nvars, int[] kvar,
       double[] xbar, double[] std, double[,] sspz, double[,] rz, out int ifail)
    {
      // Only ifail is an out parameter here, so it alone needs a value before any early exit
      // through the catch blocks.
      ifail = 0;
      // Local Variables 
      byte[] errbuf;
      int errbuf_len;
      int sorder;
      int ldx;
      int ldsspz;
      int ldrz;
      double[,] x_local;
      int i,j;
      double[,] sspz_local;
      double[,] rz_local;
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
      sorder = 1;
      // n and nvars double as leading dimensions, so the native routine gets packed matrices with
      // no padding.
      ldx = n;
      ldsspz = nvars;
      ldrz = nvars;
      /* Matrix bound checking */
      if( (x.Length==0)&&(m==1))
      {
      }
      else
      {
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
      // The data is transposed into a variable-by-case copy (m by n) for the native call; the
      // caller's x is never changed.
      x_local = new double[m,ldx];

      if((x.GetLength(0)>0)&&(x.GetLength(1)>0))
      {
                
          for(i = 0; i < ldx; i++){
          for(j = 0; j < m; j++){
          x_local[j,i] = x[i, j];
      }
      }
      }
      // ldsspz and ldrz equal nvars, so these checks only catch a negative nvars before it sizes
      // the scratch matrices.
      if( ldsspz<0 )
      {
        throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the first dimension is negative  " ,-4000);
      }
      if( ldsspz<0 )
      {
        throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the second dimension is negative  " ,-4000);
      }

      if( ldrz<0 )
      {
        throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the first dimension is negative  " ,-4000);
      }
      if( ldrz<0 )
      {
        throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the second dimension is negative  " ,-4000);
      }
      sspz_local = new double[nvars,ldsspz];

      rz_local = new double[nvars,ldrz];
      // ifail is sent in as 1 and replaced by the native routine's status.
      ifail = 1;
      // ZentaraWrapper 
      G02BKFT(ref sorder,ref n,ref m,x_local,ref ldx,ref nvars,kvar,xbar,std,sspz_local,ref ldsspz,rz_local,ref ldrz,errbuf,errbuf_len,ref ifail);
      if(ifail != 0 )
      {
        errString = "";
        curProc = "g02bk";
        asciiEncoding1 = new System.Text.ASCIIEncoding();
        errorNum = asciiEncoding1.GetString(errbuf);
        // Tokens are runs of letters, digits, hyphens, dots and plus signs. Index 1 holds the
        // message code and values start at index 3.
        matchString = Regex.Matches(errorNum, @"[a-zA-Z0-9---.\+]+");
        nCount = matchString.Count;
        if(ifail == -399)
        {
          errString =string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(nCount > 2 )
        {
        ErrorMsg = matchString[1].Value;
        ErrNum = int.Parse(ErrorMsg);
        // The code numbering differs from the routine above: here 99994 is the kvar range error,
        // since there are no cnt or missing-value checks.
        if((ErrorMsg=="99994")&&(nCount == 6)&&(ifail==4))
        {
          errString =string.Format("On entry, I_vardef = " + matchString[3].Value + ", kvar[(I_vardef)-1] = " + matchString[4].Value + " and\n m = " + matchString[5].Value + ".\n Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m.");
        }
        else if((ErrorMsg=="99995")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array rz = " + matchString[3].Value + " and nvars = " + matchString[4].Value + ".\n Constraint: first dimension of array rz >= nvars.");
        }
        else if((ErrorMsg=="99996")&&(nCount == 5)&&(ifail==3))
        {
          errString =string.Format("On entry, first dimension of array sspz = " + matchString[3].Value + " and\n nvars = " + matchString[4].Value + ".\n Constraint: first dimension of array sspz >= nvars.");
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
        // A native error is only a warning; sspz and rz are still copied back below with whatever
        // the native routine left in them.
        PrintManager.Warning("\n  Message " + "\n"+errString + "\n    Call to    " +curProc+ " returned with ifail = "+ifail+"\n");
      }
      //Matrix bound checking
      if((sspz.Length==0)&&(nvars==1))
      {
      }
      else
      {
        // This check runs after the computation, so an undersized sspz is reported only after the
        // native work is done.
        if( sspz.GetLength(0)<ldsspz)
        {
          throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( sspz.GetLength(1)<nvars)
        {
          throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldsspz<0 )
        {
          throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( nvars< 0)
        {
          throw new ZentaraException($"Invalid dimension for array sspz : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      if((sspz.GetLength(0)>0)&&(sspz.GetLength(1)>0))
      {
                
          for(i = 0; i < ldsspz; i++){
          for(j = 0; j < nvars; j++){
          // This undoes the transpose; only the leading nvars by nvars block of the caller's sspz
          // is overwritten.
          sspz[i,j] = sspz_local[j, i];
      }
      }
      }
      //Matrix bound checking
      if((rz.Length==0)&&(nvars==1))
      {
      }
      else
      {
        if( rz.GetLength(0)<ldrz)
        {
          throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the first dimension is less than the required value " ,-4000);
        }
        if( rz.GetLength(1)<nvars)
        {
          throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the second dimension is less than the required value " ,-4000);
        }
        if( ldrz<0 )
        {
          throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the first dimension is negative  " ,-4000);
        }
        if( nvars< 0)
        {
          throw new ZentaraException($"Invalid dimension for array rz : Supplied value for the second dimension is negative  " ,-4000);
        }
      }
      if((rz.GetLength(0)>0)&&(rz.GetLength(1)>0))
      {
                
          for(i = 0; i < ldrz; i++){
          for(j = 0; j < nvars; j++){
          rz[i,j] = rz_local[j, i];
      }
      }
      }
      }
      catch(ZentaraException e)
      {
      // Dimension failures surface as ifail -4000 rather than as an exception passed to the
      // caller.
      ifail = e.ErrorNumber;
      curProc = "g02bk";
      PrintManager.Warning("\n  Message : " + e.Message+ "\n   Call to   " + curProc + " returned with ifail " + ifail +"\n");
      }
      catch(Exception e1)
      {
      // Unexpected exceptions are swallowed and reported as ifail -9000.
      ifail = -9000;
      curProc = "g02bk";
      PrintManager.Warning("\n  Message : " + e1.Message+ "\n    Call to   " + curProc + " returned with ifail -9000, execution failed. " );
      }
    }
    // G02BK
  }
}
