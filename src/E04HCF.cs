/*
 * Declares E04HCFT, a private native entry point taking n, a callback pair funct/functh, the input
 * array x and the outputs f and g.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// x is declared [In] while g is [Out], and iw/liw and w/lw each pair a work array with its
        /// length, passed by reference.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04HCFT")]
        private static extern void E04HCFT(ref Int32 n, [In, Out] E04HC_FUNCT funct, [In, Out] E04HC_FUNCTH functh, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
