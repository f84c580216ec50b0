/*
 * Declares E04DGFT, a private native entry point that receives the two PrintManager delegates
 * first, then the callback pair objfun/objfnh, result slots and three state arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// lwsav_boolean_int_array, iwsav and rwsav are [In, Out], so values native code leaves in
        /// them are visible in the caller's arrays and go back in if the same arrays are passed
        /// again; objgrd, iwork and work are [Out] only.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04DGFT")]
        private static extern void E04DGFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, [In, Out] E04DG_OBJFUN objfun, [In, Out] E04DG_OBJFNH objfnh, out Int32 iter, out double objf, [Out, MarshalAs(UnmanagedType.LPArray)] double[] objgrd, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwork, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] lwsav_boolean_int_array, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iwsav, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] rwsav, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
