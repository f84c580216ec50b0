/*
 * Declares E04ABFT, a private native entry point in DTW3A02DA.dll that only code inside the
 * partial class E04 can call.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// e1, e2, a, b, maxcal and ifail go by reference, so whatever the native side writes to
        /// them reaches the caller; SetLastError makes the runtime keep the native last-error code
        /// for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04ABFT")]
        private static extern void E04ABFT([In, Out] E04AB_FUNCT funct, [In, Out] E04AB_FUNCTH functh, ref double e1, ref double e2, ref double a, ref double b, ref Int32 maxcal, out double x, out double f, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
