/*
 * Declares E04UGFT, a private native entry point that takes the PrintManager delegates, callback
 * pairs confun/confnh and objfun/objfnh, the integers n through nnz, the flat arrays a, ha and ka,
 * bl and bu, a start buffer and names, and returns results named as in E04NKFT.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Its tail from a through lenz uses E04NKFT's names and types, except that a is [In, Out]
        /// here and clamda goes both ways instead of being [Out]; nname comes before
        /// names_byteArray here but after it in E04NKFT, so argument lists cannot be copied between
        /// the two unchanged.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04UGFT")]
        private static extern void E04UGFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, [In, Out] E04UG_CONFUN confun, [In, Out] E04UG_CONFNH confnh, [In, Out] E04UG_OBJFUN objfun, [In, Out] E04UG_OBJFNH objfnh, ref Int32 n, ref Int32 m, ref Int32 ncnln, ref Int32 nonln, ref Int32 njnln, ref Int32 iobj, ref Int32 nnz, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] a, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] ha, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] ka, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, byte[] start, Int32 start_len, ref Int32 nname, [In, MarshalAs(UnmanagedType.LPArray)] byte[] names_byteArray, Int32 names_element_len, ref Int32 ns, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] xs, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, out Int32 miniz, out Int32 minz, out Int32 ninf, out double sinf, out double obj, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iz, ref Int32 leniz, [Out, MarshalAs(UnmanagedType.LPArray)] double[] z, ref Int32 lenz, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
