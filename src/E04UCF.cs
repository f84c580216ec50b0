/*
 * Declares E04UCFT, a private native entry point that takes the PrintManager delegates, the
 * integers n, nclin, ncnln, lda, ldcj and ldr, the matrix a with bl and bu, two callback pairs
 * confun/confnh and objfun/objfnh, and two-way state and result arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// The three double[,] arguments, a, cjac and r, each pass as one pointer in C# row-by-row
        /// layout and pair by name with lda, ldcj and ldr, given before a; cjac, r, clamda, istate
        /// and x go both ways, while c, objgrd, iwork and work are [Out].
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04UCFT")]
        private static extern void E04UCFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 nclin, ref Int32 ncnln, ref Int32 lda, ref Int32 ldcj, ref Int32 ldr, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out] E04UC_CONFUN confun, [In, Out] E04UC_CONFNH confnh, [In, Out] E04UC_OBJFUN objfun, [In, Out] E04UC_OBJFNH objfnh, out Int32 iter, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [Out, MarshalAs(UnmanagedType.LPArray)] double[] c, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] cjac, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, out double objf, [Out, MarshalAs(UnmanagedType.LPArray)] double[] objgrd, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] r, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, ref Int32 liwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, ref Int32 lwork, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
