/*
 * Declares the save arrays, the two loggers and two entry points for e04nfOptions: E04WBFT takes a
 * routine name with the four save arrays and their lengths, and E04NHFT takes an option string and
 * routine name with the save arrays and reports through inform.
 */
using System.Runtime.InteropServices;
namespace TalteRia
{
	public static partial class E04
	{
		///<Summary>
		///Holds the optional parameters for E04NFF.
		///</Summary>
		public partial class e04nfOptions
		{
			internal byte[] cwsav;
			internal int[] lwsav;
			internal int[] iwsav;
			internal double[] rwsav;
			private PrintManager.MessageLogger mlogger;
			/// <summary>
			/// Being static, warning is one logger shared by every e04nfOptions instance.
			/// </summary>
			private static PrintManager.MessageLogger warning;

			[DllImport("DTW3A02DA.dll", EntryPoint = "E04WBFT")]
			private static extern void E04WBFT(byte[] ername, int ername_len, byte[] cwsav, int cwsav_element_len, ref int lcwsav,
			                                   int[] lwsav, ref int llwsav, int[] iwsav, ref int liwsav, double[] rwsav, ref int lrwsav,
			                                   byte[] errbuf, int errbuf_len, ref int ifail);

			[DllImport("DTW3A02DA.dll", EntryPoint = "E04NHFT")]
			private static extern void E04NHFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] str, int str_len,
			                                   ref int dlist, byte[] routine_name, int routine_name_len, int[] lwsav, int[] iwsav,
			                                   double[] rwsav, ref int inform);
		}
	}
}
