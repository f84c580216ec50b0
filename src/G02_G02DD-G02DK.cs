using System;
using System.Text;
using TalteRia;
using System.Text.RegularExpressions;
namespace TalteRia
{
/// <summary>
/// <para>
/// Provides simple access to many of the facilities of
/// Chapter G02 in the ZENTARA C Library via a class
/// and a set of static methods.
/// </para>
/// </summary>
public static partial class G02
{
/// <summary>
/// <para>
/// <code> g02dd </code> 
/// transforms a linear model, specified by its matrix of independent
/// variables and a mean and covariance matrix, to a full-rank linear model.
/// </para><para>
/// </para>
/// </summary>
/// <param name="n">
/// <para>
/// The number of observations.
/// </para>
/// <para>Constraint: <code>n &gt; 0.0</code>.
/// </para>
/// </param>
/// <param name="ip">
/// <para>
/// The number of independent variables. For a mean and variance model, <code>ip</code> is
/// zero.
/// </para>
/// <para>Constraint: <code>ip &gt;= 0</code>.
/// </para>
/// </param>
/// <param name="q">
/// <para>
/// Must contain the independent variables of the linear model in the first
/// <code> ip </code> columns. It may optionally also contain the variable mean of the dependent
/// variable in column <code> ip+1 </code> if <code> rss</code> is not supplied.
/// </para>
/// <para>If required, the dimension of the array <code>q  </code> must be greater than or equal to
/// <para><code>
/// </code></para><para><code>max (1,n) </code> when rss &gt; 0.0 <para><code>
/// </code></para>
/// <para><code>ip  </code> when rss &lt;= 0.0 <para><code>
/// </code></para>
/// and the second dimension of the array  q  must be at least <para><code>
/// </code></para><para><code>ip+1 </code></para> when rss &gt; 0.0 <para><code>
/// </code></para>
/// or <code>ip </code> otherwise.</para>
/// </param>
/// <param name="rss">
/// <para>
/// On entry: must either be set &lt;= 0.0 to request a variance-covariance model, or (if the
/// model is a linear regression) should contain the residual sum of squares from
/// a previous fit of a linear regression. In the latter case, it can
/// optionally also contain the mean and standard deviation of the dependent
/// variable in columns <code> ip+1 </code> and <code> ip+2 </code> of <code>q </code> respectively.
/// </para>
/// <para>Constraint: if  rss &gt; 0.0 ,  rss &gt;= n-ip .
/// </para>
/// <para>On exit: a measure of the non-linear variation for nonlinear models or the model
/// residual sum of squares for linear regression models. If <code>  rss&lt;=0.0</code> on
/// entry,
/// 
/// rss = n - ip - irank. <para>
/// </code></para>
/// </para>
/// </param>
/// <param name="idf">
/// <para>
/// On exit: the degrees of freedom for error for the model (zero for nonlinear models).
/// idf = irank - ip.
/// </para>
/// </param>
/// <param name="b">
/// <para>
/// On entry: must contain starting values of the parameters when a nonlinear model is
/// supplied.
/// </para>
/// <para>On exit: the parameter estimates, <para><code>
/// </code></para><para>b<para><code>
/// <sub>j </sub></code></para>
/// </para>
/// <para>, for <code>j = 1,2,...,ip
/// </code> (least squares) or chosen scores (robust).
/// </para>
/// </param>
/// <param name="se">
/// <para>
/// On exit: the asymptotic estimated standard errors<para><code>
/// </code></para><para>se(b<para><code>
/// <sub>j</sub></code></para>
/// )<para><code>
/// </code></para></para> of the parameter estimates supplied in <code>b  </code> for
/// linear models. If <code> rss</code> is supplied as 0.0, <code> se</code> is not set as the asymptotic standard errors
/// are zero, but any supplied <para><code>
/// </code></para><para>y<para><code>
/// <sub>i</sub></code></para>
/// values are used, see <code>G02DC</code>.
/// </para>
/// </param>
/// <param name="cov">
/// <para>
/// On exit: the upper triangular part of the variance-covariance matrix of the
/// parameter estimates in the first <code> ip(ip+1)/2 </code> elements, stored packed by columns.
/// </para>
/// <para>If required, the dimension of the array <code>  cov</code> must be at least <para><code>
/// </code></para><para><code>ip(ip+1)/2</code></para>
/// </para>
/// </param>
/// <param name="svd">
/// <para>
/// On exit: indicates whether <code> g02dd </code> has used the singular value decomposition (<code> g02ed</code>) or just Cholesky
/// decomposition to determine the inverse of the independent variables <code> svd =
/// true </code>
/// indicates that the singular value decomposition has been used, otherwise, <code> svd
/// = false</code> is returned.
/// </para>
/// </param>
/// <param name="irank">
/// <para>
/// On exit: the rank of the model.
/// </para>
/// </param>
/// <param name="p">
/// <para>
/// On exit: details of the transformations used by <code> g02dd</code>.
/// </para>
/// </param>
/// <param name="tol">
/// <para>
/// On entry: indicates how large the off-diagonal elements of the inverse of the cross
/// product matrix of the independent variables can be before the variables represented
/// by the corresponding columns are considered collinear. If <code> tol = 0.0</code>,
/// <code> g02dd</code> uses the singular value decomposition rather than sweeps to form the inverse.
/// </para>
/// <para>If <code>svd</code> is not required then values<code>tol &lt;= 1.0</code> are recommended.
/// </para>
/// <para>Constraint: <code> 1.0e-16 &lt;= tol &lt; 1.0</code> or <code>tol = 0.0</code>.
/// </para>
/// </param>
/// <param name="ifail">
/// <para>
/// 0 unless the function detects an error (see [Error Indicators and Warnings]).
/// </para>
/// </param>
public static void g02dd(int n, int ip, double[,] q, ref double rss, out int idf,
double[] b, double[] se, double[] cov, out bool svd, out int irank, double[] p,
double tol, out int ifail)
{
// All out parameters are given values first, so they are defined even when an exception path
// returns early.
idf = 0;
svd = true;
irank = 0;
ifail = 0;
try
{
// The native routine writes its message text into this 200-byte buffer. errbuf_len must stay equal
// to its length.
byte[] errbuf = new byte[200];
int errbuf_len = 200;

// The value 1 is the storage-order enum passed as a plain integer; it must match the column-major
// layout built below.
int sorder = 1; /*Passing enum type external ZENTARA API as int*/
int ldq = 0;
if(rss <= 0.0) {
	// This is the row count the native routine expects in q, chosen by the sign of rss. The size
	// check, the temporary array and the copy loop below all use it, so they stay consistent with
	// each other.
	ldq = n;
}
else {
	ldq = ip;
}

// The native Boolean comes back as an integer and is converted to svd only after the call.
int svd_boolean_tmp = 0; /*Out Parameter*/


//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 1 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 1)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	// This negative check runs after the GetLength comparisons, so a negative ldq already passed
	// those comparisons. new double[ip + 1, ldq] is not reached, because the throw goes to the
	// ZentaraException handler first.
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 1 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}


	//Rectangular arrays are passed in the column major order to C interface
	double [,] tmp_q = new double[ip + 1, ldq];


//Copy q into column major order
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
// Only the first ldq rows and ip + 1 columns are read. Any extra rows or columns in q are ignored
// and are not sent to native code.
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 1; j++)
	{
		tmp_q[j, i] = q[i, j];
	}
}
}

