using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using TalteRia;
namespace TalteRia
{
   public static partial class E04
    {
      // ***************  E04VHF  ****************
	/// <summary>
	/// E04VHF is a single precision option setting routine; in addition to optionally printing the option string supplied,
	/// it sets an integer parameter to a given value.
	/// </summary>
      public partial class e04vhOptions
      {
	    public PrintManager.MessageLogger Message
	    {
		get { return mlogger; }
		set { mlogger = value; }
	    }
	    public PrintManager.MessageLogger Warning
	    {
		get { return warning; }
		set { warning = value; }
	    }

	    /// <summary>
	    ///E04VHF is a single precision option setting routine; in addition to optionally printing the option string supplied, it sets an integer parameter to a given value.
	    ///E04VHF may be called by E04DGF.
	    /// </summary>
	    /// <param name="dnstring">
	    ///dnstring: A string dnstring containing any one of the keyword phrases described in Section 7 or recognized by
	    /// other modules, supplied by the user to E04VHF as described in Section 8.
	    ///Constraint: the first character in dnstring must be nonblank.
	    /// </param>
	    /// <param name="ivalue">
	    ///ivalue: If dnstring contains the keyword phrase 'Default' then ivalue will be used to reset a specific parameter
	    /// of a particular keyword,
	    /// to the value ivalue. Note that all such reset values may be restored to their default values by using the
	    /// phrase 'Default' on its own with ivalue = 0.
	    /// If the keyword phrase does not contain 'Default' then the quantity ivalue is ignored.
	    /// Constraint: {ivalue = 0, 1, 2 or -999}.
	    /// </param>
	    public void Set(string dnstring, int ivalue)
	    {
		// The value is passed by reference, so the native routine sees it on entry and can
		// overwrite it with the outcome: 0 means success, -399 means a missing licence, and any
		// other value is decoded from errbuf below.
		int ifail = 1;
		// The byte array has exactly dnstring.Length bytes with no terminator, so the length is
		// passed separately for the native side to know where the string ends. An empty string
		// gives a zero-length array and length 0.
		int i_dnstring = dnstring.Length;
		E04VMFT(
		    Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
		    ZentaraUtils.GetByteArrayFromString(dnstring, dnstring.Length, new byte[dnstring.Length]),
		    i_dnstring,
		    ref ivalue,
		    cw,
		    cw_element_len,
		    iw,
		    rw,
		    errbuf, errbuf_len,
		    ref ifail
		    );

		// Process any error or warning messages
		string msg = "";
		string cfunc = "E04VMF";
		// -399 is the licence failure code. errbuf is not parsed in this branch, and a fixed help
		// text is shown instead.
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    // Splits the native error text into runs of letters, digits, '-', '.' and '+'. Token 2
		    // is treated as the numeric error code, and tokens 4 and 5 hold the values quoted back
		    // to the caller. With four tokens and ifail 1 the "not initialised" text is chosen;
		    // with six tokens and ifail 2 the invalid-option text is chosen.
		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    // With three tokens or fewer no detail is extracted and msg stays empty, but the
		    // warning still reports cfunc and ifail.
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			// int.Parse throws if token 2 is not an integer, so a change to the native message
			// layout would raise here instead of producing a warning.
			int nfail = int.Parse(s);
			if (m.Count == 4 && ifail == 1)
			    msg = string.Format("Initialization method has not been called.");
			else if (m.Count == 6 && ifail == 2)
			    msg = string.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is {0} and ivalue = {1}.", m[4].Value, m[5].Value);
		    }
		    // The warning is sent for every nonzero ifail other than -399, even when no message
		    // pattern matched.
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }
	    /// <summary>
	    ///E04VHF is a single precision option setting routine; in addition to optionally printing the option string supplied, it sets an integer parameter to a given value.
	    ///E04VHF may be called by E04DGF.
	    /// </summary>
	    /// <param name="dnstring">
	    ///dnstring: A string dnstring containing any one of the keyword phrases described in Section 7 or recognized by
	    /// other modules, supplied by the user to E04VHF as described in Section 8.
	    ///Constraint: the first character in dnstring must be nonblank.
	    /// </param>
	    /// <param name="rvalue">
	    ///rvalue: contain the appropriate value for the option in single precision.
	    /// </param>
	    public void Set(string dnstring, double rvalue)
	    {
		// Same calling and error-decoding pattern as the integer overload, with the real value
		// passed by reference instead.
		int ifail = 1;
		int i_dnstring = dnstring.Length;
		E04VNFT(
		    Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
		    ZentaraUtils.GetByteArrayFromString(dnstring, dnstring.Length, new byte[dnstring.Length]),
		    i_dnstring,
		    ref rvalue,
		    cw,
		    cw_element_len,
		    iw,
		    rw,
		    errbuf, errbuf_len,
		    ref ifail
		    );

		// Process any error or warning messages
		string msg = "";
		string cfunc = "E04VNF";
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    // Same token layout as in the integer overload: token 4 is the option string and token
		    // 5 is the value.
		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			int nfail = int.Parse(s);
			if (m.Count == 4 && ifail == 1)
			    msg = string.Format("Initialization method has not been called.");
			else if (m.Count == 6 && ifail == 2)
			    msg = string.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is {0} andrvalue = {1}.", m[4].Value, m[5].Value);
		    }
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }

