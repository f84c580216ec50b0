namespace TalteRia {
  using System;
  using System.Runtime.InteropServices;
  using System.Text.RegularExpressions;
  using System.Text;
    /// <summary>
    /// Class G05 contains exported methods from chapter G05
    /// </summary>
    public static partial class G05
    {
	    #region native methods
	    [DllImport("DTW3A02DA.dll", EntryPoint="G05KGFT")]
	    static extern void G05KGFT(ref int genid,ref int subid,[Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05KHFT")]
	    static extern void G05KHFT(ref int n,ref int k,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05KJFT")]
	    static extern void G05KJFT(ref int n,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05KKFT")]
	    static extern void G05KKFT(ref int n,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05NCFT")]
	    static extern void G05NCFT([In, Out] int[] indx,ref int n,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05NDFT")]
	    static extern void G05NDFT([In] int[] ipop,ref int n,[Out] int[] isampl,ref int m,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 

	    [DllImport("DTW3A02DA.dll", EntryPoint="G05PDFT")]
	    static extern void G05PDFT(byte[] dist,int dist_len,ref int num,ref int ip,ref int iq,[In] double[] theta,ref double gamma,ref int df,[Out] double[] ht,[Out] double[] et,ref int fcall_boolean_int,[In, Out] double[] r,ref int lr,[In, Out] int[] state,ref int lstate,byte[] errbuf,int errbuf_len,ref int ifail); 
	    #endregion
	    #region Exported Methods
	    /// <summary>
	    /// Initialization method for pseudorandom number generator
	    /// </summary>
	    ///<param name="genid">
	    /// the type of base generator.
	    /// <para>
	    /// Constraint:
	    /// <pre> genid = 1 , 2 , 3 , 4 , 5 .</pre> </para>
	    ///</param>
	    ///<param name="subid">
	    /// the  subgenerator number for the specified base generator type, except in the case 
	    ///<c>genid = 5.</c> which uses the algorithm adopted by some ZENTARA Fortran Library generators and 
	    /// requires to the value  <c>subid</c> (normally as given by 
        ///<c>@ZentaraPackage.x00anzbytes</c> for compatibility.
	    /// (If only one generator is available then <c>subid</c> is ignored.)
	    /// <para>
	    /// Constraint: <c>subid>= 0.</c> </para>
	    ///</param>
	    ///<param name="state">
	    /// if  <c>ifail = 0</c>, the <c>lstate</c> components will be set so that the state vector  is initialized to values
	    /// depending on the values supplied in  <c>genid</c> and  <c>subid</c>.
	    /// 
	    /// However, if <c>ifail = -1</c>, the required length of the state array will be assigned to dimension
        /// of array <c>state</c> and no assignment of the state vector will take place.
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = -1</c>
	    /// <para> The state vector has not been initialized, refer to Method for details.</para>
	    /// <para> No assignment of state takes place, but dimension of array <c>state</c>
	    /// is set to the required length.</para>
	    /// <para> <c>ifail = 1</c></para>
	    /// <para> On entry,  <c>genid</c>= &lt; value &gt; .
	    /// Constraint:  <c>genid = 1 , 2 , 3 , 4 , 5 .</c></para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, dimension of array  <c>state</c>= &lt; value &gt; . Constraint: dimension of array <c>state</c> >= &lt; value &gt; .</para>
	    /// <para> <c>ifail = -999</c></para>
	    /// <para> Dynamic memory allocation failed.</para>
	    ///</param>
	    private static void g05kg(int genid, int subid, ref int[] state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;
		    int lstate = 0;
		    // The state array is sized here from genid before the native call, so each branch must
		    // match the length the native initializer expects for that generator; a value that is
		    // too small comes back as ifail 4.
		    if(genid == 1) {
                lstate = 17;

		        }
		    else if(genid == 2) {
		        lstate = 21;

		        }
		    else if(genid == 3) {
            lstate = 633;
             

		        }
		    else if(genid == 4) {
		        lstate = 29;

		        }
		    else if(genid == 5 && (subid > 0)) {
		        // For genid 5 with a positive subid, the length grows with both parts of subid:
		        // subid 2003 gives (3+1)*(2+1)+9 = 21, max(21,14) = 21, plus 3 = 24 ints; subid 1
		        // gives (1+1)*(0+1)+9 = 11, raised to 14, plus 3 = 17.
		        lstate = System.Math.Max((subid % 1000 + 1) * (subid / 1000 + 1) + 9, 14) + 3;
		        }
		    else if(genid == 5) {
		        lstate = 34;

		        }
		    else if(genid == 6) {
		        lstate = 58;

		        }
		    else {
		        lstate = 0;

		        }

		    // A fresh array replaces whatever the caller passed in, so the caller's reference
		    // always points at the newly sized state after this method returns.
		    state = new int[lstate];

		    // Call to the nagf function
		    ifail=1;
		    G05KGFT(ref genid,ref subid,state,ref lstate,errbuf,errbuf_len,ref ifail);

		    // ifail -1 is not reported: for g05kg it means only the required state length was
		    // returned and the state was not initialized.
		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05kg";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        // The buffer is split into runs of letters, digits, '-', '.' and '+'; the branches
		        // below assume the second token is the error code and that later tokens are the
		        // values to show, so the token counts checked there must match the native message
		        // layout.
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        // The licence message is chosen before any token checks, so it is shown even when
		        // the error buffer holds nothing useful.
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            // int.Parse throws when the second token is not a number; that exception is
		            // caught by the general handler below, which reports ifail -9000 in place of
		            // the native code.
		            int code = int.Parse(sc);
		            // A detailed message is used only when the parsed code, the token count and
		            // ifail all agree; otherwise methodName stays empty.
		            if(sc == "1" && mcount==4 && ifail == 1)
		            {
		                methodName = String.Format("On entry, genid = {0}.\n Constraint: genid = 1 , 2 , 3 , 4 , 5.",mc[3].Value);
		            }
		            else if(sc == "4" && mcount==5 && ifail == 4)
		            {
		                methodName = String.Format("On entry, dimension of array state = {0}.\n Constraint: dimension of array state <= 0 or dimension of array state >= {1}.",mc[3].Value,mc[4].Value);
		            }
		            else if(mcount==3 && ifail == -1)
		            {
		                methodName = String.Format("Required length of state array returned in dimension of array state but state array not\ninitialized."
			                                ,new object[0]);
		            }
		            else if(mcount==3 && ifail == -999)
		            {
		                methodName = String.Format("Dynamic memory allocation failed."
			                                ,new object[0]);
		            }
		        }

		        PrintManager.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

		    return;

		    }

	    catch(ZentaraException e)
	    {
		    // A ZentaraException carries its own error number, which replaces the ifail from the
		    // native call.
		    ifail = e.ErrorNumber;
		    String nagfname="G05State";
		    PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    // -9000 marks any other managed failure, such as a failed parse or an interop error,
		    // and is distinct from every native error code listed above.
		    ifail = -9000;
		    String nagfname="g05kg";
		    PrintManager.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
	    /// Leap-frog method for subsequences of pseudorandom numbers
	    /// </summary>
	    ///<param name="n">
	    /// the dimension of the space to be sampled.
	    /// <para>
	    /// Constraint:
	    /// <pre> n>= 1.</pre> </para>
	    ///</param>
	    ///<param name="k">
	    /// the maximum order of dimensional uniformity required.
	    /// <para>
	    /// Constraint:
	    /// <pre> 0 &lt; k&lt;= n.</pre> </para>
	    ///</param>
	    ///<param name="g05state">
	    /// on entry: if  <c>ifail = 1</c>, <c>state</c> will be returned unchanged.
	    /// 
	    /// On exit: details of the state of the quasirandom number generator. If <c>ifail = 0, 2, 3, 4, 23</c> then <c>state</c>
        /// will contain information about the  
	    /// state of the generator which can be used in calls to G05KJ, G05KK, G05NC, G05NF; if <c>ifail = 0, 2,  3, 4</c>
	    /// then <c>state</c> will contain
        /// information about the generator which can be used in calls to G05KL, G05KM.
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 1</c>
	    /// <para> On entry, <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>n>= 1</c>.</para>
	    /// <para> <c>ifail = 2</c></para>
	    /// <para> On entry, <c>k</c>= &lt; value &gt; and <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>0 &lt; k&lt;= n</c>.</para>
	    /// <para> <c>ifail = 3</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 23</c></para>
	    /// <para> On entry, cannot use leap-frog with the base generator defined by 
	    /// <c>state</c>.</para>
	    /// <para> <c>ifail = -399</c></para>
	    /// <para> Your licence key may have expired or may not
	    /// be installed correctly.
	    /// 
	    /// </para>
	    /// <para> <c>ifail = -999</c></para>
	    /// <para> Dynamic memory allocation failed.</para>
	    ///</param>
	    public static void g05kh(int n, int k, G05.G05State g05state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // Input/Output state.
		    int[] state= g05state.state;
		    // Reading element 0 makes an empty or null state fail here with an exception, reported
		    // as ifail -9000, before the native call is made.
		    int __orig_state = state[0];
		    // lstate is taken from the current array length, so the state must have been created
		    // at the size the initializer chose.
		    int lstate = g05state.state.Length;

		    // Call to the nagf function
		    ifail=1;
		    G05KHFT(ref n,ref k,g05state.state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05kh";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "1" && mcount==4 && ifail == 1)
		            {
		                methodName = String.Format("On entry, n = {0}.\n Constraint: n >= 1.",mc[3].Value);
		            }
		            else if(sc == "2" && mcount==5 && ifail == 2)
		            {
		                methodName = String.Format("On entry, k = {0} and n = {1}.\n Constraint: 0 < k <= n.",mc[3].Value,mc[4].Value);
		            }
		            else if(sc == "3" && mcount==3 && ifail == 3)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "4" && mcount==3 && ifail == 4)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "23" && mcount==3 && ifail == 23)
		            {
		                methodName = String.Format("On entry, cannot use leap-frog with the base generator defined by state."
			                                ,new object[0]);
		            }
		        }

		        // Warnings go through the state object here, whereas g05kg and g05kk write through
		        // PrintManager.
		        g05state.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }
		    return;

		    }

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05kh";
		    g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05kh";
		    g05state.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
        /// Skip-ahead method for subsequences of pseudorandom numbers
	    /// </summary>
	    ///<param name="n">
	    /// the length of the subsequence to be skipped over; the  subsequence omitted is from 
	    /// element <c>(a-1)*n+1</c> to <c>a*n</c>.
	    /// <para>
	    /// Constraint:
	    /// <pre> n>= 0.</pre> </para>
	    ///</param>
	    ///<param name="g05state">
	    /// on entry: if  <c>ifail = 1</c>, <c>state</c> will be returned unchanged.
	    /// 
	    /// On exit: details of the state of the generator.
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 1</c>
	    /// <para> On entry, <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>n>= 0</c>.</para>
	    /// <para> <c>ifail = 2</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 3</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, the base generator is Mersenne Twister, but
	    /// the state vector defined on initialization is not large enough
	    /// to perform a skip ahead. See the initialization method 
        ///<c>@ZentaraPackage.g05kff</c> g05kgf.</para>
	    /// <para> <c>ifail = 22</c></para>
	    /// <para> On entry, cannot use skip-ahead with the base generator defined by 
	    /// <c>state</c>.</para>
	    /// <para> <c>ifail = -999</c></para>
	    /// <para> Dynamic memory allocation failed.</para>
	    ///</param>
	    public static void g05kj(int n, G05.G05State g05state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // Input/Output state.
		    int[] state= g05state.state;
		    // Element 0 is read first so that a missing or empty state fails here, in managed
		    // code, with ifail -9000.
		    int __orig_state = state[0];
		    int lstate = g05state.state.Length;

		    // Call to the nagf function
		    ifail=1;
		    // The skip-ahead updates the state in place; error 4 means a Mersenne Twister state
		    // was made too small at initialization for a skip-ahead.
		    G05KJFT(ref n,g05state.state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05kj";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "1" && mcount==4 && ifail == 1)
		            {
		                methodName = String.Format("On entry, n = {0}.\n Constraint: n >= 0.",mc[3].Value);
		            }
		            else if(sc == "2" && mcount==3 && ifail == 2)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "3" && mcount==3 && ifail == 3)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "4" && mcount==3 && ifail == 4)
		            {
		                methodName = String.Format("On entry, the base generator is Mersenne Twister, but\nthe state vector defined on initialization is not large enough\nto perform a skip ahead. See the initialization method the method g05kff g05kgf."
			                                ,new object[0]);
		            }
		            else if(sc == "22" && mcount==3 && ifail == 22)
		            {
		                methodName = String.Format("On entry, cannot use skip-ahead with the base generator defined by state."
			                                ,new object[0]);
		            }
		            else if(sc == "-999" && mcount==3 && ifail == -999)
		            {
		                methodName = String.Format("Dynamic memory allocation failed."
			                                ,new object[0]);
		            }
		        }

		        g05state.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

		    return;

		    }

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05kj";
		    g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05kj";
		    g05state.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
        /// Skip-ahead method for subsequences of pseudorandom numbers
	    /// </summary>
	    ///<param name="n">
	    /// <para>
	    /// Constraint:
	    /// <pre> n>= 0.</pre> </para>
	    ///</param>
	    ///<param name="g05state">
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 1</c>
	    /// <para> On entry, <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>n>= 0</c>.</para>
	    /// <para> <c>ifail = 2</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 3</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, the <c>state</c> vector defined on initialization is not large
	    /// enough to perform a skip-ahead (applies to Mersenne Twister base generator).
	    /// See the initialization method 
        ///<c>@ZentaraPackage.g05kff</c> g05kgf.</para>
	    /// <para> <c>ifail = 22</c></para>
	    /// <para> On entry, cannot use skip-ahead with the base generator defined by 
	    /// <c>state</c>.</para>
	    /// <para> <c>ifail = -999</c></para>
	    /// <para> Dynamic memory allocation failed.</para>
	    ///</param>
	    public static void g05kk(int n, G05.G05State g05state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // Input/Output state.
		    int[] state= g05state.state;
		    // As in the other methods, an empty state array throws here and is reported as ifail
		    // -9000.
		    int __orig_state = state[0];
		    // GetLength(0) on a one-dimensional array equals its Length, so lstate is the full
		    // state size.
		    int lstate = state.GetLength(0);

		    // Call to the nagf function
		    ifail=1;
		    G05KKFT(ref n,state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05kk";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "1" && mcount==4 && ifail == 1)
		            {
		                methodName = String.Format("On entry, n = {0}.\n Constraint: n >= 0.",mc[3].Value);
		            }
		            else if(sc == "2" && mcount==3 && ifail == 2)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "3" && mcount==3 && ifail == 3)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "4" && mcount==3 && ifail == 4)
		            {
		                methodName = String.Format("On entry, the state vector defined on initialization is not large\nenough to perform a skip-ahead (applies to Mersenne Twister base generator).\nSee the initialization method the method g05kff g05kgf."
			                                ,new object[0]);
		            }
		            else if(sc == "22" && mcount==3 && ifail == 22)
		            {
		                methodName = String.Format("On entry, cannot use skip-ahead with the base generator defined by state."
			                                ,new object[0]);
		            }
		            else if(sc == "-999" && mcount==3 && ifail == -999)
		            {
		                methodName = String.Format("Dynamic memory allocation failed."
			                                ,new object[0]);
		            }
		        }

		        // Unlike g05kj, this method reports through PrintManager and not through g05state.
		        PrintManager.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

		    return;

		    }

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05kk";
		    PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05kk";
		    PrintManager.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
	    /// Generate a quasirandom sequence
	    /// </summary>
	    ///<param name="indx">
	    /// the indices of the next  <c>n</c> elements of the quasirandom sequence ( e.g., 
	    /// <c>indx(1) = 1</c>, <c>indx(2) = 2</c> for <c>n = 2</c>).
	    ///</param>
	    ///<param name="n">
	    /// the  number of  and indices for the next  <c>n</c> elements of the quasirandom sequence to be generated.
	    /// <para>
	    /// Constraint:
	    /// <pre> n>= 1.</pre> </para>
	    ///</param>
	    ///<param name="g05state">
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 2</c>
	    /// <para> On entry, <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>n>= 1</c>.</para>
	    /// <para> <c>ifail = 3</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    ///</param>
	    public static void g05nc(int[] indx, int n, G05.G05State g05state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // Input/Output state.
		    int[] state= g05state.state;
		    // A state with no elements fails on this read before the native call is made.
		    int __orig_state = state[0];
		    int lstate = g05state.state.Length;

		    // Call to the nagf function
		    ifail=1;
		    // indx is passed for both input and output, so the caller must supply an array of at
		    // least n elements; the native routine writes into it directly.
		    G05NCFT(indx,ref n,g05state.state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05nc";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "2" && mcount==4 && ifail == 2)
		            {
		                methodName = String.Format("On entry, n = {0}.\n Constraint: n >= 1.",mc[3].Value);
		            }
		            else if(sc == "3" && mcount==3 && ifail == 3)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "4" && mcount==3 && ifail == 4)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		        }

		        g05state.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

		    return;

		    }

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05nc";
		    g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05nc";
		    g05state.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
	    /// Generate a simple random sample
	    /// </summary>
	    ///<param name="ipop">
	    /// contains a population of values from which the random sample is to be selected.
	    ///</param>
	    ///<param name="n">
	    /// the number of observations in  <c>ipop</c>.
	    /// <para>
	    /// Constraint:
	    /// <pre> n>= 1.</pre> </para>
	    ///</param>
	    ///<param name="isampl">
	    /// random sample of size  <c>m</c>.
	    ///</param>
	    ///<param name="m">
	    /// the number of observations in  <c>isampl</c>.
	    /// <para>
	    /// Constraint:
	    /// <pre> 1 &lt;= m&lt;= n.</pre> </para>
	    ///</param>
	    ///<param name="g05state">
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 2</c>
	    /// <para> On entry, <c>n</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>n>= 1</c>.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, m = &lt; value &gt; and n = &lt; value &gt; .</para>
	    /// <para> Constraint:  <c> 1 &lt;= m &lt;= n</c>.</para>
	    /// <para> <c>ifail = 5</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 6</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    ///</param>
	    public static void g05nd(int[] ipop, int n,int[] isampl, int m, G05.G05State g05state, out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // Input/Output state.
		    int[] state= g05state.state;
		    // A state with no elements fails on this read, before the sampling call is made.
		    int __orig_state = state[0];
		    int lstate = g05state.state.Length;

		    // Call to the nagf function
		    ifail=1;
		    // ipop is only read and isampl only written by the native routine; isampl must already
		    // hold at least m elements, because this wrapper does not allocate it.
		    G05NDFT(ipop,ref n,isampl,ref m,g05state.state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05nd";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "2" && mcount==4 && ifail == 2)
		            {
		                methodName = String.Format("On entry, n = {0}.\n Constraint: n >= 1.",mc[3].Value);
		            }
		            else if(sc == "4" && mcount==5 && ifail == 4)
		            {
		                methodName = String.Format("On entry, m = {0} and n = {1}.\n Constraint: 1 <= m <= n.",mc[3].Value,mc[4].Value);
		            }
		            else if(sc == "5" && mcount==3 && ifail == 5)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "6" && mcount==3 && ifail == 6)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		        }

		        g05state.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

		    return;

		    }

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05nd";
		    g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05nd";
		    g05state.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }

	    /// <summary>
	    /// Generate pseudorandom numbers from a mixed autoregressive moving average (ARMA) time series
	    /// </summary>
	    ///<param name="dist">
	    /// the distribution of the residual series
	    /// <c>a</c>
	    /// 
	    /// N Normal
	    /// 
	    /// T Student's  <c>t</c>
	    /// <para>
	    /// Constraint:
	    /// <pre> dist = * 'N' or 'T'.</pre> </para>
	    ///</param>
	    ///<param name="num">
	    /// the number of series to be generated.
	    /// <para>
	    /// Constraint:
	    /// <pre> num>= 0.</pre> </para>
	    ///</param>
	    ///<param name="ip">
	    /// the parameter  <i>p</i> of the series.
	    /// <para>
	    /// Constraint:
	    /// <pre> ip>= 0.</pre> </para>
	    ///</param>
	    ///<param name="iq">
	    /// the parameter  <i>q</i> of the series.
	    /// <para>
	    /// Constraint:
	    /// <pre> iq>= 1.</pre> </para>
	    ///</param>
	    ///<param name="theta">
	    /// the  <c>i</c>th element of  <c>theta</c> must contain coefficient 
	    /// <c>θi-1</c> of the series for  <c>i = 2, 3, …, p + q + 1</c>.
	    /// <para>
	    /// Constraint:
	    /// <pre> theta[i-1]>= 0.0, for all  <c>i = 2, 3, …, p + q + 1</c> and the sum of  <c>theta[((i-1)-1)]</c>,  <c>i = 2, 3, …, p + q + 1</c> must be less than 1.0.</pre> </para>
	    ///</param>
	    ///<param name="gamma">
	    /// the normalizing factor,  <i>γ</i>, of the series. An input value of  <c>gamma</c> less than or equal to zero
	    /// is treated as unity.
	    ///</param>
	    ///<param name="df">
	    /// if  <c>dist = 'T'</c>, the degrees of freedom of the  <c>t</c>-distribution
	    /// If  <c>dist = 'N'</c>, <c>df</c> is not used.
	    /// <para>
	    /// Constraint:
	    /// <pre> df>= 3.</pre> </para>
	    ///</param>
	    ///<param name="ht">
	    /// the  <c>i</c>th element of  <c>ht</c> must contain the initial value  
	    /// <c>ht-i</c> of the series for  <c>i = 1, 2, … max (0, p, p-q)</c>.
	    /// 
	    /// If for example,  <c>p = 2</c>, the values of  <c>ht</c> must be supplied in the order  
	    /// <c>ht-2</c>, <c>h-1</c>, <c>h0</c>.
	    ///</param>
	    ///<param name="et">
	    /// the  <c>j</c>th element of  <c>et</c> must contain the initial value  
	    /// <c>e-j</c> of the series for  <c>j = 1, 2, … q</c>.
	    /// 
	    /// If for example  <c>q = 2</c>, the values of  <c>et</c> must be supplied in the order  
	    /// <c>e-2</c>, <c>e-1</c>.
	    ///</param>
	    ///<param name="fcall">
	    /// set  <c>fcall = true</c> on the first call to G05PD or if  <c>num</c> is different from the previous call.
	    ///</param>
	    ///<param name="r">
	    /// the i-th element of  <c>r</c> contains parameters defined by algorithm G05PDY. When (
        ///<c>fcall =  "false"</c>) this information is used automatically by G05PD.
	    ///</param>
	    ///<param name="g05state">
	    /// details of the state of the pseudorandom number generator.
	    ///</param>
	    ///<param name="ifail">
	    /// <c>ifail = 1</c>
	    /// <para> On entry, <c>dist</c> is not valid: dist = &lt; value &gt; .
	    /// 
	    /// </para>
	    /// <para> <c>ifail = 2</c></para>
	    /// <para> On entry, <c>num</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>num>= 0</c>.</para>
	    /// <para> <c>ifail = 3</c></para>
	    /// <para> On entry, <c>ip</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>ip>= 0</c>.</para>
	    /// <para> <c>ifail = 4</c></para>
	    /// <para> On entry, <c>iq</c>= &lt; value &gt; .</para>
	    /// <para> Constraint: <c>iq>= 1</c>.</para>
	    /// <para> <c>ifail = 5</c></para>
	    /// <para> On entry, <c>theta[((i)-1)]</c> = &lt; value &gt; .</para>
	    /// <para> Constraint: <c>theta[((i)-1)]</c>
	    /// <c>>= 0.0</c>, <c>i = 2, 3, …, p + q + 1</c>.</para>
	    /// <para> <c>ifail = 7</c></para>
	    /// <para> On entry, <c>df</c>= &lt; value &gt; .
	    /// Constraint: <c>df>= 3</c> when <c>dist = 'T'</c> to ensure finite variance.</para>
	    /// <para> <c>ifail = 11</c></para>
	    /// <para> <c>ip</c> or <c>iq</c> is not the same as when <c>r</c> was set up in a
	    /// previous call.</para>
	    /// <para> Previous value of ip = &lt; value &gt;
	    /// ip = &lt; value &gt; .</para>
	    /// <para> Previous value of iq = &lt; value &gt;
	    /// iq = &lt; value &gt; .</para>
	    /// <para> <c>ifail = 12</c></para>
	    /// <para> On entry, dimension of array  <c>r</c> is not large enough, dimension of array  <c>r</c>= &lt; value &gt; :
	    /// minimum length required = &lt; value &gt; .</para>
	    /// <para> <c>ifail = 13</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 14</c></para>
	    /// <para> On entry, <c>state</c> vector has been corrupted or not initialized.</para>
	    /// <para> <c>ifail = 51</c></para>
	    /// <para> On entry, sum of  is >= 1.0:
	    /// sum = &lt; value &gt; .</para>
	    ///</param>
	    public static void g05pd(string dist, int num, int ip, int iq,
                             double[] theta, double gamma, int df, double[] ht, double[] et, bool fcall, double[] r,
		    G05.G05State g05state,out int ifail)
	    {
		    ifail = 0;
		    try
		    {
		    byte[] errbuf=new byte[200];
		    int errbuf_len = 200;

		    // The native routine takes a single character; an empty string is sent as a blank so
		    // that the native check reports it as an invalid dist with ifail 1.
		    if(dist.Length == 0)
		    {
		        dist = " ";
		    }
		    else
		    {
			    // Only the first character is kept and made upper case, so "normal" is sent as 'N'
			    // and "t" as 'T'.
			    dist = dist.Substring(0,1).ToUpper();
		    }

		    // Input/Output state.
		    int[] state= g05state.state;
		    // Reading element 0 makes an empty state fail here, before any buffers are built.
		    int __orig_state = state[0];

		    // Post process Byte-string pointer arguments
		    // Initialise 1-D array with space for 1
		    byte[] dist_byte_array=new byte[1];
		    byte[] dist_byte=ZentaraUtils.GetByteArrayFromString(dist, 1, dist_byte_array);
		    // lr is the caller's r length; when r is too short the native routine reports ifail 12
		    // together with the minimum length it needs.
		    int lr = r.GetLength(0);
		    int lstate = g05state.state.Length;
		    // The bool is sent as an int because the native signature takes fcall as an integer
		    // flag.
		    int fcall_boolean_int = ZentaraUtils.getIntValFromBool(fcall);
		    int dist_len = 1;

		    // Call to the nagf function
		    ifail=1;
		    // r holds setup data between calls; with fcall false the native routine reuses it and
		    // reports ifail 11 if ip or iq differ from the call that filled it.
		    G05PDFT(dist_byte,dist_len,ref num,ref ip,ref iq,theta,ref gamma,ref df,ht,et,ref fcall_boolean_int,r,ref lr,g05state.state,ref lstate,errbuf,errbuf_len,ref ifail);

		    if(ifail == -1)
		    {

		    }
		    else if(ifail != 0)
		    {
		        String methodName="",nagfname="g05pd";
		        ASCIIEncoding enc = new ASCIIEncoding();
		        String errstring = enc.GetString(errbuf);
		        MatchCollection mc = Regex.Matches(errstring,"[a-zA-Z0-9---.\\+]+");
		        int mcount = mc.Count;
		        if(ifail == -399)
		        {
		            methodName = "Licence Key not found :\n The installation creates a \'Request or install license key\' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the \'Request or install license key\' menu item and follow the instructions to request a licence key.\n" ;
		        }
		        else if(mcount > 2)
		        {
		            String sc = mc[1].Value;
		            int code = int.Parse(sc);
		            if(sc == "1" && mcount==4 && ifail == 1)
		            {
		                methodName = String.Format("On entry, dist is not valid: dist = \'{0}\'.",mc[3].Value);
		            }
		            else if(sc == "2" && mcount==4 && ifail == 2)
		            {
		                methodName = String.Format("On entry, num = {0}.\n Constraint: num >= 0.",mc[3].Value);
		            }
		            else if(sc == "3" && mcount==4 && ifail == 3)
		            {
		                methodName = String.Format("On entry, ip = {0}.\n Constraint: ip >= 0.",mc[3].Value);
		            }
		            else if(sc == "4" && mcount==4 && ifail == 4)
		            {
		                methodName = String.Format("On entry, iq = {0}.\n Constraint: iq >= 1.",mc[3].Value);
		            }
		            else if(sc == "5" && mcount==5 && ifail == 5)
		            {
		                // The theta error has two values, the index and the value, so it needs
		                // five tokens where most others need four.
		                methodName = String.Format("On entry, theta[({0})-1] = {1}.\n Constraint: theta[(i)-1] >= 0.0.",mc[3].Value,mc[4].Value);
		            }
		            else if(sc == "7" && mcount==4 && ifail == 7)
		            {
		                methodName = String.Format("On entry, df = {0}.\n Constraint: df >= 3.",mc[3].Value);
		            }
		            else if(sc == "11" && mcount==7 && ifail == 11)
		            {
		                // Error 11 carries four values, the previous and current ip and iq, so
		                // seven tokens are expected.
		                methodName = String.Format("ip or iq is not the same as when r was set up in a previous call.\n Previous value of ip = {0} and\n ip = {1}.\n Previous value of iq = {2} and\n iq = {3}."
			                                ,mc[3].Value,mc[4].Value,mc[5].Value,mc[6].Value);
		            }
		            else if(sc == "12" && mcount==5 && ifail == 12)
		            {
		                methodName = String.Format("On entry, dimension of array r is not large enough, dimension of array r = {0}:\nminimum length required = {1}."
			                                ,mc[3].Value,mc[4].Value);
		            }
		            else if(sc == "13" && mcount==3 && ifail == 13)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "14" && mcount==3 && ifail == 14)
		            {
		                methodName = String.Format("On entry, state vector has been corrupted or not initialized."
			                                ,new object[0]);
		            }
		            else if(sc == "51" && mcount==4 && ifail == 51)
		            {
		                // The doubled braces are literal braces in String.Format; only {0}, the
		                // sum, is filled in.
		                methodName = String.Format("On entry, sum of for( int i_vardef = 2;i_vardef <= ip + iq + 1;i_vardef++) {{ theta[(i_vardef)-1]; }} is >= 1.0:\nsum = {0}."
			                                ,mc[3].Value);
		            }
		        }

		        g05state.Warning("\n  Message \n" + methodName
			                        +"\n    Call to    " + nagfname + " returned with ifail = "+ ifail	+ "\n");
		    }

return;

}

	    catch(ZentaraException e)
	    {
		    ifail = e.ErrorNumber;
		    String nagfname="g05pd";
		    g05state.Warning("\n  Message : " + e.Message + "\n   Call to   " + nagfname + " returned with ifail " + ifail + "\n");
	    }
	    catch (System.Exception others)
	    {
		    ifail = -9000;
		    String nagfname="g05pd";
		    g05state.Warning("\n  Message : " + others.Message + "\n    Call to   "
			                         + nagfname + " returned with ifail -9000, execution failed. ");
	    }

	    }
	    #endregion

    }
}
