/*
 * Wraps three native routines from one DLL in the static methods g02ch, g02da and g02dc, which
 * take C#-style arrays and report their status through ifail. Each wrapper first checks array
 * sizes against dimensions it derives from its scalar arguments. It then copies two-dimensional
 * inputs into transposed buffers so the native side sees column-by-column storage, and calls the
 * entry point with a 200-byte error buffer. Afterwards it copies transposed outputs back into the
 * caller's arrays. A non-zero native ifail becomes a readable warning: the error buffer is split
 * into tokens and the second one is looked up in a per-routine table. Exceptions never reach the
 * caller; they are logged through PrintManager.Warning and folded into ifail as -4000, -8000 or
 * -9000.
 */
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text;


using System;

namespace TalteRia {
public  static  partial class G02 {

#region G02CH_ZENTARA_WRAPPER
/// <summary>
/// Two-dimensional arrays are marshalled as flat blocks of doubles, so each ld argument must equal
/// the extent of the buffer's last C# dimension for the native indexing to line up; the wrapper
/// keeps this true by allocating each buffer as [columns, ld].
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02CHFT")]
private static extern 
 void G02CHFT (ref Int32 sorder,  ref Int32 iemode, ref Int32 n, 
           ref Int32 k1 , ref Int32 k, [In] double[,] sspz,
            ref Int32 ldsspz, [In] double[,] rz,  
           ref Int32 ldrz, [Out] double[] result, [Out] double[,] coef,
            ref Int32 ldcoef, [Out] double[,] rznv, 
            ref Int32 ldrznv, [Out] double[,] cz, 
              ref Int32 ldcz, [Out] double[] wkz, 
            ref Int32 ldwkz, byte[] errbuf ,  
            Int32 errbuf_len, ref int ifail);
/// <summary>
/// sspz and rz must be at least k1 by k1, and result is passed straight through. coef comes back as
/// k rows by 3 columns, while rznv and cz come back as k by k. ifail ends as 0 on success, the
/// native code on a routine error, or a negative wrapper code; nothing is thrown to the caller.
/// </summary>
public static void g02ch(int n , int k1, int k, double[,] sspz, double[,] rz, double[] result, double[,] coef, double[,] rznv, double[,] cz, out int ifail)
{
     ifail = 0;
    try
    {
    // Receives the native diagnostic text, which is parsed only when ifail comes back non-zero.
    byte[] errbuf = new byte[200];
    int errbuf_len = 200;

    Int32  sorder, iemode, ldsspz, ldrz, ldcoef, ldrznv, ldcz ;
    double[,] tsspz;
    double[,] trz;
    double[,] tcoef;
    double[,] trznv;
    double[,] tcz;
    Int32 twkz;
    double[] twkz1;
    // sorder and iemode are the same fixed values on every call. The leading dimensions are the
    // row counts the wrapper expects: k1 for the two input matrices and k for the three outputs.
    sorder = 1;
    iemode = 0;
    ldsspz = k1;
    ldrz = k1;
    ldcoef = k;
    ldrznv = k;
    ldcz = k;
#region sspz Transpose and Checking Section
    // An empty sspz skips the checks only when k1 is 1. In every other case sspz needs at least k1
    // rows and k1 columns, or a ZentaraException with code -4000 is thrown before any native call.
    if (((sspz.Length == 0) && (k1 == 1)))
    {}
    else
    {
                         if ( sspz.GetLength(0) < (ldsspz) ) 
	{
		throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( sspz.GetLength(1) < (k1) ) 
	{
		throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldsspz ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( k1 ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array sspz : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
				} 
    // The [k1, ldsspz] shape in row-major memory puts element (i,j) at offset j*ldsspz+i, which is
    // column-major order with leading dimension ldsspz. Example with k1=3: sspz[0,2] goes to
    // tsspz[2,0], at offset 6.
    tsspz = new double[k1,ldsspz];
    // The copy runs only when both dimensions are non-zero, so an empty sspz leaves tsspz
    // zero-filled. Only the leading k1 by k1 block is read; extra rows or columns in sspz are
    // ignored.
    if ((sspz.GetLength(0) > 0 )&& (sspz.GetLength(1) > 0))   
    {
		for (int i=0; i<ldsspz; i++)
		{
			for( int j=0; j<k1; j++)
			{
				tsspz[j,i] = sspz[ i,j];
			}
		}
	}
#endregion
#region rz Transpose and Checking Section

    // rz follows the same rules as sspz: no checks when empty with k1 of 1, otherwise at least k1
    // by k1.
    if (((rz.Length == 0) && (k1 == 1)))
    {}
    else
    {
				       if ( rz.GetLength(0) < (ldrz) ) 
	{
		throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( rz.GetLength(1) < (k1) ) 
	{
		throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldrz ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rz : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( k1 ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rz : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
				}  
    // Same column-major layout as tsspz, with leading dimension ldrz.
    trz = new double[k1,ldrz];
    if ((rz.GetLength(0) > 0 )&& (rz.GetLength(1) > 0))
    {
		for(int i=0; i<ldrz; i++)
		{
			for(int j=0 ; j<k1; j++)
			{
				trz[j,i] = rz[i,j];
			}
		}
	}      
#endregion
#region coef, rznv and cz Checking Section
				// The output arrays are only checked for negative sizes here. Their actual shapes
				// are compared with the required ones after the native call, when results are
				// copied back.
				if (  ( ldcoef ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array coef : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
				if (  ( k ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( ldrznv ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
				if (  ( k ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( ldcz ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    // tcoef holds k rows of 3 values as [3, k], and trznv and tcz hold k by k. The native routine
    // fills them; nothing is seeded from the caller's arrays.
    tcoef = new double[3, ldcoef];
    trznv = new double[k,ldrznv];
    tcz = new double[k,ldcz];
#endregion
    twkz = 0 ;
   if (k <0 )
    {
	    throw new ZentaraException("The expression k evaluates to a negative value",-8000);
	}    twkz = k;
    // The workspace holds k*k doubles with leading dimension k; for example, k=4 gives 16
    // elements.
    twkz1 = new double[twkz*k ];
	
    // ifail is passed by reference, so 1 is the value the native code sees on entry. Whatever it
    // writes back replaces it.
    ifail = 1;

    // result goes over without a copy, so the native routine writes into the caller's array
    // directly. Every two-dimensional array goes through a transposed buffer instead.
    G02CHFT(ref sorder, ref iemode, ref n, ref k1, ref k, tsspz, ref ldsspz, trz, ref ldrz, result, tcoef, ref ldcoef, trznv, ref ldrznv, tcz, ref ldcz, twkz1, ref twkz, errbuf, errbuf_len, ref ifail);

   
    // A non-zero native ifail only produces a warning. Execution continues and the outputs are
    // still copied back below.
    if (ifail != 0) {

	String strMsg = "" ;
        String method = "g02ch";
        System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
        // The whole 200-byte buffer is decoded, trailing bytes included. The regex keeps runs of
        // letters, digits, '-', '.' and '+', so every other character, zero bytes included, acts
        // as a separator.
        string errorReturned = asciiEncoding.GetString(errbuf);
	
	MatchCollection mc = Regex.Matches(errorReturned,@"[a-zA-Z0-9---.\+]+");
	int count = mc.Count;
	// ifail -399 selects the licence message whatever the buffer holds. Otherwise a message is
	// chosen only when more than two tokens were found.
	if(ifail == -399)    
	{
		strMsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else    
	{
	   	if(count > 2)
		{
        	// The second token is taken as the error code, and the fourth and fifth tokens, when
        	// present, are the values placed in the message. If the second token is not numeric,
        	// int.Parse throws and the general catch sets ifail to -9000.
        	String strErrVal = mc[1].Value;
		int errorValue = int.Parse(strErrVal);
		
		// An entry matches only when code, token count and ifail all agree. Example: five tokens
		// with "99997" second and ifail 3 give the n and k1 message, filled from tokens four and
		// five. With no match, strMsg stays empty.
		if( (strErrVal == "99990") && (count == (3)) && (ifail == 5))
		{
	        		strMsg = String.Format("The K_vardef by K_vardef partition of rz which requires inversion is\nnot positive definite.");
		}
		else if( (strErrVal == "99991") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, ldwkz = {0} and k = {1}.\n Constraint: ldwkz >= k.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99992") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, first dimension of array cz = {0} and k = {1}.\n Constraint: first dimension of array cz >= k.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99993") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, first dimension of array rznv = {0} and k = {1}.\n Constraint: first dimension of array rznv >= k.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99994") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, first dimension of array coef = {0} and k = {1}.\n Constraint: first dimension of array coef >= k.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99995") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, first dimension of array rz = {0} and k1 = {1}.\n Constraint: first dimension of array rz >= k1.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99996") && (count == (5)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, first dimension of array sspz = {0} and k1 = {1}.\n Constraint: first dimension of array sspz >= k1",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99988") && (count == (3)) && (ifail == 7))
		{
	        		strMsg = String.Format("Unexpected error in the method f04abf.");
		}
		else if( (strErrVal == "99997") && (count == (5)) && (ifail == 3))
		{
	        		strMsg = String.Format("On entry, n = {0} and k1 = {1}.\n Constraint: n >= k1.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99989") && (count == (3)) && (ifail == 6))
		{
	        		strMsg = String.Format("The refinement following inversion has failed.");
		}
		else if( (strErrVal == "99998") && (count == (5)) && (ifail == 2))
		{
	        		strMsg = String.Format("On entry, k1 = {0} and k = {1}.\n Constraint: k1 = k + 1.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99999") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, k1 = {0}.\n Constraint: k1 >= 2.",mc[3].Value);
		}
		}
	}
	// The warning shows strMsg, which is empty when no entry matched, together with the method
	// name and the native ifail.
	PrintManager.Warning("\n  Message \n" +
	strMsg + "\n    Call to    " + method +
	" returned with ifail = " + ifail + "\n");
	
    }
			// coef is checked only after the call and must have at least ldcoef (k) rows. If this
			// fails, -4000 is thrown after the native routine has already filled result.
			if ( coef.GetLength(0) < (ldcoef) ) 
	{
		throw new ZentaraException("Invalid dimension for array coef : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldcoef ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array coef : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				// Copies the transposed output back for k rows and 3 columns. Example with k=2:
				// coef[1,2] = tcoef[2,1].
				if ( (coef.GetLength(0)  > 0) && (coef.GetLength( 1 ) > 0) )
    	{
     		 for( int i = 0; i < ldcoef; i++ )
	  	  {
       	     	 for( int j = 0; j < 3 ; j++ )
             		 {
                		 coef[i,j] = tcoef[j,i];    
              		}    
	    	 }
	  } 
    // rznv skips its checks only when empty with k of 1; otherwise it must be at least k by k. The
    // checks run in the order coef, rznv, cz, so an undersized later array leaves the earlier ones
    // already filled.
    if ((rznv.Length == 0) && (k == 1))
    {}
    else
    {
        if ( rznv.GetLength(0) < (ldrznv) ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( rznv.GetLength(1) < (k) ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldrznv ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( k ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array rznv : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    }
				if ( (rznv.GetLength(0)  > 0) && (rznv.GetLength( 1 ) > 0) )
    	{
     		 for( int i = 0; i < ldrznv; i++ )
	  	  {
       	     	 for( int j = 0; j < k ; j++ )
             		 {
                		 rznv[i,j] = trznv[j,i];    
              		}    
	    	 }
	  } 
    // cz follows the same check-then-copy rules as rznv, at k by k.
    if ((cz.Length == 0) && (k == 1))
    {}
    else
    {
			if ( cz.GetLength(0) < (ldcz) ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( cz.GetLength(1) < (k) ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldcz ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( k ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array cz : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    }
				if ( (cz.GetLength(0)  > 0) && (cz.GetLength( 1 ) > 0) )
    	{
     		 for( int i = 0; i < ldcz; i++ )
	  	  {
       	     	 for( int j = 0; j < k ; j++ )
             		 {
                		 cz[i,j] = tcz[j,i];    
              		}    
	    	 }
	  } 
    }
    catch(ZentaraException nagexp)
    {
	    // ZentaraException carries its own code, for example -4000 for dimension errors or -8000 for a
	    // negative workspace size. That code becomes ifail.
	    ifail = nagexp.ErrorNumber;
	    String method = "g02ch";
	    PrintManager.Warning("\n  Message : " + nagexp.Message + 
	    "\n   Call to   " + method + " returned with ifail " + ifail + 
	    "\n");
    }
    catch(Exception e)
    {
	    // Any other exception ends here with ifail -9000, such as a failure to load the DLL or
	    // find its entry point, or a null argument. The exception is not rethrown.
	    ifail = -9000;
	    String method = "g02ch";
	    PrintManager.Warning("\n  Message : " + e.Message + 
	    "\n    Call to   " + method + " returned with ifail -9000, execution failed. ");
    }
    
}

#endregion

#region G02DA_ZENTARA_WRAPPER
/// <summary>
/// mean and weight travel as byte arrays with explicit lengths. The SVD flag comes back as an
/// integer and is converted to a Boolean after the call.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02DAFT")]
private static extern 
 void G02DAFT (ref Int32 sorder, byte[] mean, Int32 mean_len, 
byte[] weight, Int32 weight_len, ref Int32 n,
           [In] double[,] x, ref Int32 ldx ,  ref Int32 m,
           [In] int[] isx,  ref Int32 ip, 
           [In] double[] y, [In] double[] wt, out double rss, out Int32 idf, [Out] double[] b,  
           [Out] double[] se,  [Out] double[] cov,  [Out] double[] res, 
           [Out] double[] h, [Out] double[,]  q, ref Int32 ldq,
            out Int32 svd_boolean_int, out Int32 irank, [Out] double[] p,  
            ref double tol, [Out] double[] wk, byte[] errbuf,int errbuf_len, 
            ref int ifail);

/// <summary>
/// x (n rows, m columns) is transposed for the native routine, while isx, y, wt, b, se, cov, res,
/// h, p and wk pass straight through. q comes back as n by ip+1, and scalar results return through
/// out parameters.
/// </summary>
public static void g02da(string mean, string weight, 
int n, double[,] x, int m, int[] isx,  int ip, 
           double[] y, double[] wt, out double rss, out Int32 idf, double[] b,  
           double[] se,  double[] cov,  double[] res, 
           double[] h, double[,]  q, out Boolean svd, out Int32 irank, double[] p,  
            double tol, double[] wk, out int ifail)
{
     // The out parameters are assigned before the try block, so they have defined values even when
     // an exception is caught and the method returns normally.
     rss = 0.0 ;
	idf = 0;
	// svd starts as true and is overwritten from svd_boolean_int after the call, unless an
	// exception is thrown before that point.
	svd = (1 == 1);
	irank = 0;
    ifail = 0;
    try
    {
    byte[] errbuf = new byte[200];
    int errbuf_len = 200;

    // Only the first character is passed, upper-cased; for example, "mean" becomes "M". An empty
    // string becomes a single space. A null string throws NullReferenceException here, which ends
    // as ifail -9000.
    if(mean.Length == 0)
	mean=" ";
   	else
	mean = mean.Substring(0,1).ToUpper();
    if(weight.Length == 0)
	weight=" ";
   	else
	weight = weight.Substring(0,1).ToUpper();

    Int32  sorder, ldx, ldq ;
	    
     sorder = 1;
     
    // Each one-character option becomes a one-byte array through
    // ZentaraUtils.GetByteArrayFromString, and its length of 1 is passed alongside.
    byte[] meanc = new byte[1];
     byte[] meanb = ZentaraUtils.GetByteArrayFromString(mean,1,meanc);
    byte[] weightc = new byte[1];
     byte[] weightb = ZentaraUtils.GetByteArrayFromString(weight,1,weightc);
	    
     // x and q both use n as their leading dimension. So x needs at least n rows and m columns,
     // and q at least n rows and ip+1 columns.
     ldx = n;
     ldq = n;
 int svd_boolean_int = 0;
     int meanb_length = 1;
     int weightb_length = 1;

#region x Transpose and Checking Section
   
    if (((x.Length == 0) && (m == 1)))
    {}
    else
    {
				       if ( x.GetLength(0) < (ldx) ) 
	{
		throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( x.GetLength(1) < (m) ) 
	{
		throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldx ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( m ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
				} 
   // Example with n=4, m=2: tx is [2,4], and x[3,1] is stored at tx[1,3].
   double[,]  tx = new double[m,ldx];
    if ((x.GetLength(0) > 0 )&& (x.GetLength(1) > 0))   
    {
		for (int i=0; i<ldx; i++)
		{
			for(int j=0 ; j<m; j++)
			{
				tx[j,i] = x[i,j];
			}
		}
	}
#endregion
// These checks only guard the allocation of tq. The real shape of q is checked after the call.
if((ip+1)<0)
{
	throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is negative  " ,-4000 );

}
if((ldq)<0)
{
	throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is negative  " ,-4000 );

}
 // tq is output only: it starts zeroed in layout [ip+1, n], and nothing from q is copied in.
 double[,] tq = new double[ip+1,ldq];
 ifail = 1;


    // The arrays passed without transposing are read or written in place, so their sizes are left
    // to the caller and the native routine.
    G02DAFT( ref sorder, meanb, meanb_length, weightb, weightb_length,
                           ref n, tx, ref ldx, ref m, isx, ref ip,
                           y, wt, out rss, out idf, b, se, cov, res, h, tq, ref ldq,
                           out svd_boolean_int,out irank, p, ref tol, wk, errbuf, errbuf_len,
                           ref ifail);


    if (ifail != 0) {

	String strMsg = "" ;
        String method = "g02da";
        System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
        string errorReturned = asciiEncoding.GetString(errbuf);
	
	// Tokenising works as in g02ch, but the code table below belongs to this routine. For example,
	// 99990 here is the tol message, while in g02ch it reports a matrix that is not positive
	// definite.
	MatchCollection mc = Regex.Matches(errorReturned,@"[a-zA-Z0-9---.\+]+");
	int count = mc.Count;
	if(ifail == -399)    
	{
		strMsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else    
	{
	   	if(count > 2)
		{
        	String strErrVal = mc[1].Value;
		int errorValue = int.Parse(strErrVal);
		
		if( (strErrVal == "99990") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, tol = {0}.\n Constraint: tol >= 0.0.",mc[3].Value);
		}
		else if( (strErrVal == "99991") && (count == (3)) && (ifail == 5))
		{
	        		strMsg = String.Format("Degrees of freedom for error equal 0.");
		}
		else if( (strErrVal == "99992") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, ip = {0} and n = {1}.\n Constraint: ip <= n.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99993") && (count == (3)) && (ifail == 6))
		{
	        		strMsg = String.Format("SVD solution failed to converge.");
		}
		else if( (strErrVal == "99994") && (count == (4)) && (ifail == 3))
		{
	        		strMsg = String.Format("On entry, element {0} of wt < 0.0.",mc[3].Value);
		}
		else if( (strErrVal == "99986") && (count == (4)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, element {0} of isx < 0.",mc[3].Value);
		}
		else if( (strErrVal == "99995") && (count == (4)) && (ifail == 2))
		{
	        		strMsg = String.Format("On entry, weight does not have a valid value: weight = '{0}'.",mc[3].Value);
		}
		else if( (strErrVal == "99987") && (count == (4)) && (ifail == 4))
		{
	        		strMsg = String.Format("On entry, value of ip incompatible with number of nonzero values of isx:\n ip = {0}.",mc[3].Value);
		}
		else if( (strErrVal == "99996") && (count == (4)) && (ifail == 2))
		{
	        		strMsg = String.Format("On entry, mean does not have a valid value: mean = '{0}'.",mc[3].Value);
		}
		else if( (strErrVal == "99988") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, ip = {0}.\n Constraint: ip >= 1.",mc[3].Value);
		}
		else if( (strErrVal == "99997") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99998") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, m = {0}.\n Constraint: m >= 1.",mc[3].Value);
		}
		else if( (strErrVal == "99989") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, first dimension of array q = {0} and n = {1}.\n Constraint: first dimension of array q >= n.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99999") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, n = {0}.\n Constraint: n >= 2.",mc[3].Value);
		}
		}
	}
	PrintManager.Warning("\n  Message \n" +
	strMsg + "\n    Call to    " + method +
	" returned with ifail = " + ifail + "\n");
	
    }
   		// Any non-zero integer from the native code counts as true. This line runs even when ifail
   		// is non-zero.
   		svd = (svd_boolean_int == 0)?false: true;
    // Example with n=10, ip=3: q needs at least 10 rows and 4 columns, and q[i,j] = tq[j,i] for
    // i<10 and j<4.
    if ((q.Length == 0) && (ip+1 == 1))
    {}
    else
    {
			if ( q.GetLength(0) < (ldq) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( q.GetLength(1) < (ip+1) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldq ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( ip+1 ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    }
				if ( (q.GetLength(0)  > 0) && (q.GetLength( 1 ) > 0) )
    	{
     		 for( int i = 0; i < ldq; i++ )
	  	  {
       	     	 for( int j = 0; j < ip+1 ; j++ )
             		 {
                		 q[i,j] = tq[j,i];    
              		}    
	    	 }
	  } 
    }
    catch(ZentaraException nagexp)
    {
	    ifail = nagexp.ErrorNumber;
	    String method = "g02da";
	    PrintManager.Warning("\n  Message : " + nagexp.Message + 
	    "\n   Call to   " + method + " returned with ifail " + ifail + 
	    "\n");
    }
    catch(Exception e)
    {
	    // As in g02ch, any exception other than ZentaraException is logged and turned into ifail
	    // -9000.
	    ifail = -9000;
	    String method = "g02da";
	    PrintManager.Warning("\n  Message : " + e.Message + 
	    "\n    Call to   " + method + " returned with ifail -9000, execution failed. ");
    }
    
}

#endregion

#region G02DC_ZENTARA_WRAPPER
/// <summary>
/// q is marked In and Out because the routine updates it in place. rss, y and wt go by reference.
/// </summary>
[DllImport("DTW3A02DA.dll", EntryPoint = "G02DCFT")]
private static extern 
 void G02DCFT (ref Int32 sorder, byte[] update, Int32 update_len, 
byte[] mean, Int32 mean_len, byte[] weight, Int32 weight_len, 
 ref Int32 m, [In] int[] isx, [In ,Out] double[,] q, 
         ref Int32 ldq,   ref Int32 ip, [In] double[] x,   ref Int32 ix, 
        ref double y, ref double wt, ref double rss, [Out] double[] wk,  
        byte[] errbuf,int errbuf_len, ref int ifail);

/// <summary>
/// q (ip rows, ip+1 columns) and rss are state carried across calls: q is transposed in, updated
/// natively and transposed back, while rss changes through ref. y and wt are local copies, so
/// native writes to them do not reach the caller.
/// </summary>
public static void g02dc(string update, string mean, string weight, 
int m, int[] isx, double[,] q,  int ip, double[]  x, 
          int ix, double y, double wt, ref double rss, out int ifail)
{
     ifail = 0;
    try
    {
    byte[] errbuf = new byte[200];
    int errbuf_len = 200;

    // Each of the three option strings is cut to its first character and upper-cased, or replaced
    // by a space when empty, as in g02da.
    if(update.Length == 0)
	update=" ";
   	else
	update = update.Substring(0,1).ToUpper();
    if(mean.Length == 0)
	mean=" ";
   	else
	mean = mean.Substring(0,1).ToUpper();
    if(weight.Length == 0)
	weight=" ";
   	else
	weight = weight.Substring(0,1).ToUpper();

 Int32  sorder, ldq ;
   
     sorder = 1;
    byte[] updatec = new byte[1];
     byte[] updateb = ZentaraUtils.GetByteArrayFromString(update,1,updatec);
    byte[] meanc = new byte[1];
     byte[] meanb = ZentaraUtils.GetByteArrayFromString(mean,1,meanc);
    byte[] weightc = new byte[1];
     byte[] weightb = ZentaraUtils.GetByteArrayFromString(weight,1,weightc);
   
     // ldq is ip here, not n as in g02da, so q needs at least ip rows and ip+1 columns.
     ldq = ip;
 
 int updateb_length = 1;
       int meanb_length = 1;
       int weightb_length = 1;

    // Unlike in g02da, q is checked before the call as well, because its current contents are
    // input.
    if ((q.Length == 0) && (ip+1 == 1))
    {}
    else
    {
			if ( q.GetLength(0) < (ldq) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( q.GetLength(1) < (ip+1) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldq ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( ip+1 ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    }
        // Example with ip=2: tq is [3,2], and q[1,2] goes to tq[2,1].
        double[,] tq = new double[ip+1,ldq];
    if ((q.GetLength(0) > 0 )&& (q.GetLength(1) > 0))   
    {
		for (int i=0; i<ldq; i++)
		{
			for(int j=0 ; j<ip+1; j++)
			{
				tq[j,i] = q[ i,j];
			}
		}
	}
// The workspace holds 3*ip doubles; for example, ip=4 gives 12.
int twk=0;
if( (ip*3)<0 )
{
	throw new ZentaraException("The expression 3*ip evaluates to a negative value",-8000);
}
twk=ip*3;
 double[] twk1=new double[twk];

 ifail = 1;

    // x and isx go straight through without copying.
    G02DCFT( ref sorder, updateb, updateb_length, meanb, meanb_length,
                           weightb, weightb_length,
                           ref m, isx, tq, ref ldq, ref ip,
                           x, ref ix, ref y, ref wt, ref rss, twk1, errbuf, errbuf_len,
                           ref ifail);


    // A non-zero ifail only warns. q is still copied back from tq, so after a failure the caller's
    // q holds whatever the native routine left in tq.
    if (ifail != 0) {

	String strMsg = "" ;
        String method = "g02dc";
        System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
        string errorReturned = asciiEncoding.GetString(errbuf);
	
	MatchCollection mc = Regex.Matches(errorReturned,@"[a-zA-Z0-9---.\+]+");
	int count = mc.Count;
	if(ifail == -399)    
	{
		strMsg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
	}
	else    
	{
	   	if(count > 2)
		{
        	String strErrVal = mc[1].Value;
		int errorValue = int.Parse(strErrVal);
		
		if( (strErrVal == "99990") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, {0} elements of isx > 0\ninstead of ip = {1}.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99991") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, mean does not have a valid value: mean = '{0}'.",mc[3].Value);
		}
		else if( (strErrVal == "99992") && (count == (4)) && (ifail == 2))
		{
	        		strMsg = String.Format("On entry, wt = {0}.\n Constraint: WT >= 0.0.",mc[3].Value);
		}
		else if( (strErrVal == "99993") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, rss = {0}.\n Constraint: rss >= 0.0.",mc[3].Value);
		}
		else if( (strErrVal == "99994") && (count == (3)) && (ifail == 4))
		{
	        		strMsg = String.Format("rss could not be updated.");
		}
		else if( (strErrVal == "99995") && (count == (3)) && (ifail == 3))
		{
	        		strMsg = String.Format("The R matrix could not be updated.");
		}
		else if( (strErrVal == "99996") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, update does not have a valid value: update = '{0}'.",mc[3].Value);
		}
		else if( (strErrVal == "99997") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, weight does not have a valid value: weight = '{0}'.",mc[3].Value);
		}
		else if( (strErrVal == "99988") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, {0} elements of isx > 0\ninstead of ip - 1 (for mean) = {1}.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99998") && (count == (5)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, first dimension of array q = {0} and ip = {1}.\n Constraint: first dimension of array q >= ip.",mc[3].Value,mc[4].Value);
		}
		else if( (strErrVal == "99989") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, ix = {0}.\n Constraint: ix >= 1.",mc[3].Value);
		}
		else if( (strErrVal == "99999") && (count == (4)) && (ifail == 1))
		{
	        		strMsg = String.Format("On entry, ip = {0}.\n Constraint: ip >= 1.",mc[3].Value);
		}
		}
	}
	PrintManager.Warning("\n  Message \n" +
	strMsg + "\n    Call to    " + method +
	" returned with ifail = " + ifail + "\n");
	
    }
    // On the way back, q[i,j] = tq[j,i] for ip rows and ip+1 columns, which restores the caller's
    // row-major layout.
    if ((q.Length == 0) && (ip+1 == 1))
    {}
    else
    {
			if ( q.GetLength(0) < (ldq) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is less than the required value " ,-4000 );
		
	}
				if ( q.GetLength(1) < (ip+1) ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is less than the required value " ,-4000 );
		
	}
				if (  ( ldq ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the first dimension is negative  " ,-4000 );
		
	}
				if (  ( ip+1 ) < 0  ) 
	{
		throw new ZentaraException("Invalid dimension for array q : Supplied value for the second dimension is negative  " ,-4000 );
		
	}
    }
				if ( (q.GetLength(0)  > 0) && (q.GetLength( 1 ) > 0) )
    	{
     		 for( int i = 0; i < ldq; i++ )
	  	  {
       	     	 for( int j = 0; j < ip+1 ; j++ )
             		 {
                		 q[i,j] = tq[j,i];    
              		}    
	    	 }
	  } 
    }
    catch(ZentaraException nagexp)
    {
	    ifail = nagexp.ErrorNumber;
	    String method = "g02dc";
	    PrintManager.Warning("\n  Message : " + nagexp.Message + 
	    "\n   Call to   " + method + " returned with ifail " + ifail + 
	    "\n");
    }
    catch(Exception e)
    {
	    // Any other exception is logged and returned as ifail -9000; rss keeps whatever value it
	    // held when the exception occurred.
	    ifail = -9000;
	    String method = "g02dc";
	    PrintManager.Warning("\n  Message : " + e.Message + 
	    "\n    Call to   " + method + " returned with ifail -9000, execution failed. ");
    }
    
}

#endregion
}
}
