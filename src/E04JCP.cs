/*
 * Declares E04JCPT, a private native entry point taking n, nf, x, f, rho, iuser and ruser, with no
 * error buffer or ifail.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Its only status value comes back through the out parameter inform.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04JCPT")]
        private static extern void E04JCPT(ref Int32 n, ref Int32 nf, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, ref double f, ref double rho, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, out Int32 inform);
    }
}