//Check whether 1-D array dimensions are non-negative
if (ip * ip + (ip - 1) * 5 < 0)
{
	throw new ZentaraException("The expression ip*ip + (ip - 1)*5 evaluates to a negative value"
	, -8000);
}
// This scratch space is owned by the wrapper and is discarded after the call; callers never see
// it.
double [] tmp_wk = new double[ip * ip + (ip - 1) * 5];



ifail = 1;
// The native call writes the status back through ifail, so the value set just before it is
// overwritten whenever the call returns; a nonzero result is reported as a warning below and is
// never thrown.
G02DDFT(ref sorder, ref n, ref ip,  tmp_q, ref ldq, ref rss, out idf, b, se, cov, out svd_boolean_tmp, out irank, p, ref tol, tmp_wk, errbuf, errbuf_len, ref ifail);

if(ifail != 0)
{
	string warn_string = "";
	string function_name = "g02dd";
	ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
	string string_from_errbuf = encoding.GetString(errbuf);	
	// The error buffer is split into runs of letters, digits, dots, plus signs and hyphens. Token
	// 1 is the message code, and tokens 3 onward are the values spliced into the warning text, so
	// each branch below checks the token count before it indexes.
	MatchCollection matchcollection = Regex.Matches(string_from_errbuf, @"[a-zA-Z0-9---.\+]+");
	int matchcount = matchcollection.Count;
	// -399 is handled before the token count is examined, so its warning never depends on what is
	// in the buffer.
	if(ifail == -399) {
		warn_string = string.Format("Licence Key not found :\n "
		    + "The installation creates a 'Request or install license key' menu item \n"
			+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
		    +" The TalteRia for .NET requires you to get the licence before you start using it.\n"
		    +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else if(matchcount > 2) {
		string errnum_str = matchcollection[1].Value;
		// Int32.Parse throws on a token that is not an integer; the general catch below then turns
		// that into ifail -9000 and hides the native ifail.
		int errnum = Int32.Parse(errnum_str);
		// A branch fires only when the code, the token count and ifail all match. If any one
		// differs, warn_string stays empty and the generic message is printed with the native
		// ifail.
		if(errnum_str == "99994" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array q = {0} and ip = {1}." +
"\n Constraint: if rss <= 0.0, first dimension of array q >= n.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99995" && matchcount == 3 && ifail == 2) {
 warn_string = string.Format("Degrees of freedom for error are less than or equal to 0."
);
	}
		else if(errnum_str == "99996" && matchcount == 3 && ifail == 3) {
 warn_string = string.Format("SVD solution failed to converge."
);
	}
		else if(errnum_str == "99997" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array q = {0} and ip = {1}." +
"\n Constraint: first dimension of array q >= ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99998" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0}." +
"\n Constraint: ip >= 1.", matchcollection[3].Value);
	}
		else if(errnum_str == "99999" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, n = {0}." +
"\n Constraint: n >= 1.", matchcollection[3].Value);
	}
		else if(errnum_str == "99993" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, tol = {0}." +
"\n Constraint: tol >= 0.0.", matchcollection[3].Value);
	}
	}
	PrintManager.Warning("\n  Message \n" + warn_string
		+ "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");
}
			
	// This runs after a nonzero ifail too, because warnings never leave the try block. Any nonzero
	// integer from native code counts as true.
	svd = (svd_boolean_tmp == 0) ? false : true;

}
catch (ZentaraException exception)
{
	// Only wrapper-side failures reach here, such as size checks and workspace expressions. Their
	// codes are -4000 or -8000, and they are reported through ifail rather than rethrown.
	ifail = exception.ErrorNumber;

	string function_name = "g02dd";
	PrintManager.Warning("\n  Message : " + exception.Message
	+ "\n   Call to   " + function_name + " returned with ifail " + ifail + "\n");
}
	catch (Exception exception)
{
	// Any other managed failure, including a parse error while reading the buffer, is collapsed to
	// -9000. The method never throws to the caller.
	ifail = -9000;

	string function_name = "g02dd";
	PrintManager.Warning("\n  Message : " + exception.Message

		 + "\n    Call to   " + function_name + " returned with ifail -9000, execution failed. ");
}
}
/// <summary>
/// <para>
/// <code>g02de</code> 
/// calculates the (weighted) sums of squares and products matrix of a set
/// of independent variables and a dependent variable
/// given a set of weights, i.e., the values of <code>X^T</code> <code> W X</code>, <code>X^T</code> <code> Wy</code> and
/// <code></code>
/// <para><code></code></para>
/// <code>
/// y^T Wy
/// </code></para> 
/// </para><para>
/// </para>
/// </summary>
/// <param name="weight">
/// <para>
/// Indicates whether weights are to be used.
/// </para>
/// <para>If <code>weight = 'W'</code>, weights must be supplied in the array <code> wt</code>.
/// </para>
/// <para>If <code>weight = 'U'</code>, or any other character, then the value of <code>W</code> is taken as the
/// identity matrix.
/// </para>
/// <para>Constraint: <code>weight = 'W '</code> or <code>'U '</code>
/// </para>
/// </param>
/// <param name="n">
/// <para>
/// The number of observations.
/// </para>
/// <para>Constraint: <code>n &gt;= 1</code>.
/// </para>
/// </param>
/// <param name="ip">
/// <para>
/// The number of independent variables.
/// </para>
/// <para>Constraint: <code>ip &gt;= 0</code> and <code>ip &lt; n</code>.
/// </para>
/// </param>
/// <param name="q">
/// <para>
/// The first <code> ip </code> columns must contain the independent variables
/// <para><code></code></para>
/// <code>x</code><para><code></code></para>
/// <code>
/// 1
/// </code></para> <para><code>,x</code></para>
/// <code>
/// 2
/// </code></para> 
/// <para>,...,x</para>
/// <para>
/// 
/// </para>
/// <para><code></code></para><code>ip</code><para><code></code></para> 
/// for each of
/// <code>n</code> observations. Column <code> ip+1 </code> must contain the values of the dependent
/// variable, <para><code></code></para>
/// <code>
/// y
/// </code></para> 
/// . If <code> weight = 'W'</code>, column <code> ip+2 </code> must contain the
/// values of the variable weights,
/// 
/// For  , w<para><code></code></para>
/// <code>
/// i </code></para> <para> &gt; 0. If <code> weight = 'U'</code>, or any other
/// character, column <code> ip+2 </code> need not be set.
/// </para>
/// <para>
/// If required, the dimension of the array <code>  q </code> must be greater than or equal to
/// <para><code></code></para><code>n</code><para><code></code></para>
/// 
/// when <code> weight = 'W'</code>, 
/// <para><code></code></para><code>n</code><para><code></code></para> 
/// when <code> weight = 'U'</code>, 
/// and the second dimension of the array  q  must be at least <para><code></code></para>
/// <code>
/// ip+2 
/// </code></para> 
/// when <code>weight = 'W'</code>, 
/// <para><code></code></para><code>ip+1</code><para><code></code></para> 
/// otherwise.
/// </para>
/// </param>
/// <param name="p">
/// <para>
/// On exit: matrix elements <para><code></code></para>
/// <code>
/// p[
/// </code></para> 
/// 
/// <code>
/// (j-1 )
/// </code></para>
/// <code>
/// k
/// </code></para><code></code></para>
/// <code>
/// ]=</code><para><code></code></para>
/// , for <para><code></code></para>
/// <code>
/// j = 1,2,...,k; k = 1,2,...,ip+1 
/// </code></para>
/// <para> and <code> j</code>
/// <code>
/// &lt;= k
/// </code>
/// </para>.
/// </param>
/// <param name="wt">
/// <para>
/// On entry: if <code>  weight = 'W'</code>, <code> wt</code> must contain the variable
/// weights, 
/// <para><code></code></para><code></code></para>
/// For <para><code></code></para>
/// <para>i </para>
/// <code></code></para> <para> = 1,2,...,n</para>
/// <para>.</para>
/// <para>
/// If <code>  weight = 'U'</code> or any other character, <code> wt</code> is not referenced, and the unit
/// weights, 
/// <para><code></code></para><code></code></para>
/// For <para><code></code></para>
/// <para>i</para>
/// <para> = 1,2,...,n</para>
/// <para> are assumed.</para>
/// <para>Constraint: if <code>  weight = 'W'</code>, wt[i-1]<code> &gt;= 0.0</code> for
/// <para><code></code></para>
/// <para>i = 1,2,...,n</para><para><code></code></para>
/// </para>
/// </param>
/// <param name="x">
/// <para>
/// On entry: if <code>ip+1 &lt; j &lt;= k &lt;= ip+2  </code>, <code> x[j-1] </code> must be set to the appropriate
/// value in <para><code></code></para><para>j<code></code></para><para><code></code></para>
/// , allowing for any intercept or dummy independent variables.
/// </para>
/// </param>
/// <param name="rss">
/// <para>
/// On exit: the residual sum of squares.
/// </para>
/// </param>
/// <param name="tol">
/// <para>
/// On entry: indicates how small the t-statistic of the additional variable must be
/// before the variable is considered as aliased.
/// </para>
/// <para>If <code>  tol = 0.0</code>,  g02de  uses the default value of <code> sqrt(epsilon)</code>.
/// </para>
/// <para>Constraint: <code>tol &gt;= 0.0</code>.
/// </para>
/// </param>
/// <param name="ifail">
/// <para>
/// 0 unless the function detects an error (see [Error Indicators and Warnings]).
/// </para>
/// </param>
public static void g02de(string weight, int n, int ip, double[,] q, double[] p,
double[] wt, double[] x, out double rss, double tol, out int ifail)
{
rss = 0;
ifail = 0;
try
{
byte[] errbuf = new byte[200];
int errbuf_len = 200;

// An empty weight becomes a single space, which is neither 'W' nor 'U'. Otherwise only the first
// character is kept, in upper case, so "weighted" is sent as 'W'.
if (weight.Length == 0)
{
	weight =   " ";
}
else
{
	weight = weight.Substring(0,1).ToUpper();
}
int sorder = 1; /*Passing enum type external ZENTARA API as int*/
byte[] weight_byte_array = new byte[1];
// Exactly one byte is encoded, which matches the weight_len of 1 passed to native code.
byte[] weight_encode_out = ZentaraUtils.GetByteArrayFromString(weight, 1, weight_byte_array); 

// The row count is always n here, whatever the value of weight.
int ldq = n;
int weight_len = 1;

//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 2 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	// Two extra columns are always required, one for the dependent variable and one for the
	// weights, even when the weights are not used.
	if (sizeOfSecondDimq < ip + 2)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 2 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

//Rectangular arrays are passed in the column major order to C interface
	double [,] tmp_G02DEFT_q = new double[ip + 2, ldq];


//Copy q into column major order
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 2; j++)
	{
		tmp_G02DEFT_q[j, i] = q[i, j];
	}
}
}
ifail = 1;
// p, wt and x go to native code directly; only q is reshaped. Of the three, only p is documented
// as written back by the routine.
G02DEFT(ref sorder, weight_encode_out, weight_len, ref n, ref ip,  tmp_G02DEFT_q, ref ldq, p, wt,  x, out rss, ref tol, errbuf, errbuf_len, ref ifail);

