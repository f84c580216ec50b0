/*
 * Declares E04JCFT, a private native entry point taking callback pairs objfun/objfunh and
 * monfun/monfunh, the array x, and bl and bu.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// bl and bu are [In] only, x goes both ways, and f and nf are out, while rhobeg, rhoend
        /// and maxcal are ref and can come back changed.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04JCFT")]
        private static extern void E04JCFT([In, Out] E04JC_OBJFUN objfun, [In, Out] E04JC_OBJFUNH objfunh, ref Int32 n, ref Int32 npt, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, ref double rhobeg, ref double rhoend, [In, Out] E04JC_MONFUN monfun, [In, Out] E04JC_MONFUNH monfunh, ref Int32 maxcal, out double f, out Int32 nf, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
