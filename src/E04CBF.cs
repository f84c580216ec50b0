/*
 * Declares E04CBFT, a private native entry point that takes two callback pairs, funct/functh and
 * monit/monith, plus the array x, which goes in and comes back.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// n travels by reference beside x because native code receives only a pointer to x's first
        /// element, so n must not exceed x.Length.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04CBFT")]
        private static extern void E04CBFT(ref Int32 sorder, ref Int32 n, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double f, ref double tolf, ref double tolx, [In, Out] E04CB_FUNCT funct, [In, Out] E04CB_FUNCTH functh, [In, Out] E04CB_MONIT monit, [In, Out] E04CB_MONITH monith, ref Int32 maxcal, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
