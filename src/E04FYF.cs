/*
 * Declares E04FYFT, a private native entry point with a single callback pair lsfun1/lsfn1h and a
 * work array w sized by lw.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// lw goes by reference next to w because native code receives no array length, so an lw
        /// above w.Length would let it write past the array.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04FYFT")]
        private static extern void E04FYFT(ref Int32 m, ref Int32 n, [In, Out] E04FY_LSFUN1 lsfun1, [In, Out] E04FY_LSFN1H lsfn1h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
