using System;
using TalteRia;
using System.Text.RegularExpressions;
using System.Text;
namespace TalteRia {
/// <summary>
/// TalteRia: Namespace for the Wavelets ("Basic Toolkit Wavelets"/"Specialist Toolkit Wavelets"/"Fundamental Toolkit") of Chapter C09<br /><br />
/// Wavelets Routines.
/// </summary>
  public static class C09 {
    #region  Library function import declarations 
    [System.Runtime.InteropServices.DllImport(
     "DTW3A02DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "C09AAFT")]
    static extern void C09AAFT(
      ref Int32 wavid,
      ref Int32 itrans,
      ref Int32 lmode, 
      ref Int32 n, 
      out Int32 nwlmax, 
      out Int32 nf, 
      out Int32 nwc,
      [System.Runtime.InteropServices.Out] int[] icomm,
      ref Int32 licomm,
      byte [] errbuf,
      Int32 errbuf_len,
      ref Int32 ifail);
    [System.Runtime.InteropServices.DllImport(
     "DTW3A02DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "C09CAFT")]
    static extern void C09CAFT(
      ref Int32 n,
      [System.Runtime.InteropServices.In] double[] x,
      ref Int32 lenc,
      [System.Runtime.InteropServices.Out] double[] ca,
      [System.Runtime.InteropServices.Out] double[] cd,
      [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] icomm, 
      ref Int32 licomm, 
      byte[] errbuf,
      Int32 errbuf_len,
      ref Int32 ifail);
    [System.Runtime.InteropServices.DllImport(
     "DTW3A02DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "C09CBFT")]
    static extern void C09CBFT(
      ref Int32 lenc,
       [System.Runtime.InteropServices.In] double[] ca,
      [System.Runtime.InteropServices.In] double[] cd,
      ref Int32 n,
      [System.Runtime.InteropServices.Out] double[] y, 
      [System.Runtime.InteropServices.In] int[] icomm, 
      ref Int32 licomm, 
      byte[] errbuf,
      Int32 errbuf_len,
      ref Int32 ifail);
    [System.Runtime.InteropServices.DllImport(
     "DTW3A02DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "C09CCFT")]
    static extern void C09CCFT(
      ref Int32 n,
      [System.Runtime.InteropServices.In] double[] x,
      ref Int32 lenc,
      [System.Runtime.InteropServices.Out] double[] c,
      ref Int32 nwl,
      [System.Runtime.InteropServices.Out] int[] dwtlev,
      [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] icomm,
      ref Int32 licomm,
      byte[] errbuf,
      Int32 errbuf_len,
      ref Int32 ifail);
    [System.Runtime.InteropServices.DllImport(
     "DTW3A02DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "C09CDFT")]
    static extern void C09CDFT(
      ref Int32 nwlinv,
      ref Int32 lenc, 
      [System.Runtime.InteropServices.In] double[] c,
      ref Int32 n,
      [System.Runtime.InteropServices.Out] double[] y, 
      [System.Runtime.InteropServices.In] int[] icomm, 
      ref Int32 licomm,  
      byte[] errbuf,
      Int32 errbuf_len,
      ref Int32 ifail);
    #endregion
    #region  Library method definitions 
    private static void c09aa(string wavnam, string wtrans, string mode, 
      Int32 n, out Int32 nwlmax, out Int32 nf, 
      out Int32 nwc, ref Int32[] icomm, out Int32 ifail) 
    {
      // The out values are set before the try so that they have a defined value of zero on every
      // failure path.
      nwlmax = 0;
      nf = 0;
      nwc = 0;
      ifail = 0;
      byte[] errbuf; Int32 errbuf_len;
      try
      {
      #region Prolog
      // The native routine writes its error text into this fixed 200-byte buffer. The length is
      // passed separately so the native side does not write past it.
      errbuf = new byte[200];
      errbuf_len = 200;
      #endregion
      #region Prolog from ZENTARA XML
      Int32 wavid = 0;
        // Matching ignores case and must cover the whole name. For example "db4" and "DB4" both
        // give wavid 104, while "db4 " with a trailing space falls through to the -6000 exception.
        // A null name throws in ToUpper and is reported through the general catch as -9000.
        if(wavnam.ToUpper() == "MORLET")
	    {
          wavid=11;
        }
        else if(wavnam.ToUpper() == "DGAUSS")
        {
          wavid=12;
        }
        else if(wavnam.ToUpper() == "MEXHAT")
        {
          wavid=13;
        }
        else if(wavnam.ToUpper() == "HAAR")
        {
          wavid=101;
        }
        else if(wavnam.ToUpper() == "DB2")
        {
          wavid=102;
        }
        else if(wavnam.ToUpper() == "DB3")
        {
          wavid=103;
        }
        else if(wavnam.ToUpper() == "DB4")
        {
          wavid=104;
        }
        else if(wavnam.ToUpper() == "DB5")
        {
          wavid=105;
        }
        else if(wavnam.ToUpper() == "DB6")
        {
          wavid=106;
        }
        else if(wavnam.ToUpper() == "DB7")
        {
          wavid=107;
        }
        else if(wavnam.ToUpper() == "DB8")
        {
          wavid=108;
        }
        else if(wavnam.ToUpper() == "DB9")
        {
          wavid=109;
        }
        else if(wavnam.ToUpper() == "DB10")
        {
          wavid=110;
        }
        else if(wavnam.ToUpper() == "BIOR1.1")
        {
          wavid=311;
        }
        else if(wavnam.ToUpper() == "BIOR1.3")
        {
          wavid=313;
        }
        else if(wavnam.ToUpper() == "BIOR1.5")
        {
          wavid=315;
        }
        else if(wavnam.ToUpper() == "BIOR2.2")
        {
          wavid=322;
        }
        else if(wavnam.ToUpper() == "BIOR2.4")
        {
          wavid=324;
        }
        else if(wavnam.ToUpper() == "BIOR2.6")
        {
          wavid=326;
        }
        else if(wavnam.ToUpper() == "BIOR2.8")
        {
          wavid=328;
        }
        else if(wavnam.ToUpper() == "BIOR3.1")
        {
          wavid=331;
        }
        else if(wavnam.ToUpper() == "BIOR3.3")
        {
          wavid=333;
        }
        else if(wavnam.ToUpper() == "BIOR3.5")
        {
          wavid=335;
        }
        else if(wavnam.ToUpper() == "BIOR3.7")
        {
          wavid=337;
        }
        else {
          // An unrecognised name never reaches the native routine. The ZentaraException is caught
          // below and its number -6000 becomes ifail.
          throw new ZentaraException("Invalid Parameters : Parameter wavnam  ", -6000);
        }
        // S, M, T and U map to itrans 1 to 4 in that order. Any other string, including an empty
        // one, throws -6000 before the native call.
        Int32 itrans = 0;
        if(wtrans.ToUpper() == "S")
        {
          itrans=1;
        }
        else if(wtrans.ToUpper() == "M")
        {
          itrans=2;
        }
        else if(wtrans.ToUpper() == "T")
        {
          itrans=3;
        }
        else if(wtrans.ToUpper() == "U")
        {
          itrans=4;
        }
        else {
          throw new ZentaraException("Invalid Parameters : Parameter wtrans  ", -6000);
        }
        Int32 lmode = 0;
        // The letter order does not follow the numeric codes: P gives 1, H gives 2, W gives 3 and
        // Z gives 4. The native message below states that lmode must be 1 when itrans is 3 or 4,
        // so the T and U transform types are accepted only with mode P.
        if(mode.ToUpper() == "H")
        {
          lmode=2;
        }
        else if(mode.ToUpper() == "W")
        {
          lmode=3;
        }
        else if(mode.ToUpper() == "P")
        {
          lmode=1;
        }
        else if(mode.ToUpper() == "Z")
        {
          lmode=4;
        }
        else {
          throw new ZentaraException("Invalid Parameters : Parameter mode  ", -6000);
        }
        // By this point wtrans and mode have passed the full-string checks above, so each is
        // exactly one letter. This step only reduces it to one upper-case character, because
        // exactly one byte is marshalled for each.
        if(wtrans.Length == 0)
        {
          wtrans = " ";
        }
        else
        {
          wtrans = wtrans.Substring(0, 1).ToUpper();
        }
        if(mode.Length == 0)
        {
          mode = " ";
        }
        else
        {
          mode = mode.Substring(0, 1).ToUpper();
        }
      #endregion
      #region Converting of CharArray (STEP1)
      // The wavelet name is converted at its full length, while the transform type and mode are
      // converted into one byte each.
      byte [] _wavnam = new byte[wavnam.Length];
      byte [] wavnam_ = ZentaraUtils.GetByteArrayFromString(wavnam, wavnam.Length, _wavnam);
      byte [] _wtrans = new byte[1];
      byte [] wtrans_ = ZentaraUtils.GetByteArrayFromString(wtrans, 1, _wtrans);
      byte [] _mode = new byte[1];
      byte [] mode_ = ZentaraUtils.GetByteArrayFromString(mode, 1, _mode);
      #endregion
      #region Java Variable Declaration
      Int32 licomm = 0;
      Int32 wavnam_len = 0; // Not used by this wrapper
      #endregion
      #region licomm Initialized 
      licomm = 0;
      licomm = 100;
      #endregion
      #region wavnam_len Initialized 
      wavnam_len = wavnam.Length;
      #endregion
      #region Initialization of return parameters
			// The communication array always has licomm entries, here 100. The transform methods
			// later pass its Length back as licomm, so the array must keep the size the native
			// setup routine filled.
			icomm = new Int32[licomm];
      #endregion
      #region Actual Native function Called
      // ifail is passed by reference, so the native routine sees this entry value of 1 as well as
      // writing the result. Only a non-zero value on return is treated as a failure below.
      ifail = 1;
      C09AAFT(
        ref wavid,
        ref itrans,
        ref lmode,
        ref n,
        out nwlmax,
        out nf,
        out nwc,
        icomm, 
        ref licomm,
        errbuf, 
        errbuf_len,
        ref ifail);
      #endregion Actual Native function Called
      #region Epilog from ZENTARA XML
      if(ifail != 0)
      {
        string test="";
        string routinename = "c09aa";
        ASCIIEncoding ascii = new ASCIIEncoding();
        // The whole 200-byte buffer is decoded, including unused trailing bytes. Those bytes are
        // not matched by the token pattern, so they do not add tokens.
        string errmess = ascii.GetString(errbuf);
        // The native message is split into tokens. Token 1 is read as a detail code that tells
        // apart messages sharing one ifail value, and tokens 3 and 4 are the numbers placed into
        // the text. The token count must also match for a message to be chosen.
        MatchCollection partsErr = Regex.Matches(errmess, @"[a-zA-Z0-9---.\+]+");
        Int32 lenStrArray = partsErr.Count;
        // -399 is checked before the token count, so this text is chosen whatever the buffer
        // holds.
        if(ifail == -399)
        {
          test = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(lenStrArray > 2)
        {
          String ifailStr = partsErr[1].Value;
          // If token 1 is not an integer, Int32.Parse throws. The general catch then replaces the
          // native ifail with -9000.
          Int32 ifailInt = Int32.Parse(ifailStr);
          if(ifailStr.Equals("1") && lenStrArray == 4 && ifail == 1)
          {
            test = String.Format("On entry, wavid not recognised: wavid = {0}.", partsErr[3].Value);
          }
          else if(ifailStr.Equals("2") && lenStrArray == 4 && ifail == 2)
          {
            test = String.Format("On entry, itrans = {0}.\n Constraint: itrans = 1 , 2 , 3 , 4.", partsErr[3].Value);
          }
          else if(ifailStr.Equals("3") && lenStrArray == 3 && ifail == 3)
          {
            test = String.Format("On entry, itrans = 3 , 4 and lmode != 1.\n Constraint: lmode = 1 when itrans = 3 , 4.");
          }
          else if(ifailStr.Equals("3") && lenStrArray == 4 && ifail == 3)
          {
            test = String.Format("On entry, mode =  was invalid.", partsErr[3].Value);
          }
          else if(ifailStr.Equals("4") && lenStrArray == 4 && ifail == 4)
          {
            test = String.Format("On entry, n = {0}.\n Constraint: n >= 2.", partsErr[3].Value);
          }
        }
        // If no branch above matched, test is still empty. The warning then carries only the
        // routine name and the ifail value.
        PrintManager.Warning(string.Concat(new object[]{"\n  Message \n", test,"\n    Call to    " , routinename, " returned with ifail = ", ifail, "\n"}));
      }
      #endregion
      #region Epilog
      } 
      #endregion
      #region Catch Exceptions 
      catch(ZentaraException e) 
      {
        // A ZentaraException here comes from the name checks above, so its number (-6000) is returned
        // as ifail. The routine is named after the constructor that calls c09aa.
        ifail = e.ErrorNumber;
        string routinename = "C09Communications";
        PrintManager.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n   Call to   " , routinename, " returned with ifail ", ifail, "\n"}));
      }
      catch (System.Exception e) 
      {
        // Any other exception, such as a null argument, is reported as -9000. The out counts keep
        // the zeros set at entry unless the native call already assigned them.
        ifail = -9000;
        string routinename = "c09aa";
        PrintManager.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n    Call to   " , routinename, " returned with ifail -9000, execution failed. "}));
      }
      #endregion
      #region Cleanup of Converted Parameters
      #endregion
    }
    /// <summary>
    /// <b>c09ca</b> applies the discrete orthogonal wavelet transform (DWT) to one-dimensional data.
    /// </summary>
    /// <include file='Comments/C09/c09ca.xml' path='doc/comment1/*'/>
    /// <include file='Comments/C09/c09ca.xml' path='doc/comment2/*'/>
    /// <param name="n">The number of data points.</param>
    /// <param name="x">Contains the input data.</param>
    /// <param name="ca">Contains the approximation coefficients.</param>
    /// <param name="cd">contains the detail coefficients.</param>
    /// <param name="communications">C09Communications is used for communication between functions. Before calling C09CA function initialization function must be called. 
    /// This function provides number of resolution levels for analysis.</param>
    /// <param name="ifail"><para> 
    /// Error indicator: ifail = 0 on successful exit, non-zero on exit for error as detailed below.
    /// </para>
    /// <para>
    /// <h3><span class="errordefintion">Errors and Warnings</span></h3>
    /// </para>
    /// <para>
    /// <b>
    /// <span class="errordarkenda">ifail</span>= <span class="errordarkenda">Error</span>
    /// </b>
    /// </para>
    /// <para class="errordefa">
    ///  On entry, n is inconsistent with the value passed to the
    ///                          initialization method : n = (value),
    ///                          n should be (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, array dimension dimension of array  ca not large enough:
    ///                          dimension of array ca = (value) but must be at least
    ///                          (value).
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method was called with itrans in routine c09aa = 2
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method has not been called first
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    ///<para class="errordefa">
    ///  Dynamic memory allocation failed.
    ///<p class="errordefa">
    /// ifail = -999
    ///</p>
    /// </para>
    /// </param>
    public static void c09ca(Int32  n ,double[]  x ,double[]  ca ,double[]  cd, C09Communications communications,out Int32 ifail) 
    {
      ifail = 0;
      byte[] errbuf; Int32 errbuf_len;
      try
      {
      #region Prolog
      errbuf = new byte[200];
      errbuf_len = 200;
      #endregion
      #region Prolog from ZENTARA XML
        Int32[] icomm = communications.icomm;
        // lenc is the length of ca alone, and the native routine checks it against the size it
        // needs.
        Int32 lenc = ca.GetLength(0);
        Int32 u1_dim=ca.GetLength(0);
        // u1_dim is the length of ca, so this check in effect requires cd to be exactly as long as
        // ca. A mismatch is reported as ifail -1000 without calling the native routine.
        if(ca.GetLength(0) != u1_dim || cd.GetLength(0) != u1_dim)
        {
          throw new ZentaraException("The array lengths are not the same for arrays  CA CD ",-1000);
        }
      #endregion
      #region Converting of CharArray (STEP1)
      #endregion
      #region Java Variable Declaration
      Int32 licomm = 0;
      #endregion
      #region licomm Initialized 
      // licomm is the length of the array built by the constructor, normally 100. The same icomm
      // array is read and updated in place by the native routine.
      licomm=communications.icomm.Length;
      #endregion
      #region Actual Native function Called
      ifail = 1;
      // ca and cd are out arrays whose contents the native routine writes. They must be allocated
      // by the caller at the required length. x is only read.
      C09CAFT(
        ref n,
        x,
        ref lenc,
        ca,
        cd,
        communications.icomm, 
        ref licomm,
        errbuf, 
        errbuf_len,
        ref ifail);
      #endregion Actual Native function Called
      #region Epilog from ZENTARA XML
      if(ifail != 0)
      {
        string test="";
        string routinename = "c09ca";
        ASCIIEncoding ascii = new ASCIIEncoding();
        string errmess = ascii.GetString(errbuf);
        MatchCollection partsErr = Regex.Matches(errmess, @"[a-zA-Z0-9---.\+]+");
        Int32 lenStrArray = partsErr.Count;
        if(ifail == -399)
        {
          test = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(lenStrArray > 2)
        {
          String ifailStr = partsErr[1].Value;
          Int32 ifailInt = Int32.Parse(ifailStr);
          if(ifailStr.Equals("1") && lenStrArray == 5 && ifail == 1)
          {
            test = String.Format("On entry, n is inconsistent with the value passed to the\n initialization method : n = {0},\n n should be {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("3") && lenStrArray == 5 && ifail == 3)
          {
            test = String.Format("On entry, array dimension dimension of array ca not large enough:\n dimension of array ca = {0} but must be at least {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("206") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method was called with itrans in routine c09aa = 2\n or array icomm has been corrupted.");
          }
          else if(ifailStr.Equals("106") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method has not been called first\n or array icomm has been corrupted.");
          }
          else if(lenStrArray == 3 && ifail == -999)
          {
            test = String.Format("Dynamic memory allocation failed.");
          }
        }
        // Warnings from the transform routines go through the shared static logger on
        // C09Communications, while c09aa writes straight to PrintManager.Warning.
        communications.Warning(string.Concat(new object[]{"\n  Message \n", test,"\n    Call to    " , routinename, " returned with ifail = ", ifail, "\n"}));
      }
      #endregion
      #region Epilog
      } 
      #endregion
      #region Catch Exceptions 
      catch(ZentaraException e) 
      {
        ifail = e.ErrorNumber;
        string routinename = "c09ca";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n   Call to   " , routinename, " returned with ifail ", ifail, "\n"}));
      }
      catch (System.Exception e) 
      {
        // A null communications object or null array ends up here as -9000. Because the same
        // object is then used to log, a null communications would throw again inside this catch.
        ifail = -9000;
        string routinename = "c09ca";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n    Call to   " , routinename, " returned with ifail -9000, execution failed. "}));
      }
      #endregion
      #region Cleanup of Converted Parameters
      #endregion
    }
    /// <summary>
    /// <b>c09cb</b> applies the discrete inverse orthogonal wavelet transform (DWT) to one-dimensional data.
    /// </summary>
    /// <include file='Comments/C09/c09cb.xml' path='doc/comment1/*'/>
    /// <include file='Comments/C09/c09cb.xml' path='doc/comment2/*'/>
    /// <param name="ca">contains the approximation coefficients.</param>
    /// <param name="cd">contains the detail coefficients.</param>
    /// <param name="y">Contains the reconstructed approximation data.</param>
    /// <param name="communications">C09Communications is used for communication between functions. Before calling C09CB function initialization function must be called. 
    /// This function provides number of resolution levels for analysis.</param>
    /// <param name="ifail"><para> 
    /// Error indicator: ifail = 0 on successful exit, non-zero on exit for error as detailed below.
    /// </para>
    /// <para>
    /// <h3><span class="errordefintion">Errors and Warnings</span></h3>
    /// </para>
    /// <para>
    /// <b>
    /// <span class="errordarkenda">ifail</span>= <span class="errordarkenda">Error</span>
    /// </b>
    /// </para>
    /// <para class="errordefa">
    /// On entry, dimension of array  ca not large enough:
    ///                          dimension of array ca = (value) but must be at least
    ///                          (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, n is inconsistent with the value passed to the
    ///                          initialization method : n = (value),
    ///                          n should be (value).
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method was called with itrans in routine c09aa = 2
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method has not been called first
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    ///<para class="errordefa">
    ///  Dynamic memory allocation failed.
    ///<p class="errordefa">
    /// ifail = -999
    ///</p>
    /// </para>
    /// </param>
    public static void c09cb(double[]  ca ,double[]  cd ,Int32  n ,double[]  y, C09Communications communications,out Int32 ifail) 
    {
      ifail = 0;
      byte[] errbuf; Int32 errbuf_len;
      try
      {
      #region Prolog
      errbuf = new byte[200];
      errbuf_len = 200;
      #endregion
      #region Prolog from ZENTARA XML
      // As in c09ca, lenc comes from ca, and the check below only rejects a cd whose length
      // differs from ca.
      Int32 lenc = ca.GetLength(0);
        Int32 u1_dim=ca.GetLength(0);
        if(ca.GetLength(0) != u1_dim || cd.GetLength(0) != u1_dim)
        {
          throw new ZentaraException("The array lengths are not the same for arrays  CA CD ",-1000);
        }
      #endregion
      #region Converting of CharArray (STEP1)
      #endregion
      #region Java Variable Declaration
      Int32 licomm = 0;
      #endregion
      #region licomm Initialized 
      licomm=communications.icomm.Length;
      #endregion
      #region Actual Native function Called
      ifail = 1;
      // ca, cd and icomm are only read by the inverse routine. y is the output and must already be
      // allocated by the caller.
      C09CBFT(
        ref lenc,
        ca,
        cd,
        ref n,
        y,
        communications.icomm, 
        ref licomm,
        errbuf, 
        errbuf_len,
        ref ifail);
      #endregion Actual Native function Called
      #region Epilog from ZENTARA XML
      if(ifail != 0)
      {
        string test="";
        string routinename = "c09cb";
        ASCIIEncoding ascii = new ASCIIEncoding();
        string errmess = ascii.GetString(errbuf);
        MatchCollection partsErr = Regex.Matches(errmess, @"[a-zA-Z0-9---.\+]+");
        Int32 lenStrArray = partsErr.Count;
        if(ifail == -399)
        {
          test = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(lenStrArray > 2)
        {
          String ifailStr = partsErr[1].Value;
          Int32 ifailInt = Int32.Parse(ifailStr);
          // In this routine ifail 1 means ca is too short, and ifail 4 means n differs from the
          // value given to the setup routine.
          if(ifailStr.Equals("1") && lenStrArray == 5 && ifail == 1)
          {
            test = String.Format("On entry, array dimension dimension of array ca not large enough:\n dimension of array ca = {0} but must be at least {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("4") && lenStrArray == 5 && ifail == 4)
          {
            test = String.Format("On entry, n is inconsistent with the value passed to the\n initialization method : n = {0},\n n should be {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("206") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method was called with itrans in routine c09aa = 2\n or array icomm has been corrupted.");
          }
          else if(ifailStr.Equals("106") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method has not been called first\n or array icomm has been corrupted.");
          }
          else if(lenStrArray == 3 && ifail == -999)
          {
            test = String.Format("Dynamic memory allocation failed.");
          }
        }
        communications.Warning(string.Concat(new object[]{"\n  Message \n", test,"\n    Call to    " , routinename, " returned with ifail = ", ifail, "\n"}));
      }
      #endregion
      #region Epilog
      } 
      #endregion
      #region Catch Exceptions 
      catch(ZentaraException e) 
      {
        ifail = e.ErrorNumber;
        string routinename = "c09cb";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n   Call to   " , routinename, " returned with ifail ", ifail, "\n"}));
      }
      catch (System.Exception e) 
      {
        ifail = -9000;
        string routinename = "c09cb";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n    Call to   " , routinename, " returned with ifail -9000, execution failed. "}));
      }
      #endregion
      #region Cleanup of Converted Parameters
      #endregion
    }
    /// <summary>
    /// <b>c09cc</b> applies the discrete orthogonal wavelet transform (DWT) to one-dimensional data.
    /// </summary>
    /// <include file='Comments/C09/c09cc.xml' path='doc/comment1/*'/>
    /// <include file='Comments/C09/c09cc.xml' path='doc/comment2/*'/>
    /// <param name="n">The number of data points.</param>
    /// <param name="x">Contains the user input data.</param>
    /// <param name="c">Contains the computed DWT coefficients.</param>
    /// <param name="dwtlev">Stores the maximum wavelet resolution level computed for each data point.</param>
    /// <param name="communications">C09Communications is used for communication between functions. Before calling C09CC function initialization function must be called. 
    /// This function provides number of resolution levels for analysis.</param>
    /// <param name="ifail"><para> 
    /// Error indicator: ifail = 0 on successful exit, non-zero on exit for error as detailed below.
    /// </para>
    /// <para>
    /// <h3><span class="errordefintion">Errors and Warnings</span></h3>
    /// </para>
    /// <para>
    /// <b>
    /// <span class="errordarkenda">ifail</span>= <span class="errordarkenda">Error</span>
    /// </b>
    /// </para>
    /// <para class="errordefa">
    /// On entry, n is inconsistent with the value passed to the
    ///                          initialization method : n = (value),
    ///                          n should be (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, dimension of array  c is set too small: dimension of array c = (value).
    ///                          Constraint: dimension of array c >= (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, nwl is larger than the maximum number of levels returned
    ///                          by the initialization method : nwl = (value),
    ///                          maximum = (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, nwl = (value).
    ///                          Constraint: nwl &gt;= 1.
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method was called with itrans in routine c09aa = 1
    ///                          or array icomm has been corrupted.
    /// ifail = 7
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method has not been called first
    ///                          or array icomm has been corrupted.
    /// ifail = 7
    /// </para>
    ///<para class="errordefa">
    ///  Dynamic memory allocation failed.
    ///<p class="errordefa">
    /// ifail = -999
    ///</p>
    /// </para>
    /// </param>
    public static void c09cc(Int32  n ,double[]  x ,double[]  c ,Int32[]  dwtlev, C09Communications communications,out Int32 ifail) 
    {
      ifail = 0;
      byte[] errbuf; Int32 errbuf_len;
      try
      {
      #region Prolog
      errbuf = new byte[200];
      errbuf_len = 200;
      #endregion
      #region Converting of CharArray (STEP1)
      #endregion
      #region Java Variable Declaration
      Int32 nwl = 0;
      Int32[] icomm = communications.icomm;
      // lenc is the full length of c, and the native routine rejects it if it is smaller than the
      // coefficient count it needs.
      Int32 lenc = c.GetLength(0);
      Int32 licomm = 0;
      #endregion
      #region nwl Initialized 
      // The number of levels is always the maximum found by the setup routine. Callers cannot ask
      // c09cc for fewer levels through this wrapper.
      nwl=communications.resLevelCount;
      #endregion
      #region licomm Initialized 
      licomm=communications.icomm.Length;
      #endregion
      #region Actual Native function Called
      ifail = 1;
      // c and dwtlev are written by the native routine and must be allocated by the caller. icomm
      // is updated in place, and c09cd later reads the levels recorded there.
      C09CCFT(
        ref n,
        x,
        ref lenc,
        c,
        ref nwl,
        dwtlev,
        communications.icomm, 
        ref licomm,
        errbuf, 
        errbuf_len,
        ref ifail);
      #endregion Actual Native function Called
      #region Epilog from ZENTARA XML
      if(ifail != 0)
      {
        string test="";
        string routinename = "c09cc";
        ASCIIEncoding ascii = new ASCIIEncoding();
        string errmess = ascii.GetString(errbuf);
        MatchCollection partsErr = Regex.Matches(errmess, @"[a-zA-Z0-9---.\+]+");
        Int32 lenStrArray = partsErr.Count;
        if(ifail == -399)
        {
          test = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(lenStrArray > 2)
        {
          String ifailStr = partsErr[1].Value;
          Int32 ifailInt = Int32.Parse(ifailStr);
          if(ifailStr.Equals("1") && lenStrArray == 5 && ifail == 1)
          {
            test = String.Format("On entry, n is inconsistent with the value passed to the\n initialization method : n = {0},\n n should be {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(lenStrArray == 5 && ifail == 3)
          {
            test = String.Format("On entry, dimension of array c is set too small: dimension of array c = {0}.\n Constraint: dimension of array c >= {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("205") && lenStrArray == 4 && ifail == 5)
          {
            test = String.Format("On entry, nwl = {0}.\n Constraint: nwl >= 1.", partsErr[3].Value);
          }
          else if(ifailStr.Equals("105") && lenStrArray == 5 && ifail == 5)
          {
            test = String.Format("On entry, nwl is larger than the maximum number of levels returned\n by the initialization method : nwl = {0},\n maximum = {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("207") && lenStrArray == 3 && ifail == 7)
          {
            test = String.Format("Either the initialization method was called with itrans in routine c09aa = 1\n or array icomm has been corrupted.");
          }
          else if(ifailStr.Equals("107") && lenStrArray == 3 && ifail == 7)
          {
            test = String.Format("Either the initialization method has not been called first\n or array icomm has been corrupted.");
          }
          else if(lenStrArray == 3 && ifail == -999)
          {
            test = String.Format("Dynamic memory allocation failed.");
          }
        }
        communications.Warning(string.Concat(new object[]{"\n  Message \n", test,"\n    Call to    " , routinename, " returned with ifail = ", ifail, "\n"}));
      }
      #endregion
      #region Epilog
      } 
      #endregion
      #region Catch Exceptions 
      catch(ZentaraException e) 
      {
        ifail = e.ErrorNumber;
        string routinename = "c09cc";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n   Call to   " , routinename, " returned with ifail ", ifail, "\n"}));
      }
      catch (System.Exception e) 
      {
        ifail = -9000;
        string routinename = "c09cc";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n    Call to   " , routinename, " returned with ifail -9000, execution failed. "}));
      }
      #endregion
      #region Cleanup of Converted Parameters
      #endregion
    }
    /// <summary>
    /// <b>c09cd</b> applies the discrete inverse orthogonal wavelet transform (DWT) to one-dimensional data.
    /// </summary>
    /// <include file='Comments/C09/c09cd.xml' path='doc/comment1/*'/>
    /// <include file='Comments/C09/c09cd.xml' path='doc/comment2/*'/>
    /// <param name="nwlinv">The number of resolution levels in the input data.</param>
    /// <param name="c">Contains the transformed coefficients as supplied by previous DWT methods; those methods provide 
    /// valid values in <paramref name="c"/> for this method.</param>
    /// <param name="n">Number of data points.</param>
    /// <param name="y">Contains the reconstructed signal.</param>
    /// <param name="communications">C09Communications is used for communication between functions. Before calling C09C-D function initialization function must be called.
    /// This function provides number of resolution levels for analysis.</param>
    /// <param name="ifail"><para> 
    /// Error indicator: ifail = 0 on successful exit, non-zero on exit for error as detailed below.
    /// </para>
    /// <para>
    /// <h3><span class="errordefintion">Errors and Warnings</span></h3>
    /// </para>
    /// <para>
    /// <b>
    /// <span class="errordarkenda">ifail</span>= <span class="errordarkenda">Error</span>
    /// </b>
    /// </para>
    /// <para class="errordefa">
    /// On entry, nwlinv = (value).
    ///                          Constraint: nwlinv &gt;= 1.
    /// </para>
    /// <para class="errordefa">           
    /// On entry, nwlinv is larger than the number of levels computed
    ///                          by the preceding call to the method c09ccf: nwlinv = (value),
    ///                          expected = (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, dimension of array  c is set too small: dimension of array c = (value).
    ///                          Constraint: dimension of array c >= (value).
    /// </para>
    /// <para class="errordefa">           
    /// On entry, n is inconsistent with the value passed to the initialization
    ///                          method : n = (value), n should be (value).
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method was called with itrans in routine c09aa = 1
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    /// <para class="errordefa">           
    ///  Either the initialization method has not been called first
    ///                          or array icomm has been corrupted.
    /// ifail = 6
    /// </para>
    ///<para class="errordefa">
    ///  Dynamic memory allocation failed.
    ///<p class="errordefa">
    /// ifail = -999
    ///</p>
    /// </para>
    /// </param>
    public static void c09cd(Int32  nwlinv ,double[]  c ,Int32  n ,double[]  y, C09Communications communications,out Int32 ifail) 
    {
      ifail = 0;
      byte[] errbuf; Int32 errbuf_len;
      try
      {
      #region Prolog
      errbuf = new byte[200];
      errbuf_len = 200;
      #endregion
      #region Converting of CharArray (STEP1)
      #endregion
      #region Java Variable Declaration
      // lenc is the full length of c as filled by c09cc.
      Int32 lenc = c.GetLength(0);
      Int32 licomm = 0;
      #endregion
      #region licomm Initialized 
      licomm=communications.icomm.Length;
      #endregion
      #region Actual Native function Called
      ifail = 1;
      // nwlinv is passed through unchanged. The native message states it must be at least 1 and no
      // more than the number of levels computed by the preceding multi-level transform, which is
      // recorded in icomm.
      C09CDFT(
        ref nwlinv,
        ref lenc,
        c,
        ref n,
        y,
        communications.icomm, 
        ref licomm,
        errbuf, 
        errbuf_len,
        ref ifail);
      #endregion Actual Native function Called
      #region Epilog from ZENTARA XML
      if(ifail != 0)
      {
        string test="";
        string routinename = "c09cd";
        ASCIIEncoding ascii = new ASCIIEncoding();
        string errmess = ascii.GetString(errbuf);
        MatchCollection partsErr = Regex.Matches(errmess, @"[a-zA-Z0-9---.\+]+");
        Int32 lenStrArray = partsErr.Count;
        if(ifail == -399)
        {
          test = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
        }
        else if(lenStrArray > 2)
        {
          String ifailStr = partsErr[1].Value;
          Int32 ifailInt = Int32.Parse(ifailStr);
          // ifail 1 has two meanings. Detail code 101 with four tokens means nwlinv is below 1,
          // and detail code 1 with five tokens means nwlinv exceeds the levels from the forward
          // transform.
          if(ifailStr.Equals("101") && lenStrArray == 4 && ifail == 1)
          {
            test = String.Format("On entry, nwlinv = {0}.\n Constraint: nwlinv >= 1.", partsErr[3].Value);
          }
          else if(ifailStr.Equals("1") && lenStrArray == 5 && ifail == 1)
          {
            test = String.Format("On entry, nwlinv is larger than the number of levels computed\n by the preceding call to the method c09ccf: nwlinv = {0},\n expected = {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("2") && lenStrArray == 5 && ifail == 2)
          {
            test = String.Format("On entry, dimension of array c is set too small: dimension of array c = {0}.\n Constraint: dimension of array c >= {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("4") && lenStrArray == 5 && ifail == 4)
          {
            test = String.Format("On entry, n is inconsistent with the value passed to the initialization\n method : n = {0}, n should be {1}.", partsErr[3].Value, partsErr[4].Value);
          }
          else if(ifailStr.Equals("206") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method was called with itrans in routine c09aa = 1\n or array icomm has been corrupted.");
          }
          else if(ifailStr.Equals("106") && lenStrArray == 3 && ifail == 6)
          {
            test = String.Format("Either the initialization method has not been called first\n or array icomm has been corrupted.");
          }
          else if(lenStrArray == 3 && ifail == -999)
          {
            test = String.Format("Dynamic memory allocation failed.");
          }
        }
        communications.Warning(string.Concat(new object[]{"\n  Message \n", test,"\n    Call to    " , routinename, " returned with ifail = ", ifail, "\n"}));
      }
      #endregion
      #region Epilog
      } 
      #endregion
      #region Catch Exceptions 
      catch(ZentaraException e) 
      {
        ifail = e.ErrorNumber;
        string routinename = "c09cd";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n   Call to   " , routinename, " returned with ifail ", ifail, "\n"}));
      }
      catch (System.Exception e) 
      {
        ifail = -9000;
        string routinename = "c09cd";
        communications.Warning(string.Concat(new object[]{"\n  Message : ", e.Message, "\n    Call to   " , routinename, " returned with ifail -9000, execution failed. "}));
      }
      #endregion
      #region Cleanup of Converted Parameters
      #endregion
    }
    #endregion
    #region Communication class declaration 
    /// <summary>
    /// C09Communications is used for communication between functions. Before calling C09CA function initialization function must be called, that provides all necessary parameters for analysis 
    /// provided in the constructor.<br />
    /// For more information refer the documenation of constructor. 
    /// </summary>
    public class C09Communications 
    {
      /// <summary>
      /// The communication array is filled by the setup routine and then shared by every transform
      /// call on this instance. Altering it between calls produces the "icomm has been corrupted"
      /// errors.
      /// </summary>
      internal int[] icomm;
      /// <summary>
      /// The maximum number of levels from setup. c09cc always uses it as nwl.
      /// </summary>
      internal int resLevelCount;
      internal int filterLength;
      internal int approxCoeffCount;
      private PrintManager.MessageLogger mlogger;
      /// <summary>
      /// Static, so this logger is shared by all instances. The Warning property reads and writes
      /// this shared field, not per-instance state.
      /// </summary>
      private static PrintManager.MessageLogger warning; 
      /// <summary>
      /// Initialization of C09Communication.
      /// </summary>
      /// <include file='Comments/C09/c09aa.xml' path='doc/*'/>
      /// <param name="wavnam">The name of the wavelet family to be used.</param>
      /// <param name="wtrans">The type of discrete wavelet transform (DWT).</param>
      /// <param name="mode">The signal extension mode to be used at each level of the decomposition</param>
      /// <param name="n">The number of data values to be transformed.</param>
      /// <param name="ifail"><para> 
      /// Error indicator: ifail = 0 on successful exit, non-zero on exit for error as detailed below.
      /// </para>
      /// <para>
      /// <h3><span class="errordefintion">Errors and Warnings</span></h3>
      /// </para>
      /// <para>
      /// <b>
      /// <span class="errordarkenda">ifail</span>= <span class="errordarkenda">Error</span>
      /// </b>
      /// </para>
      /// <para class="errordefa">
      /// On entry, wavid not recognised: wavid = (value).
      /// </para>
      /// <para class="errordefa">           
      /// On entry, itrans = (value).
      ///                          Constraint: itrans = 1 , 2 , 3 , 4.
      /// </para>
      /// <para class="errordefa">           
      /// On entry, itrans = 3 , 4 and lmode != 1.
      ///                          Constraint: lmode = 1 when itrans = 3 , 4.
      /// </para>
      /// <para class="errordefa">           
      /// On entry, mode =  was invalid.
      /// </para>
      /// <para class="errordefa">           
      /// On entry, n = (value).
      ///                          Constraint: n &gt;= 2.
      /// </para>
      /// </param>
      public C09Communications(string wavnam, string wtrans, string mode, Int32 n,out Int32 ifail)
      {
        // The warning logger is a static field, so building any C09Communications resets the
        // logger for every instance to PrintManager.Warning. A logger set earlier through the
        // Warning property on another instance is replaced.
        warning = PrintManager.Warning;
        mlogger = PrintManager.Message;
        // The three counts come back from the native setup routine: nwlmax goes to resLevelCount,
        // nf to filterLength and nwc to approxCoeffCount. If c09aa throws before allocating icomm,
        // icomm stays null. The transform methods then fail on icomm.Length, and their general
        // catch turns that into ifail -9000.
        C09.c09aa(wavnam, wtrans, mode, n, out resLevelCount, out filterLength, out approxCoeffCount, ref icomm, out ifail);
      }
      /// <summary>
      /// The maximum level of wavelet resolution at which wavelet coefficients are calculated.
      /// </summary>
      public int ResolutionLevelCount
      {
        get
        {
          // This holds zero when setup failed before the native call assigned the count.
          return this.resLevelCount;
        }
      }
      /// <summary>
      /// The number of coefficients in the filter defined by wavnam.
      /// </summary>
      public int FilterLength
      {
        get
        {
          // The filter length as returned by the setup routine for the chosen wavelet.
          return this.filterLength;
        }
      }
      /// <summary>
      /// The number of approximation and detail coefficients calculated at each decomposition step.
      /// </summary>
      public int ApproximateCoeffCount
      {
        get
        {
          // The coefficient count returned by the setup routine. The native routines compare array
          // lengths such as lenc against values of this kind.
          return this.approxCoeffCount;
        }
      }
      /// <summary>
      /// Message Logger
      /// </summary>
      public PrintManager.MessageLogger Message
      {
        get
        {
          return this.mlogger;
        }
        // Unlike Warning, the message logger is per instance, so setting it affects only this
        // object.
        set
        {
          this.mlogger = value;
        }
      }
      /// <summary>
      /// Warning Logger
      /// </summary>
      public PrintManager.MessageLogger Warning
      {
        get
        {
          return warning;
        }
        // Assigning here changes the warning logger for every C09Communications instance, and also
        // for every c09ca, c09cb, c09cc and c09cd call made after it. Constructing a new instance
        // resets it to PrintManager.Warning.
        set
        {
          warning = value;
        }
      }
    }
    #endregion
  }
}
