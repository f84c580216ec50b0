/*
 * Declares E04KZFT, a private native entry point with E04KYFT's parameter list but E04KZ delegate
 * types for funct2 and fnct2h.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// bl, bu and x are [In, Out], so native code may return changed contents in them, while f
        /// and g are output only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04KZFT")]
        private static extern void E04KZFT(ref Int32 n, ref Int32 ibound, [In, Out] E04KZ_FUNCT2 funct2, [In, Out] E04KZ_FNCT2H fnct2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
