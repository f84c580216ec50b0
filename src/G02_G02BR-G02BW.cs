/*
 * Wraps five native routines from DTW3A02DA.dll in public static methods of the partial class G02,
 * which report status through an out ifail and do not throw. Each wrapper that takes a matrix
 * first checks the caller's array sizes and copies the row-major C# matrix into a transposed
 * buffer, so that each column of the caller's matrix is contiguous in memory. It then allocates
 * scratch arrays, sets ifail to 1 and calls the entry point. A nonzero result is turned into a
 * readable message from the native error buffer, and every failure path logs through
 * PrintManager.Warning. Transposed output buffers are copied back after the call, and caught
 * exceptions are mapped to negative ifail values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace TalteRia
{
public static partial class G02
{
/// <summary>
/// Import of G02BRFT and the g02br wrapper. g02br reads an n-by-m matrix x with miss and xmiss, and
/// returns an m-by-m rr plus ncases and incase; miss, xmiss and incase go to the native side as
/// they are. The same local _n is passed as both n and ldx, and _m as both m and ldrr, because the
/// scratch buffers are allocated with exactly those leading sizes.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02BRFT")]
private static extern void G02BRFT( ref Int32 sorder,ref Int32 n, ref Int32 m, [In] double[,] x, ref Int32 ldx, [In, Out] Int32[] miss, [In, Out] double[] xmiss, ref Int32 itype, [Out] double[,] rr, ref Int32 ldrr, out Int32 ncases, [Out] Int32[] incase, [Out] Int32[] kworka, [Out] Int32[] kworkb, [Out] Int32[] kworkc, [Out] double[] work1, [Out] double[] work2, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail );public static void g02br( Int32 n, Int32 m, double[,] x, Int32[] miss, double[] xmiss, Int32 itype, double[,] rr, out Int32 ncases, Int32[] incase, out Int32 ifail)
{
// C# requires out parameters to be assigned on every path, so these zeros are what the caller sees
// if an exception is caught before the native call writes them.
ncases = 0;
ifail = 0;
byte[] errbuf;
int errbuf_len;
// Buffer the native routine may fill with error text; its length is passed next to it so the
// native side knows the limit.
errbuf = new byte[200];
errbuf_len = 200;
int sorder;
// Fixed value 1, passed by reference as the first native argument and not changed here.
sorder = 1;
int _n;
int _m;
// Local copies are needed because the native signature takes ref arguments; the caller's n and m
// are value parameters and stay unchanged.
_n = n;
_m = m;
try
{
// An empty x with m equal to 1 skips all size checks. Otherwise x must have at least n rows and m
// columns, and a negative n or m is rejected with -4000.
if ( ( x.Length == 0 ) && (m == 1))
{
}
else
{if (x.GetLength(0) < _n)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (x.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_n < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000 );
}
}
// Transposed buffer. With n = 3 and m = 2, x[2,1] lands in _x[1,2]. _x then stores the three
// values of x's column 0, followed by column 1, which is the layout described by the leading
// dimension n passed as ldx.
double[,] _x = new double[m, _n];
// When x has a zero dimension the copy is skipped and _x stays zero-filled. If x is larger than n
// by m, only its top-left n-by-m block is read.
if ( (x.GetLength(0) > 0) && (x.GetLength(1) > 0))
{
for (int _i = 0; _i < _n; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
_x[_i1, _i] = x[_i, _i1]; 
}
}
}


if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000 );
}
if (_m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000 );
}
// Scratch output of size m by m that the native routine fills with leading dimension m; it is
// transposed into the caller's rr after the call.
double[,] _rr = new double[m, _m]; 


if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
// Integer and double workspaces of length n, handed to the native routine and dropped when the
// method returns.
Int32[] _kworka = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworkb = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworkc = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Double[] _work1 = new Double[_n]; 
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Double[] _work2 = new Double[_n]; 

// Value of ifail that the native routine receives on input; the value it writes back decides
// whether a message is built.
ifail = 1;
// The error buffer and its length travel with the call so that a failure can be described below.
G02BRFT( ref sorder, ref _n, ref _m, _x, ref _n, miss, xmiss, ref itype, _rr, ref _m, out ncases, incase, _kworka, _kworkb, _kworkc, _work1, _work2, errbuf, errbuf_len, ref ifail );
// A nonzero native ifail is only logged here, not thrown. Execution continues, so rr is still
// overwritten from _rr below.
if (ifail != 0)
{
String str = "";
String fnName = "g02br";
// -399 gets a fixed licence message without reading the error buffer.
if ( ifail == -399 )
{
	str = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
}
else {
    
    
  // Whole 200 bytes are decoded, including any zero padding; the zero bytes fall outside the token
  // pattern and produce no matches.
  ASCIIEncoding enc = new ASCIIEncoding();
  String errBuffer = enc.GetString(errbuf);
  // Splits the text into runs of letters, digits, hyphens, periods and plus signs. Token 1 is a
  // message code, and tokens 3 and 4 carry the values inserted into the templates.
  System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errBuffer, "[a-zA-Z0-9---.\\+]+");   
  int cnt = mc.Count;
  // With fewer than three tokens no template is tried, and str stays empty.
  if (cnt > 2)
  {
    String msg = mc[1].Value;
    // If token 1 is not an integer, Int32.Parse throws; the general catch then replaces the native
    // ifail with -9000.
    int msgNumber = Int32.Parse(msg);
        	 // A template is chosen only when the code string, the exact token count and ifail all
        	 // agree. Otherwise str stays empty and the log shows only the ifail line.
        	 if ( msg == "99994" && cnt == 3  && ifail == 5  )
                {
                  str = String.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
                 }
            else if ( msg == "99995" && cnt == 4  && ifail == 4  )
                {
                  str = String.Format("On entry, itype = {0}.\n Constraint: itype = -1 , 1.", mc[3].Value  );
                 }
            else if ( msg == "99996" && cnt == 5  && ifail == 3  )
                {
                  str = String.Format("On entry, first dimension of array rr = {0} and m = {1}.\n Constraint: first dimension of array rr >= m.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99997" && cnt == 5  && ifail == 3  )
                {
                  str = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99998" && cnt == 4  && ifail == 2  )
                {
                  str = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", mc[3].Value  );
                 }
            else if ( msg == "99999" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", mc[3].Value  );
                 }
    }
}
	// Logs even when str is empty, so every nonzero ifail leaves a trace.
	PrintManager.MessageLogger logger = PrintManager.Warning;
	logger (  "\n  Message \n" + str + "\n    Call to    " + fnName + " returned with ifail = " + ifail + "\n" );
}
// rr is validated only after the native call. If it has fewer than m rows or columns, the
// exception replaces the native ifail with -4000 and rr is left unwritten.
if ( (rr.Length == 0) && (m == 1))
{
}
else
{if (rr.GetLength(0) < _m)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (rr.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000 );
}
}
// Copy-back undoes the transpose: rr[i,j] takes _rr[j,i]. With m = 2, _rr[1,0] goes to rr[0,1].
if ( (rr.GetLength(0) > 0) && (rr.GetLength(1) > 0))
{
for (int _i = 0; _i < _m; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
rr[_i, _i1] = _rr[_i1, _i]; 
}
}
}
}
catch( ZentaraException ex )
{
// For the checks in this method the number is -4000 for a bad array size or -8000 for a negative
// n. It replaces any value the native call had set.
ifail = ex.ErrorNumber;
// Display any warning messages
string fnName = "g02br";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger( "\n  Message : " + ex.Message
                           + "\n   Call to   " + fnName + " returned with ifail " + ifail
                           + "\n" );
}
catch( Exception ex )
{
// Any other exception maps to -9000. This covers a DLL or entry point that cannot be loaded, a
// null array argument, or a parse failure on the error text.
ifail = -9000;
// Display any warning messages
string fnName = "g02br";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger(  "\n  Message : " + ex.Message
                          + "\n    Call to   " + fnName + " returned with ifail -9000, execution failed. " );
}
}

/// <summary>
/// Import of G02BSFT and the g02bs wrapper. g02bs follows the same flow as g02br but takes no
/// incase argument. It also returns a second m-by-m array, cnt, through its own transposed buffer,
/// and passes a fourth integer workspace.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02BSFT")]
private static extern void G02BSFT( ref Int32 sorder,ref Int32 n, ref Int32 m, [In] double[,] x, ref Int32 ldx, [In] Int32[] miss, [In] double[] xmiss, ref Int32 itype, [Out] double[,] rr, ref Int32 ldrr, out Int32 ncases, [Out] double[,] cnt, ref Int32 ldcnt, [Out] Int32[] kworka, [Out] Int32[] kworkb, [Out] Int32[] kworkc, [Out] Int32[] kworkd, [Out] double[] work1, [Out] double[] work2, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail );public static void g02bs( Int32 n, Int32 m, double[,] x, Int32[] miss, double[] xmiss, Int32 itype, double[,] rr, out Int32 ncases, double[,] cnt, out Int32 ifail)
{
ncases = 0;
ifail = 0;
byte[] errbuf;
int errbuf_len;
errbuf = new byte[200];
errbuf_len = 200;
int sorder;
sorder = 1;
int _n;
int _m;
// Separate copy of m that serves as the second dimension of _rr and _cnt and as ldcnt, so that
// ldrr and ldcnt are passed as distinct ref variables.
int _m0;
_n = n;
_m = m;
_m0 = m;
try
{
if ( ( x.Length == 0 ) && (m == 1))
{
}
else
{if (x.GetLength(0) < _n)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (x.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_n < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000 );
}
}
// Same transpose as in g02br, giving leading dimension n for the native side.
double[,] _x = new double[m, _n]; 
if ( (x.GetLength(0) > 0) && (x.GetLength(1) > 0))
{
for (int _i = 0; _i < _n; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
_x[_i1, _i] = x[_i, _i1]; 
}
}
}


if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000 );
}
if (_m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000 );
}
// Both output buffers are m by m and are filled column-major by the native routine.
double[,] _rr = new double[m, _m0]; 


if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000 );
}
if (_m0 < 0)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000 );
}
// Scratch for cnt, copied back transposed once rr has been written.
double[,] _cnt = new double[m, _m0]; 

if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworka = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworkb = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworkc = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Int32[] _kworkd = new Int32[_n];
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Double[] _work1 = new Double[_n]; 
if (_n < 0)
{
  throw new ZentaraException( "The expression n evaluates to a negative value", -8000);
}
Double[] _work2 = new Double[_n]; 

// Input value for ifail, as in g02br.
ifail = 1;
// Passes _m as m and as ldrr, and _m0 as ldcnt.
G02BSFT( ref sorder, ref _n, ref _m, _x, ref _n, miss, xmiss, ref itype, _rr, ref _m, out ncases, _cnt, ref _m0, _kworka, _kworkb, _kworkc, _kworkd, _work1, _work2, errbuf, errbuf_len, ref ifail );
if (ifail != 0)
{
String str = "";
String fnName = "g02bs";
if ( ifail == -399 )
{
	str = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
}
else {
    
    
  ASCIIEncoding enc = new ASCIIEncoding();
  String errBuffer = enc.GetString(errbuf);
  // Same tokenising as in g02br.
  System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errBuffer, "[a-zA-Z0-9---.\\+]+");   
  int matchCount = mc.Count;
  if (matchCount > 2)
  {
    String msg = mc[1].Value;
    int msgNumber = Int32.Parse(msg);
        	 // Each branch needs a distinct code, so the order of the branches does not change
        	 // which template is chosen.
        	 if ( msg == "99994" && matchCount == 4  && ifail == 4  )
                {
                  str = String.Format("On entry, itype = {0}.\n Constraint: itype = -1 , 1.", mc[3].Value  );
                 }
            else if ( msg == "99995" && matchCount == 5  && ifail == 3  )
                {
                  str = String.Format("On entry, first dimension of array cnt = {0} and m = {1}.\n Constraint: first dimension of array cnt >= m.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99996" && matchCount == 5  && ifail == 3  )
                {
                  str = String.Format("On entry, first dimension of array rr = {0} and m = {1}.\n Constraint: first dimension of array rr >= m.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99997" && matchCount == 5  && ifail == 3  )
                {
                  str = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99998" && matchCount == 4  && ifail == 2  )
                {
                  str = String.Format("On entry, m = {0}.\n Constraint: m >= 2.", mc[3].Value  );
                 }
            else if ( msg == "99999" && matchCount == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", mc[3].Value  );
                 }
            else if ( msg == "99993" && matchCount == 3  && ifail == 5  )
                {
                  str = String.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
                 }
    }
}
	// Logged without throwing; both rr and cnt are still copied back below.
	PrintManager.MessageLogger logger = PrintManager.Warning;
	logger (  "\n  Message \n" + str + "\n    Call to    " + fnName + " returned with ifail = " + ifail + "\n" );
}
// Check on rr after the call; a failure here yields -4000 and leaves both rr and cnt unwritten.
if ( (rr.Length == 0) && (m == 1))
{
}
else
{if (rr.GetLength(0) < _m)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (rr.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array rr : Supplied value for the second dimension is negative  ", -4000 );
}
}
if ( (rr.GetLength(0) > 0) && (rr.GetLength(1) > 0))
{
for (int _i = 0; _i < _m; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
rr[_i, _i1] = _rr[_i1, _i]; 
}
}
}
// cnt is checked only after rr has been copied, so an undersized cnt yields -4000 while rr already
// holds results.
if ( (cnt.Length == 0) && (m == 1))
{
}
else
{if (cnt.GetLength(0) < _m)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (cnt.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_m < 0)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array cnt : Supplied value for the second dimension is negative  ", -4000 );
}
}
// Same transpose as for rr: cnt[i,j] takes _cnt[j,i].
if ( (cnt.GetLength(0) > 0) && (cnt.GetLength(1) > 0))
{
for (int _i = 0; _i < _m; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
cnt[_i, _i1] = _cnt[_i1, _i]; 
}
}
}
}
catch( ZentaraException ex )
{
// Replaces any native ifail with the exception's number, which is -4000 or -8000 for the checks in
// this method.
ifail = ex.ErrorNumber;
// Display any warning messages
string fnName = "g02bs";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger( "\n  Message : " + ex.Message
                           + "\n   Call to   " + fnName + " returned with ifail " + ifail
                           + "\n" );
}
catch( Exception ex )
{
// Anything other than ZentaraException maps to -9000.
ifail = -9000;
// Display any warning messages
string fnName = "g02bs";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger(  "\n  Message : " + ex.Message
                          + "\n    Call to   " + fnName + " returned with ifail -9000, execution failed. " );
}
}

/// <summary>
/// Import of G02BTFT and the g02bt wrapper. g02bt makes no copies. x, xbar and c go to the native
/// routine as they are, and sw is passed by ref, so the caller's sw, xbar and c are updated in
/// place. Nothing checks the lengths of x, xbar or c against m and incx.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02BTFT")]private static extern void G02BTFT( byte[] mean,Int32 mean_len,ref Int32 m, ref double wt, [In] double[] x, ref Int32 incx, ref double sw, [In, Out] double[] xbar, [In, Out] double[] c, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail );public static void g02bt( String mean, Int32 m, double wt, double[] x, Int32 incx, ref double sw, double[] xbar, double[] c, out Int32 ifail)
{
ifail = 0;
byte[] errbuf;
int errbuf_len;
errbuf = new byte[200];
errbuf_len = 200;
try
{
// only the first character of mean is passed, in upper case
if (mean.Length == 0)
{
// An empty mean becomes a single space, so the native routine still gets one byte. A null mean
// throws here and ends in ifail -9000.
mean = " ";
}
else
{
// Only the upper-cased first character is kept; for example "mean" becomes "M".
mean = mean.Substring(0, 1).ToUpper();
}
	// conversion to bytes
byte[] mean_cs = new byte[1];
// The helper produces the one-byte array that is sent as mean; mean_len tells the native side its
// length.
byte[] mean_cs1 = ZentaraUtils.GetByteArrayFromString(mean, 1, mean_cs);
int mean_len = 1;

// Input value for ifail before the call.
ifail = 1;
G02BTFT( mean_cs1, mean_len, ref m, ref wt, x, ref incx, ref sw, xbar, c, errbuf, errbuf_len, ref ifail );
if (ifail != 0)
{
String str = "";
String fnName = "g02bt";
if ( ifail == -399 )
{
	str = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
}
else {
    
    
  ASCIIEncoding enc = new ASCIIEncoding();
  String errBuffer = enc.GetString(errbuf);
  System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errBuffer, "[a-zA-Z0-9---.\\+]+");   
  int cnt = mc.Count;
  if (cnt > 2)
  {
    String msg = mc[1].Value;
    int msgNumber = Int32.Parse(msg);
        	 // Two templates share ifail 1 and are told apart only by the code string.
        	 if ( msg == "99995" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, incx = {0}.\n Constraint: incx >= 1.", mc[3].Value  );
                 }
            else if ( msg == "99996" && cnt == 4  && ifail == 4  )
                {
                  str = String.Format("On entry, mean is not valid: mean = '{0}'.", mc[3].Value  );
                 }
            else if ( msg == "99997" && cnt == 4  && ifail == 3  )
                {
                  str = String.Format("On entry, ( sw + wt) = {0}.\n Constraint: ( sw + wt) >= 0.0.", mc[3].Value  );
                 }
            else if ( msg == "99998" && cnt == 4  && ifail == 2  )
                {
                  str = String.Format("On entry, sw = {0}.\n Constraint: sw >= 0.0.", mc[3].Value  );
                 }
            else if ( msg == "99999" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", mc[3].Value  );
                 }
    }
}
	// A nonzero ifail is logged, not thrown; any values the native routine wrote into sw, xbar and
	// c stay in place.
	PrintManager.MessageLogger logger = PrintManager.Warning;
	logger (  "\n  Message \n" + str + "\n    Call to    " + fnName + " returned with ifail = " + ifail + "\n" );
}
}
catch( ZentaraException ex )
{
// Only ZentaraException thrown in this method's call chain lands here; this method itself does no
// size checks.
ifail = ex.ErrorNumber;
// Display any warning messages
string fnName = "g02bt";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger( "\n  Message : " + ex.Message
                           + "\n   Call to   " + fnName + " returned with ifail " + ifail
                           + "\n" );
}
catch( Exception ex )
{
// A null string or array, or a load failure of the DLL, ends here with -9000.
ifail = -9000;
// Display any warning messages
string fnName = "g02bt";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger(  "\n  Message : " + ex.Message
                          + "\n    Call to   " + fnName + " returned with ifail -9000, execution failed. " );
}
}

/// <summary>
/// Import of G02BUFT and the g02bu wrapper. g02bu transposes x as the other matrix wrappers do. wt,
/// wmean and c are passed straight through, and sw is returned as an out value. mean and weight are
/// each reduced to one upper-case character before the call.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02BUFT")]
private static extern void G02BUFT( ref Int32 sorder,byte[] mean,Int32 mean_len,byte[] weight,Int32 weight_len,ref Int32 n, ref Int32 m, [In] double[,] x, ref Int32 ldx, [In] double[] wt, out Double sw, [Out] double[] wmean, [Out] double[] c, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail );public static void g02bu( String mean, String weight, Int32 n, Int32 m, double[,] x, double[] wt, out Double sw, double[] wmean, double[] c, out Int32 ifail)
{
// The out values must be set before any early exit through a catch.
sw = 0.0;
ifail = 0;
byte[] errbuf;
int errbuf_len;
errbuf = new byte[200];
errbuf_len = 200;
try
{
// only the first character of mean and weight is passed, in upper case
if (mean.Length == 0)
{
// An empty mean becomes a single space; a null mean throws and ends in -9000.
mean = " ";
}
else
{
mean = mean.Substring(0, 1).ToUpper();
}
if (weight.Length == 0)
{
// Same rule for weight: empty becomes a space, otherwise the first character is upper-cased.
weight = " ";
}
else
{
weight = weight.Substring(0, 1).ToUpper();
}
// Fixed value 1 for the first native argument, as in g02br and g02bs.
int sorder = 1;
	// conversion to bytes
byte[] mean_cs = new byte[1];
byte[] mean_cs1 = ZentaraUtils.GetByteArrayFromString(mean, 1, mean_cs);
int mean_len = 1;
// conversion to bytes
byte[] weight_cs = new byte[1];
// One-byte form of weight, sent with weight_len set to 1.
byte[] weight_cs1 = ZentaraUtils.GetByteArrayFromString(weight, 1, weight_cs);
int weight_len = 1;

int _n;
int _m;
int ldx;

_n = n;
_m = m;
// The leading dimension equals n because _x is allocated as m by n, so each column of x occupies n
// consecutive doubles.
ldx = n;
// Same size rules as the other wrappers: an empty x with m equal to 1 skips them, and otherwise a
// bad size or a negative n or m raises -4000.
if ( ( x.Length == 0 ) && (m == 1))
{
}
else
{if (x.GetLength(0) < _n)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000 );
}
if (x.GetLength(1) < m)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000 );
}
if (_n < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000 );
}
if (m < 0)
{
  throw new ZentaraException( "Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000 );
}
}
// Transposed copy of x; for example, x[0,1] goes to _x[1,0].
double[,] _x = new double[m, _n]; 

if ( (x.GetLength(0) > 0) && (x.GetLength(1) > 0))
{
for (int _i = 0; _i < _n; _i++)
{
for (int _i1 = 0; _i1 < m; _i1++)
{
_x[_i1, _i] = x[_i, _i1]; 
}
}
}
// Input value for ifail before the call.
ifail = 1;
// There is no copy-back step because the outputs sw, wmean and c are written by the native routine
// directly.
G02BUFT( ref sorder, mean_cs1, mean_len, weight_cs1, weight_len, ref _n, ref _m, _x, ref ldx, wt, out sw, wmean, c, errbuf, errbuf_len, ref ifail );
if (ifail != 0)
{
String str = "";
String fnName = "g02bu";
if ( ifail == -399 )
{
	str = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
}
else {
    
    
  ASCIIEncoding enc = new ASCIIEncoding();
  String errBuffer = enc.GetString(errbuf);
  System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errBuffer, "[a-zA-Z0-9---.\\+]+");   
  int cnt = mc.Count;
  if (cnt > 2)
  {
    String msg = mc[1].Value;
    int msgNumber = Int32.Parse(msg);
        	 // Three templates share ifail 1; the code string and the token count pick among them.
        	 if ( msg == "99994" && cnt == 4  && ifail == 4  )
                {
                  str = String.Format("On entry, wt[({0})-1] < 0.0.", mc[3].Value  );
                 }
            else if ( msg == "99995" && cnt == 4  && ifail == 3  )
                {
                  str = String.Format("On entry, weight is not valid: weight = '{0}'.", mc[3].Value  );
                 }
            else if ( msg == "99996" && cnt == 4  && ifail == 2  )
                {
                  str = String.Format("On entry, mean is not valid: mean = '{0}'.", mc[3].Value  );
                 }
            else if ( msg == "99997" && cnt == 5  && ifail == 1  )
                {
                  str = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value );
                 }
            else if ( msg == "99998" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", mc[3].Value  );
                 }
            else if ( msg == "99999" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, n = {0}.\n Constraint: n >= 1.", mc[3].Value  );
                 }
    }
}
	// Logged, not thrown; the method then returns with the native ifail.
	PrintManager.MessageLogger logger = PrintManager.Warning;
	logger (  "\n  Message \n" + str + "\n    Call to    " + fnName + " returned with ifail = " + ifail + "\n" );
}
}
catch( ZentaraException ex )
{
// -4000 from the size checks above replaces the ifail.
ifail = ex.ErrorNumber;
// Display any warning messages
string fnName = "g02bu";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger( "\n  Message : " + ex.Message
                           + "\n   Call to   " + fnName + " returned with ifail " + ifail
                           + "\n" );
}
catch( Exception ex )
{
// Any other exception maps to -9000.
ifail = -9000;
// Display any warning messages
string fnName = "g02bu";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger(  "\n  Message : " + ex.Message
                          + "\n    Call to   " + fnName + " returned with ifail -9000, execution failed. " );
}
}

/// <summary>
/// Import of G02BWFT and the g02bw wrapper. g02bw passes m and the caller's r array straight
/// through, and the native routine may change r in place. Nothing here checks the length of r
/// against m.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02BWFT")]
private static extern void G02BWFT( ref Int32 m, [In, Out] double[] r, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail );public static void g02bw( Int32 m, double[] r, out Int32 ifail)
{
ifail = 0;
byte[] errbuf;
int errbuf_len;
errbuf = new byte[200];
errbuf_len = 200;

try
{
// Input value for ifail before the call.
ifail = 1;
// r is marshalled in and out, so results appear in the caller's array without a copy step.
G02BWFT( ref m, r, errbuf, errbuf_len, ref ifail );
if (ifail != 0)
{
String str = "";
String fnName = "g02bw";
if ( ifail == -399 )
{
	str = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
}
else {
    
    
  ASCIIEncoding enc = new ASCIIEncoding();
  String errBuffer = enc.GetString(errbuf);
  System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(errBuffer, "[a-zA-Z0-9---.\\+]+");   
  int cnt = mc.Count;
  if (cnt > 2)
  {
    String msg = mc[1].Value;
    int msgNumber = Int32.Parse(msg);
        	 // The first template needs exactly three tokens and carries no value; the second
        	 // needs four tokens and inserts token 3 as m.
        	 if ( msg == "99998" && cnt == 3  && ifail == 2  )
                {
                  str = String.Format("On entry, a variable has zero variance.");
                 }
            else if ( msg == "99999" && cnt == 4  && ifail == 1  )
                {
                  str = String.Format("On entry, m = {0}.\n Constraint: m >= 1.", mc[3].Value  );
                 }
    }
}
	// Logs with an empty message when no template matched.
	PrintManager.MessageLogger logger = PrintManager.Warning;
	logger (  "\n  Message \n" + str + "\n    Call to    " + fnName + " returned with ifail = " + ifail + "\n" );
}
}
catch( ZentaraException ex )
{
// This method throws no ZentaraException itself, so this branch only runs if the call path raises
// one.
ifail = ex.ErrorNumber;
// Display any warning messages
string fnName = "g02bw";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger( "\n  Message : " + ex.Message
                           + "\n   Call to   " + fnName + " returned with ifail " + ifail
                           + "\n" );
}
catch( Exception ex )
{
// A null r, a missing DLL or a parse failure on the error text gives -9000.
ifail = -9000;
// Display any warning messages
string fnName = "g02bw";
PrintManager.MessageLogger logger = PrintManager.Warning;
logger(  "\n  Message : " + ex.Message
                          + "\n    Call to   " + fnName + " returned with ifail -9000, execution failed. " );
}
}
}
}
