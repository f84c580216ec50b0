/*
 * Declares E04WDFT, a private native entry point that takes sorder, the PrintManager delegates,
 * the integers n through ldh, the matrix a with bl and bu, and callback pairs confun/confnh and
 * objfun/objfnh, and returns majits, objf and two-way arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// It passes h as a two-way double[,] with ldh given earlier, and uses iw/leniw and
        /// rw/lenrw rather than the iwork/work pairs of E04UCFT; a, cjac and h each pass as one
        /// pointer in C# row-by-row order.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04WDFT")]
        private static extern void E04WDFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 nclin, ref Int32 ncnln, ref Int32 lda, ref Int32 ldcj, ref Int32 ldh, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, Out] E04WD_CONFUN confun, [In, Out] E04WD_CONFNH confnh, [In, Out] E04WD_OBJFUN objfun, [In, Out] E04WD_OBJFNH objfnh, out Int32 majits, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ccon, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] cjac, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, out double objf, [Out, MarshalAs(UnmanagedType.LPArray)] double[] grad, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] h, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 leniw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rw, ref Int32 lenrw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
