/*
 * Declares E04GYFT, a private native entry point taking sorder, m and n, one callback pair
 * lsfun2/lsfn2h, and the arrays x and w.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Its parameters match E04GZFT except for the delegate types, so the same argument arrays
        /// fit either call.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04GYFT")]
        private static extern void E04GYFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04GY_LSFUN2 lsfun2, [In, Out] E04GY_LSFN2H lsfn2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
