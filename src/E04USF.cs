/*
 * Declares E04USFT, a private native entry point that takes the PrintManager delegates, the
 * integers m through ldr, the matrix a, arrays bl, bu and y, and callback pairs confun/confnh and
 * objfun/objfnh, and returns results through out scalars and two-way arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Four double[,] arguments travel here, a, cjac, fjac and r, each as a pointer to its
        /// first element in C# row-by-row layout, and each has an ld value among lda, ldcj, ldfj
        /// and ldr passed earlier; f and c are [Out], while cjac, fjac, r, clamda, istate and x go
        /// both ways.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04USFT")]
        private static extern void E04USFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 m, ref Int32 n, ref Int32 nclin, ref Int32 ncnln, ref Int32 lda, ref Int32 ldcj, ref Int32 ldfj, ref Int32 ldr, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, MarshalAs(UnmanagedType.LPArray)] double[] y, [In, Out] E04US_CONFUN confun, [In, Out] E04US_CONFNH confnh, [In, Out] E04US_OBJFUN objfun, [In, Out] E04US_OBJFNH objfnh, out Int32 iter, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [Out, MarshalAs(UnmanagedType.LPArray)] double[] c, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] cjac, [Out, MarshalAs(UnmanagedType.LPArray)] double[] f, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] fjac, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, out double objf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] r, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
