/*
 * Declares E04YBFT, a private native entry point like E04YAFT with a second callback pair,
 * lsqhes/lsqhsh, and an extra [Out] array b sized by lb.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// b and lb sit between fjac/ldfjac and iw/liw, so a call built from E04YAFT's arguments
        /// needs them inserted at that position, not added at the end.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04YBFT")]
        private static extern void E04YBFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04YB_LSQFUN lsqfun, [In, Out] E04YB_LSQFNH lsqfnh, [In, Out] E04YB_LSQHES lsqhes, [In, Out] E04YB_LSQHSH lsqhsh, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] fvec, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] fjac, ref Int32 ldfjac, [Out, MarshalAs(UnmanagedType.LPArray)] double[] b, ref Int32 lb, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
