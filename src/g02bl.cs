using System;
using System.Text.RegularExpressions;

namespace TalteRia
{
  /// <summary>
  /// ZENTARA C# wrapper definition g02bl.<para></para>
  /// <pre>
  /// g02bl computes means, standard deviations, sums of squares and
  /// cross-products and correlation coefficients for a subset of variables,
  /// omitting or substituting for missing values.
  /// </pre></summary>
  public static partial class G02
  {

    #region ZENTARA Wrapper dllimport

    /// <summary>
    /// miss and xmiss are marshalled both in and out, because the native routine rewrites miss to
    /// show which variables were used; mistyp picks between omitting a missing value and replacing
    /// it by the mean.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "G02BLFT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
      CharSet = System.Runtime.InteropServices.CharSet.Ansi, PreserveSig = true)]
    private static extern
       void  G02BLFT(ref int sorder,ref int n,ref int m,[System.Runtime.InteropServices.In] double[,] x,ref int ldx,
      [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] miss,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] double[] xmiss,ref int mistyp,ref int nvars,
      [System.Runtime.InteropServices.In] int[] kvar,[System.Runtime.InteropServices.Out] double[] xbar,[System.Runtime.InteropServices.Out] double[] std,
      [System.Runtime.InteropServices.Out] double[,] sspz,ref int ldsspz,[System.Runtime.InteropServices.Out] double[,] rz,ref int ldrz,
      out int ncases,byte[] errbuf, int errbuf_len , ref int ifail);
    #endregion

    /// <summary>
    /// function g02bl (g02blf)<para></para>
    /// <b> 
    /// g02bl computes means, standard deviations, sums of squares and
    /// cross-products and correlation coefficients for a subset of variables,
    /// omitting or substituting for missing values.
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
    /// On entry/On exit: indicates which variables are to be used to form the correlation matrix.Variable j will be used in the calculations if <c>miss[j-1]</c> = 1 on exit, for j = 1,2,…,m.On entry<br></br><c>miss[j-1]</c> = 1<br></br>Missing value for variable j signified by xmiss[j-1].<br></br><c>miss[j-1]</c> = 0<br></br>No missing value for variable j.<br></br><c>miss[j-1]</c> ≥ 2 or <c>miss[j-1]</c> = -1<br></br>No missing value for variable j.<br></br><c>miss[j-1]</c> = -2, -3 or -4<br></br>Smaller than <c>miss[j-1]</c> smaller than or equal to xmiss[j-1].<br></br><c>miss[j-1]</c> = -5, -6 or -7<br></br>Greater than or equal to <c>miss[j-1]</c> greater than xmiss[j-1].<br></br><c>miss[j-1]</c> = -2 or -5<br></br>Only one value is considered missing.<br></br><c>miss[j-1]</c> = -3 or -6<br></br>Two values are considered missing.<br></br><c>miss[j-1]</c> = -4 or -7<br></br>A range of values is considered missing.On exit<br></br><c>miss[j-1]</c> = 0<br></br>Variable j is not to be used (has no valid non-missing values).<br></br><c>miss[j-1]</c> = 1<br></br>Variable j will be used in the correlation matrix. 
    /// </param>
    /// <param name="xmiss">
    /// On entry: <c>xmiss[j-1]</c> must be given values as detailed under <c>miss[j-1]</c> above, for j = 1,2,…,m.
    /// </param>
    /// <param name="mistyp">
    /// On entry: determines how missing values are to be replaced in the calculations of ssp and r.<br></br><c>mistyp</c> = 0For each variable all observations containing a missing value for that variable are ignored in the calculation of statistics.<br></br><c>mistyp</c> = 1For each variable all observations containing a missing value for that variable are replaced by the mean of the variable.Constraint: <c>mistyp</c> = 0 or 1. 
    /// </param>
    /// <param name="nvars">
    /// On entry: the number of variables to be used in the calculations.<br></br>If <c>kvar[j-1]</c> > 0, variable j will be used in the calculations, for j = 1,2,…,m.<br></br>Constraint: <c>nvars</c> ≥ 2 and <c>nvars</c> ≤ m.
    /// </param>
    /// <param name="kvar">
    /// On entry: <c>kvar[i]</c>, for i = 0,1,…,m-1, indicates whether variable (i + 1) is to be included in the analysis as follows:<br></br><c>kvar[i]</c> = 0<br></br>Omit variable (i + 1),  <c>kvar[i]</c> > 0<br></br>Include variable (i + 1).Constraint: <c>kvar[i]</c> ≥ 0 and <c>kvar[i]</c> ≤ m, for i = 0,1,…,m-1 and exactly <c>nvars</c> components of <c>kvar</c> must be greater than zero. 
    /// </param>
    /// <param name="xbar">
    /// On exit: if <c>xbar[i-1]</c> = 0 then <c>xbar[i-1]</c>, for i = 1,2,…,<c>nvars</c>, contains the mean of the <c>i</c>th variable identified where this variable was omitted from the analysis. <c>kvar[j-1]</c> = i, for i = 1,2,…,<c>nvars</c>, computed from observations that contain no missing values for any of the selected variables.Otherwise if <c>xbar[i-1]</c> is nonzero then <c>xbar[i-1]</c>, for i = 1,2,…,<c>nvars</c>, contains the mean of the <c>i</c>th variable identified where this variable was omitted from the analysis. <c>kvar[j-1]</c> = i, for i = 1,2,…,<c>nvars</c>, computed from observations that contain no missing values for any of the selected variables.
    /// </param>
    /// <param name="std">
    /// On exit: if <c>std[i-1]</c> = 0 and mistyp = 0 then <c>std[i-1]</c> contains the standard deviation of the <c>i</c>th variable identified where this variable was omitted from the analysis. <c>kvar[j-1]</c> = i, for i = 1,2,…,<c>nvars</c>, computed from those observations that contain no missing values for any of the selected variables.Otherwise <c>std[i-1]</c> is nonzero, for i = 1,2,…,<c>nvars</c>, then, for mistyp = 0, <c>std[i-1]</c> contains the standard deviation of the <c>i</c>th variable identified where this variable was omitted from the analysis. <c>kvar[j-1]</c> = i, for i = 1,2,…,<c>nvars</c> and, for mistyp = 1, <c>std[i-1]</c> contains the standard deviation of the <c>i</c>th variable identified where this variable was omitted from the analysis. <c>kvar[j-1]</c> = i, for i = 1,2,…,<c>nvars</c>, after missing values for variable <c>i</c> have been replaced by the mean of the variable. The standard deviations are computed from those observations that contain no missing values for any of the selected variables.
    /// </param>
    /// <param name="sspz">
    /// On exit: if mistyp = 0, <c>sspz[i-1,j-1]</c> contains sum of squares and cross-products about the mean for variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i = 1,2,…,<c>nvars</c>;j = 1,2,…,<c>nvars</c> computed from those observations that contain no missing values for any of the selected variables.Otherwise, if mistyp = 1 for i,j = 1,2,…,<c>nvars</c>, cannot be formed since <c>sspz[i-1,j-1]</c> is used as workspace. 
    /// </param>
    /// <param name="rz">
    /// On exit: if mistyp = 0 and <c>std[i-1]</c> > 0, for i,j = 1,2,…,<c>nvars</c>, <c>rz[i-1,j-1]</c> contains the product moment correlation coefficient between variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i,j = 1,2,…,<c>nvars</c>.Otherwise, if mistyp =· 1 for i,j = 1,2,…,<c>nvars</c>, <c>rz[i-1,j-1]</c> contains the sum of squares and cross-products about the mean for variables <c>i</c> and <c>j</c> identified by <c>kvar[k-1]</c> = i and <c>kvar[l-1]</c> = j, for i,j = 1,2,…,<c>nvars</c>. 
    /// </param>
    /// <param name="ncases">
    /// On exit: the number of cases actually used in the calculations (i.e., the number of cases which have no missing values for all the <c>nvars</c> variables in use).
    /// </param>
    /// <param name="ifail">
    /// On exit: <c>ifail = 0</c> unless the method detects an error (see [Error Indicators and Warnings]).
    /// </param>
    public static void g02bl(int n, int m, double[,] x, int[] miss, double[] xmiss, int mistyp, int nvars, int[] kvar,
       double[] xbar, double[] std, double[,] sspz, double[,] rz, out int ncases, out int ifail)
    {
      // Both out parameters get a value up front, since the catch blocks can return before the
      // native call sets ncases.
      ncases = 0;ifail = 0;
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
      // n and nvars are used as leading dimensions, so the native side sees packed n-by-m input
      // and nvars-by-nvars outputs.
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
      // The copy is in variable-major order (m by n) to suit the native routine; miss and xmiss
      // are passed as they are, not copied.
      x_local = new double[m,ldx];

      if((x.GetLength(0)>0)&&(x.GetLength(1)>0))
      {
                
          for(i = 0; i < ldx; i++){
          for(j = 0; j < m; j++){
          x_local[j,i] = x[i, j];
      }
      }
      }
      // These checks can fail only for a negative nvars, since ldsspz and ldrz are set from it.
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
      // Set to 1 before the call; the native routine overwrites it with its status.
      ifail = 1;
      // ZentaraWrapper 
      G02BLFT(ref sorder,ref n,ref m,x_local,ref ldx,miss,xmiss,ref mistyp,ref nvars,kvar,xbar,std,sspz_local,ref ldsspz,rz_local,ref ldrz,out ncases,errbuf,errbuf_len,ref ifail);
      if(ifail != 0 )
      {
        errString = "";
        curProc = "g02bl";
        asciiEncoding1 = new System.Text.ASCIIEncoding();
        errorNum = asciiEncoding1.GetString(errbuf);
        // The regex splits the ASCII message into tokens: index 1 is the code, and the values
        // start at index 3.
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
        // 99991 and 99992 separate one remaining case (ifail 7) from no remaining cases (ifail 6);
        // both carry no values, hence three tokens.
        if((ErrorMsg=="99991")&&(nCount == 3)&&(ifail==7))
        {
          errString =string.Format("After observations with missing values were omitted,\nonly one case remained.");
        }
        else if((ErrorMsg=="99992")&&(nCount == 3)&&(ifail==6))
        {
          errString =string.Format("After observations with missing values were omitted,\nno cases remained.");
        }
        else if((ErrorMsg=="99993")&&(nCount == 6)&&(ifail==4))
        {
          errString =string.Format("On entry, I_vardef = " + matchString[3].Value + ", kvar[(I_vardef)-1] = " + matchString[4].Value + " and\n m = " + matchString[5].Value + ".\n Constraint: kvar[(I_vardef)-1] >= 1 and kvar[(I_vardef)-1] <= m.");
        }
        else if((ErrorMsg=="99994")&&(nCount == 4)&&(ifail==5))
        {
          // Four tokens: the single value at index 3 is the rejected mistyp.
          errString =string.Format("On entry, mistyp = " + matchString[3].Value + ".\n Constraint: mistyp = 0 , 1.");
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
        // A native failure is only a warning, and the outputs are still copied back, so sspz and
        // rz may hold incomplete values alongside a nonzero ifail.
        PrintManager.Warning("\n  Message " + "\n"+errString + "\n    Call to    " +curProc+ " returned with ifail = "+ifail+"\n");
      }
      //Matrix bound checking
      if((sspz.Length==0)&&(nvars==1))
      {
      }
      else
      {
        // Output dimensions are validated only after the native call, so an undersized sspz costs
        // a full run before raising -4000.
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
          // This restores the caller's layout from the transposed scratch. With mistyp 1 the
          // documented contents of sspz differ, but the copy is the same either way.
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
          // rz is written last; a dimension failure on rz leaves sspz already filled while rz
          // keeps its prior contents.
          rz[i,j] = rz_local[j, i];
      }
      }
      }
      }
      catch(ZentaraException e)
      {
      // Wrapper-raised errors return their own number, -4000 for bad dimensions.
      ifail = e.ErrorNumber;
      curProc = "g02bl";
      PrintManager.Warning("\n  Message : " + e.Message+ "\n   Call to   " + curProc + " returned with ifail " + ifail +"\n");
      }
      catch(Exception e1)
      {
      // Anything else, such as a missing DLL or a parse failure, returns ifail -9000; ncases keeps
      // whatever value it had reached.
      ifail = -9000;
      curProc = "g02bl";
      PrintManager.Warning("\n  Message : " + e1.Message+ "\n    Call to   " + curProc + " returned with ifail -9000, execution failed. " );
      }
    }
    // G02BL
  }
}