if(ifail != 0)
{
	string warn_string = "";
	string function_name = "g02de";
	ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
	string string_from_errbuf = encoding.GetString(errbuf);	
	MatchCollection matchcollection = Regex.Matches(string_from_errbuf, @"[a-zA-Z0-9---.\+]+");
	int matchcount = matchcollection.Count;
	if(ifail == -399) {
		warn_string = string.Format("Licence Key not found :\n "
		    + "The installation creates a 'Request or install license key' menu item \n"
			+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
		    +" The TalteRia for .NET requires you to get the licence before you start using it.\n"
		    +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else if(matchcount > 2) {
		string errnum_str = matchcollection[1].Value;
		int errnum = Int32.Parse(errnum_str);
		if(errnum_str == "99992" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, tol = {0}." +
"\n Constraint: tol > 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99993" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0} and n = {1}." +
"\n Constraint: ip < n.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99994" && matchcount == 4 && ifail == 2) {
 // The index shown is the token taken from the native message, placed inside the 1-based to
 // 0-based expression in the text.
 warn_string = string.Format("On entry, wt[({0})-1] < 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99995" && matchcount == 3 && ifail == 3) {
 warn_string = string.Format("x variable is a linear combination of existing model terms."
);
	}
		else if(errnum_str == "99996" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array q = {0} and n = {1}." +
"\n Constraint: first dimension of array q >= n.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99997" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, weight is not valid: weight = '{0}'.", matchcollection[3].Value);
	}
		else if(errnum_str == "99998" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0}." +
"\n Constraint: ip >= 0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99999" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, n = {0}." +
"\n Constraint: n >= 1.", matchcollection[3].Value);
	}
	}
	PrintManager.Warning("\n  Message \n" + warn_string
		+ "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");

		}
