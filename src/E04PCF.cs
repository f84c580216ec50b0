/*
 * Declares E04PCFT, a private native entry point with no callbacks, taking itype, m, n, a matrix a
 * with lda, and arrays b, bl and bu, and returning x, rnorm, nfree, w and indx.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// a and b are [In, Out], so the caller's a and b can come back changed, and a caller that
        /// still needs the originals must copy them first.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04PCFT")]
        private static extern void E04PCFT(ref Int32 itype, ref Int32 m, ref Int32 n, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] a, ref Int32 lda, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] b, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, ref double tol, [Out, MarshalAs(UnmanagedType.LPArray)] double[] x, out double rnorm, out Int32 nfree, [Out, MarshalAs(UnmanagedType.LPArray)] double[] w, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] indx, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
