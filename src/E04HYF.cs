/*
 * Declares E04HYFT, a private native entry point like E04GYFT with a second callback pair,
 * lshes2/lshs2h, after lsfun2/lsfn2h.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// m and n go by reference, so native code gets their addresses and any value it writes
        /// there comes back to the caller.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04HYFT")]
        private static extern void E04HYFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04HY_LSFUN2 lsfun2, [In, Out] E04HY_LSFN2H lsfn2h, [In, Out] E04HY_LSHES2 lshes2, [In, Out] E04HY_LSHS2H lshs2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