//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 2 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 2)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 2 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

// The result is transposed back into the caller's q. This happens even after a nonzero ifail, so q
// may hold partially updated values.
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 2; j++)
	{
		q[i, j] = tmp_G02DEFT_q[j, i];
	}
}
}
}
catch (ZentaraException exception)
{
	ifail = exception.ErrorNumber;

	string function_name = "g02de";
	PrintManager.Warning("\n  Message : " + exception.Message
	+ "\n   Call to   " + function_name + " returned with ifail " + ifail + "\n");
}
	catch (Exception exception)
{
	ifail = -9000;

	string function_name = "g02de";
	PrintManager.Warning("\n  Message : " + exception.Message

		 + "\n    Call to   " + function_name + " returned with ifail -9000, execution failed. ");
}
}
/// <summary>
/// <para>
/// <code> g02df </code> 
/// deletes an independent variable from a general linear regression model
/// given the <code> QR </code> decomposition and associated quantities.
/// </para><para>
/// </para>
/// </summary>
/// <param name="ip">
/// <para>
/// The number of independent variables in the linear regression model.
/// </para>
/// <para>Constraint: <code>ip &gt;= 1</code>.
/// </para>
/// </param>
/// <param name="q">
/// <para>
/// The <code> QR </code> decomposition, such as produced by <code> g02da</code> or <code> g02dc</code>.
/// </para>
/// <para>If required, the dimension of the array <code>  q </code> must be greater than or equal to
/// <para><code></code></para><code>ip</code><para><code></code></para> (<code> ip</code> is the number of independent
/// variables in the regression model)
/// and the second dimension of the array  q  must be at least <para><code></code></para>
/// <code>
/// ip+1 
/// </code></para> 
/// .
/// </para>
/// </param>
/// <param name="indx">
/// <para>
/// The index of the independent variable to delete from the linear regression model.
/// </para>
/// <para>Constraint: <code>1 &lt;= indx &lt;= ip</code>.
/// </para>
/// </param>
/// <param name="rss">
/// <para>
/// On entry: the current residual sum of squares as given by dr, produced by 
/// <code>
/// g02d/da
/// </code>
/// .
/// </para>
/// <para>Constraint: <code>rss &gt;= 0.0 </code>.
/// </para>
/// <para>On exit: the updated residual sum of squares.
/// </para>
/// </param>
/// <param name="ifail">
/// <para>
/// 0 unless the function detects an error (see [Error Indicators and Warnings]).
/// </para>
/// </param>
public static void g02df(int ip, double[,] q, int indx, ref double rss, out int ifail)
{
ifail = 0;
try
{
byte[] errbuf = new byte[200];
int errbuf_len = 200;

int sorder = 1; /*Passing enum type external ZENTARA API as int*/
// q must have at least ip rows and ip + 1 columns. Because of this, the index matches the [ip + 1,
// ip] buffer shape exactly.
int ldq = ip;

//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 1 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 1)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 1 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

	//Rectangular arrays are passed in the column major order to C interface
	double [,] tmp_q = new double[ip + 1, ldq];


//Copy q into column major order
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 1; j++)
	{
		tmp_q[j, i] = q[i, j];
	}
}
}

