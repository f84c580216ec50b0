/*
 * Declares E04KDFT, a private native entry point that takes the two PrintManager delegates,
 * callback pairs funct/functh and monit/monith, the scalars iprint through ibound, and arrays bl,
 * bu and x, and returns hesl, hesd, istate, f and g.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Array and length pairs follow one pattern, hesl/lh, iw/liw and w/lw, with the length by
        /// reference after its array; each length must not exceed its array, since native code has
        /// no other size information.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04KDFT")]
        private static extern void E04KDFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, [In, Out] E04KD_FUNCT funct, [In, Out] E04KD_FUNCTH functh, [In, Out] E04KD_MONIT monit, [In, Out] E04KD_MONITH monith, ref Int32 iprint, ref Int32 maxcal, ref double eta, ref double xtol, ref double delta, ref double stepmx, ref Int32 ibound, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesl, ref Int32 lh, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesd, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
