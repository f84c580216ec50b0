// Implementation of Chapter G02 from the ZENTARA C Library (DTW3A02DA.DLL)
using System;
using System.Text;
using System.Security;
using System.Text.RegularExpressions;
namespace TalteRia   {
  /// <summary>
/// Provides wrappers methods for the ZENTARA routines of Chapter G02 - Stats Regression
/// </summary>
public static partial class G02
{ 


/// <summary>
/// G02LC calculates the parameter estimates for a polynomial fit, given the parameterizing matrix and its QR decomposition. 
/// Optionally the estimates are rescaled to correspond to specified original data. 
/// </summary> 
/// <param name="ip">Order of the fitted polynomial next higher than the desired degree,  i.e., one more than the degree</param>
/// <param name="my">Number of dependent variables, i.e number of columns in array  yrs .</param>
/// <param name="maxfac">The number of columns in the arrays  p , c and w .</param>
/// <param name="nfact">Number of columns in the arrays  b, ycv and vip containing information  for the factors fitted.</param>
/// <param name="p">The array  p contains the defining matrix  P of the set of parameterizing polynomials. 
///(See Section 2) Usually G02LC is used in conjunction  with G02DA ,  as in the suggested program below. 
///If orig is set to 1 (indicating that rescaling is required), p should hold the values as returned by G02DA with its parameter order = 3 .</param>
/// <param name="c">The array  c must contain the upper triangular part of the upper triangular matrix in the factorization of the matrix R (see Section 2.2). 
/// If the parameterizing polynomials were those defined by Clausen (i.e., order = 3 in G02DA and orig equal to  1 in G02LC), this input array will be the array c as returned by the G02DA routine.</param>
/// <param name="w">The array  w must contain the vector  k   defining the normalization of the parameterizing polynomials. 
/// All elements of k must be non-zero (see Section 2.2). If the parameterizing polynomials were those defined by Clausen 
/// (i.e., order  = 3  in the G02DA routine and orig = 1 in the G02LC routine), this input array is the array w  as returned by G02DA .</param>
/// <param name="rcond">An estimate of the reciprocal condition number of  R , where R is the upper triangular matrix defined by the matrices  P  and  C .  The value of this number, (see rcond in the G02LC routine),  can be calculated using G02BX .</param>
/// <param name="b">The i-th row of  b  contains the parameter estimates for the  fit of the single variable  y , or, if my  > 1, of the i-th column of the array y .</param>
/// <param name="orig">Indicates whether the parameters are to be re-scaled.</param>
/// <param name="xbar">If orig is 1,  xbar  must hold the mean of the independent variable  x . If orig is 0,  xbar  is not referenced.</param>
/// <param name="ybar">If orig is 1, ybar  must hold the mean of the dependent variable  y . If orig is 0,  ybar  is not referenced.</param>
/// <param name="iscale">Indicates whether the parameters are to be re-scaled with or without normalization. If orig is not equal to  1, iscale  is not referenced.</param>
/// <param name="xstd">If orig is not 0 and iscale is 1,  xstd  must hold the standard deviation of the independent variable  x .</param>
/// <param name="ystd">If orig is not 0 and iscale is 1,  ystd  must hold the standard deviation of the independent variable  y .</param>
/// <param name="ob">The i-th row of  ob  contains the re-scaled estimates for the i-th column of  b .</param>
/// <param name="vipopt">Indicates whether variance inflation factors are to be calculated. If vipopt > 0 the array  vip will return variance inflation factors.</param>
/// <param name="ycv">The values by which the dependent variables are fitted.</param>
/// <param name="vip">If vipopt > 0, the i-th row of the array  vip contains the variance inflation factors for the  i-th column of  b .</param>
/// <param name="ifail ">0 unless an error has been detected on entry (see Section 3) , or on successful exit.</param>
 public static void g02lc(int ip,int my,int maxfac,int nfact,double[,] p,double[,] c,double[,] w,double rcond,double[,] b,int orig,double[] xbar,double[] ybar,int iscale,double[] xstd,double[] ystd,double[,] ob,int vipopt,double[,] ycv,double[,] vip,out int ifail)
{
// ifail is reported through an out parameter rather than by exception. Every path, including both
// catch blocks, sets it before returning, so callers must check it after each call.
ifail = 0;

// Fixed 200-byte buffer that the native routine fills with its error text. It is decoded as ASCII
// below. Unused trailing zero bytes decode to NUL characters, which the token regex does not
// match, so they add no tokens.
byte[] errbuf;       /* errrbuf is a buffer for possible error message text */
int errbuf_len;
errbuf_len = 200; /* Buffer size for error text */
errbuf     = new byte[errbuf_len];

// Passed by reference as the first argument, in the slot the native signature names sorder.
int varcall = 1;

int pdim2;
int cdim2;
int wdim2;
int bdim2;
int obdim2;
int yvdim2;
int vipdim2;
try
{



// Leading dimensions of the column-major copies handed to the native code. Each is the number of
// rows the caller's array must have at least: ip for p, w and b, and my for c.
pdim2 = ip;
cdim2 = my;
wdim2 = ip;
bdim2 = ip;
obdim2 = 0;
// With rescaling, ob holds one more row than b. For example, ip = 4 gives obdim2 = 5. Without
// rescaling a single row is reserved.
if (orig == 1)
{
obdim2 = ip + 1;
}
else 
{
obdim2 = 1;
}
yvdim2 = 0;
// ycv and vip are only sized when variance inflation factors are requested. With vipopt = 0 both
// leading dimensions stay 0, and the local copies below are allocated with zero length.
if (vipopt != 0)
{
yvdim2 = nfact;
}
vipdim2 = 0;
if (vipopt != 0)
{
vipdim2 = ip;
}

// An empty array paired with a column count of 1 skips the size checks. This lets callers pass an
// empty placeholder. The copy below is then skipped as well, because the array has no elements.
if (p.Length == 0 && maxfac == 1) {
} else {
 if (p.GetLength(0) < pdim2) throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is less than the required value ",-4000);
 if (p.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is less than the required value ",-4000);
 if (pdim2<0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is negative  ",-4000) ;
 if (maxfac<0) throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]p_local;
// The local array is allocated transposed, [columns, rows]. .NET stores rectangular arrays row by
// row, so each column of p becomes one contiguous run of pdim2 values. That is the column-major
// layout the native routine reads, with pdim2 as the stride.
p_local = new double[maxfac,pdim2];
// The copy loops run only over the first pdim2 rows and maxfac columns. Extra rows or columns in a
// larger caller array are ignored.
if (p.GetLength(0) > 0 && p.GetLength(1) > 0) {
for(int i2=0;i2<pdim2;++i2) {
 for(int j1=0;j1<maxfac;++j1) {
   p_local[j1,i2] = p[i2,j1];
  }
 }
} 
// c is checked against my rows and maxfac columns, not against ip. It follows the same
// empty-placeholder rule as p.
if (c.Length == 0 && maxfac == 1) {
} else {
 if (c.GetLength(0) < cdim2) throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ",-4000);
 if (c.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ",-4000);
 if (cdim2<0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ",-4000) ;
 if (maxfac<0) throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]c_local;
c_local = new double[maxfac,cdim2];
if (c.GetLength(0) > 0 && c.GetLength(1) > 0) {
for(int i2=0;i2<cdim2;++i2) {
 for(int j1=0;j1<maxfac;++j1) {
   c_local[j1,i2] = c[i2,j1];
  }
 }
} 
if (w.Length == 0 && maxfac == 1) {
} else {
 if (w.GetLength(0) < wdim2) throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is less than the required value ",-4000);
 if (w.GetLength(1) < maxfac) throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is less than the required value ",-4000);
 if (wdim2<0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ",-4000) ;
 if (maxfac<0) throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]w_local;
w_local = new double[maxfac,wdim2];
if (w.GetLength(0) > 0 && w.GetLength(1) > 0) {
for(int i2=0;i2<wdim2;++i2) {
 for(int j1=0;j1<maxfac;++j1) {
   w_local[j1,i2] = w[i2,j1];
  }
 }
} 
// ycv is expected with nfact rows and my columns when vipopt is non-zero. When vipopt is 0, yvdim2
// is 0, so any ycv passes the row check and nothing is copied.
if (ycv.Length == 0 && my == 1) {
} else {
 if (ycv.GetLength(0) < yvdim2) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the first dimension is less than the required value ",-4000);
 if (ycv.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the second dimension is less than the required value ",-4000);
 if (yvdim2<0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the first dimension is negative  ",-4000) ;
 if (my<0) throw new ZentaraException("Invalid dimension for array ycv : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]ycv_local;
ycv_local = new double[my,yvdim2];
if (ycv.GetLength(0) > 0 && ycv.GetLength(1) > 0) {
for(int i2=0;i2<yvdim2;++i2) {
 for(int j1=0;j1<my;++j1) {
   ycv_local[j1,i2] = ycv[i2,j1];
  }
 }
} 
// b, ob and vip are pure outputs. Only their dimensions are validated before the call. The
// caller's arrays are size-checked after the native call, when the results are copied back.
if (my<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ",-4000) ;
if (bdim2<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ",-4000) ;
if (my<0) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the first dimension is negative  ",-4000) ;
if (obdim2<0) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the second dimension is negative  ",-4000) ;
if (vipopt<0) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the first dimension is negative  ",-4000) ;
if (vipdim2<0) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the second dimension is negative  ",-4000) ;
double[,]b_local;
b_local = new double[my,bdim2];
double[,]ob_local;
ob_local = new double[my,obdim2];
double[,]vip_local;
// vipopt sets the number of vip columns allocated here. A value of 0 produces an empty buffer.
vip_local = new double[vipopt,vipdim2];
 // Passed by reference and overwritten by the native routine. Any non-zero value left after the
 // call is treated as an error below.
 ifail = 1;
 // int sorder,int * ip,int * my,int * maxfac,int * nfact,double p[],int * pl,double c[],int * cl,double w[],int * wl,double *rcond,double b[],int * bl,int * orig,const double xbar[],const double ybar[],int * iscale,const double xstd[],const double ystd[],double ob[],int * obl,int * vipopt,const double ycv[],int * yvl,double vip[],int * vipl, char * errbuf, int errbuf_len, int * ifail
 G02LCFT(ref varcall,ref ip,ref my,ref maxfac,ref nfact,p_local,ref pdim2,c_local,ref cdim2,w_local,ref wdim2,ref rcond,b_local,ref bdim2,ref orig,xbar,ybar,ref iscale,xstd,ystd,ob_local,ref obdim2,ref vipopt,ycv_local,ref yvdim2,vip_local,ref vipdim2,errbuf, errbuf_len, ref ifail);
// Errors from the native code are reported as a warning and not thrown. Execution then continues
// to the copy-back, so output arrays are still written when ifail is non-zero.
if (ifail !=0)
 {
	 string message = "";
	 string __function_name__ = "g02lc";
     System.Text.Encoding ascii = System.Text.Encoding.ASCII;
	 string errmsg = ascii.GetString(errbuf);
	 // Splits the error text into word and number tokens. The code relies on fixed positions:
	 // token 1 is the native error code, and tokens 3 and 4 are the offending values. The token
	 // count distinguishes messages that carry one value (count 4) from those that carry two
	 // (count 5).
	 MatchCollection Matches = Regex.Matches(errmsg, "[a-zA-Z0-9---.\\+]+");//error string contains numbers and text. just create a list of numbers as text strings
	 int count = Matches.Count;
  	 // This ifail value has its own fixed message and skips token parsing.
  	 if (ifail == -399) 
     {
	  message = System.String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
     }
	 else if (count> 2)  //if list contains more than the error number plus more, that are unhelpful, create a more helpful error message string
	 {
		 string error = Matches[1].Value;
		 // If token 1 is not an integer, Int32.Parse throws a FormatException. The general catch
		 // turns that into ifail = -9000.
		 int errcode = Int32.Parse(error);
	     // A message is built only when the error code, the token count and ifail all match one of
	     // the known patterns. Any other combination leaves message empty, and the warning then
	     // shows only the ifail value.
	     if ((( error == "1")) && (count == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, ip = {0}.\n Constraint: ip > 1.",Matches[3].Value);
	    }  else if ((( error == "2")) && (count == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, my = {0}.\n Constraint: my >= 1.",Matches[3].Value);
	    }  else if ((( error == "3")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, maxfac = {0} and ip = {1}.\n Constraint: 1 <= maxfac <= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "4")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, nfact = {0} and\n maxfac = {1}.\n Constraint: 1 <= nfact <= maxfac.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "6")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array p = {0} and ip = {1}.\n Constraint: first dimension of array p >= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "8")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array c = {0} and my = {1}.\n Constraint: first dimension of array c >= my.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "10")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array w = {0} and ip = {1}.\n Constraint: first dimension of array w >= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "12")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array b = {0} and ip = {1}.\n Constraint: first dimension of array b >= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "13")) && (count == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, orig = {0}.\n Constraint: orig = -1 , 1.",Matches[3].Value);
	    }  else if ((( error == "16")) && (count == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, iscale = {0}.\n Constraint: if orig = 1, iscale = -1 , 1.",Matches[3].Value);
	    }  else if ((( error == "20")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array ob = {0} and ip = {1}.\n Constraint: if orig = 1, first dimension of array ob >= ip + 1.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "21")) && (count == 5) && (ifail == 1))  {
		 message = System.String.Format("On entry, vipopt = {0} and my = {1}.\n Constraint: vipopt = 0 , 1 , my.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "23")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array ycv = {0} and nfact = {1}.\n Constraint: if vipopt != 0, first dimension of array ycv >= nfact.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "25")) && (count == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array vip = {0} and ip = {1}.\n Constraint: if vipopt != 0, first dimension of array vip >= ip.",Matches[3].Value,Matches[4].Value);
	    } else if (count == 3 && ifail == -999)
	    {
		 message = System.String.Format("Dynamic memory allocation failed.");
	    }
	 }
	 PrintManager.Warning("\n  Message \n"  + message + "\n    Call to    "  +  __function_name__  +  " returned with ifail = "  +  ifail  +  "\n");
 }
// The caller's b must have at least bdim2 rows and my columns. A too-small b is rejected only now,
// after the native call, so the computed results are discarded and ifail becomes -4000.
if (b.Length == 0 && my == 1) {
} else {
 if (b.GetLength(0) < bdim2) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ",-4000);
 if (b.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ",-4000);
 if (bdim2<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ",-4000) ;
 if (my<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ",-4000) ;
}
// Transposes back from the column-major buffer into the caller's [row, column] layout. The copy is
// skipped for an empty b.
if (b.GetLength(0) > 0 && b.GetLength(1) > 0) {
for(int i2=0;i2<bdim2;++i2) {
 for(int j1=0;j1<my;++j1) {
   b[i2,j1] = b_local[j1,i2];
  }
 }
} 
if (ob.Length == 0 && my == 1) {
} else {
 if (ob.GetLength(0) < obdim2) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the first dimension is less than the required value ",-4000);
 if (ob.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the second dimension is less than the required value ",-4000);
 if (obdim2<0) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the first dimension is negative  ",-4000) ;
 if (my<0) throw new ZentaraException("Invalid dimension for array ob : Supplied value for the second dimension is negative  ",-4000) ;
}
// When orig is not 1, only the first row of ob is written.
if (ob.GetLength(0) > 0 && ob.GetLength(1) > 0) {
for(int i2=0;i2<obdim2;++i2) {
 for(int j1=0;j1<my;++j1) {
   ob[i2,j1] = ob_local[j1,i2];
  }
 }
} 
// Unlike b and ob, vip's empty-placeholder case is keyed on vipopt being 1. vip is expected with
// vipdim2 rows and vipopt columns.
if (vip.Length == 0 && vipopt == 1) {
} else {
 if (vip.GetLength(0) < vipdim2) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the first dimension is less than the required value ",-4000);
 if (vip.GetLength(1) < vipopt) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the second dimension is less than the required value ",-4000);
 if (vipdim2<0) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the first dimension is negative  ",-4000) ;
 if (vipopt<0) throw new ZentaraException("Invalid dimension for array vip : Supplied value for the second dimension is negative  ",-4000) ;
}
if (vip.GetLength(0) > 0 && vip.GetLength(1) > 0) {
for(int i2=0;i2<vipdim2;++i2) {
 for(int j1=0;j1<vipopt;++j1) {
   vip[i2,j1] = vip_local[j1,i2];
  }
 }
} 
 }
catch (ZentaraException ex)
{
    // Dimension failures detected in this wrapper carry error number -4000. That number becomes
    // ifail, and outputs not yet copied remain untouched.
    ifail = ex.ErrorNumber;
	string __function_name__ = "g02lc";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   "  +  __function_name__  +  " returned with ifail "  +  ifail  +  "\n");
}
catch( System.Exception ex )
{
    // Any other managed exception, including the parse failure above, is reduced to ifail = -9000
    // and a warning. Nothing propagates to the caller.
    ifail = -9000;
	string __function_name__ = "g02lc";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   "  +  __function_name__  +  " returned with ifail -9000, execution failed. "  );
}
}

/// <summary>
/// G02LD calculates fitted values, together with estimated variances, for a polynomial fit, given the parameter estimates 
///and their variance-covariance matrix. Optionally the data is re-scaled before calculation. 
/// </summary> 
/// <param name="ip">Order of the fitted polynomial, that is, one more than the degree, or one less than the number of polynomial parameters.</param>
/// <param name="my">Number of dependent variables, or columns of array b.</param>
/// <param name="orig">Indicates whether the parameters are to be re-scaled.</param>
/// <param name="xbar">If orig is not 0, then xbar must contain the mean of the independent variable x. If orig is 0, xbar is not referenced.</param>
/// <param name="ybar">If orig is not 0, then ybar must contain the mean of the dependent variable y. If orig is 0, ybar is not referenced.</param>
/// <param name="iscale">Indicates whether the parameters are to be re-scaled with or without normalization. 
/// If orig is 1,  iscale  must be set equal to 1, 1 or 2. If orig is -1, iscale is not referenced.</param>
/// <param name="xstd">If orig is not 0 and iscale is not equal to 1, must hold the standard deviation of the independent variable x.</param>
/// <param name="ystd">If orig is not 0 and iscale is not equal to 1, must hold the standard deviation of the independent variable y.</param>
/// <param name="b">The i-th row of b contains the values of the parameter estimates for the i-th column of y. If orig is 1, b is not referenced.</param>
/// <param name="n">The number of points at which calculations are to be made.</param>
/// <param name="mz">The number of independent variables z, over which the points are distributed, that is, the number of columns of the array z</param>
/// <param name="isz">A logical array which indicates whether or not an element of b should be ignored.  
/// This occurs, for  example, when some elements of the array b are not estimable and it is desired to use only  the estimable polynomial parameters.</param>
/// <param name="z">The j-th column of z contains the values of the independent variables z at which the calculations are to be made, for j=1,2,...,mz.</param>
/// <param name="yhat">The i-th row of yhat contains the fitted values for the i-th column of y.</param>
 public static void g02ld(int ip,int my,int orig,double[] xbar,double[] ybar,int iscale,double[] xstd,double[] ystd,double[,] b,int n,int mz,int[] isz,double[,] z,double[,] yhat,out int ifail)
{
// Same contract as g02lc: all errors come back through ifail, and none are thrown.
ifail = 0;

byte[] errbuf;       /* errrbuf is a buffer for possible error message text */
int errbuf_len;
errbuf_len = 200; /* Buffer size for error text */
errbuf     = new byte[errbuf_len];

int varcall = 1;
int bdim2;
int zdim2;
int dryhat;
try
{




bdim2 = 0;
// The required number of rows in b depends on orig: ip rows for -1 and ip + 1 rows for 1. Any
// other orig leaves bdim2 at 0, so b passes the row check and nothing from it is copied.
if (orig == -1)
{
bdim2 = ip;
}
else if (orig == 1)
{
bdim2 = 1 + ip;
}
// z and yhat both need one row per evaluation point, giving n rows each.
zdim2 = n;
dryhat = n;

if (b.Length == 0 && my == 1) {
} else {
 if (b.GetLength(0) < bdim2) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ",-4000);
 if (b.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ",-4000);
 if (bdim2<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ",-4000) ;
 if (my<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]b_local;
b_local = new double[my,bdim2];
// b is transposed into a column-major buffer with bdim2 as the leading dimension, the same layout
// as in g02lc.
if (b.GetLength(0) > 0 && b.GetLength(1) > 0) {
for(int i2=0;i2<bdim2;++i2) {
 for(int j=0;j<my;++j) {
   b_local[j,i2] = b[i2,j];
  }
 }
} 
// z must have at least n rows and mz columns, unless it is an empty placeholder paired with mz =
// 1.
if (z.Length == 0 && mz == 1) {
} else {
 if (z.GetLength(0) < zdim2) throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ",-4000);
 if (z.GetLength(1) < mz) throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ",-4000);
 if (zdim2<0) throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ",-4000) ;
 if (mz<0) throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ",-4000) ;
}
double[,]z_local;
z_local = new double[mz,zdim2];
if (z.GetLength(0) > 0 && z.GetLength(1) > 0) {
for(int i2=0;i2<zdim2;++i2) {
 for(int j=0;j<mz;++j) {
   z_local[j,i2] = z[i2,j];
  }
 }
} 
if (my<0) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the first dimension is negative  ",-4000) ;
if (dryhat<0) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the second dimension is negative  ",-4000) ;
double[,]yhat_local;
// Output buffer in transposed layout: my columns of n contiguous values each.
yhat_local = new double[my,dryhat];
 // isz, xbar, ybar, xstd and ystd go to the native code as given, without length checks or
 // copying.
 ifail = 1;
 // int sorder,int * ip,int * my,int * orig,const double xbar[],const double ybar[],int * iscale,const double xstd[],const double ystd[],const double b[],int * drb,int * n,int * mz,const int isz[],const double z[],int * drz,double yhat[],int * dryhat, char * errbuf, int errbuf_len, int * ifail
 G02LDFT(ref varcall,ref ip,ref my,ref orig,xbar,ybar,ref iscale,xstd,ystd,b_local,ref bdim2,ref n,ref mz,isz,z_local,ref zdim2,yhat_local,ref dryhat,errbuf, errbuf_len, ref ifail);
if (ifail !=0)
 {
	 string message = "";
	 string __function_name__ = "g02ld";
     System.Text.Encoding ascii = System.Text.Encoding.ASCII;
	 string errmsg = ascii.GetString(errbuf);
	 MatchCollection Matches = Regex.Matches(errmsg, "[a-zA-Z0-9---.\\+]+");//error string contains numbers and text. just create a list of numbers as text strings
	 // The token count is named c here, unlike in g02lc. The positional token rules are the same.
	 int c = Matches.Count;
  	 if (ifail == -399) 
     {
	  message = System.String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
     }
	 else if (c> 2)  //if list contains more than the error number plus more, that are unhelpful, create a more helpful error message string
	 {
		 string error = Matches[1].Value;
		 int errcode = Int32.Parse(error);
	     if ((( error == "1")) && (c == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, ip = {0}.\n Constraint: ip > 1.",Matches[3].Value);
	    }  else if ((( error == "2")) && (c == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, my = {0}.\n Constraint: my >= 1.",Matches[3].Value);
	    }  else if ((( error == "3")) && (c == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, orig = {0}.\n Constraint: orig = -1 , 1.",Matches[3].Value);
	    }  else if ((( error == "6")) && (c == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, iscale = {0}.\n Constraint: if orig = -1, iscale = -1 , 1 , 2.",Matches[3].Value);
	    }  else if ((( error == "10")) && (c == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array b = {0} and ip = {1}.\n Constraint: if orig = -1, first dimension of array b >= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "11")) && (c == 4) && (ifail == 1))  {
		 message = System.String.Format("On entry, n = {0}.\n Constraint: n >= 1.",Matches[3].Value);
	    }  else if ((( error == "12")) && (c == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, mz = {0} and ip = {1}.\n Constraint: mz >= ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "14")) && (c == 5) && (ifail == 1))  {
		 message = System.String.Format("On entry, isz[(j)-1] = {0}, j = {1}.\n Constraint: isz[(j)-1] = 01.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "15")) && (c == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array z = {0} and n = {1}.\n Constraint: first dimension of array z >= n.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "17")) && (c == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array yhat = {0} and n = {1}.\n Constraint: first dimension of array yhat >= n.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "-10")) && (c == 5) && (ifail == 2))  {
		 message = System.String.Format("On entry, first dimension of array b = {0} and ip + 1 = {1}.\n Constraint: if orig = 1, first dimension of array b >= 1 + ip.",Matches[3].Value,Matches[4].Value);
	    }  else if ((( error == "-14")) && (c == 3) && (ifail == 3))  {
		 message = System.String.Format("On entry, the number of elements of isz equal to 1 is not ip.");
	    } else if (c == 3 && ifail == -999)
	    {
		 message = System.String.Format("Dynamic memory allocation failed.");
	    }
	 }
	 PrintManager.Warning("\n  Message \n"  + message + "\n    Call to    "  +  __function_name__  +  " returned with ifail = "  +  ifail  +  "\n");
 }
// yhat must have at least n rows and my columns. It is checked only after the native call, as with
// the outputs of g02lc.
if (yhat.Length == 0 && my == 1) {
} else {
 if (yhat.GetLength(0) < dryhat) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the first dimension is less than the required value ",-4000);
 if (yhat.GetLength(1) < my) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the second dimension is less than the required value ",-4000);
 if (dryhat<0) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the first dimension is negative  ",-4000) ;
 if (my<0) throw new ZentaraException("Invalid dimension for array yhat : Supplied value for the second dimension is negative  ",-4000) ;
}
// Writes the fitted values back in [point, variable] order. This happens even when ifail is
// non-zero.
if (yhat.GetLength(0) > 0 && yhat.GetLength(1) > 0) {
for(int i2=0;i2<dryhat;++i2) {
 for(int j=0;j<my;++j) {
   yhat[i2,j] = yhat_local[j,i2];
  }
 }
} 
 }
catch (ZentaraException ex)
{
    ifail = ex.ErrorNumber;
	string __function_name__ = "g02ld";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   "  +  __function_name__  +  " returned with ifail "  +  ifail  +  "\n");
}
catch( System.Exception ex )
{
    ifail = -9000;
	string __function_name__ = "g02ld";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   "  +  __function_name__  +  " returned with ifail -9000, execution failed. "  );
}
}

/// <summary>
/// G02QF calculates the least squares quantile spline fit for a given set of quantiles. 
/// </summary> 
/// <param name="n">The number of observations.</param>
/// <param name="m">The number of independent variables.</param>
/// <param name="x">The j-th column of x must contain the j-th explanatory variable (independent variable) for j=1,2,...,m.</param>
/// <param name="y">y[i-1]  must contain the value of the dependent variable for the i-th observation, for i=1,2,...,n.</param>
/// <param name="ntau">The number of quantiles for which the fit is to be calculated.</param>
/// <param name="tau">tau[i-1]  must contain the values of the i-th  quantile for which the fit is to be calculated.</param>
/// <param name="df">The degrees of freedom for the empirical spline function.</param>
/// <param name="b">The least squares estimates of the coefficients. See Section 5 for more details.</param>
/// <param name="bl">The lower bounds for the  m -th quantile estimate. Only the first df elements of each row of bl contain valid results.</param>
/// <param name="bu">The upper bounds for the  m -th quantile estimate.Only the first df elements of each row of bu contain valid results.</param>
/// <param name="info">A non-zero element of info indicates that the coefficient at  bl[m-1,info[m-1]-1]+b[m-1,info[m-1]-1]  has a singularity in the  i -th  design. See Section  5 for more details.</param>
/// <param name="ifail ">0 unless an error has been detected on entry (see Section 3) , or on successful exit.</param>
 public static void g02qf(int n,int m,double[,] x,double[] y,int ntau,double[] tau,out double df,double[,] b,double[,] bl,double[,] bu,int[] info,out int ifail)
{
df = 0.0;
ifail = 0;

byte[] errbuf;       /* errrbuf is a buffer for possible error message text */
int errbuf_len;
errbuf_len = 200; /* Buffer size for error text */
errbuf     = new byte[errbuf_len];

// Fixed to 2, which selects the layout branch below where no transposed copy is made. x, b, bl, bu
// and info are passed straight to the native code in their .NET row-major form.
int sorder =2;
int xdim2;
int sxdim2;
try
{


// With sorder 2, x's stride is m, meaning one row of m variables per observation. For example, n =
// 10 and m = 3 describes x as a 10 by 3 array.
xdim2 = 0;
if (sorder == 1)
{
xdim2 = n;
}
else if (sorder == 2)
{
xdim2 = m;
}
// With sorder 2 this second extent is n, the observation count.
sxdim2 = 0;
if (sorder == 1)
{
sxdim2 = m;
}
else if (sorder == 2)
{
sxdim2 = n;
}
// Only the signs of m and ntau are checked here. The sizes of x, y, tau, b, bl, bu and info are
// not compared with n, m or ntau in this method.
if (m<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ",-4000) ;
if (ntau<0) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ",-4000) ;
if (m<0) throw new ZentaraException("Invalid dimension for array bl : Supplied value for the first dimension is negative  ",-4000) ;
if (ntau<0) throw new ZentaraException("Invalid dimension for array bl : Supplied value for the second dimension is negative  ",-4000) ;
if (m<0) throw new ZentaraException("Invalid dimension for array bu : Supplied value for the first dimension is negative  ",-4000) ;
if (ntau<0) throw new ZentaraException("Invalid dimension for array bu : Supplied value for the second dimension is negative  ",-4000) ;
 ifail = 1;
 // int sorder,int * n,int * m,const double x[],const double y[],int * ntau,const double tau[],double * df,double b[],double bl[],double bu[],int info[],int * drx,int * dsx,void  (* print_rec)(const char *), void  (* print_rech)(const char *), char * errbuf, int errbuf_len, int * ifail
 G02QFFT(ref sorder,ref n,ref m,x,y,ref ntau,tau,out df,b,bl,bu,info,ref xdim2,ref sxdim2,PrintManager.Message,PrintManager.PRINT_RECH_DELEGATE_OBJECT,errbuf, errbuf_len, ref ifail);
if (ifail !=0)
 {
	 string message = "";
	 string __function_name__ = "g02qf";
     System.Text.Encoding ascii = System.Text.Encoding.ASCII;
	 string errmsg = ascii.GetString(errbuf);
	 MatchCollection Matches = Regex.Matches(errmsg, "[a-zA-Z0-9---.\\+]+");//error string contains numbers and text. just create a list of numbers as text strings
	 int c = Matches.Count;
  	 if (ifail == -399) 
     {
	  message = System.String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
     }
	 else if (c> 2)  //if list contains more than the error number plus more, that are unhelpful, create a more helpful error message string
	 {
		 string error = Matches[1].Value;
		 int errcode = Int32.Parse(error);
	     // Allocation failure is the only case given a specific message here. Any other error is
	     // reported with an empty message and the ifail value.
	     if (c == 3 && ifail == -999)
	    {
		 message = System.String.Format("Dynamic memory allocation failed.");
	    }
	 }
	 PrintManager.Warning("\n  Message \n"  + message + "\n    Call to    "  +  __function_name__  +  " returned with ifail = "  +  ifail  +  "\n");
 }
 }
catch (ZentaraException ex)
{
    ifail = ex.ErrorNumber;
	string __function_name__ = "g02qf";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n   Call to   "  +  __function_name__  +  " returned with ifail "  +  ifail  +  "\n");
}
catch( System.Exception ex )
{
    ifail = -9000;
	string __function_name__ = "g02qf";
    PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   "  +  __function_name__  +  " returned with ifail -9000, execution failed. "  );
}
}
 }
}