//Check whether 1-D array dimensions are non-negative
if (2 * ip < 0)
{
	throw new ZentaraException("The expression 2*ip evaluates to a negative value"
	, -8000);
}
double [] tmp_wk = new double[2 * ip];



ifail = 1;
// indx and rss are passed by reference; rss comes back updated in place and indx is 1-based.
G02DFFT(ref sorder, ref ip,  tmp_q, ref ldq, ref indx, ref rss, tmp_wk, errbuf, errbuf_len, ref ifail);

if(ifail != 0)
{
	string warn_string = "";
	string function_name = "g02df";
	ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
	string string_from_errbuf = encoding.GetString(errbuf);	
	MatchCollection matchcollection = Regex.Matches(string_from_errbuf, @"[a-zA-Z0-9---.\+]+");
	int matchcount = matchcollection.Count;
	if(ifail == -399) {
		warn_string = string.Format("Licence Key not found :\n "
		    + "The installation creates a 'Request or install license key' menu item \n"
			+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
		    +" The TalteRia for .NET requires you to get the licence before you start using it.\n"
		    +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else if(matchcount > 2) {
		string errnum_str = matchcollection[1].Value;
		int errnum = Int32.Parse(errnum_str);
		if(errnum_str == "99995" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, rss = {0}." +
"\n Constraint: rss >= 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99996" && matchcount == 5 && ifail == 2) {
 warn_string = string.Format("On entry, q[({0})-1 , ({1})-1] = 0.0.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99997" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, indx = {0}." +
"\n Constraint: indx >= 1 and indx <= ip.", matchcollection[3].Value);
	}
		else if(errnum_str == "99998" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array q = {0} and ip = {1}." +
"\n Constraint: first dimension of array q >= ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99999" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0}." +
"\n Constraint: ip >= 1.", matchcollection[3].Value);
	}
	}
	PrintManager.Warning("\n  Message \n" + warn_string
		+ "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");

		}
//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 1 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 1)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 1 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

