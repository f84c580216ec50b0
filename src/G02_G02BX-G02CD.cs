/*
 * Wraps six native statistics entry points in public methods that validate array shapes, call
 * native code, turn native error codes into readable warnings, and report status through an ifail
 * out parameter. The two matrix methods, g02bx and g02by, copy each C# rectangular input into a
 * transposed scratch array so that the native side sees column-major data. After the call they
 * copy the scratch outputs back, transposed again, into the caller's arrays. The four vector
 * methods, g02ca to g02cd, pass their arrays through unchanged. Every method follows the same
 * order: set ifail to 1, call, decode the 200-byte error buffer if ifail is nonzero, and catch
 * exceptions into negative ifail codes.
 */
using System;
using System.Runtime.InteropServices;
namespace TalteRia
{
    public static partial class G02
    {

        /// <summary>
        /// Native entry for g02bx. The weight option arrives as a byte array with an explicit
        /// length, and the matrices x, v and r arrive as contiguous column-major blocks whose
        /// column strides are given by ldx and ldv. The call writes into xbar and std directly, and
        /// into v and r through scratch buffers that g02bx allocates. Failure is reported through
        /// ifail and as text in errbuf, which holds up to errbuf_len bytes.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02BXFT")]
        private static extern void G02BXFT(ref int sorder, byte[] weight, int weight_len, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] double[] wt, [Out] double[] xbar, [Out] double[] std, [Out] double[,] v, ref int ldv, [Out] double[,] r, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
        /// Native entry for g02by. It reads the m by m matrix r, with stride ldr, and the integer
        /// array isz. It writes the ny by ny matrix p, with stride ldp, and uses wk as workspace
        /// whose size is computed by g02by.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02BYFT")]
        private static extern void G02BYFT(ref int sorder, ref int m, ref int ny, ref int nx, [In] int[] isz, [In] double[,] r, ref int ldr, [Out] double[,] p, ref int ldp, [Out] double[] wk, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
        /// Vector entry used by g02ca: n, the x and y arrays, and a result array that the native
        /// code fills. No leading dimensions are involved.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02CAFT")]
        private static extern void G02CAFT(ref int n, [In] double[] x, [In] double[] y, [Out] double[] result, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
        /// Same signature as G02CAFT and used only by g02cb.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02CBFT")]
        private static extern void G02CBFT(ref int n, [In] double[] x, [In] double[] y, [Out] double[] result, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
        /// Like G02CAFT, but also takes the xmiss and ymiss values by reference. It is called from
        /// g02cc.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02CCFT")]
        private static extern void G02CCFT(ref int n, [In] double[] x, [In] double[] y, ref double xmiss, ref double ymiss, [Out] double[] result, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
        /// Same signature as G02CCFT and used only by g02cd.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "G02CDFT")]
        private static extern void G02CDFT(ref int n, [In] double[] x, [In] double[] y, ref double xmiss, ref double ymiss, [Out] double[] result, byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Takes an n by m matrix x in row-major C# layout, plus weights wt and a weight option
        /// string. It fills xbar and std directly and fills the m by m outputs v and r through
        /// transposed copies. On success ifail stays 0. Native failures leave the native ifail
        /// value and print a warning. Shape errors give -4000, and any other exception gives -9000;
        /// neither of these is thrown to the caller.
        /// </summary>
        public static void g02bx(string weight, int n, int m, double[,] x, double[] wt, double[] xbar, double[] std, double[,] v, double[,] r, out int ifail)
        {

            // The out parameter is assigned before the try block because the compiler requires
            // definite assignment on every path. The value is then overwritten by the native call
            // or by one of the catch blocks.
            ifail=0;

            try
            {
            /* Parameters */
            byte[] errbuf = new byte[200];
            // The buffer length is passed to the native side along with the buffer so that the
            // error text written there fits within these 200 bytes.
            int errbuf_len=200;

            // Only one character of the option reaches native code. An empty string becomes a
            // single blank, and otherwise the first character is upper-cased, so "abc" becomes
            // "A". A null weight throws here inside the try block and ends as ifail -9000.
            if ( weight.Length == 0 )  
            {
                weight = " " ;  
            }  
            else 
            { 
               weight = weight.Substring(0,1).ToUpper();  
            }

            // Parameters
            int sorder=1;
            byte[] cweight = new byte[1];
            // The converted array is what is passed to native code, together with a fixed length
            // of 1.
            byte[] cweight_temp = ZentaraUtils.GetByteArrayFromString(weight,1,cweight);
            int cweight_len = 1;
            // ldx and ldv are the column strides of the transposed scratch arrays. These are n
            // rows for x and m rows for the square outputs v and r.
            int ldx = n;
            int ldv = m;

             // An empty x with m equal to 1 skips all shape checks. In that case the copy below is
             // also skipped, because x has a zero extent.
             if((x.Length == 0) && (m == 1))
             {
             }
             else
             {
                    // The caller's x must have at least n rows and m columns. Extra rows or
                    // columns are allowed and are ignored by the copy loop.
                    if (x.GetLength(0) < n)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
                    }
                    else if (x.GetLength(1) < m)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
                    }
                    if (n<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
                    }
             }
             // The scratch array has its dimensions swapped, so xx[j,i] holds x[i,j]. Because a C#
             // rectangular array is stored row by row, element (i,j) ends up at offset j*n+i,
             // which is column-major order with leading dimension n. For example, with n=3 and
             // m=2, x[2,1] lands at offset 1*3+2=5.
             double[,] xx = new double[m,n];
             // have data apply x decoded to xx
             if(x.GetLength(0)>0 && x.GetLength(1) > 0)
             {
                  for (int i_0=0 ; i_0<n ; i_0++)
                  {
                        for (int j_0=0 ; j_0<m ; j_0++)
                        {
                            xx[j_0,i_0]=x[i_0,j_0];
                         }
                   }
             }
             
             // Since ldv was set equal to m, each of these four tests checks whether m is
             // negative. A negative m would otherwise fail when the m by m buffers below are
             // created.
             if (m < 0)
                {
                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  " , -4000);
                }
              if (ldv < 0)
                {
                    throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  " , -4000);
                }
              if (m < 0)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  " , -4000);
                }
              if (ldv < 0)
                {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  " , -4000);
                }

             // These native-layout buffers receive the square outputs. They are copied back into v
             // and r only after the call and after the shape checks on v and r.
             double[,] v1 = new double[m,ldv];
             double[,] r1= new double[m,ldv];

            // Zentara Call
               ifail = 1;
                // ifail is sent in as 1 and comes back overwritten by the native status. Zero
                // means the call succeeded.
                G02BXFT(ref sorder,cweight_temp,cweight_len,ref n,ref m,xx,ref ldx,wt,xbar,std,v1,ref ldv,r1,errbuf,errbuf_len,ref ifail);
            
                // A nonzero native status is not turned into an exception. The method builds a
                // message, prints it, and still goes on to copy v1 and r1 back into v and r.
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02bx";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    // The whole 200-byte buffer is decoded as ASCII and split by the regex into
                    // runs of letters, digits and sign or decimal characters. Unused zero bytes
                    // match nothing. Token 1 is read as the message code, and tokens from index 3
                    // onward are the values placed into the message text.
                    string errString = encoder.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    // The licence status is tested before the token count, so it gets its fixed
                    // text whatever the buffer holds.
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        // A code token that is not numeric makes Int32.Parse throw. The general
                        // catch block then replaces the native status with -9000.
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // A branch is chosen only when the code, the token count and ifail all
                        // agree. For example, code "99999" with four tokens and ifail 1 reports n
                        // from token 3. A mismatch in any of the three leaves messageString empty.
                        if(message == "99991" && numParams == 4 && ifail==4) 
                        {

messageString=String.Format("Only {0} observation has nonzero weight.", matches[3].Value);
                        }
                        else if(message == "99992" && numParams == 3 && ifail==5) 
                        {

messageString=String.Format("On entry, a variable has zero variance.");
                        }
                        else if(message == "99993" && numParams == 4 && ifail==4) 
                        {

messageString=String.Format("Sum of weights is not greater than 1.0: SW = {0}.", matches[3].Value);
                        }
                        else if(message == "99994" && numParams == 3 && ifail==3) 
                        {

messageString=String.Format("On entry, there is at least one value of wt < 0.0.");
                        }
                        else if(message == "99995" && numParams == 4 && ifail==2) 
                        {

messageString=String.Format("On entry, weight is not valid: weight = '{0}'.", matches[3].Value);
                        }
                        else if(message == "99996" && numParams == 5 && ifail==1) 
                        {

messageString=String.Format("On entry, first dimension of array r = {0} m = {1}.\n Constraint: first dimension of array r >= m.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99997" && numParams == 5 && ifail==1) 
                        {

messageString=String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99998" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, m = {0}.\n Constraint: m >= 1.", matches[3].Value);
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, n = {0}.\n Constraint: n > 1.", matches[3].Value);
                        }
                    }
                    // The warning is printed even when no branch matched, so the caller then sees
                    // only the function name and the ifail value.
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }

             // These checks run after the native call. If v is too small, the method throws -4000
             // after the computation has finished, and r is then left unfilled.
             if((v.Length == 0) && (m == 1))
             {
             }
             else
             {
                    if (v.GetLength(0) < ldv )
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value " , -4000);
                    }
                    else if (v.GetLength(1) < m )
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value " , -4000);
                    }
                    if (ldv<0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  " , -4000);
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  " , -4000);
                    }
             }
             // have data transfer v1 to v
             if(v.GetLength(0)>0 && v.GetLength(1) > 0)
             {
                  // This reverses the transpose: v1[j,i] becomes v[i,j]. Because ldv equals m, the
                  // loop covers an m by m block, and any extra rows or columns in v are left
                  // untouched.
                  for (int i_0=0 ; i_0<ldv ; i_0++)
                  {
                        for (int j_0=0 ; j_0<m ; j_0++)
                        {
                            v[i_0,j_0] = v1[j_0,i_0];
                        }
                  }
             }

