/*
 * Declares E04FCFT, a private native entry point with two callback pairs, lsqfun/lsqfnh and
 * lsqmon/lsqmnh, several scalars by reference, and output matrices fjac and v with ldfjac and ldv.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// fjac and v each pass as one pointer to their first element, and C# stores a double[,]
        /// row by row, so the last index varies fastest in the memory native code sees; liw and lw
        /// travel beside iw and w as their only size information.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04FCFT")]
        private static extern void E04FCFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04FC_LSQFUN lsqfun, [In, Out] E04FC_LSQFNH lsqfnh, [In, Out] E04FC_LSQMON lsqmon, [In, Out] E04FC_LSQMNH lsqmnh, ref Int32 iprint, ref Int32 maxcal, ref double eta, ref double xtol, ref double stepmx, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double fsumsq, [Out, MarshalAs(UnmanagedType.LPArray)] double[] fvec, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] fjac, ref Int32 ldfjac, [Out, MarshalAs(UnmanagedType.LPArray)] double[] s, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] v, ref Int32 ldv, out Int32 niter, out Int32 nf, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