// The copy back runs on every path that reaches here, including a nonzero ifail, so q reflects
// whatever native code left in it.
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 1; j++)
	{
		q[i, j] = tmp_q[j, i];
	}
}
}
}
catch (ZentaraException exception)
{
	ifail = exception.ErrorNumber;

	string function_name = "g02df";
	PrintManager.Warning("\n  Message : " + exception.Message
	+ "\n   Call to   " + function_name + " returned with ifail " + ifail + "\n");
}
	catch (Exception exception)
{
	ifail = -9000;

	string function_name = "g02df";
	PrintManager.Warning("\n  Message : " + exception.Message

		 + "\n    Call to   " + function_name + " returned with ifail -9000, execution failed. ");
}
}
/// <summary>
/// <para>
/// <code>g02dg</code> 
/// computes the estimate of <code> sigma^2 </code> (whether <code> rss</code> is
/// provided or not) and various statistics, given the <code> QR </code> decomposition or utilising the
/// singular value decomposition.
/// </para><para>
/// </para>
/// </summary>
/// <param name="weight">
/// <para>
/// Indicates whether weights are to be used.
/// </para>
/// <para>If <code>weight = 'W'</code>, weights must be supplied in the array <code> wt</code>.
/// </para>
/// <para>If <code>weight = 'U'</code>, or any other character, then the value of <code>W</code> is taken as the
/// identity matrix.
/// </para>
/// <para>Constraint: <code>weight = 'W '</code> or <code>'U '</code>
/// </para>
/// </param>
/// <param name="n">
/// <para>
/// The number of observations.
/// </para>
/// <para>Constraint: <code>n &gt;= 1</code>.
/// </para>
/// </param>
/// <param name="wt">
/// <para>
/// On entry: if <code>  weight = 'W'</code>, <code> wt</code> must contain the variable
/// weights, 
/// <para><code></code></para><code></code></para>
/// For <para><code></code></para>
/// <para>i </para>
/// <code></code></para> <para> = 1,2,...,n</para>
/// <para>.</para>
/// <para>
/// If <code>  weight = 'U'</code> or any other character, <code> wt</code> is not referenced, and the unit
/// weights, 
/// <para><code></code></para><code></code></para>
/// For <para><code></code></para>
/// <para>i</para>
/// <para> = 1,2,...,n</para>
/// <para> are assumed.</para>
/// <para>Constraint: if <code>  weight = 'W'</code>, wt[i-1]<code> &gt;= 0.0</code> for
/// <para><code></code></para>
/// <para>i = 1,2,...,n</para><para><code></code></para>
/// </para>
/// </param>
/// <param name="rss">
/// <para>
/// On entry: if <code>  rss &lt;= 0.0</code>, <code> rss</code> must contain the residual
/// sum of squares for the regression model.
/// </para>
/// <para> rss </para>
/// <para>
/// , produced by <code>g02d/da</code> and <code>g02dc</code>, must be supplied <para>  only </para> if <code>rss &lt;= 0.0</code>
/// <para>on entry</para>
/// <para>.</para>
/// <para>Constraint: <code>rss &gt; 0.0</code> or <code> rss &lt;= 0.0</code>.
/// </para>
/// <para>On exit: the residual sum of squares for the regression model.
/// </para>
/// </param>
/// <param name="ip">
/// <para>
/// The number of independent variables in the linear regression model.
/// </para>
/// <para>Constraint: <code>ip &gt;= 1</code>.
/// </para>
/// </param>
/// <param name="irank">
/// <para>
/// On entry: <code>  irank </code> and <code> svd</code> define the rank of the model and the projection
/// matrix which was used. They must be unchanged since the call to <code>
///  g02da/dcor
///  g02dd
///  .
/// </code></para> <para><code>nagstar&#60;f&#62;
/// g02da/dcor
/// </code></para></para>
///  
/// </para>
/// <para>Constraint: <code>irank &gt; 0</code>.
/// </para>
/// </param>
/// <param name="cov">
/// <para>
/// On entry: must not have been changed since a call to <code>
///  g02da/dcor
///  g02dd
/// </code></para>
/// .
/// <para>If required, the dimension of the array <code>  cov </code> must be at least <para><code></code></para>
/// <code>
/// ip×(ip+1)/2.
/// </code></para> 
/// 
/// </para>
/// </param>
/// <param name="q">
/// <para>
/// On entry: must not have been changed since a call to <code>
///  g02da/dccor 
///  g02dd
/// </code></para>
/// .
/// <para>If required, the dimension of the array <code>  q </code> must be greater than or equal to
/// <para><code></code></para><code>n</code><para><code></code></para> if <code>rss &gt; 0.0</code> on entry and the second dimension of the array <para><code></code></para>
/// <para>q</para>
/// <para><code></code></para> must be at least <para><code></code></para>
/// <code>
/// ip+1
/// </code></para> if <code>rss &gt; 0.0</code> on entry otherwise <code>ip</code>.
/// </para>
/// </param>
/// <param name="svd">
/// <para>
/// On entry: must not have been changed since the call to <code>
///  g02da/dccor
///  g02dd
/// </code></para> 
/// .
/// </para>
/// </param>
/// <param name="p">
/// <para>
/// Must contain details of the projection and be unchanged since the call to <code>
///  g02da/dccor
///  g02dd
/// </code></para>
/// .
/// </para>
/// </param>
/// <param name="y">
/// <para>
/// The values of the dependent variable,<code>y</code>.
/// </para>
/// </param>
/// <param name="b">
/// <para>
/// On exit: the parameter estimates <para><code></code></para>
/// <para>b<para><code></code></para>
/// <sub>j </sub></para>
/// <para>, for <code>j = 1,2,...,ip</code> (least squares) or chosen scores (robust).
/// </para>
/// </param>
/// <param name="se">
/// <para>
/// On exit: the asymptotic estimated standard errors <para><code></code></para>
/// <para>se(b<para><code></code></para>
/// <sub>j</sub>)<para><code></code></para>
/// <para> of the parameter estimates supplied in <code>b</code>.
/// </para>
/// <para>If <code>rss = 0.0</code> on entry, <code> se</code> is not set as the asymptotic standard errors are
/// zero, but any supplied <para><code></code></para>
/// <code>
/// y[i-1] 
/// </code></para> <para> values are used, see <code>g02dc</code>.
/// </para>
/// </para>
/// </param>
/// <param name="res">
/// <para>
/// On exit: if <code> rss </code> is supplied by the user as zero, or if the
/// residual sum of squares was zero when a linear regression model was fitted,
/// <code> res </code> contains the residuals from the fitted model, 
/// <para><code></code></para>
/// <para>y<para><code></code></para>
/// <sub>i </sub></para>
/// <para>, for <code>i = 1,2,...,n</code>.
/// </para></para>
/// </param>
/// <param name="wk">
/// <para>
/// If <code>rss &gt;= 0.0</code>, <code> wk</code> must be unchanged since the a call to
/// <code>g02da/dcor</code> or <code>g02dd</code>.
/// </para>
/// <para>If required, the dimension of the array <code>  wk </code> must be at least<para><code></code></para>
/// <code>
/// 2×ip+ip×(ip+1)/2 if rss
/// </code></para> <para><code> &gt; 0.0 and n &gt; </code>
/// <code>
/// ip 
/// </code></para> 
/// <para><code>ip </code>if
/// <code>rss &gt; 0.0 </code>and <code>n &lt;= ip</code></para> 
/// <para><code>
/// 2ip+2ip^2, </code> otherwise</para>
/// </para>
/// </param>
/// <param name="ifail">
/// <para>
/// 0 unless the function detects an error (see [Error Indicators and Warnings]).
/// </para>
/// </param>
public static void g02dg(string weight, int n, double[] wt, ref double rss, int ip,
int irank, double[] cov, double[,] q, bool svd, double[] p, double[] y, double[] b,
double[] se, double[] res, double[] wk, out int ifail)
{
ifail = 0;
try
{
byte[] errbuf = new byte[200];
int errbuf_len = 200;

if (weight.Length == 0)
{
	weight =   " ";
}
else
{
	weight = weight.Substring(0,1).ToUpper();
}
int sorder = 1; /*Passing enum type external ZENTARA API as int*/
byte[] weight_byte_array = new byte[1];
byte[] weight_encode_out = ZentaraUtils.GetByteArrayFromString(weight, 1, weight_byte_array); 

// The rows are fixed at n, and the columns must be at least ip + 1, whatever the sign of rss.
int ldq = n;
//Convert bool type to ZENTARA C Library Boolean integer type
int tmp_svd = ZentaraUtils.getIntValFromBool(svd);
int weight_len = 1;

//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 1 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 1)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 1 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

//Rectangular arrays are passed in the column major order to C interface
	double [,] tmp_q = new double[ip + 1, ldq];


//Copy q into column major order
if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 1; j++)
	{
		tmp_q[j, i] = q[i, j];
	}
}
}
ifail = 1;
// cov, p, y, b, se, res and wk are passed through unchecked. Their lengths must cover the sizes
// listed above, because the wrapper does not verify them.
G02DGFT(ref sorder, weight_encode_out, weight_len, ref n, wt,  ref rss, ref ip, ref irank, cov,  tmp_q, ref ldq, ref tmp_svd, p, y,  b,  se,  res,  wk, errbuf, errbuf_len, ref ifail);

