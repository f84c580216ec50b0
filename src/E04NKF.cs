/*
 * Declares E04NKFT, a private native entry point that takes the PrintManager delegates, a callback
 * pair qphx/qphxh, the flat arrays a, ha and ka with nnz, arrays bl and bu, and the byte buffers
 * start, names_byteArray and crname_byteArray, and returns counts, obj and workspace.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Text travels as byte arrays with a separate Int32 length, because CharSet.Ansi only
        /// governs string and char parameters and none appear here; names_element_len and
        /// crname_element_len go by value beside their flattened arrays, and nname goes by
        /// reference.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04NKFT")]
        private static extern void E04NKFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 m, ref Int32 nnz, ref Int32 iobj, ref Int32 ncolh, [In, Out] E04NK_QPHX qphx, [In, Out] E04NK_QPHXH qphxh, [In, MarshalAs(UnmanagedType.LPArray)] double[] a, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] ha, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] ka, [In, MarshalAs(UnmanagedType.LPArray)] double[] bl, [In, MarshalAs(UnmanagedType.LPArray)] double[] bu, byte[] start, Int32 start_len, [In, MarshalAs(UnmanagedType.LPArray)] byte[] names_byteArray, Int32 names_element_len, ref Int32 nname, [In, MarshalAs(UnmanagedType.LPArray)] byte[] crname_byteArray, Int32 crname_element_len, ref Int32 ns, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] xs, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] istate, out Int32 miniz, out Int32 minz, out Int32 ninf, out double sinf, out double obj, [Out, MarshalAs(UnmanagedType.LPArray)] double[] clamda, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iz, ref Int32 leniz, [Out, MarshalAs(UnmanagedType.LPArray)] double[] z, ref Int32 lenz, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
