/*
 * Declares E04NCFT, a private native entry point taking sorder, the PrintManager delegates, the
 * integers m, n, nclin, ldc and lda, the read-only matrix c, the two-way matrix a and several
 * arrays, with no callback besides the PrintManager pair.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Unlike in E04MFFT, ldc and lda both come before the matrices here, and a is [In, Out]
        /// rather than [In], so native changes to a and b reach the caller; kx and istate are also
        /// two-way.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04NCFT")]
        private static extern void E04NCFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 m, ref Int32 n, ref Int32 nclin, ref Int32 ldc, ref Int32 lda, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] c, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, MarshalAs(UnmanagedType.LPArray)] double[] cvec, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] kx, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] b, out Int32 iter, out double obj, [Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
