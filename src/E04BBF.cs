/*
 * Declares E04BBFT, a private native entry point of E04 shaped like E04ABFT plus one extra out
 * double, g.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// x, f and g are out, so the caller supplies no starting values for them and reads them
        /// only after the call returns.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04BBFT")]
        private static extern void E04BBFT([In, Out] E04BB_FUNCT funct, [In, Out] E04BB_FUNCTH functh, ref double e1, ref double e2, ref double a, ref double b, ref Int32 maxcal, out double x, out double f, out double g, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
