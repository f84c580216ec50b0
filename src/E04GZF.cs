/*
 * Declares E04GZFT, a private native entry point with the same parameters as E04GYFT but E04GZ
 * delegate types for lsfun2 and lsfn2h.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// iuser and ruser are [In, Out], so values native code stores in them are seen in the
        /// caller's arrays after return.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04GZFT")]
        private static extern void E04GZFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04GZ_LSFUN2 lsfun2, [In, Out] E04GZ_LSFN2H lsfn2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
