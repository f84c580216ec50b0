/*
 * Declares E04MFFT, a private native entry point with no callback beyond the two PrintManager
 * delegates, taking a matrix a with lda, arrays bl, bu, cvec, istate and x, and three state
 * arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// a is a double[,] passed as a pointer to its first element, and C# lays it out row by
        /// row, so the last index varies fastest in the memory native code receives; istate and x
        /// go both ways.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04MFFT")]
        private static extern void E04MFFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 nclin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, ref Int32 lda, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, MarshalAs(UnmanagedType.LPArray)] double[] cvec, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out Int32 iter, out double obj, [Out, MarshalAs(UnmanagedType.LPArray)] double[] ax, [Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
