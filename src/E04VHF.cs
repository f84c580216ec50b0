/*
 * Declares E04VHFT, a private native entry point that takes the PrintManager delegates, start as a
 * by-reference integer, the callback pair usrfun/usrfnh, index arrays iafun, javar, igfun and
 * jgvar with lena, nea, leng and neg, arrays a, xlow, xupp, flow and fupp, and two name buffers,
 * and returns x, f, their state and mul arrays, ns, ninf and sinf.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Here start is a ref Int32, unlike the byte-buffer start of E04NQFT and E04UGFT; iafun,
        /// javar, a, igfun and jgvar are [In] only, with nea and neg by reference, and carry the
        /// names E04VJFT fills as outputs, while cw, iw and rw go both ways with their lengths.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04VHFT")]
        private static extern void E04VHFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 start, ref Int32 nf, ref Int32 n, ref Int32 nxname, ref Int32 nfname, ref double objadd, ref Int32 objrow, byte[] prob, Int32 prob_len, [In, Out] E04VH_USRFUN usrfun, [In, Out] E04VH_USRFNH usrfnh, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] iafun, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] javar, ref Int32 lena, ref Int32 nea, [In, MarshalAs(UnmanagedType.LPArray)] double[] a, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] igfun, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] jgvar, ref Int32 leng, ref Int32 neg, [In, MarshalAs(UnmanagedType.LPArray)] double[] xlow, [In, MarshalAs(UnmanagedType.LPArray)] double[] xupp, [In, MarshalAs(UnmanagedType.LPArray)] byte[] xnames_byteArray, Int32 xnames_element_len, [In, MarshalAs(UnmanagedType.LPArray)] double[] flow, [In, MarshalAs(UnmanagedType.LPArray)] double[] fupp, [In, MarshalAs(UnmanagedType.LPArray)] byte[] fnames_byteArray, Int32 fnames_element_len, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] xstate, [Out, MarshalAs(UnmanagedType.LPArray)] double[] xmul, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] f, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] fstate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] fmul, ref Int32 ns, out Int32 ninf, out double sinf, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cw, Int32 cw_element_len, ref Int32 lencw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 leniw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rw, ref Int32 lenrw, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] cuser, Int32 cuser_element_len, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
