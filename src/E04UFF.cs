/*
 * Declares E04UFFT, a private native entry point that takes no callback besides the PrintManager
 * delegates, so all data passes through by-reference scalars such as irevcm, iter and objf and
 * through two-way arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Unlike in E04UCFT, iter and objf are ref rather than out, and c and objgrd are [In,
        /// Out], so the values the caller holds in them go in as well as come back; needc is [Out],
        /// and cwsav travels as a flattened byte array with its element width.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04UFFT")]
        private static extern void E04UFFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 irevcm, ref Int32 n, ref Int32 nclin, ref Int32 ncnln, ref Int32 lda, ref Int32 ldcj, ref Int32 ldr, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, ref Int32 iter, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] c, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] cjac, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, ref double objf, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] objgrd, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] r, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] needc, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cwsav, Int32 cwsav_element_len, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
