/*
 * Declares two native entry points: the private E04NFFT, which takes a callback pair qphess/qphesh
 * together with a matrix h and ldh, and the internal E04NFUT, whose parameters n, h, ldh, x,
 * iuser, ruser and iwsav use names E04NFFT also has, so the same arrays can be handed to both.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// E04NFFT takes both h/ldh and the qphess delegate, and passes iuser, ruser and iwsav as
        /// [In, Out], so whatever those arrays hold after the call stays with the caller for later
        /// use.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04NFFT")]
        private static extern void E04NFFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 nclin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, ref Int32 lda, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, MarshalAs(UnmanagedType.LPArray)] double[] cvec, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] h, ref Int32 ldh, [In, Out] E04NF_QPHESS qphess, [In, Out] E04NF_QPHESH qphesh, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out Int32 iter, out double obj, [Out, MarshalAs(UnmanagedType.LPArray)] double[] ax, [Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
        /// <summary>
        /// E04NFUT is internal, so any code in this assembly may call it; it takes no error buffer
        /// or ifail, reads h and x, and returns through the [Out] array hx and the two-way iuser,
        /// ruser and iwsav.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04NFUT")]
        internal static extern void E04NFUT(ref Int32 n, ref Int32 jthcol, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] h, ref Int32 ldh, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hx, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav);
    }
}
