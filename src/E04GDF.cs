/*
 * Declares E04GDFT, a private native entry point whose parameters match E04FCFT name for name,
 * differing only in the E04GD delegate types for lsqfun, lsqfnh, lsqmon and lsqmnh.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// fsumsq, niter and nf are out and are read after return, while x, iw, w, iuser and ruser
        /// go both ways, so native changes to them reach the caller's arrays.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04GDFT")]
        private static extern void E04GDFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04GD_LSQFUN lsqfun, [In, Out] E04GD_LSQFNH lsqfnh, [In, Out] E04GD_LSQMON lsqmon, [In, Out] E04GD_LSQMNH lsqmnh, ref Int32 iprint, ref Int32 maxcal, ref double eta, ref double xtol, ref double stepmx, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] fvec, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] fjac, ref Int32 ldfjac, [Out, MarshalAs(UnmanagedType.LPArray)] double[] s, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] v, ref Int32 ldv, out Int32 niter, out Int32 nf, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