if(ifail != 0)
{
	string warn_string = "";
	string function_name = "g02dg";
	ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
	string string_from_errbuf = encoding.GetString(errbuf);	
	MatchCollection matchcollection = Regex.Matches(string_from_errbuf, @"[a-zA-Z0-9---.\+]+");
	int matchcount = matchcollection.Count;
	if(ifail == -399) {
		warn_string = string.Format("Licence Key not found :\n "
		    + "The installation creates a 'Request or install license key' menu item \n"
			+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
		    +" The TalteRia for .NET requires you to get the licence before you start using it.\n"
		    +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else if(matchcount > 2) {
		string errnum_str = matchcollection[1].Value;
		int errnum = Int32.Parse(errnum_str);
		if(errnum_str == "99991" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, irank = {0}." +
"\n Constraint: irank > 0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99992" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, irank = {0} and ip = {1}." +
"\n Constraint: if svd==false, irank = ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99993" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, irank = {0} and ip = {1}." +
"\n Constraint: if svd==true, irank <= ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99994" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, weight is not valid: weight = '{0}'.", matchcollection[3].Value);
	}
		else if(errnum_str == "99995" && matchcount == 4 && ifail == 2) {
 warn_string = string.Format("On entry, wt[({0})-1] < 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99996" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array q = {0} and n = {1}." +
"\n Constraint: first dimension of array q >= n.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99997" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, rss = {0}." +
"\n Constraint: rss > 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99998" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, n = {0} and ip = {1}." +
"\n Constraint: n >= ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99999" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0}." +
"\n Constraint: ip >= 1.", matchcollection[3].Value);
	}
	}
	PrintManager.Warning("\n  Message \n" + warn_string
		+ "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");

		}
//check whether 2-D array q dimension is passed
if (q.Length !=0 || ip + 1 != 1)
{

	int sizeOfFirstDimq = q.GetLength(0);
	int sizeOfSecondDimq = q.GetLength(1);
	if (sizeOfFirstDimq < ldq)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimq < ip + 1)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldq < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	if (ip + 1 < 0)
	{
		throw new ZentaraException("Invalid dimension for array q : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

if(q.GetLength(0) > 0 && q.GetLength(1) > 0)
{
for(int i = 0; i < ldq; i++)
{
	for(int j = 0; j < ip + 1; j++)
	{
		q[i, j] = tmp_q[j, i];
	}
}
}
}
catch (ZentaraException exception)
{
	ifail = exception.ErrorNumber;

	string function_name = "g02dg";
	PrintManager.Warning("\n  Message : " + exception.Message
	+ "\n   Call to   " + function_name + " returned with ifail " + ifail + "\n");
}
	catch (Exception exception)
{
	ifail = -9000;

	string function_name = "g02dg";
	PrintManager.Warning("\n  Message : " + exception.Message

		 + "\n    Call to   " + function_name + " returned with ifail -9000, execution failed. ");
}
}
/// <summary>
/// <para>
/// <code>g02dk</code> 
/// computes the parameter estimates of a linear regression model subject to
/// the constraints given in <code>c</code>, using the singular value decomposition.
/// </para><para>
/// </para>
/// </summary>
/// <param name="ip">
/// <para>
/// The number of independent variables in the linear regression model.
/// </para>
/// <para>Constraint: <code>ip &gt;= 1</code>.
/// </para>
/// </param>
/// <param name="iconst">
/// <para>
/// The number of constraints which are to be tested.
/// </para>
/// <para>Constraint: <code> 0 &lt; iconst &lt; ip</code>.
/// </para>
/// </param>
/// <param name="p">
/// <para>
/// On entry: details of the projection used to calculate the original singular value
/// decomposition.
/// </para>
/// <para>Must be unchanged since the call to <code>
///  g02da/dccor 
///  g02dd
/// </code></para>
/// .
/// </para>
/// </param>
/// <param name="c">
/// <para>
/// On entry: the <para><code></code></para><code>ip×iconst</code><para><code></code></para>
/// matrix, <code>C</code>, of
/// constraints.
/// </para>
/// <para>If required, the dimension of the array <code>  c </code> must be greater than or equal to
/// <para><code></code></para><code>ip</code><para><code></code></para> (<code> ip</code> is the number of independent
/// variables in the regression model)
/// and the second dimension of the array  c  must be at least <para><code></code></para>
/// <code>
/// iconst
/// </code></para> 
/// .
/// </para>
/// </param>
/// <param name="b">
/// <para>
/// On entry: <code> b </code> must be unchanged since the call to <code>
///  g02da/dccor 
///  g02dd
/// </code></para>
/// .
/// <para>On exit: the transformed parameter estimates, <para><code></code></para>
/// <para>b<para><code></code></para>
/// <sub>j </sub></para>
/// <para>, for <code>j = 1,2,...,ip</code>, following the removal of the constraints.
/// </para>
/// </para>
/// </param>
/// <param name="rss">
/// <para>
/// On entry: <code> rss </code> must be unchanged since a call to <code>
///  g02da/dccor
///  g02dd
/// </code></para>
/// .
/// <para>Constraint: <code>rss &gt;= 0.0 </code>.
/// </para>
/// <para>If <code>rss = 0.0</code>, <code>idf</code> and the elements of <code>se</code> are
/// returned as zero.
/// </para>
/// </param>
/// <param name="idf">
/// <para>
/// On entry: <code> idf </code> must be unchanged since the call to <code>
///  g02da/dccor
///  g02dd
/// </code></para>
/// .
/// <para>Constraint: <code>idf &gt;= 0</code>.
/// </para>
/// </param>
/// <param name="se">
/// <para>
/// On exit: the size of the test. If <code>rss = 0.0</code> on entry, <code> se</code> is set to zero.
/// </para>
/// </param>
/// <param name="cov">
/// <para>
/// On exit: the upper triangular part of the variance-covariance matrix of the
/// remaining parameter estimates in the first <para><code></code></para><para>is(is+1)/2 </para><para>
/// <code></code></para>
/// elements stored packed by columns.
/// </para>
/// <para>If required, the dimension of the array <code>  cov </code> must be at least <para><code></code></para>
/// <code>
/// is(is+1)/2 
/// </code></para> where <para><code></code></para><code>is</code><para><code></code></para> is 
/// <code>
/// ip-iconst
/// </code></para> 
/// .
/// </para>
/// </param>
/// <param name="ifail">
/// <para>
/// 0 unless the function detects an error (see [Error Indicators and Warnings]).
/// </para>
/// </param>
public static void g02dk(int ip, int iconst, double[] p, double[,] c, double[] b,
double rss, int idf, double[] se, double[] cov, out int ifail)
{
ifail = 0;
try
{
byte[] errbuf = new byte[200];
int errbuf_len = 200;

int sorder = 1; /*Passing enum type external ZENTARA API as int*/
// c is treated as ip × iconst, so its leading dimension is fixed at ip.
int ldc = ip;

//check whether 2-D array c dimension is passed
if (c.Length !=0 || iconst != 1)
{

	int sizeOfFirstDimc = c.GetLength(0);
	int sizeOfSecondDimc = c.GetLength(1);
	if (sizeOfFirstDimc < ldc)
	{
		throw new ZentaraException("Invalid dimension for array c : " +
		"Supplied value for the first dimension is less than the required value "
		, -4000);
	}
	if (sizeOfSecondDimc < iconst)
	{
		throw new ZentaraException("Invalid dimension for array c : " +
		"Supplied value for the second dimension is less than the required value "
		, -4000);
	}
	if (ldc < 0)
	{
		throw new ZentaraException("Invalid dimension for array c : " +
		"Supplied value for the first dimension is negative " +
		" ", -4000);
	}
	// A negative iconst passes the second-dimension comparison, so this check is what rejects it.
	if (iconst < 0)
	{
		throw new ZentaraException("Invalid dimension for array c : " +
		"Supplied value for the second dimension is negative " +
		" ", -4000);
	}
}

	//Rectangular arrays are passed in the column major order to C interface
	double [,] tmp_c = new double[iconst, ldc];


//Copy c into column major order
if(c.GetLength(0) > 0 && c.GetLength(1) > 0)
{
for(int i = 0; i < ldc; i++)
{
	for(int j = 0; j < iconst; j++)
	{
		tmp_c[j, i] = c[i, j];
	}
}
}

//Check whether 1-D array dimensions are non-negative
if (2 * ip * ip + ip * iconst + 2 * iconst * iconst + 4 * iconst < 0)
{
	throw new ZentaraException("The expression 2*ip*ip + ip*iconst + 2*iconst*iconst + 4*iconst evaluates to a negative value"
	, -8000);
}
double [] tmp_wk = new double[2 * ip * ip + ip * iconst + 2 * iconst * iconst + 4 * iconst];



ifail = 1;
// c is input only, so unlike q elsewhere it is not copied back. b, se and cov are modified in
// place.
G02DKFT(ref sorder, ref ip, ref iconst,  p,  tmp_c, ref ldc,  b, ref rss, ref idf,  se,  cov, tmp_wk, errbuf, errbuf_len, ref ifail);

if(ifail != 0)
{
	string warn_string = "";
	string function_name = "g02dk";
	ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
	string string_from_errbuf = encoding.GetString(errbuf);	
	MatchCollection matchcollection = Regex.Matches(string_from_errbuf, @"[a-zA-Z0-9---.\+]+");
	int matchcount = matchcollection.Count;
	if(ifail == -399) {
		warn_string = string.Format("Licence Key not found :\n "
		    + "The installation creates a 'Request or install license key' menu item \n"
			+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
		    +" The TalteRia for .NET requires you to get the licence before you start using it.\n"
		    +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else if(matchcount > 2) {
		string errnum_str = matchcollection[1].Value;
		int errnum = Int32.Parse(errnum_str);
		if(errnum_str == "99994" && matchcount == 3 && ifail == 2) {
 warn_string = string.Format("c does not give a model of full rank."
);
	}
		else if(errnum_str == "99995" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, iconst = {0}." +
"\n Constraint: iconst > 0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99996" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, first dimension of array c = {0} and ip = {1}." +
"\n Constraint: first dimension of array c >= ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99997" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, rss = {0}." +
"\n Constraint: rss > 0.0.", matchcollection[3].Value);
	}
		else if(errnum_str == "99998" && matchcount == 5 && ifail == 1) {
 warn_string = string.Format("On entry, iconst = {0} and ip = {1}." +
"\n Constraint: iconst < ip.", matchcollection[3].Value, matchcollection[4].Value);
	}
		else if(errnum_str == "99999" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, ip = {0}." +
"\n Constraint: ip >= 1.", matchcollection[3].Value);
	}
		else if(errnum_str == "99993" && matchcount == 4 && ifail == 1) {
 warn_string = string.Format("On entry, idf = {0}." +
"\n Constraint: idf > 0.", matchcollection[3].Value);
	}
	}
	PrintManager.Warning("\n  Message \n" + warn_string
		+ "\n    Call to    " + function_name + " returned with ifail = " + ifail + "\n");

		}
}
catch (ZentaraException exception)
{
	ifail = exception.ErrorNumber;

	string function_name = "g02dk";
	PrintManager.Warning("\n  Message : " + exception.Message
	+ "\n   Call to   " + function_name + " returned with ifail " + ifail + "\n");
}
	catch (Exception exception)
{
	ifail = -9000;

	string function_name = "g02dk";
	PrintManager.Warning("\n  Message : " + exception.Message

		 + "\n    Call to   " + function_name + " returned with ifail -9000, execution failed. ");
}
}
}
}
