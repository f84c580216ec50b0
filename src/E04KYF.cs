/*
 * Declares E04KYFT, a private native entry point taking n, ibound, one callback pair
 * funct2/fnct2h, and arrays bl, bu and x, and returning f, g and work arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Its parameters match E04KZFT one for one except the delegate types, so one set of arrays
        /// serves either call.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04KYFT")]
        private static extern void E04KYFT(ref Int32 n, ref Int32 ibound, [In, Out] E04KY_FUNCT2 funct2, [In, Out] E04KY_FNCT2H fnct2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
