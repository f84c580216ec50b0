/*
 * Declares E04NQFT, a private native entry point that takes the PrintManager delegates, the byte
 * buffer start, a callback pair qphx/qphxh, the flat arrays acol, inda and loca, arrays bl, bu and
 * c, and name, state and user buffers, each passed with its length.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Three families of buffer travel in and out: the byte buffers cuser and cw with an
        /// element width by value and a count, lencu or lencw, by reference; the Int32 buffers
        /// iuser and iw with leniu and leniw; and the double buffers ruser and rw with lenru and
        /// lenrw. Each count must fit its array.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04NQFT")]
        private static extern void E04NQFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] start, Int32 start_len, [In, Out] E04NQ_QPHX qphx, [In, Out] E04NQ_QPHXH qphxh, ref Int32 m, ref Int32 n, ref Int32 ne, ref Int32 nname, ref Int32 lenc, ref Int32 ncolh, ref Int32 iobj, ref double objadd, byte[] prob, Int32 prob_len, [In, MarshalAs(UnmanagedType.LPArray)] double[] acol, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] inda, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] loca, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, [In, MarshalAs(UnmanagedType.LPArray)] double[] c, [In, MarshalAs(UnmanagedType.LPArray)] byte[] names_byteArray, Int32 names_element_len, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] helast, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] hs, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pi, [Out, MarshalAs(UnmanagedType.LPArray)] double[] rc, ref Int32 ns, out Int32 ninf, out double sinf, out double obj, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cuser, Int32 cuser_element_len, ref Int32 lencu, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, ref Int32 leniu, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, ref Int32 lenru, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cw, Int32 cw_element_len, ref Int32 lencw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 leniw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rw, ref Int32 lenrw, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