	    /// <summary>
	    ///E04VHF is a single precision option setting routine; in addition to optionally printing the option string supplied, it sets an integer parameter to a given value.
	    ///E04VHF may be called by E04DGF.
	    /// </summary>
	    /// <param name="sr">
	    ///returns the contents of the options file.
	    ///Generally used when options are set at run time by calling function.
	    /// </param>
	    public void Set(DataReader sr)
	    {
		// Reads an options section: lines up to and including the first one starting with Begin
		// (after optional whitespace) are skipped, then each following line is passed to
		// Set(string) until a line starting with '*' or End, or the end of the reader. A line
		// starting with '*' therefore ends the section rather than being skipped as a comment.
		Regex rgx1 = new Regex(@"^\s*Begin");
		Regex rgx2 = new Regex(@"^\s*(\*|End)");

		string optionline = sr.ReadLine();
		// When the first line is not Begin it is discarded and the search continues from the
		// second line. A reader with no Begin line leaves this loop only when ReadLine stops
		// returning lines that IsMatch can accept.
		if (!rgx1.IsMatch(optionline))	// Begin not first line
		{
		    optionline=  sr.ReadLine(); // dismiss first line
		    while (!rgx1.IsMatch(optionline))// Check for Begin and stop looping
		    {
			optionline = sr.ReadLine();
		    }
		}
		// The Begin line itself is never passed on; option lines start on the line after it.
		optionline = sr.ReadLine();
		// The null check lets a section with no End line stop cleanly at the end of the reader.
		while (optionline != null && !rgx2.IsMatch(optionline))
		{
		    // Each line goes through the string-only Set, so values must be written inside the
		    // option line. Errors on one line are reported through Warning and do not stop the
		    // remaining lines.
		    Set(optionline);
		    optionline = sr.ReadLine();
		}
	    }
      }

      // ***************  E04WDF  ****************
	/// <summary>
	/// E04WDF is an initialisation routine for E04FCF (E04FCA). It must be called prior to the first call to
	/// E04FCF (E04FCA).
	/// </summary>
	public class e04wdOptions
	{
	    /// <summary>
	    /// Workspace lengths are passed by reference to E04WCFT, which may change them. The arrays
	    /// are allocated from these values before the call, so both must be at least 600 according
	    /// to the error text below.
	    /// </summary>
	    internal int leniw = 600;
	    internal int lenrw = 600;
	    internal int[] iw;
	    internal double[] rw;
	    private Byte[] errbuf = new byte[200];
	    private int errbuf_len = 200;
	    private PrintManager.MessageLogger mlogger;
	    /// <summary>
	    /// This field is static, so every instance shares one warning logger. Each constructor call
	    /// resets it to PrintManager.Warning, which overwrites any logger set earlier through
	    /// another instance.
	    /// </summary>
	    private static PrintManager.MessageLogger warning;

	    /// <summary>
	    /// Allocates iw and rw and initialises them through E04WCFT. The same arrays are then
	    /// passed to every later Set call on this instance, so option calls must come after this
	    /// constructor on the same object.
	    /// </summary>
	    public e04wdOptions()
	    {
		warning = PrintManager.Warning;
		mlogger = PrintManager.Message;
		iw = new int[leniw];
		rw = new double[lenrw];
		int ifail = 1;
		string s1 = "E04WCF";
		int l1 = s1.Length;
		string s2 = "E04WDF";
		int l2 = s2.Length;

		// The logger and print handler are passed first so that native output goes to Message.
		// Message is read from mlogger, which must be assigned before this call.
		E04WCFT(
		     Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
		     iw,
		     ref leniw,
		     rw,
		     ref lenrw,
		     errbuf, errbuf_len,
		     ref ifail);
		// Process any error or warning message
		string msg = "";
		string cfunc = "E04WCF";
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			int nfail = int.Parse(s);
			// Native error code 1001 identifies a bad leniw; any other five-token ifail 1 case is
			// reported as a bad lenrw. Token 4 is the length that was rejected.
			if (s == "1001" && m.Count == 5 && ifail == 1)
			    msg = string.Format("On entry, leniw = {0}. Constraint: leniw >= 600.", m[4].Value);
			else if (m.Count == 5 && ifail == 1)
			    msg = string.Format("On entry, lenrw = {0}. Constraint: lenrw >= 600.", m[4].Value);
		    }
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }

	    /// <summary>
	    /// Arrays are marshalled as pointers to their data, so the native side writes directly into
	    /// iw and rw. leniw and lenrw are passed by reference.
	    /// </summary>
	    [DllImport("DTW3A02DA.dll", EntryPoint = "E04WCFT")]
	    private static extern void E04WCFT(
		PrintManager.MessageLogger print_rec, 
		PrintManager.PRINT_RECH print_rech, 
		int[] iw,
		ref int leniw,
		double[] rw,
		ref int lenrw,
		Byte[] errbuf, int errbuf_len,
		ref int ifail
		);


	/// <summary>
	/// E04WFF sets INTEGER and REAL valued options using a character string.
	/// E04WFF may be called by the Prefixed Interface to  E04FCF (E04FCA), E04GZF (E04GDA), E04HYF (E04HEA),
	/// E04JCF (E04JCA), E04KZF (E04KDA).
	/// </summary>
	/// <param name="dnstring">
	/// string containing any one of the keyword phrases described in Section 11 or
	/// Chapter E04VFF or Chapter E04WEF, supplied by the user as described in Section 9.
	/// Constraint: the first character in dnstring must be nonblank.
	/// </param>
	public void Set(string dnstring)
	    {
		// Sends a single option line with any value embedded in the text. This overload is also
		// used by Set(DataReader) for each line of an options section.
		int ifail = 1;
		int i_dnstring = dnstring.Length;
		E04WFFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
		     ZentaraUtils.GetByteArrayFromString(dnstring, dnstring.Length, new byte[dnstring.Length]),
		     i_dnstring,
		     iw,
		     rw,
		     errbuf, errbuf_len,
		     ref ifail);

		// Process any error or warning message
		string msg = "";
		string cfunc = "E04WFF";
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			int nfail = int.Parse(s);
			if (m.Count == 4 && ifail == 1)
			    msg = string.Format("Initialization method has not been called.");
			else if (m.Count == 5 && ifail == 2)
			    msg = string.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is {0} .", m[4].Value);
		    }
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }

	    [DllImport("DTW3A02DA.dll", EntryPoint = "E04WFFT")]
	    private static extern void E04WFFT(
		PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech,
		Byte[] dnstring, int dnstring_len,
		int[] iw,
		double[] rw,
		Byte[] errbuf, int errbuf_len,
		ref int ifail
		);


	/// <summary>
	/// E04WGF sets INTEGER and REAL valued options using a character string.
	/// E04WGF may be called by the Prefixed Interface to  E04FCF (E04FCA),  E04GZF (E04GDA),  E04HYF (E04HEA),
	/// E04JCF (E04JCA), E04KZF (E04KDA).
	/// </summary>
	/// <param name="dnstring">
	/// dnstring  string containing any one of the keyword phrases described in Section 11 or in Chapter E05 or
	/// Chapter E04VGF or Chapter E04WFF, supplied by the user as described in Section 9.
	/// Constraint: the first character in dnstring must be nonblank.
	/// </param>
	/// <param name="ivalue">
	/// ivalue  If dnstring contains the phrase 'Default' then ivalue will be used to reset a specific parameter of a particular
	/// keyword, to the value of ivalue. Note that all such reset values may be restored to their default values by using
	/// the phrase 'Default' on its own.
	/// </param>
	public void Set(string dnstring, int ivalue)
	    {
		// Passes an integer value alongside the keyword. Per the parameter text, it is used only
		// when the string contains 'Default'.
		int ifail = 1;
		int i_dnstring = dnstring.Length;
		E04WGFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
		     ZentaraUtils.GetByteArrayFromString(dnstring, dnstring.Length, new byte[dnstring.Length]),
		     i_dnstring,
		     ref ivalue,
		     iw,
		     rw,
		     errbuf, errbuf_len,
		     ref ifail);

		// Process any error or warning message
		string msg = "";
		string cfunc = "E04WGF";
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			int nfail = int.Parse(s);
			// Four tokens with ifail 1 means initialisation has not been done; six tokens with
			// ifail 2 quotes back the option string (token 4) and the value (token 5).
			if (m.Count == 4 && ifail == 1)
			    msg = string.Format("Initialization method has not been called.");
			else if (m.Count == 6 && ifail == 2)
			    msg = string.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is {0} and ivalue = {1}.", m[4].Value, m[5].Value);
		    }
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }

	    [DllImport("DTW3A02DA.dll", EntryPoint = "E04WGFT")]
	    private static extern void E04WGFT(
		PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech,
		Byte[] dnstring, int dnstring_len,
		ref int ivalue,
		int[] iw,
		double[] rw,
		Byte[] errbuf, int errbuf_len,
		ref int ifail
		);


	/// <summary>
	/// E04WHF sets INTEGER and REAL valued options using a character string.
	/// E04WHF may be called by the Prefixed Interface to  E04FCF (E04FCA), E04GZF (E04GDA), E04HYF (E04HEA),
	/// E04JCF (E04JCA), E04KZF (E04KDA).
	/// </summary>
	/// <param name="dnstring">
	/// dnstring  string containing any one of the keyword phrases described in Section 11 or
	/// in Chapter E05 or Chapter E04VHF, supplied by the user as described in Section 9.
	/// Constraint: the first character in dnstring must be non-blank.
	/// </param>
	/// <param name="rvalue">
	/// rvalue  If dnstring contains the phrase 'Default' then rvalue will be used to reset a specific parameter of a
	/// particular keyword, to the value of rvalue. Note that all such reset values may be restored to their default values
	/// by using the phrase 'Default' on its own.
	/// </param>
	public void Set(string dnstring, double rvalue)
	    {
		// Passes a real value alongside the keyword, using the same workspace as the other
		// overloads.
		int ifail = 1;
		int i_dnstring = dnstring.Length;
		E04WHFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT,
		     ZentaraUtils.GetByteArrayFromString(dnstring, dnstring.Length, new byte[dnstring.Length]),
		     i_dnstring,
		     ref rvalue,
		     iw,
		     rw,
		     errbuf, errbuf_len,
		     ref ifail);

		// Process any error or warning message
		string msg = "";
		string cfunc = "E04WHF";
		if (ifail == -399)
		{
		    msg = string.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under Numeris|Numeris Library for .NET in the program files menu.
 The Numeris Library for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence file.
");
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
		else if (ifail != 0)
		{
		    var encoding = new System.Text.ASCIIEncoding();
		    string errstring = encoding.GetString(errbuf);

		    MatchCollection m = Regex.Matches(errstring, "[a-zA-Z0-9---.\\+]+");
		    msg = "";
		    if (m.Count > 3)
		    {
			string s = m[2].Value;
			int nfail = int.Parse(s);
			// Same decoding as the integer overload; token 5 is the real value as printed by the
			// native side.
			if (m.Count == 4 && ifail == 1)
			    msg = string.Format("Initialization method has not been called.");
			else if (m.Count == 6 && ifail == 2)
			    msg = string.Format("The supplied option is invalid.Check that the keywords are neither ambiguous nor misspelt.The option string is {0} andrvalue = {1}.", m[4].Value, m[5].Value);
		    }
		    Warning("\n  Message \n" + msg + "\n   routine  " + cfunc + " returned with ifail = " + ifail + "\n");
		}
	    }

	    [DllImport("DTW3A02DA.dll", EntryPoint = "E04WHFT")]
	    private static extern void E04WHFT(
		PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech,
		Byte[] dnstring, int dnstring_len,
		ref Double rvalue,
		int[] iw,
		double[] rw,
		Byte[] errbuf, int errbuf_len,
		ref int ifail
		);


	/// <summary>
	/// E04WHF sets INTEGER and REAL valued options using a character string.
	/// E04WHF may be called by the Prefixed Interface to  E04FCF (E04FCA), E04GZF (E04GDA), E04HYF (E04HEA),
	/// E04JCF (E04JCA), E04KZF (E04KDA).
	/// </summary>
	/// <param name="sr">sr  DataReader type Stream reader (<see cref="DataReader"/>)</param>
	public void Set(DataReader sr)
	    {
		// Same section rules as the other options reader: skip to Begin, then pass lines to
		// Set(string) until '*', End or the end of input.
		Regex rgx1 = new Regex(@"^\s*Begin");
		Regex rgx2 = new Regex(@"^\s*(\*|End)");

		string optionline = sr.ReadLine();
		// Without a Begin line this search keeps reading past the end of the reader.
		if (!rgx1.IsMatch(optionline))	// Begin not first line
		{
		    optionline = sr.ReadLine(); // dismiss first line
		    while (!rgx1.IsMatch(optionline))// Check for Begin and stop looping
		    {
			optionline = sr.ReadLine();
		    }
		}
		optionline = sr.ReadLine();
		while (optionline != null && !rgx2.IsMatch(optionline))
		{
		    Set(optionline);
		    optionline = sr.ReadLine();
		}
	    }

	    /// <summary>
	    /// Used as the print callback for every native call on this instance, including the one
	    /// made in the constructor.
	    /// </summary>
	    public PrintManager.MessageLogger Message
	    {
		get { return mlogger; }
		set { mlogger = value; }
	    }
	    /// <summary>
	    /// Setting this replaces the logger for all instances, because the backing field is static.
	    /// </summary>
	    public PrintManager.MessageLogger Warning
	    {
		get { return warning; }
		set { warning = value; }
	    }
      }

      /// <summary>
      /// Public delegates are the signatures callers implement. Each private ...H delegate is the
      /// form passed to native code: it receives the user delegate plus raw pointers, sizes by
      /// reference, and iuser/ruser pointers, and it forwards the call to the user delegate.
      /// </summary>
      public delegate void E04AB_FUNCT(double xc, out double fc);
      private delegate void E04AB_FUNCTH(E04AB_FUNCT funct, ref double xc, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04BB_FUNCT(double xc, out double fc, out double gc);
      private delegate void E04BB_FUNCTH(E04BB_FUNCT funct, ref double xc, out double fc, out double gc, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04CB_FUNCT(int n, double[] xc, out double fc);
      private delegate void E04CB_FUNCTH(E04CB_FUNCT funct, ref int n, IntPtr xc_ptr, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04CB_MONIT(double fmin, double fmax, double[,] sim, int n, int ncall, double serror, double vratio);
      /// <summary>
      /// The simplex arrives as a transposed pointer, so it must be rearranged into the double[,]
      /// given to E04CB_MONIT rather than copied element by element in the same order.
      /// </summary>
      private delegate void E04CB_MONITH(E04CB_MONIT monit, ref double fmin, ref double fmax, IntPtr sim_transpose_ptr, ref int n, ref int ncall, ref double serror, ref double vratio, IntPtr iuser_ptr, IntPtr ruser_ptr);
      private delegate void E04DG_OBJFNH(E04DG_OBJFUN objfun, ref int mode, ref int n, IntPtr x_ptr, out double objf, IntPtr objgrd_ptr, ref int nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04DG_OBJFUN(ref int mode, int n, double[] x, out double objf, double[] objgrd, int nstate);
      /// <summary>
      /// The native side passes each array as an IntPtr together with its length (ldum, liw, lw).
      /// The managed arrays given to the user delegate must be built from, and written back to,
      /// these pointers.
      /// </summary>
      private delegate void E04FC_LSQFNH(E04FC_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr dum_ptr, ref int ldum, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04FC_LSQFUN(ref int iflag, int m, int n, double[] xc, double[] fvec);
      /// <summary>
      /// fjac_transpose_ptr points to the Jacobian in transposed layout, with ldfjac as its leading
      /// dimension. The monitor receives it as double[,] after conversion.
      /// </summary>
      private delegate void E04FC_LSQMNH(E04FC_LSQMON lsqmon, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr s_ptr, ref int igrade, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04FC_LSQMON(int m, int n, double[] xc, double[] fvec, double[,] fjac, double[] s, int igrade, int niter, int nf);
      private delegate void E04FY_LSFN1H(E04FY_LSFUN1 lsfun1, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04FY_LSFUN1(int m, int n, double[] xc, double[] fvec);
      private delegate void E04GD_LSQFNH(E04GD_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04GD_LSQFUN(ref int iflag, int m, int n, double[] xc, double[] fvec, double[,] fjac);
      private delegate void E04GD_LSQMNH(E04GD_LSQMON lsqmon, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr s_ptr, ref int igrade, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04GD_LSQMON(int m, int n, double[] xc, double[] fvec, double[,] fjac, double[] s, int igrade, int niter, int nf);
      private delegate void E04GY_LSFN2H(E04GY_LSFUN2 lsfun2, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04GY_LSFUN2(int m, int n, double[] xc, double[] fvec, double[,] fjac);
      private delegate void E04GZ_LSFN2H(E04GZ_LSFUN2 lsfun2, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04GZ_LSFUN2(int m, int n, double[] xc, double[] fvec, double[,] fjac);
      public delegate void E04HC_FUNCT(ref int iflag, int n, double[] xc, ref double fc, double[] gc);
      private delegate void E04HC_FUNCTH(E04HC_FUNCT funct, ref int iflag, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04HD_FUNCT(ref int iflag, int n, double[] xc, ref double fc, double[] gc);
      /// <summary>
      /// Unlike the other handlers, iw is declared here as an int, not a pointer, so this signature
      /// cannot be used to pass a workspace array.
      /// </summary>
      private delegate void E04HD_FUNCTH(E04HD_FUNCT funct, ref int iflag, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, int iw, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04HD_H(ref int iflag, int n, double[] xc, double[] fhesl, double[] fhesd);
      private delegate void E04HD_HH(E04HD_H h, ref int iflag, ref int n, IntPtr xc_ptr, IntPtr fhesl_ptr, ref int lh, IntPtr fhesd_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      private delegate void E04HE_LSQFNH(E04HE_LSQFUN lsqfun, ref int iflag, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04HE_LSQFUN(ref int iflag, int m, int n, double[] xc, double[] fvec, double[,] fjac);
      public delegate void E04HE_LSQHES(ref int iflag, int m, int n, double[] fvec, double[] xc, double[] b);
      private delegate void E04HE_LSQHSH(E04HE_LSQHES lsqhes, ref int iflag, ref int m, ref int n, IntPtr fvec_ptr, IntPtr xc_ptr, IntPtr b_ptr, ref int lb, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      private delegate void E04HE_LSQMNH(E04HE_LSQMON lsqmon, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr s_ptr, ref int igrade, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04HE_LSQMON(int m, int n, double[] xc, double[] fvec, double[,] fjac, double[] s, int igrade, int niter, int nf);
      private delegate void E04HY_LSFN2H(E04HY_LSFUN2 lsfun2, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04HY_LSFUN2(int m, int n, double[] xc, double[] fvec, double[,] fjac);
      public delegate void E04HY_LSHES2(int m, int n, double[] fvec, double[] xc, double[] b);
      private delegate void E04HY_LSHS2H(E04HY_LSHES2 lshes2, ref int m, ref int n, IntPtr fvec_ptr, IntPtr xc_ptr, IntPtr b_ptr, ref int lb, IntPtr iuser_ptr, IntPtr ruser_ptr);
      /// <summary>
      /// The inform value set by the monitor is returned to the solver through the out parameter of
      /// the handler.
      /// </summary>
      public delegate void E04JC_MONFUN(int n, int nf, double[] x, double f, double rho, out int inform);
      private delegate void E04JC_MONFUNH(E04JC_MONFUN monfun, ref int n, ref int nf, IntPtr x_ptr, ref double f, ref double rho, IntPtr iuser_ptr, IntPtr ruser_ptr, out int inform);
      public delegate void E04JC_OBJFUN(int n, double[] x, out double f, out int inform);
      private delegate void E04JC_OBJFUNH(E04JC_OBJFUN objfun, ref int n, IntPtr x_ptr, out double f, IntPtr iuser_ptr, IntPtr ruser_ptr, out int inform);
      private delegate void E04JY_FNCT1H(E04JY_FUNCT1 funct1, ref int n, IntPtr xc_ptr, out double fc, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04JY_FUNCT1(
	 int n,
	 Double[] xc,
	 out Double fc);
      public delegate void E04KD_FUNCT(ref int iflag, int n, double[] xc, ref double fc, double[] gc);
      private delegate void E04KD_FUNCTH(E04KD_FUNCT funct, ref int iflag, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04KD_MONIT(int n, double[] xc, double fc, double[] gc, int[] istate, double gpjnrm, double cond, bool posdef, int niter, int nf);
      /// <summary>
      /// Monitor handlers also receive the print callbacks, so output produced during monitoring
      /// goes to the same loggers as the options. posdef crosses the boundary as an int and is
      /// presented to the user as a bool.
      /// </summary>
      private delegate void E04KD_MONITH(E04KD_MONIT monit, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr istate_ptr, ref double gpjnrm, ref double cond, ref int posdef_boolean_int, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      private delegate void E04KY_FNCT2H(E04KY_FUNCT2 funct2, ref int n, IntPtr xc_ptr, out double fc, IntPtr gc_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04KY_FUNCT2(int n, double[] xc, out double fc, double[] gc);
      private delegate void E04KZ_FNCT2H(E04KZ_FUNCT2 funct2, ref int n, IntPtr xc_ptr, out double fc, IntPtr gc_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04KZ_FUNCT2(int n, double[] xc, out double fc, double[] gc);
      public delegate void E04LB_FUNCT(ref int iflag, int n, double[] xc, ref double fc, double[] gc);
      private delegate void E04LB_FUNCTH(E04LB_FUNCT funct, ref int iflag, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04LB_H(ref int iflag, int n, double[] xc, double[] fhesl, double[] fhesd);
      private delegate void E04LB_HH(E04LB_H h, ref int iflag, ref int n, IntPtr xc_ptr, IntPtr fhesl_ptr, ref int lh, IntPtr fhesd_ptr, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04LB_MONIT(int n, double[] xc, double fc, double[] gc, int[] istate, double gpjnrm, double cond, bool posdef, int niter, int nf);
      private delegate void E04LB_MONITH(E04LB_MONIT monit, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr istate_ptr, ref double gpjnrm, ref double cond, ref int posdef_boolean_int, ref int niter, ref int nf, IntPtr iw_ptr, ref int liw, IntPtr w_ptr, ref int lw, IntPtr iuser_ptr, IntPtr ruser_ptr);
      private delegate void E04LY_FNCT2H(E04LY_FUNCT2 funct2, ref int n, IntPtr xc_ptr, ref double fc, IntPtr gc_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04LY_FUNCT2(int n, double[] xc, ref double fc, double[] gc);
      public delegate void E04LY_HESS2(int n, double[] xc, double[] heslc, double[] hesdc);
      private delegate void E04LY_HESS2H(E04LY_HESS2 hess2, ref int n, IntPtr xc_ptr, IntPtr heslc_ptr, ref int lh, IntPtr hesdc_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      /// <summary>
      /// The Hessian is passed transposed with leading dimension ldh. iwsav_ptr carries the saved
      /// workspace that the public delegate exposes as an e04nfOptions argument.
      /// </summary>
      private delegate void E04NF_QPHESH(E04NF_QPHESS qphess, ref int n, ref int jthcol, IntPtr h_transpose_ptr, ref int ldh, IntPtr x_ptr, IntPtr hx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, IntPtr iwsav_ptr);
      public delegate void E04NF_QPHESS(int n, int jthcol, double[,] h, double[] x, double[] hx, e04nfOptions options);
      public delegate void E04NK_QPHX(int nstate, int ncolh, double[] x, double[] hx);
      private delegate void E04NK_QPHXH(E04NK_QPHX qphx, ref int nstate, ref int ncolh, IntPtr x_ptr, IntPtr hx_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr);
      public delegate void E04NQ_QPHX(int ncolh, double[] x, double[] hx, int nstate);
      /// <summary>
      /// This handler also carries a character user array, given as a pointer, an element length
      /// and a count lencu, alongside the integer and real user arrays with their lengths.
      /// </summary>
      private delegate void E04NQ_QPHXH(E04NQ_QPHX qphx, ref int ncolh, IntPtr x_ptr, IntPtr hx_ptr, ref int nstate, IntPtr cuser_ptr, int cuser_element_len, ref int lencu, IntPtr iuser_ptr, ref int leniu, IntPtr ruser_ptr, ref int lenru);
      /// <summary>
      /// needc marks which constraints the solver needs on this call. cjac arrives transposed with
      /// leading dimension ldcj, and mode is passed by reference so the callback can change it.
      /// </summary>
      private delegate void E04UC_CONFNH(E04UC_CONFUN confun, ref int mode, ref int ncnln, ref int n, ref int ldcj, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjac_transpose_ptr, ref int nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);
	public delegate void E04UC_CONFUN (
		ref int mode,
		int ncnln,
		int n,  
		int[] needc,
		double[] x,
		double[] c,									
		double[,] cjac,
		int nstate
	);
    }
}