             // r is checked and filled exactly like v, against the same ldv and m bounds.
             if((r.Length == 0) && (m == 1))
             {
             }
             else
             {
                    if (r.GetLength(0) < ldv )
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value " , -4000);
                    }
                    else if (r.GetLength(1) < m )
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value " , -4000);
                    }
                    if (ldv<0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  " , -4000);
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  " , -4000);
                    }
             }
             // have data transfer r1 to r
             if(r.GetLength(0)>0 && r.GetLength(1) > 0)
             {
                  // As for v, the copy swaps indices so that r is returned in C# row-major order.
                  for (int i_0=0 ; i_0<ldv ; i_0++)
                  {
                        for (int j_0=0 ; j_0<m ; j_0++)
                        {
                            r[i_0,j_0] = r1[j_0,i_0];
                        }
                  }
             }
            }
            catch (ZentaraException err)
            {
                // ErrorNumber carries the code from the throw site. In this method that is -4000
                // for every shape check.
                ifail = err.ErrorNumber;
                string functionName = "g02bx";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // Any other exception, such as a null array argument or a failed native load, is
                // reduced to ifail -9000 with its message printed.
                ifail = -9000;
                string functionName = "g02bx";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
        /// <summary>
        /// Takes an m by m matrix r and the integer array isz, and fills an ny by ny matrix p
        /// through transposed copies. Status is reported through ifail as in g02bx: native failures
        /// are printed, shape errors give -4000, a negative workspace size gives -8000, and any
        /// other exception gives -9000.
        /// </summary>
        public static void g02by(int m, int ny, int nx, int[] isz, double[,] r, double[,] p, out int ifail)
        {

            ifail=0;

            try
            {
            /* Parameters */
            byte[] errbuf = new byte[200];
            int errbuf_len=200;

            // Parameters
            int sorder=1;
            // r is treated as square with stride m, and p as square with stride ny.
            int ldr = m;
            int ldp = ny;

             // An empty r with m equal to 1 skips the shape checks. Otherwise r must be at least m
             // by m.
             if((r.Length == 0) && (m == 1))
             {
             }
             else
             {
                    if (r.GetLength(0) < ldr )
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value " , -4000);
                    }
                    else if (r.GetLength(1) < m )
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value " , -4000);
                    }
                    if (ldr<0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  " , -4000);
                    }
                    if (m<0)
                    {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  " , -4000);
                    }
             }
             // rr[j,i] holds r[i,j], so the native side reads r in column-major order with leading
             // dimension m.
             double[,] rr = new double[m,ldr];
             // have data apply r decoded to rr
             if(r.GetLength(0)>0 && r.GetLength(1) > 0)
             {
                  for (int i_0=0 ; i_0<ldr ; i_0++)
                  {
                        for (int j_0=0 ; j_0<m ; j_0++)
                        {
                            rr[j_0,i_0]=r[i_0,j_0];
                         }
                   }
             }
             
            // Note switching of dimensions because dynamic arrays are being passed
             if (ny < 0)
                {
                    // These tests reject a negative ny before p1 is allocated. Since ldp equals
                    // ny, both tests check the same value.
                    throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is negative  " , -4000);
                }
              if (ldp < 0)
                {
                    throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is negative  " , -4000);
                }

             // The scratch buffer receives p in native layout and is copied back after the call.
             double[,] p1 = new double[ny,ldp];
             // The workspace length is ny*nx plus the triangular count nx*(nx+1)/2. For ny=2 and
             // nx=3 this is 6+6=12. A negative result throws -8000 before the allocation.
             if (ny*nx+nx*(nx+1)/2 < 0)
                {
                    throw new ZentaraException("The expression ny*nx + nx*(nx + 1) / 2 evaluates to a negative value" , -8000);
                }

             double[] wk1 = new double[ny*nx+nx*(nx+1)/2];

            // Zentara Call
               ifail = 1;
                // isz is passed as it stands, with no length check here. The wk1 workspace is
                // discarded after the call.
                G02BYFT(ref sorder,ref m,ref ny,ref nx,isz,rr,ref ldr,p1,ref ldp,wk1,errbuf,errbuf_len,ref ifail);
            
                // As in g02bx, a nonzero native status only produces a printed message, and the
                // copy-back of p still runs afterwards.
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02by";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    string errString = encoder.GetString(errbuf);
                    // The buffer is split into tokens the same way as in g02bx, with token 1 as
                    // the code and tokens from index 3 onward as values.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // The codes are not in numeric order. Codes 99987 to 99989 go with ifail
                        // 4, codes 99990 and 99991 with ifail 3, and the others with ifail 2 or 1.
                        // Each branch also needs the exact token count its message consumes.
                        if(message == "99990" && numParams == 3 && ifail==3) 
                        {

messageString=String.Format("The square root of the correlation matrix of the independent variables is\n singular.");
                        }
                        else if(message == "99991" && numParams == 3 && ifail==3) 
                        {

messageString=String.Format("On entry, the correlation matrix of the independent variables is singular.");
                        }
                        else if(message == "99992" && numParams == 5 && ifail==2) 
                        {

messageString=String.Format("On entry, there are {0} elements of isz > 0\nrather than nx: nx = {1}.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99993" && numParams == 5 && ifail==2) 
                        {

messageString=String.Format("On entry, there are {0} elements of isz < 0\nrather than ny: ny = {1}.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99994" && numParams == 5 && ifail==1) 
                        {

messageString=String.Format("On entry, first dimension of array p = {0} ny = {1}.\n Constraint: first dimension of array p >= ny.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99995" && numParams == 5 && ifail==1) 
                        {

messageString=String.Format("On entry, first dimension of array r = {0} and m = {1}.\n Constraint: first dimension of array r >= m.", matches[3].Value, matches[4].Value);
                        }
                        else if(message == "99987" && numParams == 3 && ifail==4) 
                        {

messageString=String.Format("An element of the partial correlation matrix is greater than one.");
                        }
                        else if(message == "99996" && numParams == 6 && ifail==1) 
                        {

// This branch consumes three values, so it needs six tokens: ny, nx and m at indices 3 to 5.
messageString=String.Format("On entry, ny = {0}, nx = {1}\nand m = {2}.\n Constraint: ny + nx <= m.", matches[3].Value, matches[4].Value, matches[5].Value);
                        }
                        else if(message == "99988" && numParams == 3 && ifail==4) 
                        {

messageString=String.Format("A diagonal element of the partial covariance matrix is zero.");
                        }
                        else if(message == "99997" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, nx = {0}.\n Constraint: nx >= 1.", matches[3].Value);
                        }
                        else if(message == "99989" && numParams == 3 && ifail==4) 
                        {

messageString=String.Format("A diagonal element of the partial covariance matrix is zero\nand an element of the partial correlation matrix is greater than one.");
                        }
                        else if(message == "99998" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, ny = {0}.\n Constraint: ny > 1.", matches[3].Value);
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, m = {0}.\n Constraint: m > 2.", matches[3].Value);
                        }
                    }
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }

             // An empty p with ny equal to 1 skips the checks. Otherwise p must be at least ny by
             // ny, or -4000 is thrown after the native call has already run.
             if((p.Length == 0) && (ny == 1))
             {
             }
             else
             {
                    if (p.GetLength(0) < ldp )
                    {
                        throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is less than the required value " , -4000);
                    }
                    else if (p.GetLength(1) < ny )
                    {
                        throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is less than the required value " , -4000);
                    }
                    if (ldp<0)
                    {
                        throw new ZentaraException("Invalid dimension for array p : Supplied value for the first dimension is negative  " , -4000);
                    }
                    if (ny<0)
                    {
                        throw new ZentaraException("Invalid dimension for array p : Supplied value for the second dimension is negative  " , -4000);
                    }
             }
             // have data transfer p1 to p
             if(p.GetLength(0)>0 && p.GetLength(1) > 0)
             {
                  // The loop writes p[i,j] from p1[j,i] over the ny by ny block and leaves any
                  // extra rows or columns of p untouched.
                  for (int i_0=0 ; i_0<ldp ; i_0++)
                  {
                        for (int j_0=0 ; j_0<ny ; j_0++)
                        {
                            p[i_0,j_0] = p1[j_0,i_0];
                        }
                  }
             }
            }
            catch (ZentaraException err)
            {
                // In this method ErrorNumber is -4000 for a shape error or -8000 for a negative
                // workspace size.
                ifail = err.ErrorNumber;
                string functionName = "g02by";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // Other exceptions, for example a null r or p, or a failed parse of the error
                // code, end as -9000.
                ifail = -9000;
                string functionName = "g02by";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
        /// <summary>
        /// Passes n, x, y and result directly to native code, with no size checks in the wrapper.
        /// The native call writes into result in place. The caller must supply arrays large enough
        /// for what the native side reads and writes, and the only feedback comes through ifail and
        /// the printed message.
        /// </summary>
        public static void g02ca(int n, double[] x, double[] y, double[] result, out int ifail)
        {

            ifail=0;

            /* Parameters */
            byte[] errbuf = new byte[200];
            int errbuf_len=200;

            // Zentara Call
            try
            {
               // ifail is sent in as 1, in the same way as in the matrix wrappers.
               ifail = 1;
                G02CAFT(ref n,x,y,result,errbuf,errbuf_len,ref ifail);
            
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02ca";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    string errString = encoder.GetString(errbuf);
                    // This uses the same token decoding as the other methods: the code is token 1
                    // and the value is token 3.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // Two messages are known here. Code 99998 with ifail 2 reports identical
                        // values, and code 99999 with ifail 1 reports the n constraint that n must
                        // be greater than 2.
                        if(message == "99998" && numParams == 3 && ifail==2) 
                        {

messageString=String.Format("On entry, all n values of at least one of x and y are identical.");
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, n = {0}.\n Constraint: n > 2.", matches[3].Value);
                        }
                    }
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }
            }
            catch (ZentaraException err)
            {
                // No code in this method throws the library exception type, so this catch handles
                // only ones raised by the called code.
                ifail = err.ErrorNumber;
                string functionName = "g02ca";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // A failed native load or a non-numeric code token ends up here with ifail -9000.
                ifail = -9000;
                string functionName = "g02ca";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
        /// <summary>
        /// Same behaviour as g02ca. It calls its own native entry, uses the same two messages, and
        /// uses a different name in its warnings.
        /// </summary>
        public static void g02cb(int n, double[] x, double[] y, double[] result, out int ifail)
        {

            ifail=0;

            /* Parameters */
            byte[] errbuf = new byte[200];
            int errbuf_len=200;

            // Zentara Call
            try
            {
               ifail = 1;
                // The arrays pass straight through, and the native code writes its output into
                // result.
                G02CBFT(ref n,x,y,result,errbuf,errbuf_len,ref ifail);
            
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02cb";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    string errString = encoder.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // These branches match g02ca exactly: 99998 with ifail 2 and 99999 with
                        // ifail 1.
                        if(message == "99998" && numParams == 3 && ifail==2) 
                        {

messageString=String.Format("On entry, all n values of at least one of x and y are identical.");
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, n = {0}.\n Constraint: n > 2.", matches[3].Value);
                        }
                    }
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }
            }
            catch (ZentaraException err)
            {
                // The status comes from the exception's ErrorNumber. As in g02ca, the wrapper
                // itself does not throw this type.
                ifail = err.ErrorNumber;
                string functionName = "g02cb";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // Any other exception, including a failed parse of the code token, becomes -9000.
                ifail = -9000;
                string functionName = "g02cb";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
        /// <summary>
        /// Like g02ca, but it also forwards the xmiss and ymiss values. According to the messages,
        /// observations with those values are omitted before the checks on case count and identical
        /// values. No sizes are checked in the wrapper.
        /// </summary>
        public static void g02cc(int n, double[] x, double[] y, double xmiss, double ymiss, double[] result, out int ifail)
        {

            ifail=0;

            /* Parameters */
            byte[] errbuf = new byte[200];
            int errbuf_len=200;

            // Zentara Call
            try
            {
               ifail = 1;
                // xmiss and ymiss are passed by reference to match the native signature. Because
                // they are local copies of the parameters, the caller's values are unaffected.
                G02CCFT(ref n,x,y,ref xmiss,ref ymiss,result,errbuf,errbuf_len,ref ifail);
            
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02cc";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    string errString = encoder.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // Three messages are known. Code 99997 with ifail 2 reports too few
                        // remaining cases, 99998 with ifail 3 reports identical remaining values,
                        // and 99999 with ifail 1 reports the constraint that n must be greater
                        // than 2.
                        if(message == "99997" && numParams == 3 && ifail==2) 
                        {

messageString=String.Format("After observations with missing values were omitted,\ntwo or fewer cases remained.");
                        }
                        else if(message == "99998" && numParams == 3 && ifail==3) 
                        {

messageString=String.Format("After observations with missing values were omitted,\nall remaining values of at least one of x and y were identical.");
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, n = {0}.\n Constraint: n > 2.", matches[3].Value);
                        }
                    }
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }
            }
            catch (ZentaraException err)
            {
                // Exceptions of the library type keep their ErrorNumber as the status.
                ifail = err.ErrorNumber;
                string functionName = "g02cc";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // Other failures become -9000 and print their exception message.
                ifail = -9000;
                string functionName = "g02cc";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
        /// <summary>
        /// Same shape as g02cc, but its messages give a looser limit: n must be at least 2, and an
        /// error is reported only when fewer than two cases remain after omission.
        /// </summary>
        public static void g02cd(int n, double[] x, double[] y, double xmiss, double ymiss, double[] result, out int ifail)
        {

            ifail=0;

            /* Parameters */
            byte[] errbuf = new byte[200];
            int errbuf_len=200;

            // Zentara Call
            try
            {
               ifail = 1;
                // The missing-value markers are forwarded by reference, and the result array is
                // filled in place.
                G02CDFT(ref n,x,y,ref xmiss,ref ymiss,result,errbuf,errbuf_len,ref ifail);
            
                if(ifail != 0)
                {
                    // Treat Licence failure separately
                    string messageString = "";
                    string functionName = "g02cd";
                    System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding() ;
                    string errString = encoder.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(errString , "[a-zA-Z0-9---.\\+]+");
                    int numParams = matches.Count;
                    if (ifail == -399)
                    {
                       messageString = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
                    }
                    else if(numParams>2)
                    {
                        string message = matches[1].Value;
                        int icode = Int32.Parse(message);
                        // The codes and ifail values are the same as in g02cc. Only the wording of
                        // the case-count constraints differs.
                        if(message == "99997" && numParams == 3 && ifail==2) 
                        {

messageString=String.Format("After observations with missing values were omitted,\nfewer than two cases remained.");
                        }
                        else if(message == "99998" && numParams == 3 && ifail==3) 
                        {

messageString=String.Format("After observations with missing values were omitted,\nall remaining values of at least one of x and y were identical.");
                        }
                        else if(message == "99999" && numParams == 4 && ifail==1) 
                        {

messageString=String.Format("On entry, n = {0}.\n Constraint: n >= 2.", matches[3].Value);
                        }
                    }
                    PrintManager.Warning(
                      "\n" 
                      + "  Message " + "\n"
                      + messageString + "\n"
                      + "    Call to    "  + functionName
                      + " returned with ifail = " + ifail + "\n"
                    );
                }
            }
            catch (ZentaraException err)
            {
                // The status is taken from ErrorNumber, as in the other wrappers.
                ifail = err.ErrorNumber;
                string functionName = "g02cd";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  + err.Message + "\n"
                  + "   Call to   " + functionName
                  + " returned with ifail " + ifail + "\n"  );
            }
            catch (System.Exception err)
            {
                // Any remaining exception is reported with ifail -9000 rather than being thrown to
                // the caller.
                ifail = -9000;
                string functionName = "g02cd";
                PrintManager.Warning(
                  "\n"
                  + "  Message : "
                  +  err.Message + "\n"
                  + "    Call to   " + functionName
                  + " returned with ifail -9000, execution failed. "
                );
            }
        }
    }
}
