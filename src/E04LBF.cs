/*
 * Declares E04LBFT, a private native entry point like E04KDFT but with a third callback pair,
 * h/hh, between funct/functh and monit/monith, and with no delta argument.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Arguments bind by position, so the ref scalars iprint, maxcal, eta, xtol, stepmx and
        /// ibound must come in exactly this order, and the compiler cannot catch a swap between two
        /// of the same type.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04LBFT")]
        private static extern void E04LBFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, [In, Out] E04LB_FUNCT funct, [In, Out] E04LB_FUNCTH functh, [In, Out] E04LB_H h, [In, Out] E04LB_HH hh, [In, Out] E04LB_MONIT monit, [In, Out] E04LB_MONITH monith, ref Int32 iprint, ref Int32 maxcal, ref double eta, ref double xtol, ref double stepmx, ref Int32 ibound, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesl, ref Int32 lh, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hesd, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, out double f, [Out, MarshalAs(UnmanagedType.LPArray)] double[] g, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
