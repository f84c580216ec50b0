/*
 * Keeps the option state for E04NCF in four save arrays. The constructor sizes the arrays and has
 * E04WBFT set them up for the name E04NCF. Set(string) then passes one option line with those same
 * arrays to E04NEFT, and Set(DataReader) feeds it each line of a Begin to End block. Failures are
 * reported through the Warning logger, which is static and so shared by every instance.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
namespace TalteRia
{
	public static partial class E04
	{
		///<Summary>
		///Holds the optional parameters for E04NCF.
		///</Summary>
		public class e04ncOptions
		{
			/// <summary>
			/// The same save arrays go to every E04NEFT call made through this instance.
			/// </summary>
			internal byte[] cwsav;
			internal int[] lwsav;
			internal int[] iwsav;
			internal double[] rwsav;
			private PrintManager.MessageLogger mlogger;
			/// <summary>
			/// Static: setting Warning on one instance changes it for all of them, and each new
			/// instance resets it to PrintManager.Warning.
			/// </summary>
			private static PrintManager.MessageLogger warning;

			[DllImport("DTW3A02DA.dll", EntryPoint = "E04WBFT")]
			private static extern void E04WBFT(byte[] ername, int ername_len, byte[] cwsav, int cwsav_element_len, ref int lcwsav,
			                                   int[] lwsav, ref int llwsav, int[] iwsav, ref int liwsav, double[] rwsav, ref int lrwsav,
			                                   byte[] errbuf, int errbuf_len, ref int ifail);

			[DllImport("DTW3A02DA.dll", EntryPoint = "E04NEFT")]
			private static extern void E04NEFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] str, int str_len,
			                                   ref int dlist, byte[] routine_name, int routine_name_len, int[] lwsav, int[] iwsav,
			                                   double[] rwsav, ref int inform);

			/// <summary>
			/// These lengths size the save arrays; cwsav gets lcwsav elements of 80 bytes, which is
			/// 80 bytes in all.
			/// </summary>
			internal int lcwsav = 1;
			internal int cwsav_element_len = 80;
			internal int llwsav = 120;
			internal int liwsav = 610;
			internal int lrwsav = 475;
			private byte[] errbuf = new byte[200];
			private int errbuf_len = 200;

			public e04ncOptions()
			{
				warning = PrintManager.Warning;
				mlogger = PrintManager.Message;
				cwsav = new byte[lcwsav * 80];
				lwsav = new int[llwsav];
				iwsav = new int[liwsav];
				rwsav = new double[lrwsav];
				cwsav_element_len = 80;
				int ifail = 1;
				string ername = "E04NCF";
				// ifail enters as 1; a nonzero result is reported, but construction still
				// completes.
				E04WBFT(ZentaraUtils.GetByteArrayFromString(ername, ername.Length, new byte[ername.Length]), ername.Length, cwsav, cwsav_element_len,
				        ref lcwsav, lwsav, ref llwsav, iwsav, ref liwsav, rwsav, ref lrwsav, errbuf, errbuf_len, ref ifail);
				string routineName = "E04WBF";
				if (ifail != 0)
				{
					string message = "";
					if (ifail == -399)
					{
						message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
					}
					else
					{
						ASCIIEncoding encoding = new ASCIIEncoding();
						MatchCollection tokens = Regex.Matches(encoding.GetString(errbuf), "[a-zA-Z0-9---.\\+]+");
						int tokenCount = tokens.Count;
						// Here the error code is the third token and the values start at the
						// fifth. Code 99999 needs five tokens with ifail 1, and code 99998 needs
						// eight tokens with ifail 2.
						if (tokenCount > 3)
						{
							string errorCode = tokens[2].Value;
							int errorNumber = int.Parse(errorCode);
							if (errorCode == "99999" && tokenCount == 5 && ifail == 1)
							{
								message = string.Format("On entry, ername = '{0}' was not a valid method name.", tokens[4].Value);
							}
							else if (errorCode == "99998" && tokenCount == 8 && ifail == 2)
							{
								message = string.Format("One or more of the save array lengths is too small. Supplied values are:lcwsav = , llwsav = ,liwsav = and lrwsav = .",
								                        tokens[4].Value, tokens[5].Value, tokens[6].Value, tokens[7].Value);
							}
						}
					}
					Warning("\n  Message \n" + message + "\n   routine  " + routineName + " returned with ifail = " + ifail + "\n");
				}
			}

			public void Set(string str)
			{
				int dlist = 0;
				string routineName = "E04NCF";
				int inform = 1;
				// The instance's Message logger is handed over as the print callback.
				E04NEFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str, str.Length, new byte[str.Length]), str.Length,
				        ref dlist, ZentaraUtils.GetByteArrayFromString(routineName, routineName.Length, new byte[routineName.Length]), routineName.Length,
				        lwsav, iwsav, rwsav, ref inform);
				// Only -399 gets a message text; any other nonzero inform is reported with an
				// empty message, under the name E04NEF.
				if (inform != 0)
				{
					string message = "";
					if (inform == -399)
					{
						message = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
					}
					Warning("\n  Message \n" + message + "\n   routine  " + "E04NEF" + " returned with ifail = " + inform + "\n");
				}
			}

			public void Set(DataReader sr)
			{
				// Begin must be the first non-blank text on the line, and case matters.
				Regex begin = new Regex("^\\s*Begin");
				Regex end = new Regex("^\\s*(\\*|End)");
				string line = sr.ReadLine();
				// Lines before the first Begin are skipped, and the Begin line itself is not
				// passed on. If no Begin is found, the reader is left at its end. For the lines
				// Begin, Print Level = 1, End, Set(string) is called once.
				while (line != null && !begin.IsMatch(line))
				{
					line = sr.ReadLine();
				}
				if (line == null)
				{
					return;
				}
				line = sr.ReadLine();
				// Every line up to one that starts with * or End, blank lines included, goes to
				// Set(string); the end of input also stops the loop.
				while (line != null && !end.IsMatch(line))
				{
					Set(line);
					line = sr.ReadLine();
				}
			}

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
		}
	}
}
