/*
 * Declares E04LYFT, a private native entry point like E04KYFT with a second callback pair,
 * hess2/hess2h, after funct2/fnct2h.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// g, iw and w are [Out], and liw and lw go by reference next to iw and w as their only
        /// length information, so each must fit the array passed with it.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04LYFT")]
        private static extern void E04LYFT(ref Int32 n, ref Int32 ibound, [In, Out] E04LY_FUNCT2 funct2, [In, Out] E04LY_FNCT2H fnct2h, [In, Out] E04LY_HESS2 hess2, [In, Out] E04LY_HESS2H hess2h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
