/*
 * Declares E04VJFT, a private native entry point that takes the PrintManager delegates, nf, n and
 * a callback pair usrfun/usrfnh, and fills iafun, javar, a, igfun, jgvar, nea and neg.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Those outputs carry the names and types E04VHFT reads as inputs, with lena and leng
        /// giving the capacities of the arrays to fill; x, xlow and xupp are [In], and cw, iw, rw
        /// and cuser go both ways with their lengths.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04VJFT")]
        private static extern void E04VJFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 nf, ref Int32 n, [In, Out] E04VJ_USRFUN usrfun, [In, Out] E04VJ_USRFNH usrfnh, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iafun, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] javar, ref Int32 lena, out Int32 nea, [Out, MarshalAs(UnmanagedType.LPArray)] double[] a, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] igfun, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] jgvar, ref Int32 leng, out Int32 neg, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, [In, MarshalAs(UnmanagedType.LPArray)] double[] xlow, [In, MarshalAs(UnmanagedType.LPArray)] double[] xupp, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cw, Int32 cw_element_len, ref Int32 lencw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 leniw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rw, ref Int32 lenrw, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cuser, Int32 cuser_element_len, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
