/*
 * Wraps eight native routines as public static methods. Each one fills a caller-supplied output
 * array x from n and one or more parameters, and reads and updates the integer state array held in
 * a G05State object. Apart from the dimension checks in g05se, every wrapper follows the same
 * path: take the state length, set ifail to 1, call the native entry point, and decode the
 * 200-byte error buffer when the returned ifail is neither 0 nor -1. The decoded text is split
 * into tokens, and a message is picked by the second token, the token count and ifail, then passed
 * to g05state.Warning with ifail. Managed exceptions are caught and reported through the same
 * Warning call, so ifail is the only status the caller gets back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
namespace TalteRia {
 public static partial class G05 {
  /// <summary>
  /// Each entry point takes every scalar by reference and gets the state array marshalled in and
  /// out, so the routine's updates land back in the managed array. It also gets errbuf for its
  /// error text, with the buffer length passed separately; ifail carries a value in and the status
  /// out.
  /// </summary>
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SDFT")]
  private static extern void G05SDFT( ref int n , ref int df , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  /// <summary>
  /// Unlike the other entry points, this one fills a two-dimensional x and takes its two dimensions
  /// and an order flag, sorder, as extra by-reference integers, while a is an input array.
  /// </summary>
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SEFT")]
  private static extern void G05SEFT( ref int n , ref int m , [In] double[] a , [In,Out]
  int[] state , [Out] double[,] x , ref int ldx , ref int tdx , ref int lstate , ref int sorder , byte[] errbuf , int errbuf_len , ref int ifail );
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SFFT")]
  private static extern void G05SFFT( ref int n , ref double a , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  /// <summary>
  /// Takes two input arrays, a and wgt, next to nmix; the wrapper's messages for labels 3 and 4 tie
  /// an entry of one of these arrays to an index reported by the native side.
  /// </summary>
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SGFT")]
  private static extern void G05SGFT( ref int n , ref int nmix , [In] double[] a , [In] double[] wgt , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SHFT")]
  private static extern void G05SHFT( ref int n , ref int df1 , ref int df2 , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SJFT")]
  private static extern void G05SJFT( ref int n , ref double a , ref double b , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SKFT")]
  private static extern void G05SKFT( ref int n , ref double xmu , ref double var , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  [DllImport("DTW3A02DA.dll" ,EntryPoint="G05SLFT")]
  private static extern void G05SLFT( ref int n , ref double a , ref double b , [In,Out]
  int[] state , [Out] double[] x , ref int lstate , byte[] errbuf , int errbuf_len , ref int ifail );
  /// <summary>
  /// Fills x with n values from df and advances g05state.state in place. On return ifail is 0 on
  /// success; otherwise it is the native status, the error number of the library's own exception
  /// type, or -9000 for any other exception.
  /// </summary>
  public static void g05sd( int n , int df , G05.G05State g05state , double[] x , out int ifail ) {
   // Assigned before the try so the out parameter has a value on every path, including an
   // exception thrown before the native call.
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sd";
   try {
   // The native routine writes its error text into this buffer, and errSize hands it the same
   // length of 200.
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SDFT_state = g05state.state;
   // Reading state[0] makes an empty state array throw IndexOutOfRangeException here, which the
   // general catch turns into ifail -9000 before any native call.
   int g05SDFT_mcf = g05SDFT_state[0];
   // The full length of the state array is passed as lstate alongside the array itself.
   int g05SDFT_lstate = g05state.state.Length;
   // ifail goes in by reference, so it enters the native call as 1 and comes back holding the
   // status.
   ifail = 1;
   G05SDFT ( ref n, ref df, g05state.state, x, ref g05SDFT_lstate, byteErrbuf, errSize, ref ifail );
   // A returned -1 skips both the message decoding and the Warning call, leaving ifail at -1 for
   // the caller.
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    // The whole 200-byte buffer is decoded, including any bytes after the written text. Zero bytes
    // become '\0' characters, which the regex below treats as separators.
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    // The class keeps letters, digits, '-' (the range "---" runs from '-' to '-'), '.' and '+', so
    // spaces and punctuation split the text into tokens while signed and decimal numbers stay
    // whole.
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    // -399 is tested before any token is read, so the licence text is produced whatever the buffer
    // holds.
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    // Token 1 is the label, and tokens 3 and 4, when present, are the values quoted in the
    // message. With two or fewer tokens no message is built, and the Warning below carries an
    // empty text.
    string label = mc[1].Value;
    // int.Parse throws FormatException if the label token is not an integer, for example a word,
    // and the general catch then replaces ifail with -9000.
    int code = int.Parse(label);
    // A message is chosen only when label, token count and ifail all agree. For example, four
    // tokens with label "1" and ifail 1 report token 3 as n, while the same label with five tokens
    // matches no case and leaves Err_Msg empty.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, df = {0}.\n Constraint: df >= 1.", mc[3].Value);}
    else if (label == "3" && count == 3 && ifail == 3) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "5" && count == 3 && ifail == 5) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    // Every nonzero status other than -1 ends here, so the caller is warned even when no case
    // matched; ifail itself stays as the native routine returned it.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sd"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sd"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills the two-dimensional x from n, m and the array a, advancing g05state.state in place.
  /// Before the native call it derives the dimension values and checks that they are not negative.
  /// </summary>
  public static void g05se( int n , int m , double[] a , G05.G05State g05state , double[,] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05se";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 // var_order is fixed at 2 and passed to the native call as sorder, so the branch below always
 // takes n as the first-dimension value.
 int var_order = 2;
 int[] g05SEFT_state = g05state.state;
   int g05SEFT_mcf = g05SEFT_state[0];
   int g05SEFT_ldx = 0; 
   // For example, n = 10 with x allocated as new double[10, 3] gives ldx = 10 and tdx = 3. A
   // negative n gives a negative ldx, which the check below rejects with -4000 before the native
   // call.
   if (var_order == 1) {g05SEFT_ldx = m;}
   else { g05SEFT_ldx = n;}
   int g05SEFT_lstate = g05state.state.Length;
   // GetLength(1) reads the second dimension of x, so a null x throws NullReferenceException here
   // and ends in ifail -9000.
   int g05SEFT_tdx = x.GetLength(1);
   // Both checks throw ZentaraException with -4000; the matching catch copies that number into
   // ifail and issues a warning without calling the native routine.
   if (g05SEFT_ldx<0) {throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ",-4000);}
   if (g05SEFT_tdx<0) {throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ",-4000);}
   ifail = 1;
   // The state array is updated in place and x is marshalled back as an output array; the label
   // set here runs from 1 to 8 plus 71.
   G05SEFT ( ref n, ref m, a, g05state.state, x, ref g05SEFT_tdx, ref g05SEFT_ldx, ref g05SEFT_lstate, ref var_order, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    // Same tokenising as in g05sd: label in token 1, quoted values in tokens 3 and 4.
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // Labels 6, 7 and 71 need five tokens because they quote two values, tokens 3 and 4, and the
    // texts of 7 and 71 depend on sorder, which this wrapper fixes at 2.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, m = {0}.\n Constraint: m > 0.", mc[3].Value);}
    else if (label == "3" && count == 3 && ifail == 3) {Err_Msg = String.Format("On entry, at least one a[i] <= 0.");}
    else if (label == "4" && count == 3 && ifail == 4) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "6" && count == 5 && ifail == 6) {Err_Msg = String.Format("On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value);}
    else if (label == "7" && count == 5 && ifail == 7) {Err_Msg = String.Format("On entry, dimension of array = {0} and m = {1}.\n Constraint: sorder != 1 or dimension of array >= m.", mc[3].Value, mc[4].Value);}
    else if (label == "8" && count == 3 && ifail == 8) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "71" && count == 5 && ifail == 71) {Err_Msg = String.Format("On entry, dimension of array = {0} and n = {1}.\n Constraint: sorder = 1 or dimension of array >= n.", mc[3].Value, mc[4].Value);}

    }
    // Reached for any unmatched label as well, with an empty message and the native ifail.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05se"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05se"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x with n values from the single real parameter a, which the native checks require to be
  /// greater than 0.0; the flow matches g05sd.
  /// </summary>
  public static void g05sf( int n , double a , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sf";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SFFT_state = g05state.state;
   // An empty state array fails here with ifail -9000, as in g05sd.
   int g05SFFT_mcf = g05SFFT_state[0];
   int g05SFFT_lstate = g05state.state.Length;
   ifail = 1;
   // ifail enters as 1 and returns the native status; the state array is updated in place.
   G05SFFT ( ref n, ref a, g05state.state, x, ref g05SFFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    // A label that parses but is not 1, 2, 3 or 5 leaves Err_Msg empty.
    int code = int.Parse(label);
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, a = {0}.\n Constraint: a > 0.0.", mc[3].Value);}
    else if (label == "3" && count == 3 && ifail == 3) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "5" && count == 3 && ifail == 5) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    // Warns for every nonzero status except -1.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sf"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sf"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x using nmix, an array a and weights wgt. The native checks require nmix &gt;= 1, each a
  /// entry &gt; 0.0, each wgt entry &gt;= 0.0 and the weights summing to 1.0.
  /// </summary>
  public static void g05sg( int n , int nmix , double[] a , double[] wgt , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sg";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SGFT_state = g05state.state;
   int g05SGFT_mcf = g05SGFT_state[0];
   int g05SGFT_lstate = g05state.state.Length;
   ifail = 1;
   // Both input arrays and the state array go to the native routine in one call, and ifail enters
   // as 1.
   G05SGFT ( ref n, ref nmix, a, wgt, g05state.state, x, ref g05SGFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    // Because '-' is kept inside tokens, a label such as "-999" survives as one token and parses
    // as a negative integer.
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // For label 3 with five tokens, token 3 is placed inside a[({0})-1] and token 4 is the value,
    // so tokens "2" and "0.0" read as a[(2)-1] = 0.0. Label 41 quotes one value, the weight sum.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, nmix = {0}.\n Constraint: nmix >= 1.", mc[3].Value);}
    else if (label == "3" && count == 5 && ifail == 3) {Err_Msg = String.Format("On entry, a[({0})-1] = {1}.\n Constraint: a[(i)-1] > 0.0.", mc[3].Value, mc[4].Value);}
    else if (label == "4" && count == 5 && ifail == 4) {Err_Msg = String.Format("On entry, wgt[({0})-1] = {1}.\n Constraint: wgt[(i)-1] >= 0.0.", mc[3].Value, mc[4].Value);}
    else if (label == "41" && count == 4 && ifail == 41) {Err_Msg = String.Format("On entry, sum of wgt = {0}.\n Constraint: sum of wgt = 1.0.", mc[3].Value);}
    else if (label == "5" && count == 3 && ifail == 5) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "7" && count == 3 && ifail == 7) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "-999" && count == 3 && ifail == -999) {Err_Msg = String.Format("Dynamic memory allocation failed.");}

    }
    // Covers the dynamic memory failure label too, which is matched only when ifail is also -999.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sg"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sg"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x from two integer parameters df1 and df2, each of which the native checks require to be
  /// at least 1.
  /// </summary>
  public static void g05sh( int n , int df1 , int df2 , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sh";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SHFT_state = g05state.state;
   int g05SHFT_mcf = g05SHFT_state[0];
   // The state length is passed as lstate, and the array is updated in place by the call below.
   int g05SHFT_lstate = g05state.state.Length;
   ifail = 1;
   // ifail enters as 1 and returns the native status.
   G05SHFT ( ref n, ref df1, ref df2, g05state.state, x, ref g05SHFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // Labels 2 and 3 each quote one value in token 3. Any label other than 1, 2, 3, 4 or 6 leaves
    // Err_Msg empty.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, df1 = {0}.\n Constraint: df1 >= 1.", mc[3].Value);}
    else if (label == "3" && count == 4 && ifail == 3) {Err_Msg = String.Format("On entry, df2 = {0}.\n Constraint: df2 >= 1.", mc[3].Value);}
    else if (label == "4" && count == 3 && ifail == 4) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "6" && count == 3 && ifail == 6) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    // Warns for every nonzero status except -1.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sh"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sh"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x from two real parameters a and b, which the native checks require to be greater than
  /// 0.0.
  /// </summary>
  public static void g05sj( int n , double a , double b , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sj";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SJFT_state = g05state.state;
   int g05SJFT_mcf = g05SJFT_state[0];
   int g05SJFT_lstate = g05state.state.Length;
   ifail = 1;
   // ifail enters as 1 and returns the native status; the state array is updated in place.
   G05SJFT ( ref n, ref a, ref b, g05state.state, x, ref g05SJFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // Labels 2 and 3 quote a and b from token 3, and labels 4 and 6 share the state-vector text.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "2" && count == 4 && ifail == 2) {Err_Msg = String.Format("On entry, a = {0}.\n Constraint: a > 0.0.", mc[3].Value);}
    else if (label == "3" && count == 4 && ifail == 3) {Err_Msg = String.Format("On entry, b = {0}.\n Constraint: b > 0.0.", mc[3].Value);}
    else if (label == "4" && count == 3 && ifail == 4) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "6" && count == 3 && ifail == 6) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    // Warns for every nonzero status except -1.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sj"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sj"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x from xmu and var. The messages cover labels 1, 3, 4 and 6, requiring var &gt;= 0.0 and
  /// quoting no constraint for xmu.
  /// </summary>
  public static void g05sk( int n , double xmu , double var , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sk";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SKFT_state = g05state.state;
   int g05SKFT_mcf = g05SKFT_state[0];
   int g05SKFT_lstate = g05state.state.Length;
   ifail = 1;
   // ifail enters as 1 and returns the native status; the state array is updated in place.
   G05SKFT ( ref n, ref xmu, ref var, g05state.state, x, ref g05SKFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // Any label other than 1, 3, 4 or 6, including 2, leaves Err_Msg empty, and the Warning still
    // reports ifail.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "3" && count == 4 && ifail == 3) {Err_Msg = String.Format("On entry, var = {0}.\n Constraint: var >= 0.0.", mc[3].Value);}
    else if (label == "4" && count == 3 && ifail == 4) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "6" && count == 3 && ifail == 6) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sk"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sk"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
  /// <summary>
  /// Fills x from two real parameters a and b. The messages cover labels 1, 3, 4 and 6, requiring b
  /// &gt;= 0.0 and quoting no constraint for a.
  /// </summary>
  public static void g05sl( int n , double a , double b , G05.G05State g05state , double[] x , out int ifail ) {
   ifail = 0;
   String Err_Msg = "";
   String methodName = "g05sl";
   try {
   byte[] byteErrbuf = new byte[200];
 int errSize = 200;
 int[] g05SLFT_state = g05state.state;
   int g05SLFT_mcf = g05SLFT_state[0];
   int g05SLFT_lstate = g05state.state.Length;
   ifail = 1;
   // ifail enters as 1 and returns the native status; the state array is updated in place.
   G05SLFT ( ref n, ref a, ref b, g05state.state, x, ref g05SLFT_lstate, byteErrbuf, errSize, ref ifail );
   if ( ifail == -1 ){
   }
   else {
   if ( ifail != 0 ) {
    ASCIIEncoding asciiEncodd = new ASCIIEncoding();
    string constructedString = asciiEncodd.GetString(byteErrbuf); 
 
    MatchCollection mc = Regex.Matches(constructedString, @"[a-zA-Z0-9---.\+]+");
    int count = mc.Count;
    if (ifail == -399) {Err_Msg = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");}
    else if (count > 2){
    string label = mc[1].Value;
    int code = int.Parse(label);
    // Label 3 quotes b from token 3, and any label outside 1, 3, 4 and 6 leaves Err_Msg empty.
    if (label == "1" && count == 4 && ifail == 1) {Err_Msg = String.Format("On entry, n = {0}.\n Constraint: n >= 0.", mc[3].Value);}
    else if (label == "3" && count == 4 && ifail == 3) {Err_Msg = String.Format("On entry, b = {0}.\n Constraint: b >= 0.0.", mc[3].Value);}
    else if (label == "4" && count == 3 && ifail == 4) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}
    else if (label == "6" && count == 3 && ifail == 6) {Err_Msg = String.Format("On entry, state vector has been corrupted or not initialized.");}

    }
    // Warns for every nonzero status except -1, with the message possibly empty.
    g05state.Warning("\n  Message \n" + Err_Msg + "\n    Call to    " + methodName + " returned with ifail = " + ifail + "\n");
    }
   }
   }catch (ZentaraException e) {ifail = e.ErrorNumber; methodName = "g05sl"; g05state.Warning("\n  Message : "+e.Message+"\n   Call to   "+methodName+" returned with ifail "+ifail+"\n");}
   catch (Exception e) {ifail = -9000; methodName = "g05sl"; g05state.Warning("\n  Message : "+e.Message+"\n    Call to   "+methodName+" returned with ifail -9000, execution failed. ");}
  }
 }
}
