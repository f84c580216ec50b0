/*
 * Wraps option handling for several native optimization routines. Each options class allocates
 * save or workspace arrays and hands them to a native initialization routine in its constructor.
 * The nf, nk and nq classes then pass those same arrays, together with option text, to native
 * setter routines. Every native call reports a status through a ref integer: -399 produces a
 * licence-not-found warning, and any other nonzero value produces a warning that, in the
 * constructors and the nq setters, can carry a message chosen from a numeric code in the error
 * buffer. Construct an instance before calling Set, because the setters use the arrays the
 * constructor initialized.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
namespace TalteRia
{	
public static partial class E04 { 
public partial class e04nfOptions
{
	/// <summary>
	/// Number of character elements in cwsav; the constructor multiplies it by 80, so the value 1
	/// gives an 80-byte array.
	/// </summary>
	internal Int32 lcwsav = 1;
	internal Int32 cwsav_element_len = 80;
	/// <summary>
	/// Element counts for lwsav, iwsav and rwsav. The constructor allocates each array at exactly
	/// this size and passes the count by reference to the initializer, which may write a different
	/// value back.
	/// </summary>
	internal Int32 llwsav = 120;
	internal Int32 liwsav = 610;
	internal Int32 lrwsav = 475;
	/// <summary>
	/// Receives error text from the initializer. errbuf_len gives the native side its 200-byte
	/// capacity, and the bytes are decoded only when the status is nonzero.
	/// </summary>
	private Byte[] errbuf = new Byte[200];
	private Int32 errbuf_len = 200;
	/// <summary>
	/// Per-instance logger handed to the native setter as its print callback.
	/// </summary>
	public PrintManager.MessageLogger Message
	{
		get { return mlogger; }
		set { mlogger = value;}
	}
	/// <summary>
	/// Logger used for every failure report in this class; the constructor replaces it with a new
	/// PrintManager.Warning delegate.
	/// </summary>
	public PrintManager.MessageLogger Warning
	{
		get { return warning; }
		set {warning=value; }
	}

	public e04nfOptions()
	{
		warning = new PrintManager.MessageLogger(PrintManager.Warning);
		mlogger = new PrintManager.MessageLogger(PrintManager.Message);
		// Sized as lcwsav times 80 bytes, which matches the element length passed below; with the
		// defaults this is 80 bytes.
		cwsav = new Byte[lcwsav*80];
		lwsav = new Int32[llwsav];
		iwsav = new Int32[liwsav];
		rwsav = new Double[lrwsav];
		cwsav_element_len = 80;
		// Preset to 1 before the call; the native routine writes the real status back through the
		// ref parameter.
		int ifail =1;
		string arg2 = "E04WBF";
  		int len2 = arg2.Length;
		string arg0 = "E04NFF";
  		int len0 = arg0.Length;
		string arg=arg0;
        int len = arg.Length;
        // The method name goes as a byte array with its length passed separately. The four array
        // lengths go by reference, so later code sees any values the routine wrote back.
        E04WBFT(ZentaraUtils.GetByteArrayFromString(arg,arg.Length,new Byte[arg.Length]),
                len,
                cwsav,
                cwsav_element_len,
                ref lcwsav,
                lwsav, 
                ref llwsav,
                iwsav, 
                ref liwsav,
                rwsav,
               ref lrwsav,
                errbuf, 
                errbuf_len,
                ref ifail);

	string mess="";
	// The licence status is tested first, so it never reaches the error-buffer parsing below.
	if(ifail ==(-399)) 
	{
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
       ASCIIEncoding enc = new ASCIIEncoding();
       string enc1 = enc.GetString(errbuf);
       // The character class accepts letters, digits, hyphen (the range '-' to '-' is the hyphen
       // alone), dot and plus. Spaces, other punctuation and zero padding in the buffer all split
       // tokens.
       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       mess="";
       int n=mc.Count;
       // The guard guarantees mc[2] exists. A message is chosen only when the token count also
       // matches the code, for example "x y 99999 z NAME" gives n = 5, and ifail is 1, so NAME
       // fills the placeholder.
       if(n >3)
       {
           string key1 = mc[2].Value;
           int key = Int32.Parse(key1);
           if(key1 == "99999"&&n==5 &&ifail==1) mess = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
           if(key1 == "99998" && n==8 && ifail==2) mess = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = , llwsav = ,liwsav = and lrwsav = .",mc[4].Value,mc[5].Value,mc[6].Value,mc[7].Value);
       }
	// Raised even when no code matched and mess is empty, so the caller still sees the routine
	// name and status.
	Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
       }
}

public void Set(string str) {
	// The local ifail goes in as 0 in the fifth argument position. dlist, preset to 1, is the
	// final ref argument and is the value tested afterwards as the status.
	int ifail = 0;
	string arg0 = "E04NFF";
  	int len0 = arg0.Length;
	int dlist = 1;
	Int32 nstr_len = str.Length;
    // The option line goes as bytes with an explicit length, along with the save arrays filled by
    // the constructor.
    E04NHFT(Message, 
            PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
           ZentaraUtils.GetByteArrayFromString(str,str.Length,new Byte[str.Length]), 
           nstr_len, 
           ref ifail, 
          ZentaraUtils.GetByteArrayFromString(arg0,arg0.Length,new Byte[arg0.Length]), 
          len0, 
           lwsav,
           iwsav, 
          rwsav,
          ref dlist);
	string mess="";
	string arg1="E04NHF";
	// -399 gives the licence warning. For any other nonzero status the warning below carries only
	// the routine name and status value.
	if(dlist ==(-399)) 
        {
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg1 + " returned with ifail = " +dlist + "\n");

	}
	else if(dlist != 0)
	{
       ASCIIEncoding enc = new ASCIIEncoding();
       string enc1 = enc.GetString(errbuf);
       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       mess="";
	Warning("\n  Message \n" +mess+"\n   routine  "+ arg1 + " returned with ifail = " +dlist + "\n")   ;
       }

}

/// <summary>
/// Skips forward to a line starting with optional whitespace then "Begin". It then sends each
/// following line to Set(string) until input ends or a line starts with "*" or "End".
/// </summary>
public void Set(DataReader sr)
{		
	Regex beginEx = new Regex(@"^\s*Begin");
	Regex endEx = new Regex(@"^\s*(\*|End)");
	string line = sr.ReadLine();
        // When the first line is already the Begin line, no further lines are skipped. In both
        // paths the Begin line itself is never passed on as an option.
        if(!beginEx.IsMatch(line))
        { 
        	 line= sr.ReadLine();
               while(!beginEx.IsMatch(line))  { line= sr.ReadLine(); }
        }

        // Read until the End of Comment Line (Begin ..., Comment) or end
        // of Options or comment throw out
        line= sr.ReadLine();
        // Example: lines "Begin", "Print Level = 1", "End" lead to exactly one call, Set("Print
        // Level = 1"). A failing line only raises a warning, so later lines are still processed.
        while((line != null) && (!endEx.IsMatch(line)))
        {

		Set(line); 
        	line= sr.ReadLine();	
        }
}
}  // E04.e04nfOptions
/// <summary>
/// Follows the same constructor and Set pattern as e04nfOptions, using method name E04NKF, the
/// E04NMFT setter and smaller save arrays.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class e04nkOptions
{
	internal Byte[] cwsav;
	internal Int32[] lwsav;
	internal Int32[] iwsav;
	internal Double[] rwsav;
	internal Int32 lcwsav = 1;
	internal Int32 cwsav_element_len = 80;
	/// <summary>
	/// Integer and real save arrays are 20, 380 and 285 elements, sized once in the constructor.
	/// </summary>
	internal Int32 llwsav = 20;
	internal Int32 liwsav = 380;
	internal Int32 lrwsav = 285;
	private Byte[] errbuf = new Byte[200];
	private Int32 errbuf_len = 200;
	/// <summary>
	/// Static, so one Warning logger is shared by every instance, and each new instance resets it
	/// to PrintManager.Warning.
	/// </summary>
	static private PrintManager.MessageLogger warning;
	/// <summary>
	/// Instance field; each object keeps its own Message logger.
	/// </summary>
	private PrintManager.MessageLogger mlogger;
	public PrintManager.MessageLogger Message
	{
		get { return mlogger; }
		set { mlogger = value;}
	}
	public PrintManager.MessageLogger Warning
	{
		get { return warning; }
		set {warning=value; }
	}
	/// <summary>
	/// Native initializer: takes a method name and four save arrays with their lengths by
	/// reference, and reports into errbuf and ifail.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04WBFT(Byte[] ername,
                                int ername_len,
                                Byte[] cwsav,
                                int cwsav_element_len,
                                ref int lcwsav,
                                Int32[] lwsav, 
                                ref int llwsav,
                                Int32[] iwsav, 
                                ref int liwsav,
                                Double[] rwsav,
                               ref int lrwsav,
                                Byte[] errbuf, 
                                int errbuf_len,
                                ref int ifail);
	/// <summary>
	/// Native setter: takes one option string and the same save arrays, with statuses in dlist and
	/// inform. It takes no error buffer, so errbuf is never refreshed by this call.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04NMFT(PrintManager.MessageLogger print_rec,
                             PrintManager.PRINT_RECH print_rech,
                             Byte[] str,
                             int str_len,
                             ref int dlist,
                             Byte[] routine_name,
                             int routine_name_len,
                             Int32[] lwsav,
                            Int32[] iwsav,
                             Double[] rwsav,
                             ref int inform);

	public e04nkOptions()
	{
		warning = new PrintManager.MessageLogger(PrintManager.Warning);
		mlogger = new PrintManager.MessageLogger(PrintManager.Message);
		// 80 bytes for the single 80-character element.
		cwsav = new Byte[lcwsav*80];
		lwsav = new Int32[llwsav];
		iwsav = new Int32[liwsav];
		rwsav = new Double[lrwsav];
		cwsav_element_len = 80;
		// Starts at 1; the native call overwrites it with the status checked below.
		int ifail =1;
		string arg2 = "E04WBF";
  		int len2 = arg2.Length;
		string arg0 = "E04NKF";
  		int len0 = arg0.Length;
		string arg=arg0;
        int len = arg.Length;
        // Passes "E04NKF" as the method name; lengths by reference as in the other initializers.
        E04WBFT(ZentaraUtils.GetByteArrayFromString(arg,arg.Length,new Byte[arg.Length]),
                len,
                cwsav,
                cwsav_element_len,
                ref lcwsav,
                lwsav, 
                ref llwsav,
                iwsav, 
                ref liwsav,
                rwsav,
               ref lrwsav,
                errbuf, 
                errbuf_len,
                ref ifail);

	string mess="";
	if(ifail ==(-399)) 
        {
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
       ASCIIEncoding enc = new ASCIIEncoding();
       string enc1 = enc.GetString(errbuf);
       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       mess="";
       int n=mc.Count;
       // mc[2] is read only when at least four tokens exist, and a message index beyond that only
       // when the count equals the expected total.
       if(n >3)
       {
           string key1 = mc[2].Value;
           int key = Int32.Parse(key1);
           if(key1 == "99999"&&n==5 &&ifail==1) mess = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
           // Code 99998 needs exactly eight tokens, four of them after the code slot, and status
           // 2.
           if(key1 == "99998" && n==8 && ifail==2) mess = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = , llwsav = ,liwsav = and lrwsav = .",mc[4].Value,mc[5].Value,mc[6].Value,mc[7].Value);
       }
	Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
       }
}
public void Set(string str) {
	int ifail = 0;
	// Name of the method whose saved settings the setter updates; it is passed as bytes with its
	// length.
	string arg0 = "E04NKF";
  	int len0 = arg0.Length;
	int dlist = 1;
	Int32 nstr_len = str.Length;
    // dlist, preset to 1, is the last ref argument and carries the status back. The local ifail,
    // passed as 0, fills the earlier ref slot.
    E04NMFT(Message, 
            PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
           ZentaraUtils.GetByteArrayFromString(str,str.Length,new Byte[str.Length]), 
           nstr_len, 
           ref ifail, 
          ZentaraUtils.GetByteArrayFromString(arg0,arg0.Length,new Byte[arg0.Length]), 
          len0, 
           lwsav,
           iwsav, 
          rwsav,
          ref dlist);

	string mess="";
	string arg1="E04NMF";
	// -399 gives the licence text. Other nonzero statuses give a warning with only the routine
	// name and status.
	if(dlist ==(-399)) 
        {
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg1 + " returned with ifail = " +dlist + "\n");

	}
	else if(dlist != 0)
	{
       ASCIIEncoding enc = new ASCIIEncoding();
       string enc1 = enc.GetString(errbuf);
       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       mess="";
	Warning("\n  Message \n" +mess+"\n   routine  "+ arg1 + " returned with ifail = " +dlist + "\n")   ;
       }

}

/// <summary>
/// Same Begin/End scan as e04nfOptions; each body line becomes one E04NMFT call through
/// Set(string).
/// </summary>
public void Set(DataReader sr)
{		
	Regex beginEx = new Regex(@"^\s*Begin");
	Regex endEx = new Regex(@"^\s*(\*|End)");
	string line = sr.ReadLine();
        if(!beginEx.IsMatch(line))
        { 
        	 line= sr.ReadLine();
               while(!beginEx.IsMatch(line))  { line= sr.ReadLine(); }
        }

        // Read until the End of Comment Line (Begin ..., Comment) or end
        // of Options or comment throw out
        line= sr.ReadLine();
        // Stops on end of input or a line starting with "*" or "End" after optional whitespace.
        while((line != null) && (!endEx.IsMatch(line)))
        {

		Set(line); 
        	line= sr.ReadLine();	
        }
}
}  // E04.e04nkOptions

/// <summary>
/// Uses three workspaces (cw, iw, rw) instead of save arrays. Options are set through separate
/// string, integer and real setter routines.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class e04nqOptions
{
  	internal byte[] cw;
        internal int[] iw;
        internal double[] rw;
	/// <summary>
	/// Each workspace holds 600 elements. cw elements are 8 bytes, so cw is 4800 bytes; the
	/// initializer's error messages state a minimum of 600 for each length, which these defaults
	/// meet.
	/// </summary>
	internal Int32 lencw = 600;
	internal Int32 cw_element_len = 8;
	internal Int32 leniw = 600;
	internal Int32 lenrw = 600;
	private Byte[] errbuf = new Byte[200];
	private Int32 errbuf_len = 200;
	/// <summary>
	/// Shared by all instances and reset by each constructor call.
	/// </summary>
	static private PrintManager.MessageLogger warning;
	private PrintManager.MessageLogger mlogger;
	public PrintManager.MessageLogger Message
	{
		get { return mlogger; }
		set { mlogger = value;}
	}
	public PrintManager.MessageLogger Warning
	{
		get { return warning; }
		set {warning=value; }
	}
	/// <summary>
	/// Initializer that receives the print callbacks and the three workspaces with lengths by
	/// reference; no method name is passed.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04NPFT(PrintManager.MessageLogger print_rec,
                                PrintManager.PRINT_RECH print_rech,
                              byte[] cw,
                                int cw_element_len,
                                ref int lencw,
                               int[] iw, 
                               ref int leniw,
                              double[] rw,
                               ref int lenrw,
                                byte[] errbuf, 
                                int errbuf_len,
                                ref int ifail);
	/// <summary>
	/// Setter for a whole option string; it reports through errbuf and ifail.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04NSFT(PrintManager.MessageLogger print_rec,
					PrintManager.PRINT_RECH print_rech,
                                Byte[] dnstring,
                               int dnstring_len,
                                Byte[] cw,
                                int cw_element_len,
                              int[] iw,
                             double[] rw,
                               Byte[] errbuf, 
                               int errbuf_len,
                               ref int ifail);
	/// <summary>
	/// Setter for an option keyword plus an integer value passed by reference.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04NTFT(PrintManager.MessageLogger print_rec,
                                     PrintManager.PRINT_RECH print_rech,
                                        Byte[] dnstring,
                                     int dnstring_len,
                                     ref int ivalue,
                                        Byte[] cw,
                                     int cw_element_len,
                                        int[] iw,
                                    double[] rw,
                                        Byte[] errbuf, 
                                     int errbuf_len,
                                     ref int ifail);
	/// <summary>
	/// Setter for an option keyword plus a real value passed by reference.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04NUFT(PrintManager.MessageLogger print_rec,
                                        PrintManager.PRINT_RECH print_rech,
                                    byte[] dnstring,
                                    int dnstring_len,
                                    ref double rvalue,
                                    byte[] cw,
                                     int cw_element_len,
                                    int[] iw,
                                   double[] rw,
                                   byte[] errbuf, 
                                     int errbuf_len,
                                     ref int ifail);

    public e04nqOptions()
	{
		warning = new PrintManager.MessageLogger(PrintManager.Warning);
		mlogger = new PrintManager.MessageLogger(PrintManager.Message);
		// 600 elements times 8 bytes gives 4800 bytes, matching cw_element_len.
		cw = new byte[lencw*8];
		iw = new int[leniw];
		rw = new double[lenrw];
		cw_element_len = 8;
		int ifail =1;
		string arg2 = "E04NPF";
	       	int len2 = arg2.Length;
		string arg0 = "E04NQF";
	       	int len0 = arg0.Length;
        	// Lengths go by reference and may be rewritten by the native routine before the
        	// setters use the workspaces.
        	E04NPFT(Message,
            		PrintManager.PRINT_RECH_DELEGATE_OBJECT,
			cw,
	                cw_element_len,
			ref lencw,
	                iw, 
	                ref leniw,
			rw,
	                ref lenrw,
			errbuf, 
			errbuf_len,
			ref ifail);

	string mess="";
	// The licence status is tested before the error buffer is parsed.
	if(ifail ==(-399)) 
	{
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
       ASCIIEncoding enc = new ASCIIEncoding();
       string enc1 = enc.GetString(errbuf);
       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       mess="";
       int n=mc.Count;
       // Requires at least four tokens before mc[2] is read. Each known code then also needs
       // exactly five tokens and status 1.
       if(n >3)
       {
           string key1 = mc[2].Value;
           int key = Int32.Parse(key1);
           // Codes 1001, 1002 and 1003 each refer to one workspace length: lencw, leniw and lenrw.
           if(key1 == "1001"&&n==5 &&ifail==1) mess = String.Format("On entry, lencw = . Constraint: lencw >= 600.",mc[4].Value);
           if(key1 == "1002"&&n==5 &&ifail==1) mess = String.Format("On entry, leniw = . Constraint: leniw >= 600.",mc[4].Value);
           if(key1 == "1003"&&n==5 &&ifail==1) mess = String.Format("On entry, lenrw = . Constraint: lenrw >= 600.",mc[4].Value);
       }
	Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
       }
}
/// <summary>
/// Sends one option line to E04NSFT using the workspaces initialized by the constructor.
/// </summary>
public void Set(string dnstring)
{
	// Preset to 1 so the value tested afterwards is whatever the native routine wrote back.
	int ifail = 1;
	Int32 nstr_len = dnstring.Length;
        // errbuf is passed here, so a nonzero status is parsed from text written by this call.
        E04NSFT(Message,
                PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
                ZentaraUtils.GetByteArrayFromString(dnstring,dnstring.Length,new Byte[dnstring.Length]),
                nstr_len,
                cw,
                cw_element_len,
		iw,
		rw,
                errbuf,
                errbuf_len,
                ref ifail);
	string mess="";
	string arg2="E04NSF";
	if(ifail ==(-399)) 
        {
		mess = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
       		ASCIIEncoding enc = new ASCIIEncoding();
       		string enc1 = enc.GetString(errbuf);
       		MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       		mess="";
       		int n=mc.Count;
       		// Messages depend only on the token count and the status: four tokens with status 1
       		// and five with status 2. The code in mc[2] is read but not compared.
       		if(n >3)
		{
			string key1 = mc[2].Value;
      			int key = Int32.Parse(key1);
			if(n==4 &&ifail==1) mess = String.Format("Initialization method has not been called.");
			if(n==5 &&ifail==2) mess = String.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is  .",mc[4].Value);
       		}
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
      	}
	return;
}

/// <summary>
/// Sends a keyword with an integer value to E04NTFT. ivalue is a by-value parameter, so the
/// caller's variable is unchanged even though the native side receives it by reference.
/// </summary>
public void Set(string dnstring, int ivalue)
{
	int ifail = 1;
	Int32 nstr_len = dnstring.Length;
        E04NTFT(Message, 
                PrintManager.PRINT_RECH_DELEGATE_OBJECT,
                ZentaraUtils.GetByteArrayFromString(dnstring,dnstring.Length,new Byte[dnstring.Length]),
                nstr_len,
                ref ivalue,
                cw,
                cw_element_len,
                iw,
                rw,
                errbuf,
                errbuf_len,
                ref ifail);
	string mess="";
	string arg2="E04NTF";
	if(ifail ==(-399)) 
        {
		mess = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
       		ASCIIEncoding enc = new ASCIIEncoding();
       		string enc1 = enc.GetString(errbuf);
       		MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
       		mess="";
       		int n=mc.Count;
       		// The invalid-option case expects six tokens, one more than Set(string), which leaves
       		// room for the value.
       		if(n >3)
		{
			string key1 = mc[2].Value;
      			int key = Int32.Parse(key1);
			if(n==4 &&ifail==1) mess = String.Format("Initialization method has not been called.");
			if(n==6 &&ifail==2) mess = String.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is  and ivalue = .",mc[4].Value,mc[5].Value);
       		}
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
      	}

	return;
}

/// <summary>
/// Sends a keyword with a real value to E04NUFT. rvalue is a local copy as in the integer overload.
/// </summary>
public void Set(string dnstring, double rvalue)
{
	int ifail = 1;
	Int32 nstr_len = dnstring.Length;
        E04NUFT(Message, 
                PrintManager.PRINT_RECH_DELEGATE_OBJECT,
                ZentaraUtils.GetByteArrayFromString(dnstring,dnstring.Length,new Byte[dnstring.Length]),
                nstr_len,
               ref rvalue,
				cw,
                cw_element_len,
                iw,
                rw,
                 errbuf, 
                errbuf_len,
                ref ifail);
	string mess="";
	string arg2="E04NUF";
	if(ifail ==(-399)) 
        {
		mess = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
	       ASCIIEncoding enc = new ASCIIEncoding();
	       string enc1 = enc.GetString(errbuf);
	       MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
	       mess="";
	       int n=mc.Count;
	       // Four tokens with status 1, or six tokens with status 2, select a message; any other
	       // combination gives a warning with an empty message.
	       if(n >3)
	       {
	              string key1 = mc[2].Value;
	              int key = Int32.Parse(key1);
	              if(n==4 &&ifail==1) mess = String.Format("Initialization method has not been called.");
	              if(n==6 &&ifail==2) mess = String.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is  andrvalue = {1}.",mc[4].Value,mc[5].Value);
	       }
	       Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
    	}
	return;
}


/// <summary>
/// Each body line goes through the string overload, so a keyword and its value are sent together as
/// one line of text.
/// </summary>
public void Set(DataReader sr)
{		
	Regex beginEx = new Regex(@"^\s*Begin");
	Regex endEx = new Regex(@"^\s*(\*|End)");
	string line = sr.ReadLine();
        if(!beginEx.IsMatch(line))
        { 
        	 line= sr.ReadLine();
               while(!beginEx.IsMatch(line))  { line= sr.ReadLine(); }
        }

        // Read until the End of Comment Line (Begin ..., Comment) or end
        // of Options or comment throw out
        line= sr.ReadLine();
        // Stops at end of input or at a line starting with "*" or "End".
        while((line != null) && (!endEx.IsMatch(line)))
        {

		Set(line); 
        	line= sr.ReadLine();	
        }
}
}  // E04.e04nqOptions
[StructLayout(LayoutKind.Sequential)]
public partial class e04ucOptions
{
	internal Byte[] cwsav;
	internal Int32[] lwsav;
	internal Int32[] iwsav;
	internal Double[] rwsav;
	internal Int32 lcwsav = 1;
	internal Int32 cwsav_element_len = 80;
	internal Int32 llwsav = 120;
	internal Int32 liwsav = 610;
	internal Int32 lrwsav = 475;
	private Byte[] errbuf = new Byte[200];
	private Int32 errbuf_len = 200;
	/// <summary>
	/// Static and shared across instances; each constructor call resets it.
	/// </summary>
	static private PrintManager.MessageLogger warning;
	private PrintManager.MessageLogger mlogger;
	/// <summary>
	/// Same native initializer as in e04nkOptions, here given "E04UCF" as the method name.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04WBFT(Byte[] ername,
                                int ername_len,
                                Byte[] cwsav,
                                int cwsav_element_len,
                                ref int lcwsav,
                                Int32[] lwsav, 
                                ref int llwsav,
                                Int32[] iwsav, 
                                ref int liwsav,
                                Double[] rwsav,
                               ref int lrwsav,
                                Byte[] errbuf, 
                                int errbuf_len,
                                ref int ifail);
	/// <summary>
	/// Setter with the same argument layout as E04NMFT: option string, status slots and the save
	/// arrays.
	/// </summary>
	[DllImport("DTW3A02DA.dll")]
	private static extern void E04UEFT(PrintManager.MessageLogger print_rec,
                             PrintManager.PRINT_RECH print_rech,
                             Byte[] str,
                             int str_len,
                             ref int dlist,
                             Byte[] routine_name,
                             int routine_name_len,
                             Int32[] lwsav,
                            Int32[] iwsav,
                             Double[] rwsav,
                             ref int inform);
	/// <summary>
	/// Allocates the save arrays and initializes them natively for E04UCF; the status handling
	/// below matches the nf and nk constructors.
	/// </summary>
	public e04ucOptions()
	{
		warning = new PrintManager.MessageLogger(PrintManager.Warning);
		mlogger = new PrintManager.MessageLogger(PrintManager.Message);
		// One 80-byte element with the default lcwsav of 1.
		cwsav = new Byte[lcwsav*80];
		lwsav = new Int32[llwsav];
		iwsav = new Int32[liwsav];
		rwsav = new Double[lrwsav];
		cwsav_element_len = 80;
		int ifail =1;
		string arg2 = "E04WBF";
  		int len2 = arg2.Length;
		string arg0 = "E04UCF";
  		int len0 = arg0.Length;
		string arg=arg0;
        int len = arg.Length;
        // The four lengths are passed by reference, so the fields hold whatever the routine wrote
        // back.
        E04WBFT(ZentaraUtils.GetByteArrayFromString(arg,arg.Length,new Byte[arg.Length]),
                len,
                cwsav,
                cwsav_element_len,
                ref lcwsav,
                lwsav, 
                ref llwsav,
                iwsav, 
                ref liwsav,
                rwsav,
               ref lrwsav,
                errbuf, 
                errbuf_len,
                ref ifail);

	string mess="";
	// -399 gives the licence warning and skips the error-buffer parsing.
	if(ifail ==(-399)) 
        {
		mess = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
		Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n");
	}
	else if(ifail != 0)
	{
		ASCIIEncoding enc = new ASCIIEncoding();
		string enc1 = enc.GetString(errbuf);
		MatchCollection mc = Regex.Matches(enc1, "[a-zA-Z0-9---.\\+]+");
		mess="";
	       int n=mc.Count;
	       // Guards mc[2]. Code 99999 then needs five tokens and status 1; 99998 needs eight
	       // tokens and status 2.
	       if(n >3)
	       {
	           string key1 = mc[2].Value;
	           int key = Int32.Parse(key1);
	           if(key1 == "99999"&&n==5 &&ifail==1) mess = String.Format("On entry, ername = '{0}' was not a valid method name.",mc[4].Value);
	           if(key1 == "99998" && n==8 && ifail==2) mess = String.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = , llwsav = ,liwsav = and lrwsav = .",mc[4].Value,mc[5].Value,mc[6].Value,mc[7].Value);
	       }
	       // Issued for every nonzero status other than -399, with an empty message when no code
	       // matched.
	       Warning("\n  Message \n" +mess+"\n   routine  "+ arg2 + " returned with ifail = " +ifail + "\n")   ;
       }
}

}  // E04.e04ucOptions
}
}
