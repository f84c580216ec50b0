/*
 * Declares E04JYFT, a private native entry point taking n, ibound, one callback pair
 * funct1/fnct1h, the arrays bl, bu and x, and work arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// iw and w are declared [Out], as results rather than inputs, and liw and lw travel by
        /// reference as their lengths.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04JYFT")]
        private static extern void E04JYFT(ref Int32 n, ref Int32 ibound, [In, Out] E04JY_FUNCT1 funct1, [In, Out] E04JY_FNCT1H fnct1h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, out Int32 nftotl, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
