/*
 * Declares E04HDFT, a private native entry point with two callback pairs, funct/functh and h/hh,
 * that reads x and fills g, hesl and hesd.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// lh goes by reference beside hesl as its length, and hesl, hesd and g are [Out], so the
        /// declaration marks them as results rather than inputs.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04HDFT")]
        private static extern void E04HDFT(ref Int32 n, [In, Out] E04HD_FUNCT funct, [In, Out] E04HD_FUNCTH functh, [In, Out] E04HD_H h, [In, Out] E04HD_HH hh, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesl, ref Int32 lh, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesd, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
